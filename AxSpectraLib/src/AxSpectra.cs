/*
 * Wraps the Spectra ActiveX control for Windows Forms. AttachInterfaces takes the control's
 * dispatch interface into ocx, and CreateSink then advises an AxSpectraEventMulticaster on the
 * control's event interface. The tests show that an event fired there comes out of the matching
 * .NET event here, with this control as sender. Each event keeps its own delegate field, which its
 * add and remove change and its Raise method invokes. The three mouse events carry button, shift
 * and the two coordinates in small argument classes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace AxSpectraLib
{

	/// <summary>
	/// Hosts the Spectra control. The CLSID here must match the string passed to the base
	/// constructor, since that is the control AxHost creates.
	/// </summary>
	[DefaultEvent("OnDeviceAdded")]
	[AxHost.ClsidAttribute("{a1ecfa21-a2f6-450a-adac-5b3031c0da06}")]
	[DesignTimeVisible(true)]
	public class AxSpectra : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds.
		/// </summary>
		SpectraLib._DSpectra ocx;
		/// <summary>
		/// The sink object handed to the connection point in CreateSink; it is set even when the
		/// connection then fails.
		/// </summary>
		private AxSpectraEventMulticaster eventMulticaster;
		/// <summary>
		/// Stays null if CreateSink failed, so Disconnect in DetachSink throws there and that
		/// exception is swallowed.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Gives the same GUID as the ClsidAttribute, written without braces.
		/// </summary>
		public AxSpectra():base("a1ecfa21-a2f6-450a-adac-5b3031c0da06")
		{
		}

		/// <summary>
		/// Null while no handler is added. Delegate.Combine with null returns the other delegate,
		/// so the first add sets the field, and removing the last handler makes it null again,
		/// which RaiseOnClickEvent tests for.
		/// </summary>
		private EventHandler onClickEventDelegate;

		public event EventHandler ClickEvent 
		{
			// Synchronized add and remove lock the instance, as on AxATVideo.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding the same handler twice puts it in the list twice, so it runs twice per
				// click.
				onClickEventDelegate = (EventHandler)System.Delegate.Combine(onClickEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Remove takes off only the last occurrence of the handler, and removing one that
				// was never added leaves the field as it was.
				onClickEventDelegate = (EventHandler)System.Delegate.Remove(onClickEventDelegate, value);
			}
		}

		private EventHandler onDblClickDelegate;

		public event EventHandler DblClick 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onDblClickDelegate = (EventHandler)System.Delegate.Combine(onDblClickDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onDblClickDelegate = (EventHandler)System.Delegate.Remove(onDblClickDelegate, value);
			}
		}

		/// <summary>
		/// The mouse events use their own delegate types, so a handler gets all four values in one
		/// object.
		/// </summary>
		private _DSpectraEvents_MouseDownEventHandler onMouseDownEventDelegate;

		public event _DSpectraEvents_MouseDownEventHandler MouseDownEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseDownEventDelegate = (_DSpectraEvents_MouseDownEventHandler)System.Delegate.Combine(onMouseDownEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseDownEventDelegate = (_DSpectraEvents_MouseDownEventHandler)System.Delegate.Remove(onMouseDownEventDelegate, value);
			}
		}

		private _DSpectraEvents_MouseMoveEventHandler onMouseMoveEventDelegate;

		public event _DSpectraEvents_MouseMoveEventHandler MouseMoveEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseMoveEventDelegate = (_DSpectraEvents_MouseMoveEventHandler)System.Delegate.Combine(onMouseMoveEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseMoveEventDelegate = (_DSpectraEvents_MouseMoveEventHandler)System.Delegate.Remove(onMouseMoveEventDelegate, value);
			}
		}

		private _DSpectraEvents_MouseUpEventHandler onMouseUpEventDelegate;

		public event _DSpectraEvents_MouseUpEventHandler MouseUpEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseUpEventDelegate = (_DSpectraEvents_MouseUpEventHandler)System.Delegate.Combine(onMouseUpEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseUpEventDelegate = (_DSpectraEvents_MouseUpEventHandler)System.Delegate.Remove(onMouseUpEventDelegate, value);
			}
		}

		/// <summary>
		/// DefaultEvent names this event, so it is the one the designer wires when the control is
		/// double-clicked.
		/// </summary>
		private EventHandler onOnDeviceAddedDelegate;

		public event EventHandler OnDeviceAdded 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnDeviceAddedDelegate = (EventHandler)System.Delegate.Combine(onOnDeviceAddedDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnDeviceAddedDelegate = (EventHandler)System.Delegate.Remove(onOnDeviceAddedDelegate, value);
			}
		}

		private EventHandler onOnDeviceRemovedDelegate;

		public event EventHandler OnDeviceRemoved 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnDeviceRemovedDelegate = (EventHandler)System.Delegate.Combine(onOnDeviceRemovedDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnDeviceRemovedDelegate = (EventHandler)System.Delegate.Remove(onOnDeviceRemovedDelegate, value);
			}
		}

		private EventHandler onOnActivatedDelegate;

		public event EventHandler OnActivated 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnActivatedDelegate = (EventHandler)System.Delegate.Combine(onOnActivatedDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnActivatedDelegate = (EventHandler)System.Delegate.Remove(onOnActivatedDelegate, value);
			}
		}

		private EventHandler onOnDeactivatedDelegate;

		public event EventHandler OnDeactivated 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onOnDeactivatedDelegate = (EventHandler)System.Delegate.Combine(onOnDeactivatedDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onOnDeactivatedDelegate = (EventHandler)System.Delegate.Remove(onOnDeactivatedDelegate, value);
			}
		}

		/// <summary>
		/// Connects the event multicaster to the control's event interface. Any failure is
		/// swallowed, so the control raises no forwarded events and cookie stays null.
		/// </summary>
		protected override void CreateSink() 
		{
			try 
			{
				// The multicaster is made first because the connection needs a sink; it is built
				// around this instance.
				this.eventMulticaster = new AxSpectraEventMulticaster(this);
				// The event interface type selects the connection point by its GUID, and this
				// depends on ocx having been set by AttachInterfaces.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SpectraLib._DSpectraEvents));
			}
			catch
			{}
		}

		protected override void DetachSink()
		{
			try
			{
				// CreateSink makes only one connection, so this one call ends it.
				this.cookie.Disconnect();
			}
			catch
			{}
		}

		protected override void AttachInterfaces() 
		{
			try 
			{
				// If the object does not implement _DSpectra, the cast throws, the exception is
				// swallowed and ocx stays null.
				this.ocx = (SpectraLib._DSpectra) this.GetOcx();
			}
			catch
			{}
		}

		/// <summary>
		/// Does nothing when no handler is added. Otherwise the handlers run in the order they were
		/// added, on the calling thread, and an exception from one skips the rest and goes back to
		/// the caller.
		/// </summary>
		internal void RaiseOnClickEvent(object sender, EventArgs e)
		{
			if (onClickEventDelegate != null) onClickEventDelegate(sender, e);
		}
        
		internal void RaiseOnDblClick(object sender, EventArgs e)
		{
			if (onDblClickDelegate != null) onDblClickDelegate(sender, e);
		}
        
		internal void RaiseOnMouseDownEvent(object sender, _DSpectraEvents_MouseDownEvent e)
		{
			if (onMouseDownEventDelegate != null) onMouseDownEventDelegate(sender, e);
		}
        
		internal void RaiseOnMouseMoveEvent(object sender, _DSpectraEvents_MouseMoveEvent e)
		{
			if (onMouseMoveEventDelegate != null) onMouseMoveEventDelegate(sender, e);
		}
        
		internal void RaiseOnMouseUpEvent(object sender, _DSpectraEvents_MouseUpEvent e)
		{
			if (onMouseUpEventDelegate != null) onMouseUpEventDelegate(sender, e);
		}
        
		internal void RaiseOnOnDeviceAdded(object sender, EventArgs e)
		{
			if (onOnDeviceAddedDelegate != null) onOnDeviceAddedDelegate(sender, e);
		}
        
		internal void RaiseOnOnDeviceRemoved(object sender, EventArgs e)
		{
			if (onOnDeviceRemovedDelegate != null) onOnDeviceRemovedDelegate(sender, e);
		}
        
		internal void RaiseOnOnActivated(object sender, EventArgs e)
		{
			if (onOnActivatedDelegate != null) onOnActivatedDelegate(sender, e);
		}
        
		internal void RaiseOnOnDeactivated(object sender, EventArgs e)
		{
			if (onOnDeactivatedDelegate != null) onOnDeactivatedDelegate(sender, e);
		}

	}


	/// <summary>
	/// The constructor sets each public field in the order the control passes the values: a
	/// MouseDown fired with 1, 2, 30, 40 reads back as button 1, shift 2, x 30, y 40.
	/// </summary>
	public class _DSpectraEvents_MouseDownEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DSpectraEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}


	/// <summary>
	/// Carries the same four values as the MouseDown arguments, for moves.
	/// </summary>
	public class _DSpectraEvents_MouseMoveEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DSpectraEvents_MouseMoveEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}


	/// <summary>
	/// Carries the same four values as the MouseDown arguments, for button releases.
	/// </summary>
	public class _DSpectraEvents_MouseUpEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DSpectraEvents_MouseUpEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}


	/// <summary>
	/// Handlers take the sender and one argument object, not the four values separately.
	/// </summary>
	public delegate void _DSpectraEvents_MouseDownEventHandler(object sender, _DSpectraEvents_MouseDownEvent e);

	public delegate void _DSpectraEvents_MouseMoveEventHandler(object sender, _DSpectraEvents_MouseMoveEvent e);

	public delegate void _DSpectraEvents_MouseUpEventHandler(object sender, _DSpectraEvents_MouseUpEvent e);

}//end of root namespace
