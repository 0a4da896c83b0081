/*
 * Receives callbacks through the COM event interface _DSpectraEvents and forwards each one to the
 * owning AxSpectra wrapper. Every callback wraps its arguments in an object and hands it to a
 * matching Raise method on that parent. The parent reference is the only state.
 */
namespace AxSpectraLib
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM sees only the
    /// implemented event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxSpectraEventMulticaster : SpectraLib._DSpectraEvents
    {
        
        /// <summary>
        /// It is not null-checked, so a null parent makes every callback throw.
        /// </summary>
        private AxSpectra parent;
        
        public AxSpectraEventMulticaster(AxSpectra parent)
        {
            this.parent = parent;
        }
        
        public virtual void Click()
        {
            EventArgs e = new EventArgs();
            // The parent is passed as sender, so handlers see the wrapper control rather than this
            // object.
            parent.RaiseOnClickEvent(parent, e);
        }
        
        public virtual void DblClick()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }
        
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            // Button, shift and coordinates are copied unchanged into the event object.
            _DSpectraEvents_MouseDownEvent e = new _DSpectraEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }
        
        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DSpectraEvents_MouseMoveEvent e = new _DSpectraEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }
        
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DSpectraEvents_MouseUpEvent e = new _DSpectraEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
        
        /// <summary>
        /// Callbacks without arguments pass a new empty EventArgs.
        /// </summary>
        public virtual void OnDeviceAdded()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDeviceAdded(parent, e);
        }
        
        public virtual void OnDeviceRemoved()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDeviceRemoved(parent, e);
        }
        
        public virtual void OnActivated()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnActivated(parent, e);
        }
        
        public virtual void OnDeactivated()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnDeactivated(parent, e);
        }
    }
}
