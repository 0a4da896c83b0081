/*
 * Receives the callbacks of the _DATVideoEvents event interface and forwards each one to the
 * matching Raise method on an AxATVideo instance. Callbacks with no arguments send a fresh
 * EventArgs, while the mouse callbacks pack their button, shift and coordinate values into a
 * dedicated event-args object first. No state is kept beyond the parent reference given at
 * construction.
 */
namespace AxATVideoLib
{
    using ATVideoLib;
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented _DATVideoEvents interface and no
    /// generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxATVideoEventMulticaster : _DATVideoEvents
    {
        /// <summary>
        /// Receives every forwarded event and also serves as its sender.
        /// </summary>
        private AxATVideo parent;

        public AxATVideoEventMulticaster(AxATVideo parent)
        {
            this.parent = parent;
        }

        public virtual void OnDeviceAdded()
        {
            EventArgs e = new EventArgs();
            // The sender is the parent control rather than this multicaster, so handlers see the
            // control as the event source.
            this.parent.RaiseOnOnDeviceAdded(this.parent, e);
        }

        public virtual void OnDeviceRemoved()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnDeviceRemoved(this.parent, e);
        }

        public virtual void OnActivated()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnActivated(this.parent, e);
        }

        public virtual void OnDeactivated()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnDeactivated(this.parent, e);
        }

        public virtual void Click()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnClickEvent(this.parent, e);
        }

        public virtual void DblClick()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnDblClick(this.parent, e);
        }

        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            // The button, shift and coordinate values pass through unchanged.
            _DATVideoEvents_MouseDownEvent e = new _DATVideoEvents_MouseDownEvent(button, shift, x, y);
            this.parent.RaiseOnMouseDownEvent(this.parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DATVideoEvents_MouseMoveEvent e = new _DATVideoEvents_MouseMoveEvent(button, shift, x, y);
            this.parent.RaiseOnMouseMoveEvent(this.parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DATVideoEvents_MouseUpEvent e = new _DATVideoEvents_MouseUpEvent(button, shift, x, y);
            this.parent.RaiseOnMouseUpEvent(this.parent, e);
        }
    }
}
