/*
 * Defines the outgoing event interface that the video control calls through IDispatch, plus one
 * delegate type per event for .NET handlers. The COM object raises an event by invoking a member
 * here by its DispId. The sink helper implements this interface and passes each call on to the
 * matching delegate, so each interface member and its delegate must keep the same parameter list.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ATVideoLib
{
	/// <summary>
	/// InterfaceIsIDispatch means the source calls these members only by DispId through IDispatch,
	/// so the DispIds, not the order of the members, decide which method runs.
	/// </summary>
	[ComImport]
	[Guid("84978E18-99D6-477B-9C5A-8DB3E4F7809D")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DATVideoEvents
	{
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

		/// <summary>
		/// -600, -601 and -605 to -607 are the standard OLE stock event IDs for click, double
		/// click, and mouse down, move and up.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-600)]
		void Click();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-601)]
		void DblClick();

		/// <summary>
		/// ComAliasName tags x and y as OLE pixel coordinates in the type library; in .NET they
		/// arrive as plain ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
	}

    /// <summary>
    /// Event handler delegates
    /// </summary>
    [ComVisible(false)]
    public delegate void _DATVideoEvents_OnDeviceAddedEventHandler();

    /// <summary>
    /// ComVisible false keeps these delegate types out of the exported type library; they exist
    /// only for the managed side.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DATVideoEvents_OnDeviceRemovedEventHandler();

    [ComVisible(false)]
    public delegate void _DATVideoEvents_OnActivatedEventHandler();

    [ComVisible(false)]
    public delegate void _DATVideoEvents_OnDeactivatedEventHandler();

    [ComVisible(false)]
    public delegate void _DATVideoEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DATVideoEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void _DATVideoEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DATVideoEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

    [ComVisible(false)]
    public delegate void _DATVideoEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

}
