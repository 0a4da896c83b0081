using System;
using System.Drawing;
using System.Windows.Forms;
using AxATVideoLib;

namespace ATVideoUI
{
  /// <summary>
  /// Receives each image snapped from the camera.
  /// </summary>
  public delegate void ImageHandler(Image image);

  /// <summary>
  /// Hosts the camera's video over the whole window and starts it when the window loads; a click
  /// on the video snaps an image and hands it to OnSaveImage.
  /// </summary>
  public class ATVideoForm : Form
  {
    private AxATVideo axATVideo;
    public event ImageHandler OnSaveImage;

    public ATVideoForm()
    {
      axATVideo = new AxATVideo();
      axATVideo.Dock = DockStyle.Fill;
      axATVideo.ClickEvent += new EventHandler(Video_Click);
      Controls.Add(axATVideo);
      Load += new EventHandler(ATVideoForm_Load);
    }

    private void ATVideoForm_Load(object sender, EventArgs e) {
      axATVideo.Activate();
    }

    private void Video_Click(object sender, EventArgs e) {
      int hImage = axATVideo.Snap();
      try {
        Image image = Image.FromHbitmap(new IntPtr(hImage));
        if (OnSaveImage != null)
          OnSaveImage(image);
      }
      finally {
        // The handle from Snap is the caller's until it is freed, whatever happened above.
        axATVideo.FreeImage(hImage);
      }
    }
  }
}
