/*
 * Declares a managed wrapper for a COM video control, so .NET code can create it and call it like
 * an ordinary class. Every property and method is extern with InternalCall, so its body lives in
 * the COM object and the runtime forwards each call there. The class holds no state of its own.
 * The outgoing events interface is named in the class attributes, and the sink helper relays the
 * control's callbacks back into delegates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ATVideoLib
{
	/// <summary>
	/// FCanCreate and FControl mark the type as creatable and as a control in the type library.
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
	/// reach the members only through the interfaces listed on the class. ComSourceInterfaces names
	/// the outgoing events interface as a null-separated list that ends in a double null.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[Guid("109B10BB-2DF5-4E5C-90CA-8370422BAC58")]
	[ComSourceInterfaces("ATVideoLib._DATVideoEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ATVideoClass : _DATVideo, ATVideo, _DATVideoEvents_Event
	{
        /// <summary>
        /// Each DispId is the dispatch number the COM object uses for this member. Changing one
        /// breaks late-bound calls that expect the old number.
        /// </summary>
        [DispId(1)]
        public virtual extern bool FullColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(2)]
        public virtual extern bool Active
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        public virtual extern int NativeWidth
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(4)]
        public virtual extern int NativeHeight
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(5)]
        public virtual extern bool FullScreen
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(6)]
        public virtual extern string VideoName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// -501 is the standard OLE dispatch ID for a background colour, so containers that know
        /// the stock properties can find this one.
        /// </summary>
        [DispId(-501)]
        public virtual extern uint BackColor
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool Activate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Deactivate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern int Snap();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void FreeImage(int hImage);
        /// <summary>
        /// MarshalAs Error makes the int travel as an HRESULT rather than as a plain integer, so
        /// the value returned is a status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Properties();
	}
}
