/*
 * Turns on visual styles before any window exists, then runs MyATVideoForm on this single-threaded
 * apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace ATVideoUI
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.Run(new MyATVideoForm());
    }
  }
}
