/*
 * Declares the dispatch interface through which managed code drives a COM video control: settings
 * such as color mode, active state, native size, full screen, device name and back color are
 * properties, and methods start and stop the device, take a snapshot, release it and open a
 * settings dialog. ATVideoClass implements it with the same DispIds, so both must change together.
 * A normal sequence is Activate, then Snap and FreeImage for each snapshot, then Deactivate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ATVideoLib
{
	/// <summary>
	/// Dispatch-only interface, so calls bind by DispId; the ids must match the control's type
	/// library.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("572FF7AD-3F3B-40DB-8407-B9E97F5BC4ED")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DATVideo
	{
        /// <summary>
        /// DispIds run from 1 to 11 in declaration order across properties and methods; since
        /// binding goes through IDispatch by id rather than by vtable slot, reordering members is
        /// harmless but changing an id breaks the call.
        /// </summary>
        [DispId(1)]
        bool FullColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(2)]
        bool Active
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        int NativeWidth
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(4)]
        int NativeHeight
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(5)]
        bool FullScreen
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The string crosses as a BSTR, the default for dispatch interfaces.
        /// </summary>
        [DispId(6)]
        string VideoName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// -501 is the standard OLE DISPID_BACKCOLOR, so containers treat this property as the
        /// stock back color rather than a custom one.
        /// </summary>
        [DispId(-501)]
        uint BackColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool Activate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Deactivate();
        /// <summary>
        /// Returns an image handle as an int that the caller owns until FreeImage is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        int Snap();
        /// <summary>
        /// hImage takes the int that Snap returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void FreeImage(int hImage);
        /// <summary>
        /// Opens the device properties dialog and returns its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Properties();
	}
}
