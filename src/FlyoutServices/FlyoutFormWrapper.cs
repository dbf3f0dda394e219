/*
 * Adapts any Windows Forms form to the IFlyout contract, so the flyout host can drive it like a
 * FlyoutForm. The constructor applies the shared window-style fixes from Wrappers. The members
 * then forward to the wrapped form, guarding against a null form and writing a property only when
 * its value differs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaskbarDock.API.Utils;

namespace TaskbarDock.API.FlyoutServices
{
    class FlyoutFormWrapper : IFlyout, IFlyoutWrapper, IFlyoutInitalizable
    {
        private Form _Form;
        public Form Form { get { return _Form; } }
        private Size _RequestedSize;
        public event FlyoutSizeChangeRequest SizeChangeRequest;
        public event IsActiveUpdatedHandler IsActiveUpdated;

        /// <summary>
        /// The handler attached here only records the last requested size.
        /// </summary>
        public FlyoutFormWrapper(Form Form)
        {
            // Starts as Size.Empty, so RequestedSize reports zero until a size change request
            // arrives.
            _RequestedSize = Size.Empty;

            this._Form = Form;

            // This overload reads form.Handle, which creates the native window if it doesn't exist
            // yet, so the style and owner changes take effect at once.
            Wrappers.FixWindowStyles(Form);
            this.Form.StartPosition = FormStartPosition.Manual;
            this.Form.FormBorderStyle = FormBorderStyle.None;

            SizeChangeRequest += delegate(IFlyout Sender, Size NewSize)
            {
                _RequestedSize = NewSize;
            };
        }

        IFlyout IFlyoutWrapper.RootFlyout { get { return this; } }
        IntPtr IFlyout.WindowHandle { get { return _Form.Handle; } }
        void IFlyout.Activate() { _Form.Activate(); }
        void IFlyout.BringToForeground()
        {
            Wrappers.BringToForeground(((IFlyout)this).WindowHandle);
        }
        /// <summary>
        /// A plain form has no way to report activity changes, so the wrapper always reports itself
        /// active and never raises IsActiveUpdated.
        /// </summary>
        bool IFlyout.IsActive { get { return true; } }

        /// <summary>
        /// Returns the given window as an IFlyout object.
        /// </summary>
        /// <param name="Form"></param>
        /// <returns></returns>
        public static IFlyout FromWindow(Form Form)
        {
            // A form that implements IFlyout itself is returned as it is; any other form is wrapped.
            return Form is IFlyout ? (IFlyout)Form : new FlyoutFormWrapper(Form);
        }

        Size IFlyout.RequestedSize { get { return _RequestedSize; } }

        public Rectangle Bounds
        {
            // With no form, Bounds reads as an empty rectangle, Opacity as 1.0 and Visible as
            // true, and each setter returns without doing anything.
            get { return Form != null ? Form.Bounds : new Rectangle(); }
            set { if (Form == null) return; if (Form.Bounds != value) Form.Bounds = value; }
        }

        public Rectangle ExtendedDragBounds { set { } }
        public double Opacity
        {
            get { return Form != null ? Form.Opacity : 1.0; }
            set { if (Form == null) return; if (Form.Opacity != value) Form.Opacity = value; }
        }
        public bool Visible
        {
            get { return Form != null ? Form.Visible : true; }
            set { if (Form == null) return; if (Form.Visible != value) Form.Visible = value; }
        }
        public void Close() { if (Form != null) Form.Close(); }

        /// <summary>
        /// Initialization is forwarded only when the wrapped form itself implements
        /// IFlyoutInitalizable; otherwise both calls do nothing.
        /// </summary>
        public void PopupInitalize() { if (Form != null && Form is IFlyoutInitalizable) ((IFlyoutInitalizable)Form).PopupInitalize(); }
        public void PopupUninitalize() { if (Form != null && Form is IFlyoutInitalizable) ((IFlyoutInitalizable)Form).PopupUninitalize(); }
    }
}
