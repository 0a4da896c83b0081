/*
 * Adds a separator and an About entry to the window's system menu when the form loads, and saves
 * an image as a bitmap to a file the user picks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ATVideoUI
{
  public partial class MyATVideoForm
  {
    private const int MF_STRING = 0x0;
    private const int MF_SEPARATOR = 0x800;

    [DllImport("user32.dll")]
    private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool AppendMenu(IntPtr hMenu, int uFlags, IntPtr uIDNewItem, string lpNewItem);

    /// <summary>
    /// Puts the About entry on the system menu; choosing it sends WM_SYSCOMMAND with IDM_ABOUT,
    /// which WndProc answers.
    /// </summary>
    protected void Form_Load(object sender, EventArgs e) {
      // Passing false returns the menu the window uses, so the appended items show up on it.
      IntPtr hSysMenu = GetSystemMenu(this.Handle, false);
      AppendMenu(hSysMenu, MF_SEPARATOR, IntPtr.Zero, string.Empty);
      AppendMenu(hSysMenu, MF_STRING, new IntPtr(IDM_ABOUT), "About...");
    }

    protected void SaveImage(Image image) {
      // The file holds BMP data whatever extension the chosen name has, and nothing is written if
      // the dialog is not confirmed.
      if (sfd.ShowDialog(this) == DialogResult.OK)
        image.Save(sfd.FileName, ImageFormat.Bmp);
    }
  }
}
