/*
 * Runs each event provider against a ControlEventSource. Handlers that are added receive the fired
 * events with their arguments, a removed handler stops while the others on its event go on, and
 * after Dispose nothing arrives.
 */
using System.Collections.Generic;
using ATVideoLib;
using SpectraLib;
using Stubs;
using Xunit;

namespace CameraTests
{
  public class EventProviderTests
  {
    [Fact]
    public void ATVideoProviderDeliversEventsUntilRemovedOrDisposed()
    {
      var source = new ControlEventSource(typeof(_DATVideoEvents));
      var provider = new _DATVideoEvents_EventProvider(source);
      var calls = new List<string>();
      provider.add_OnDeviceAdded(() => calls.Add("added"));
      provider.add_MouseDown((button, shift, x, y) => calls.Add($"down {button} {shift} {x} {y}"));
      _DATVideoEvents_OnActivatedEventHandler first = () => calls.Add("first");
      provider.add_OnActivated(first);
      // Two handlers on one event, so removing the first can be seen to leave the second.
      provider.add_OnActivated(() => calls.Add("second"));

      source.Fire("OnDeviceAdded");
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);
      // The OnActivated handlers are not called yet, since that event has not been fired.
      Assert.Equal(new[] { "added", "down 1 2 30 40" }, calls);

      calls.Clear();
      // The lambda is a new delegate that matches no handler, so removing it must neither throw
      // nor disturb the others.
      provider.remove_OnDeviceRemoved(() => calls.Add("never added"));
      provider.remove_OnActivated(first);
      source.Fire("OnActivated");
      Assert.Equal(new[] { "second" }, calls);

      calls.Clear();
      // Dispose reaches Finalize, which unadvises each sink helper, so the source has no sinks
      // left to call.
      provider.Dispose();
      source.Fire("OnDeviceAdded");
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);
      source.Fire("OnActivated");
      Assert.Empty(calls);
    }

    [Fact]
    public void SpectraProviderDeliversEventsUntilRemovedOrDisposed()
    {
      var source = new ControlEventSource(typeof(_DSpectraEvents));
      var provider = new _DSpectraEvents_EventProvider(source);
      var calls = new List<string>();
      provider.add_OnDeviceAdded(() => calls.Add("added"));
      provider.add_MouseDown((button, shift, x, y) => calls.Add($"down {button} {shift} {x} {y}"));
      _DSpectraEvents_OnActivatedEventHandler first = () => calls.Add("first");
      provider.add_OnActivated(first);
      provider.add_OnActivated(() => calls.Add("second"));

      source.Fire("OnDeviceAdded");
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);
      Assert.Equal(new[] { "added", "down 1 2 30 40" }, calls);

      calls.Clear();
      // Only the second handler, added after the first, should still run.
      provider.remove_OnActivated(first);
      source.Fire("OnActivated");
      Assert.Equal(new[] { "second" }, calls);

      calls.Clear();
      // After this, none of the three events should reach any handler.
      provider.Dispose();
      source.Fire("OnDeviceAdded");
      source.Fire("MouseDown", (short)1, (short)2, 30, 40);
      source.Fire("OnActivated");
      Assert.Empty(calls);
    }
  }
}
