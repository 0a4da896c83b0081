/*
 * Extends ATVideoForm with a title, a bitmap save dialog and an About box, which it shows when
 * window message 274 arrives with WParam equal to IDM_ABOUT.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace ATVideoUI
{
  public partial class MyATVideoForm : ATVideoForm
  {
    protected static int IDM_ABOUT = 1000;
    protected SaveFileDialog sfd;
    public MyATVideoForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Each call subscribes SaveImage and Form_Load again, so calling it more than once makes them
    /// fire repeatedly.
    /// </summary>
    protected void InitializeComponent() {
      this.Text="Intra-Oral Camera Demonstration Program";
      this.OnSaveImage += new ImageHandler(SaveImage);
      sfd = new SaveFileDialog();
      sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
      sfd.Filter = "Device Independent Bitmaps |*.bmp|All files|*.*";
      Load += new System.EventHandler(Form_Load);
    }

    protected void ShowAboutBox() {
      MessageBox.Show("Intra-Oral Camera Demonstration Program\r(c) 2010 Example Dental Systems\rPart Number D4560 Rev B", "About...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    protected override void WndProc(ref System.Windows.Forms.Message m) 
    {
      // A matching message returns before base.WndProc, so only the About box handles it; message
      // 274 with any other WParam still reaches the base handler.
      if (m.Msg == 274) 
      {
        IntPtr id = m.WParam;
        if (id.ToInt32() == IDM_ABOUT) 
        {
          ShowAboutBox();
          return;
        }
      }
      // Pass message to default handler.
      base.WndProc(ref m);
    }

  }
}
