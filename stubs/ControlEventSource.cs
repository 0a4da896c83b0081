// Stand-in for the camera controls' COM connection points (the ATVideo and Spectra ActiveX
// controls are a device that cannot be had here). It keeps the sinks advised on one event
// interface and raises an event on each of them when asked, as the control does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
  public class ControlEventSource : IConnectionPointContainer, IConnectionPoint
  {
    private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
    private readonly Type eventInterface;
    private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
    private int lastCookie;

    public ControlEventSource(Type eventInterface)
    {
      this.eventInterface = eventInterface;
    }

    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
    {
      if (riid != eventInterface.GUID)
        throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
      ppCP = this;
    }

    public void Advise(object pUnkSink, out int pdwCookie)
    {
      pdwCookie = ++lastCookie;
      sinks.Add(pdwCookie, pUnkSink);
    }

    public void Unadvise(int dwCookie)
    {
      if (!sinks.Remove(dwCookie))
        throw new COMException("No sink for cookie " + dwCookie, CONNECT_E_NOCONNECTION);
    }

    /// <summary>
    /// Calls the event interface's method of that name on every sink advised now.
    /// </summary>
    public void Fire(string eventName, params object[] args)
    {
      MethodInfo method = eventInterface.GetMethod(eventName);
      foreach (object sink in new List<object>(sinks.Values))
        method.Invoke(sink, args);
    }

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
    public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
    public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
  }
}
