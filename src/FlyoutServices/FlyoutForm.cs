using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TaskbarDock.API.Utils;

namespace TaskbarDock.API.FlyoutServices
{
    public class FlyoutForm : System.Windows.Forms.Form, IFlyout, IFlyoutInitalizable, IFlyoutBorderInteractivity
    {
        private const int SC_CLOSE = (int)Win32.SC.SC_CLOSE;

        public FlyoutForm()
        {
            // Called in the constructor before any handle exists. Wrappers.FixWindowStyles(Form)
            // reads Handle, which creates the native window early.
            FixWindowStyles();
        }

        /// <summary>
        /// Fix the window styles of the current window.  Must be called when the window is visible or when its handle is accessible.
        /// </summary>
        protected void FixWindowStyles()
        {
            Wrappers.FixWindowStyles(this);

            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.None;
            Text = "";
            ShowInTaskbar = false;

            TopMost = true;
        }

        /// <summary>
        /// Gets a value indicating whether the form will be displayed without being activated.
        /// </summary>
        /// <value></value>
        /// <returns>true if the form will not be activated when displayed; otherwise, false. The default is false.</returns>
        /// <permission cref="System.Security.Permissions.SecurityPermission">for all code. Inherited from <see cref="T:System.Windows.Forms.ContainerControl"/>.</permission>
        protected override bool ShowWithoutActivation { get { return true; } } 

        /// <summary>
        /// Override Default Windows Message Handler to prevent closing through the system menu.
        /// </summary>
        /// <param name="m">Current Windows Message.</param>
        protected override void WndProc(ref Message m)
        {
            // Filter window message topic
            switch (m.Msg)
            {
                // Dropping SC_CLOSE blocks Alt+F4 and the system-menu Close. IFlyout.Close still
                // closes the form directly.
                case (int)Win32.WM.WM_SYSCOMMAND:
                    // Filter system command message; SC_CLOSE=61536
                    switch ((int)m.WParam)
                    {
                        case SC_CLOSE:
                            return;
                    }
                    break;
            }
            // Handle other windows messages.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Gets the window handle that this popup is rendered into.
        /// </summary>
        IntPtr IFlyout.WindowHandle { get { return Handle; } }
        /// <summary>
        /// Bring this window to the foreground above the taskbar without stealing focus!
        /// </summary>
        public virtual void BringToForeground()
        {
            Wrappers.BringToForeground(((IFlyout)this).WindowHandle);
        }


        private Size _RequestedSize;
        /// <summary>
        /// Fired when the window requested a new size.
        /// </summary>
        public event FlyoutSizeChangeRequest SizeChangeRequest;
        /// <summary>
        /// Get the current requested size.
        /// </summary>
        Size IFlyout.RequestedSize { get { return _RequestedSize; } }

        #region IsActive Extension

        private bool _IsActive = true;
        /// <summary>
        /// Get/Set whether the window is the active foreground window.
        /// </summary>
        bool IFlyout.IsActive { get { return _IsActive; } }
        public event IsActiveUpdatedHandler IsActiveUpdated;

        #endregion

        public virtual Rectangle ExtendedDragBounds { set { /* Not by default supported. */ } }
        /// <summary>
        /// Fire the popup size change notification.
        /// </summary>
        /// <param name="SizeNew"></param>
        protected void DoSizeChangeRequest(Size SizeNew)
        {
            // Unchanged sizes are filtered out, so SizeChangeRequest fires only when the size
            // really differs.
            if (_RequestedSize == SizeNew) return;
            _RequestedSize = SizeNew;
            if (SizeChangeRequest != null)
                SizeChangeRequest(this, SizeNew);
        }
        /// <summary>
        /// IsActiveUpdated fires only on a real transition. The starting state counts as active.
        /// </summary>
        protected void IsIsActiveUpdated(bool IsActive)
        {
            if(_IsActive == IsActive) return;
            _IsActive = IsActive;
            if (IsActiveUpdated != null)
                IsActiveUpdated(this);
        }

        public virtual void PopupInitalize() { /*Nothing by default.*/ }
        public virtual void PopupUninitalize() { /*Nothing by default.*/ }

        bool IFlyout.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                if (value == this.Visible) return;
                // ShowWindow with SW_SHOWNOACTIVATE shows the form without taking focus. The
                // Visible assignment afterwards keeps the WinForms state in step.
                if (value)
                    Win32.ShowWindow(this.Handle, (int)Win32.SW.SW_SHOWNOACTIVATE);
                else
                    Win32.ShowWindow(this.Handle, (int)Win32.SW.SW_HIDE);
                this.Visible = value;
            }
        }


        /// <summary>
        /// The preferred container style for this window.
        /// </summary>
        public virtual FlyoutContainerStyle ContainerStyle { get { return FlyoutContainerStyle.SizableFrame; } }
        /// <summary>
        /// Request the popup container be resized to the specified size.
        /// </summary>
        /// <param name="NewSize"></param>
        public virtual void ContainerResizeRequest(Size NewSize)
        {
            DoSizeChangeRequest(NewSize);
        }

        void IFlyout.Close() { Close(); }
        void IFlyout.Activate() { Activate(); }
        double IFlyout.Opacity { get { return Opacity; } set { Opacity = value; } }
        Rectangle IFlyout.Bounds { get { return Bounds; } set { Bounds = value; } }
    }
}
