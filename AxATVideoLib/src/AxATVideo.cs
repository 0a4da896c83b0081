/*
 * Hosts a COM ActiveX video control, identified by its CLSID, as a Windows Forms control through
 * AxHost. AttachInterfaces casts the hosted object to ATVideoLib._DATVideo and keeps it in ocx.
 * Every property and method then forwards to ocx, and throws InvalidActiveXStateException while
 * ocx is still null. CreateSink connects an AxATVideoEventMulticaster to the control's
 * _DATVideoEvents connection point. The internal Raise methods invoke whatever handlers were added
 * through the custom event accessors. The mouse argument classes and delegates carry button, shift
 * and x/y values for the three mouse events.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace AxATVideoLib
{

	/// <summary>
	/// OnDeviceAdded is the event the forms designer selects by default. The Clsid attribute gives
	/// the same GUID that the constructor passes to AxHost, and AxHost uses it to create the COM
	/// object.
	/// </summary>
	[DefaultEvent("OnDeviceAdded")]
	[AxHost.ClsidAttribute("{109b10bb-2df5-4e5c-90ca-8370422bac58}")]
	[DesignTimeVisible(true)]
	public class AxATVideo : AxHost
	{
		/// <summary>
		/// Typed reference to the hosted control, set only by AttachInterfaces. Null means the
		/// control has not been created or does not expose _DATVideo, so every wrapper member
		/// checks it first.
		/// </summary>
		ATVideoLib._DATVideo ocx;
		/// <summary>
		/// Receives callbacks on the _DATVideoEvents interface; it is built with this wrapper so
		/// that it can reach the Raise methods below.
		/// </summary>
		private AxATVideoEventMulticaster eventMulticaster;
		/// <summary>
		/// Holds the connection point subscription made in CreateSink so that DetachSink can
		/// disconnect it later.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		public AxATVideo():base("109b10bb-2df5-4e5c-90ca-8370422bac58")
		{
		}

		/// <summary>
		/// Hidden from designer serialization, so the value is never written into form code; it
		/// lives only in the running control. DispId 1 matches the dispatch id of the control's
		/// property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool FullColor
		{
			get 
			{
				// Reading or writing before the ActiveX control exists fails here with a
				// descriptive exception instead of a NullReferenceException. The same guard
				// repeats in every forwarding member below.
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FullColor;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FullColor = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual bool Active
		{
			get 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Active",AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Active;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Active",AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Active = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual int NativeWidth
		{
			get 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NativeWidth",AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NativeWidth;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NativeWidth",AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.NativeWidth = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual int NativeHeight
		{
			get 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NativeHeight",AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.NativeHeight;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NativeHeight",AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.NativeHeight = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual bool FullScreen
		{
			get 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullScreen",AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FullScreen;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullScreen",AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FullScreen = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(6)]
		public virtual string VideoName
		{
			get 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VideoName",AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VideoName;
			}

			set 
			{
				if(ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VideoName",AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VideoName = value;
			}
		}

		/// <summary>
		/// DispId -501 is the OLE stock BackColor id. OLE colors are unsigned 32-bit values, hence
		/// the UInt32 alias, and they are converted to and from System.Drawing.Color.
		/// </summary>
		[Browsable(true), DispId(-501), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasNameAttribute("System.UInt32")]
		public override Color BackColor
		{
			get 
			{
				// Falls back to the base property when the control is absent or its properties are
				// not yet valid, so the designer can always read a colour.
				if ( (ocx != null) && PropsValid() )
				{
					return AxHost.GetColorFromOleColor(ocx.BackColor);
				}
				return base.BackColor;
			}
			set 
			{
				// The base control is updated first, so the colour is kept even when ocx is null.
				// It is pushed to the control only once the control exists.
				base.BackColor = value;
				if ( ocx != null )
				{
					ocx.BackColor = AxHost.GetOleColorFromColor(value);
				}
			}
		}
		/// <summary>
		/// Invocation list for OnDeviceAdded. It is null while no handler is attached, which the
		/// matching Raise method checks.
		/// </summary>
		private EventHandler onOnDeviceAddedDelegate;

		public event EventHandler OnDeviceAdded 
		{
			// Synchronized locks the instance during add and remove. This keeps concurrent
			// subscriptions from overwriting each other's Combine result. Combine with a null list
			// returns the new handler, and removing the last handler returns null.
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

		private EventHandler onClickEventDelegate;

		public event EventHandler ClickEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onClickEventDelegate = (EventHandler)System.Delegate.Combine(onClickEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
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
		/// Typed invocation list for MouseDownEvent. Handlers receive a
		/// _DATVideoEvents_MouseDownEvent holding button, shift and coordinates instead of plain
		/// EventArgs.
		/// </summary>
		private _DATVideoEvents_MouseDownEventHandler onMouseDownEventDelegate;

		public event _DATVideoEvents_MouseDownEventHandler MouseDownEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseDownEventDelegate = (_DATVideoEvents_MouseDownEventHandler)System.Delegate.Combine(onMouseDownEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseDownEventDelegate = (_DATVideoEvents_MouseDownEventHandler)System.Delegate.Remove(onMouseDownEventDelegate, value);
			}
		}

		private _DATVideoEvents_MouseMoveEventHandler onMouseMoveEventDelegate;

		public event _DATVideoEvents_MouseMoveEventHandler MouseMoveEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseMoveEventDelegate = (_DATVideoEvents_MouseMoveEventHandler)System.Delegate.Combine(onMouseMoveEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseMoveEventDelegate = (_DATVideoEvents_MouseMoveEventHandler)System.Delegate.Remove(onMouseMoveEventDelegate, value);
			}
		}

		private _DATVideoEvents_MouseUpEventHandler onMouseUpEventDelegate;

		public event _DATVideoEvents_MouseUpEventHandler MouseUpEvent 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				onMouseUpEventDelegate = (_DATVideoEvents_MouseUpEventHandler)System.Delegate.Combine(onMouseUpEventDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				onMouseUpEventDelegate = (_DATVideoEvents_MouseUpEventHandler)System.Delegate.Remove(onMouseUpEventDelegate, value);
			}
		}

		/// <summary>
		/// Returns the control's bool result unchanged; the wrapper does not interpret it.
		/// </summary>
		public virtual bool Activate()
		{
			if(ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Activate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.Activate();
		}

		public virtual void Deactivate()
		{
			if(ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Deactivate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Deactivate();
		}

		public virtual int Snap()
		{
			if(ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Snap", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.Snap();
		}

		/// <summary>
		/// Passes hImage straight to the control; no range or validity check happens in the
		/// wrapper.
		/// </summary>
		public virtual void FreeImage(int hImage)
		{
			if(ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FreeImage", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.FreeImage(hImage);
		}

		public virtual int Properties()
		{
			if(ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Properties", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.Properties();
		}

		/// <summary>
		/// AxHost calls this to start event delivery. Any exception is discarded. If the connection
		/// fails, cookie stays null and no events ever reach the Raise methods.
		/// </summary>
		protected override void CreateSink() 
		{
			try 
			{
				this.eventMulticaster = new AxATVideoEventMulticaster(this);
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ATVideoLib._DATVideoEvents));
			}
			catch
			{}
		}

		/// <summary>
		/// If CreateSink never set cookie, Disconnect throws a NullReferenceException, which the
		/// catch absorbs, so detaching always returns normally.
		/// </summary>
		protected override void DetachSink()
		{

			try
			{
				this.cookie.Disconnect();
			}
			catch
			{}
		}
		/// <summary>
		/// GetOcx returns the underlying COM object. If the cast to _DATVideo fails, the exception
		/// is discarded and ocx stays null, so later member calls throw
		/// InvalidActiveXStateException instead.
		/// </summary>
		protected override void AttachInterfaces() 
		{
			try 
			{
				this.ocx = (ATVideoLib._DATVideo) this.GetOcx();
			}
			catch
			{}
		}

		/// <summary>
		/// Invokes every OnDeviceAdded handler in subscription order. It does nothing when none are
		/// attached, and an exception from a handler propagates to the caller.
		/// </summary>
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
        
		internal void RaiseOnClickEvent(object sender, EventArgs e)
		{
			if (onClickEventDelegate != null) onClickEventDelegate(sender, e);
		}
        
		internal void RaiseOnDblClick(object sender, EventArgs e)
		{
			if (onDblClickDelegate != null) onDblClickDelegate(sender, e);
		}
        
		/// <summary>
		/// Forwards the mouse-down argument object unchanged, so every handler sees the same
		/// instance and any field a handler changes is visible to later handlers.
		/// </summary>
		internal void RaiseOnMouseDownEvent(object sender, _DATVideoEvents_MouseDownEvent e)
		{
			if (onMouseDownEventDelegate != null) onMouseDownEventDelegate(sender, e);
		}
        
		internal void RaiseOnMouseMoveEvent(object sender, _DATVideoEvents_MouseMoveEvent e)
		{
			if (onMouseMoveEventDelegate != null) onMouseMoveEventDelegate(sender, e);
		}
        
		internal void RaiseOnMouseUpEvent(object sender, _DATVideoEvents_MouseUpEvent e)
		{
			if (onMouseUpEventDelegate != null) onMouseUpEventDelegate(sender, e);
		}

	}


	/// <summary>
	/// Argument object for MouseDownEvent. Its fields are public and writable, and are filled only
	/// by the constructor. Button and shift are shorts; x and y are ints.
	/// </summary>
	public class _DATVideoEvents_MouseDownEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DATVideoEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}


	/// <summary>
	/// Same layout as the mouse-down arguments, used for MouseMoveEvent.
	/// </summary>
	public class _DATVideoEvents_MouseMoveEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DATVideoEvents_MouseMoveEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}


	/// <summary>
	/// Same layout again, used for MouseUpEvent.
	/// </summary>
	public class _DATVideoEvents_MouseUpEvent
	{
        
		public short button;
        
		public short shift;
        
		public int x;
        
		public int y;

		public _DATVideoEvents_MouseUpEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}




	/// <summary>
	/// Handler signatures for the three mouse events, taking the sender and the matching argument
	/// class.
	/// </summary>
	public delegate void _DATVideoEvents_MouseDownEventHandler(object sender, _DATVideoEvents_MouseDownEvent e);

	public delegate void _DATVideoEvents_MouseMoveEventHandler(object sender, _DATVideoEvents_MouseMoveEvent e);

	public delegate void _DATVideoEvents_MouseUpEventHandler(object sender, _DATVideoEvents_MouseUpEvent e);

}//end of root namespace
