/*
 * Bridges a COM source's event connection point to .NET handlers for nine events. Each add_ method
 * looks up the connection point through Init when none is held, wraps the handler in its own
 * _DATVideoEvents_SinkHelper, advises that sink and keeps it in one list shared by all events.
 * Each remove_ method unadvises the first helper holding an equal handler and, when that was the
 * last helper, releases the connection point and drops the list so the next add starts over. Every
 * add and remove locks the instance, so changes to the shared fields are serialized.
 */
namespace ATVideoLib {
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;
using System.Collections;

// Class that manages the connections
internal sealed partial class _DATVideoEvents_EventProvider : _DATVideoEvents_Event, IDisposable
{
  /// <summary>
  /// Set by the constructor and queried by Init whenever no connection point is held.
  /// </summary>
  private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
  /// <summary>
  /// One helper per added handler, in add order; null before the first add and again after the last
  /// remove.
  /// </summary>
  private ArrayList                          m_aEventSinkHelpers;
  /// <summary>
  /// Null until Init runs and again after the last helper is removed; each add_ method tests it to
  /// decide whether Init must run.
  /// </summary>
  private ComTypes.IConnectionPoint          m_ConnectionPoint;

  /// <summary>
  /// Callers run this only while m_ConnectionPoint is null, and the list is null at those times
  /// too, so replacing the list never discards advised helpers.
  /// </summary>
  void Init()
  {
    ComTypes.IConnectionPoint connectionPoint = null;
    // Passed by reference as FindConnectionPoint requires; the connection point returned for it is
    // the one every Advise and Unadvise here goes through.
    Guid riid = new Guid(0x84978e18, 0x99d6, 0x477B, 0x9c, 0x5a, 0x8d, 0xb3, 0xe4, 0xf7, 0x80, 0x9d);
    m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
    m_ConnectionPoint = connectionPoint;
    m_aEventSinkHelpers = new ArrayList();
  }

  /// <summary>
  /// The cast throws InvalidCastException when container does not implement
  /// IConnectionPointContainer; no COM lookup happens until a handler is added.
  /// </summary>
  public _DATVideoEvents_EventProvider(Object container)
  {
    m_ConnectionPointContainer = (ComTypes.IConnectionPointContainer)container;
  }

  /// <summary>
  /// GC.SuppressFinalize after the direct Finalize call keeps the runtime from running it again at
  /// collection.
  /// </summary>
  public void Dispose()
  {
    this.Finalize();
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Each call advises a new sink, so adding one handler twice gives two subscriptions that need
  /// two removes.
  /// </summary>
  public void add_OnDeviceAdded(_DATVideoEvents_OnDeviceAddedEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      // One helper per handler lets a remove_ method unadvise that handler alone without
      // disturbing the others.
      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      // Unadvise needs this cookie to cancel exactly this subscription.
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_OnDeviceAddedDelegate = value;
      // Added only after Advise returns, so a failing Advise leaves the list unchanged.
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// A value that was never added, or an equal handler of another event type, leaves everything
  /// unchanged.
  /// </summary>
  public void remove_OnDeviceAdded(_DATVideoEvents_OnDeviceAddedEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      // Count is read before RemoveAt shrinks the list; the loop breaks right after a removal, so
      // the old count never indexes past the end.
      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        // The null test skips helpers made for other events; delegate Equals compares target and
        // method, so a separately created but equal delegate also matches.
        if (sinkHelper.m_OnDeviceAddedDelegate != null && sinkHelper.m_OnDeviceAddedDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          // count is the size before removal, so 1 means this was the last helper; with A and B
          // added, removing A sees 2 and keeps the connection, then removing B sees 1 and releases
          // it.
          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            // A null list makes later removes return early and sends the next add back through
            // Init for a fresh lookup.
            m_aEventSinkHelpers = null;
          }

          // Stops at the first match, so one call cancels one subscription even when the handler
          // was added several times.
          break;
        }
      }
    }
  }

