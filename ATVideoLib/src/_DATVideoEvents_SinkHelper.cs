/*
 * Receives the control's events as a COM sink and relays each one to a .NET delegate held in a
 * public field. Whatever code wires up the events assigns those fields. When a field is null, the
 * event is dropped.
 */
using System.Runtime.InteropServices;
namespace ATVideoLib
{
    /// <summary>
    /// FHidden keeps the helper out of type library browsers, and with no class interface, COM sees
    /// it only as the events interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DATVideoEvents_SinkHelper : _DATVideoEvents
    {
        /// <summary>
        /// Set to 0 in the constructor. Nothing in this class reads or changes it afterwards, so
        /// any other value comes from outside code.
        /// </summary>
        public int m_dwCookie;
        public _DATVideoEvents_OnDeviceAddedEventHandler m_OnDeviceAddedDelegate = null;
        public _DATVideoEvents_OnDeviceRemovedEventHandler m_OnDeviceRemovedDelegate = null;
        public _DATVideoEvents_OnActivatedEventHandler m_OnActivatedDelegate = null;
        public _DATVideoEvents_OnDeactivatedEventHandler m_OnDeactivatedDelegate = null;
        public _DATVideoEvents_ClickEventHandler m_ClickDelegate = null;
        public _DATVideoEvents_DblClickEventHandler m_DblClickDelegate = null;
        public _DATVideoEvents_MouseDownEventHandler m_MouseDownDelegate = null;
        public _DATVideoEvents_MouseMoveEventHandler m_MouseMoveDelegate = null;
        public _DATVideoEvents_MouseUpEventHandler m_MouseUpDelegate = null;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _DATVideoEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }

        /// <summary>
        /// Each handler checks for null first, because invoking a null delegate would throw a
        /// NullReferenceException back into the COM caller. A multicast delegate runs all its
        /// handlers in the order they were combined.
        /// </summary>
        public void OnDeviceAdded()
        {
            if (m_OnDeviceAddedDelegate != null)
                m_OnDeviceAddedDelegate();
        }

        public void OnDeviceRemoved()
        {
            if (m_OnDeviceRemovedDelegate != null)
                m_OnDeviceRemovedDelegate();
        }

        public void OnActivated()
        {
            if (m_OnActivatedDelegate != null)
                m_OnActivatedDelegate();
        }

        public void OnDeactivated()
        {
            if (m_OnDeactivatedDelegate != null)
                m_OnDeactivatedDelegate();
        }

        public void Click()
        {
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
                m_DblClickDelegate();
        }

        /// <summary>
        /// The mouse arguments pass through unchanged, so Button, Shift, x and y reach the delegate
        /// exactly as the control sent them.
        /// </summary>
        public void MouseDown(short Button, short Shift, int x, int y)
        {
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(Button, Shift, x, y);
        }

        public void MouseMove(short Button, short Shift, int x, int y)
        {
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(Button, Shift, x, y);
        }

        public void MouseUp(short Button, short Shift, int x, int y)
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(Button, Shift, x, y);
        }

    }
}
