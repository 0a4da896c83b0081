/*
 * Declares managed bindings to a COM control, and every call to or from it goes through IDispatch
 * by DispId. SpectraClass, reached through the Spectra interface, exposes the _DSpectra methods.
 * The control sends its events back through the _DSpectraEvents source interface.
 * _DSpectraEvents_SinkHelper implements that interface and passes each incoming call to the
 * delegate field of the same name, so a handler runs only once something assigns that field.
 * Because binding is by DispId, each DispId must match the control's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpectraLib
{
	/// <summary>
	/// ComVisible(false) leaves these delegate types out of any exported type library; each one
	/// mirrors the parameter list of one _DSpectraEvents method.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DSpectraEvents_ClickEventHandler();
	[ComVisible(false)]
	public delegate void _DSpectraEvents_DblClickEventHandler();
	/// <summary>
	/// Button and Shift arrive as 16-bit values. ComAliasName tags x and y as pixel coordinates for
	/// the type library, but in managed code they are plain ints.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DSpectraEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	[ComVisible(false)]
	public delegate void _DSpectraEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	[ComVisible(false)]
	public delegate void _DSpectraEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	[ComVisible(false)]
	public delegate void _DSpectraEvents_OnDeviceAddedEventHandler();
	[ComVisible(false)]
	public delegate void _DSpectraEvents_OnDeviceRemovedEventHandler();
	[ComVisible(false)]
	public delegate void _DSpectraEvents_OnActivatedEventHandler();
	[ComVisible(false)]
	public delegate void _DSpectraEvents_OnDeactivatedEventHandler();

	[ComImport]
	[Guid("0C63C4FD-070B-48FF-A944-6CC876893BC8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DSpectraEvents
	{
		/// <summary>
		/// DispIds -600, -601 and -605 to -607 are the standard OLE stock-event ids for Click,
		/// DblClick, MouseDown, MouseMove and MouseUp; the control's own events use 1 to 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-600)]
		void Click();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-601)]
		void DblClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-605)]
		void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-606)]
		void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-607)]
		void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnDeviceAdded();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnDeviceRemoved();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnActivated();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnDeactivated();
	}

	/// <summary>
	/// ClassInterfaceType.None means COM sees only _DSpectraEvents on this class; FHidden keeps it
	/// out of type-library browsing.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DSpectraEvents_SinkHelper : _DSpectraEvents
	{
		/// <summary>
		/// Each field is null until it is assigned and receives the calls of the event method with
		/// the same name. Several handlers can share one field as a multicast delegate.
		/// </summary>
		public _DSpectraEvents_ClickEventHandler m_ClickDelegate = null;
		public _DSpectraEvents_DblClickEventHandler m_DblClickDelegate = null;
		public _DSpectraEvents_MouseDownEventHandler m_MouseDownDelegate = null;
		public _DSpectraEvents_MouseMoveEventHandler m_MouseMoveDelegate = null;
		public _DSpectraEvents_MouseUpEventHandler m_MouseUpDelegate = null;
		public _DSpectraEvents_OnDeviceAddedEventHandler m_OnDeviceAddedDelegate = null;
		public _DSpectraEvents_OnDeviceRemovedEventHandler m_OnDeviceRemovedDelegate = null;
		public _DSpectraEvents_OnActivatedEventHandler m_OnActivatedDelegate = null;
		public _DSpectraEvents_OnDeactivatedEventHandler m_OnDeactivatedDelegate = null;
		public int m_dwCookie = 0;

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _DSpectraEvents_SinkHelper()
		{
		}

		/// <summary>
		/// The null check makes an event with no handler a no-op instead of throwing
		/// NullReferenceException.
		/// </summary>
		public void Click()
		{
			if (m_ClickDelegate != null) m_ClickDelegate();
		}
		public void DblClick()
		{
			if (m_DblClickDelegate != null) m_DblClickDelegate();
		}
		public void MouseDown(short Button, short Shift, int x, int y)
		{
			if (m_MouseDownDelegate != null) m_MouseDownDelegate(Button, Shift, x, y);
		}
		public void MouseMove(short Button, short Shift, int x, int y)
		{
			if (m_MouseMoveDelegate != null) m_MouseMoveDelegate(Button, Shift, x, y);
		}
		public void MouseUp(short Button, short Shift, int x, int y)
		{
			if (m_MouseUpDelegate != null) m_MouseUpDelegate(Button, Shift, x, y);
		}
		public void OnDeviceAdded()
		{
			if (m_OnDeviceAddedDelegate != null) m_OnDeviceAddedDelegate();
		}
		public void OnDeviceRemoved()
		{
			if (m_OnDeviceRemovedDelegate != null) m_OnDeviceRemovedDelegate();
		}
		public void OnActivated()
		{
			if (m_OnActivatedDelegate != null) m_OnActivatedDelegate();
		}
		public void OnDeactivated()
		{
			if (m_OnDeactivatedDelegate != null) m_OnDeactivatedDelegate();
		}
	}

	/// <summary>
	/// Calls on this interface go through IDispatch::Invoke and are matched by DispId, not by
	/// method name.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("49B0AC73-476C-4EDD-AB18-D396E95B4B61")]
	public interface _DSpectra
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool Activate();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Deactivate();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		int Snap();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		void FreeImage(int hImage);

		/// <summary>
		/// UnmanagedType.Error marshals the int as an SCODE. With PreserveSig, a failure code comes
		/// back as this return value rather than as an exception, so the caller must check it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Error)]
		int Properties();
	}

	/// <summary>
	/// This interface shares _DSpectra's Guid, and CoClass lets C# code write new Spectra() to
	/// create a SpectraClass.
	/// </summary>
	[ComImport]
	[Guid("49B0AC73-476C-4EDD-AB18-D396E95B4B61")]
	[CoClass(typeof(SpectraClass))]
	public interface Spectra : _DSpectra, _DSpectraEvents_Event
	{
	}

	[ComVisible(false)]
	public interface _DSpectraEvents_Event
	{
	}

	/// <summary>
	/// The Guid is the class id used to create the COM object. ComSourceInterfaces names
	/// _DSpectraEvents as its event source.
	/// </summary>
	[ComImport]
	[Guid("A1ECFA21-A2F6-450A-ADAC-5B3031C0DA06")]
	[ComSourceInterfaces(typeof(_DSpectraEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	public class SpectraClass : _DSpectra, Spectra, _DSpectraEvents_Event
	{
		/// <summary>
		/// These methods are extern with InternalCall, so they have no managed body; the runtime
		/// forwards each call to the COM object, using DispIds 5 to 9 as in _DSpectra.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern bool Activate();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Deactivate();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern int Snap();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void FreeImage(int hImage);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Error)]
		public virtual extern int Properties();
	}
}