  /// <summary>
  /// Same steps as add_OnDeviceAdded, with the handler in the helper's OnDeviceRemoved field.
  /// </summary>
  public void add_OnDeviceRemoved(_DATVideoEvents_OnDeviceRemovedEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_OnDeviceRemovedDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// Matching uses only the OnDeviceRemoved delegate, but count covers the whole shared list, so
  /// the connection is released only when no helper for any event remains.
  /// </summary>
  public void remove_OnDeviceRemoved(_DATVideoEvents_OnDeviceRemovedEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_OnDeviceRemovedDelegate != null && sinkHelper.m_OnDeviceRemovedDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// Registers an OnActivated handler with its own sink and cookie.
  /// </summary>
  public void add_OnActivated(_DATVideoEvents_OnActivatedEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_OnActivatedDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// Removes the first helper whose OnActivated delegate equals value.
  /// </summary>
  public void remove_OnActivated(_DATVideoEvents_OnActivatedEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_OnActivatedDelegate != null && sinkHelper.m_OnActivatedDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// One sink per call here too, so duplicate OnDeactivated handlers accumulate.
  /// </summary>
  public void add_OnDeactivated(_DATVideoEvents_OnDeactivatedEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_OnDeactivatedDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// When the removed helper was the only one left, Marshal.ReleaseComObject releases the
  /// connection point and the field is cleared.
  /// </summary>
  public void remove_OnDeactivated(_DATVideoEvents_OnDeactivatedEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_OnDeactivatedDelegate != null && sinkHelper.m_OnDeactivatedDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// The instance lock keeps two concurrent adds from both running Init or interleaving list
  /// updates.
  /// </summary>
  public void add_Click(_DATVideoEvents_ClickEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_ClickDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// After everything has been released, this returns at once without touching the source.
  /// </summary>
  public void remove_Click(_DATVideoEvents_ClickEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// Cookie and delegate are set on the helper before it joins the list.
  /// </summary>
  public void add_DblClick(_DATVideoEvents_DblClickEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_DblClickDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// If the list held nothing else, the connection is torn down and looked up again on the next
  /// add.
  /// </summary>
  public void remove_DblClick(_DATVideoEvents_DblClickEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_DblClickDelegate != null && sinkHelper.m_DblClickDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// Registers a MouseDown handler through a fresh sink.
  /// </summary>
  public void add_MouseDown(_DATVideoEvents_MouseDownEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_MouseDownDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// Unadvises the first matching MouseDown helper by its cookie.
  /// </summary>
  public void remove_MouseDown(_DATVideoEvents_MouseDownEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// Each registration is a separate advise on the shared connection point.
  /// </summary>
  public void add_MouseMove(_DATVideoEvents_MouseMoveEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_MouseMoveDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// Removes one MouseMove subscription, releasing the connection when it was the last helper.
  /// </summary>
  public void remove_MouseMove(_DATVideoEvents_MouseMoveEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// Last of the nine add methods, with the same lazy Init and per-handler sink.
  /// </summary>
  public void add_MouseUp(_DATVideoEvents_MouseUpEventHandler value)
  {
    lock (this)
    {
      if (m_ConnectionPoint == null)
        Init();

      _DATVideoEvents_SinkHelper sinkHelper = new _DATVideoEvents_SinkHelper();

      int cookie = 0;
      m_ConnectionPoint.Advise(sinkHelper, out cookie);
      sinkHelper.m_dwCookie = cookie;
      sinkHelper.m_MouseUpDelegate = value;
      m_aEventSinkHelpers.Add(sinkHelper);
    }
  }

  /// <summary>
  /// First match, Unadvise by cookie, release when it was the last helper.
  /// </summary>
  public void remove_MouseUp(_DATVideoEvents_MouseUpEventHandler value)
  {
    lock (this)
    {
      if (m_aEventSinkHelpers == null)
        return;

      int count = m_aEventSinkHelpers.Count;
      for (int i = 0; i < count; i++)
      {
        _DATVideoEvents_SinkHelper sinkHelper = (_DATVideoEvents_SinkHelper)m_aEventSinkHelpers[i];
        if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(value))
        {
          m_aEventSinkHelpers.RemoveAt(i);
          m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

          if (count == 1)
          {
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }

          break;
        }
      }
    }
  }
}
} // ATVideoLib namespace
