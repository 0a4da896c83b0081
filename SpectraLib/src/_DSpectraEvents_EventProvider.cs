/*
 * Connects a COM object's outgoing event interface to .NET delegates for nine events: Click,
 * DblClick, MouseDown, MouseMove, MouseUp, OnDeviceAdded, OnDeviceRemoved, OnActivated and
 * OnDeactivated. The constructor only stores the connection point container. The first add_ call
 * runs Init, which asks the container for one connection point and creates the helper list. Each
 * add_ call advises a new sink helper that carries one delegate and its cookie. Each remove_ call
 * unadvises the first matching helper, and when the last helper goes it releases the connection
 * point, so a later add_ starts over with Init. Every add and remove locks the provider instance,
 * so the connection point and the list change under one lock.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace SpectraLib
{
	internal sealed partial class _DSpectraEvents_EventProvider : _DSpectraEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and queried by Init each time a connection point is needed
		/// again.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler, in add order, for all event kinds together. It
		/// is null before the first add and after the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add and again after the last handler is removed. The add methods
		/// treat null as the signal to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Called only from the add methods under the lock, and only when no connection point is
		/// held. It replaces the helper list with an empty one, which is consistent because the
		/// list is null whenever the connection point is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Interface ID of the outgoing interface whose connection point is requested, in the
			// byte layout of the Guid(byte[]) constructor.
			Guid riid = new Guid(new byte[]
			{
				253,
				196,
				99,
				12,
				11,
				7,
				255,
				72,
				169,
				68,
				108,
				200,
				118,
				137,
				59,
				200
			});
			// The ComTypes declaration turns a failing HRESULT into an exception. The assignment
			// below is then skipped, so m_ConnectionPoint stays null and the next add tries Init
			// again.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call opens its own COM connection, so adding the same delegate twice produces two
		/// helpers with two separate cookies.
		/// </summary>
		public void add_Click(_DSpectraEvents_ClickEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Only the click delegate field of this helper is filled in; the other delegate
				// fields stay null.
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				// The cookie from Advise is the only value Unadvise accepts later, so it is stored
				// on the helper before the helper is listed.
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ClickDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removes at most one subscription: the first helper, in add order, whose click delegate
		/// equals the handler. Delegate equality compares target and method, so a new delegate for
		/// the same method and instance still matches. Does nothing when no handlers are attached
		/// or none matches.
		/// </summary>
		public void remove_Click(_DSpectraEvents_ClickEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is read before removal. The loop breaks right after RemoveAt, so the
					// stale count never indexes past the shrunken list.
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count is the size before removal, so 1 means the list is now empty.
							// Example: with one Click and one MouseUp helper, removing Click sees
							// count 2 and keeps the connection; removing MouseUp afterwards sees
							// count 1 and releases it.
							if (count == 1)
							{
								// Releasing and nulling both fields puts the provider back in its
								// constructed state, so the next add method calls Init again.
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Follows add_Click but fills only the double-click delegate field. All event kinds share
		/// the one connection point and helper list.
		/// </summary>
		public void add_DblClick(_DSpectraEvents_DblClickEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_DblClickDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Helpers created by other add methods leave this field null, so the null check skips
		/// them.
		/// </summary>
		public void remove_DblClick(_DSpectraEvents_DblClickEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_DblClickDelegate != null && sinkHelper.m_DblClickDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Init runs here only when no handler of any kind is attached.
		/// </summary>
		public void add_MouseDown(_DSpectraEvents_MouseDownEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseDownDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// The count-of-1 release counts helpers of every event kind. Removing the last MouseDown
		/// handler therefore keeps the connection while other events still have handlers.
		/// </summary>
		public void remove_MouseDown(_DSpectraEvents_MouseDownEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same lazy Init and per-handler Advise as the other add methods; only the mouse-move
		/// field is set.
		/// </summary>
		public void add_MouseMove(_DSpectraEvents_MouseMoveEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseMoveDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removing a handler that was never added leaves the list and the connection point
		/// unchanged.
		/// </summary>
		public void remove_MouseMove(_DSpectraEvents_MouseMoveEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The lock is on the provider itself, so other code that locks this same instance also
		/// blocks these calls.
		/// </summary>
		public void add_MouseUp(_DSpectraEvents_MouseUpEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseUpDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// If the same handler was added twice, each call removes one of the two helpers, oldest
		/// first.
		/// </summary>
		public void remove_MouseUp(_DSpectraEvents_MouseUpEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same subscription pattern; only the device-added delegate field of the new helper is
		/// set.
		/// </summary>
		public void add_OnDeviceAdded(_DSpectraEvents_OnDeviceAddedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnDeviceAddedDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// The matching test uses the device-added field only, so a delegate added for another
		/// event is never found here.
		/// </summary>
		public void remove_OnDeviceAdded(_DSpectraEvents_OnDeviceAddedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnDeviceAddedDelegate != null && sinkHelper.m_OnDeviceAddedDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same subscription pattern; only the device-removed delegate field is set.
		/// </summary>
		public void add_OnDeviceRemoved(_DSpectraEvents_OnDeviceRemovedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnDeviceRemovedDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// When this removes the last helper of any kind, the connection point is released and the
		/// list is dropped.
		/// </summary>
		public void remove_OnDeviceRemoved(_DSpectraEvents_OnDeviceRemovedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnDeviceRemovedDelegate != null && sinkHelper.m_OnDeviceRemovedDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same subscription pattern; only the activated delegate field is set.
		/// </summary>
		public void add_OnActivated(_DSpectraEvents_OnActivatedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnActivatedDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Matches on the activated field only and stops after the first match.
		/// </summary>
		public void remove_OnActivated(_DSpectraEvents_OnActivatedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnActivatedDelegate != null && sinkHelper.m_OnActivatedDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same subscription pattern; only the deactivated delegate field is set.
		/// </summary>
		public void add_OnDeactivated(_DSpectraEvents_OnDeactivatedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_DSpectraEvents_SinkHelper sinkHelper = new _DSpectraEvents_SinkHelper();
				int pdwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnDeactivatedDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Matches on the deactivated field only; the count-of-1 release applies across all event
		/// kinds.
		/// </summary>
		public void remove_OnDeactivated(_DSpectraEvents_OnDeactivatedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DSpectraEvents_SinkHelper sinkHelper = (_DSpectraEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnDeactivatedDelegate != null && sinkHelper.m_OnDeactivatedDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if container does not implement
		/// IConnectionPointContainer. No connection point is looked up until the first add.
		/// </summary>
		public _DSpectraEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Runs the finalization logic directly, then GC.SuppressFinalize keeps the garbage
		/// collector from running the finalizer again for this object.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
