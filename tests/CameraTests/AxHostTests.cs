/*
 * Tests both AxHost wrappers. Events fired on each control's event interface must reach the
 * wrapper's .NET events through its multicaster. An AxATVideo whose control was never created must
 * refuse every control-backed member, while BackColor still keeps its value.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxATVideoLib;
using AxSpectraLib;
using Stubs;
using Xunit;

namespace CameraTests
{
  public class AxHostTests
  {
    // Advises the sink as CreateSink's ConnectionPointCookie does.
    private static ControlEventSource Advise(Type eventInterface, object sink)
    {
      var source = new ControlEventSource(eventInterface);
      Guid iid = eventInterface.GUID;
      IConnectionPoint connectionPoint;
      source.FindConnectionPoint(ref iid, out connectionPoint);
      int cookie;
      // The cookie is discarded, since these tests never unadvise.
      connectionPoint.Advise(sink, out cookie);
      return source;
    }

    [Fact]
    public void ATVideoControlEventsComeOutAsAxATVideoEvents()
    {
      var control = new AxATVideo();
      // The multicaster is advised straight on the source, so events reach the wrapper even though
      // no ActiveX control or window was created.
      var source = Advise(typeof(ATVideoLib._DATVideoEvents), new AxATVideoEventMulticaster(control));
      object sender = null;
      AxATVideoLib._DATVideoEvents_MouseDownEvent down = null;
      control.OnDeviceAdded += (s, e) => sender = s;
      control.MouseDownEvent += (s, e) => down = e;

      source.Fire("OnDeviceAdded");
      // The first two arguments must be boxed as short, because reflection passes them to the
      // interface method's short parameters without converting an int.
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);

      // The sender is the wrapper itself, not the multicaster or the source.
      Assert.Same(control, sender);
      // The short fields widen to int in this array, so it compares equal to the int array 1, 2,
      // 30, 40.
      Assert.Equal(new[] { 1, 2, 30, 40 }, new[] { down.button, down.shift, down.x, down.y });
    }

    [Fact]
    public void SpectraControlEventsComeOutAsAxSpectraEvents()
    {
      var control = new AxSpectra();
      var source = Advise(typeof(SpectraLib._DSpectraEvents), new AxSpectraEventMulticaster(control));
      object sender = null;
      AxSpectraLib._DSpectraEvents_MouseDownEvent down = null;
      control.OnDeviceAdded += (s, e) => sender = s;
      control.MouseDownEvent += (s, e) => down = e;

      source.Fire("OnDeviceAdded");
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);

      Assert.Same(control, sender);
      Assert.Equal(new[] { 1, 2, 30, 40 }, new[] { down.button, down.shift, down.x, down.y });
    }

    [Fact]
    public void AxATVideoWithoutControlThrowsExceptOnBackColor()
    {
      // No handle is created, so the control behind the wrapper never exists.
      var control = new AxATVideo();
      var calls = new Action[]
      {
        () => { var v = control.FullColor; }, () => control.FullColor = true,
        () => { var v = control.Active; }, () => control.Active = true,
        () => { var v = control.NativeWidth; }, () => control.NativeWidth = 1,
        () => { var v = control.NativeHeight; }, () => control.NativeHeight = 1,
        () => { var v = control.FullScreen; }, () => control.FullScreen = true,
        () => { var v = control.VideoName; }, () => control.VideoName = "camera",
        () => control.Activate(), () => control.Deactivate(), () => control.Snap(),
        () => control.FreeImage(1), () => control.Properties(),
      };
      foreach (Action call in calls)
        Assert.Throws<AxHost.InvalidActiveXStateException>(call);

      // BackColor, unlike the members above, works without the control.
      control.BackColor = Color.Teal;
      Assert.Equal(Color.Teal, control.BackColor);
    }
  }
}
