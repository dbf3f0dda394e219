using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Drawing;
using System.Windows.Forms;
using TaskbarDock.API.Utils;
using Size = System.Drawing.Size;

namespace TaskbarDock.API.FlyoutServices
{
    public class FlyoutWindow : Window, IFlyout, IFlyoutInitalizable, IFlyoutBorderInteractivity
    {
        public FlyoutWindow()
        {
            // In the constructor there is no handle yet, so the native styling is deferred to
            // SourceInitialized.
            FixWindowStyles();
            // AllowsTransparency has to be set before the window is shown, and this constructor
            // runs before that, so the assignment is allowed here.
            AllowsTransparency = true;
            ShowInTaskbar = false;
            WindowStyle = WindowStyle.None;
        }

        /// <summary>
        /// Fix the window styles of the current window.  Must be called when the window is visible or when its handle is accessible.
        /// </summary>
        protected void FixWindowStyles()
        {
            Wrappers.FixWindowStyles(this);

            
            ShowActivated = false;

            Topmost = true;            
        }

        /// <summary>
        /// Gets the window handle that this popup is rendered into.
        /// </summary>
        IntPtr IFlyout.WindowHandle { get { return new WindowInteropHelper(this).Handle; } }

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
        /// Hides Window.Activate so that calls through this type never take focus. Calls made
        /// through a Window reference still use the base method.
        /// </summary>
        public virtual void Activate() { /* Because the window does not want to activate */ }
        /// <summary>
        /// Fire the popup size change notification.
        /// </summary>
        /// <param name="SizeNew"></param>
        protected void DoSizeChangeRequest(Size SizeNew)
        {
            if (_RequestedSize == SizeNew) return;
            _RequestedSize = SizeNew;
            if (SizeChangeRequest != null)
                SizeChangeRequest(this, SizeNew);
        }
        protected void IsIsActiveUpdated(bool IsActive)
        {
            if (_IsActive == IsActive) return;
            _IsActive = IsActive;
            if (IsActiveUpdated != null)
                IsActiveUpdated(this);
        }

        public virtual void PopupInitalize() { /*Nothing by default.*/ }
        public virtual void PopupUninitalize() { /*Nothing by default.*/ }

        /// <summary>
        /// Get or sets the rectangle bounding the current object.
        /// </summary>
        public new Rectangle Bounds
        {
            get { return new Rectangle((int)this.Left, (int)this.Top, (int)this.Width, (int)this.Height); }
            set
            {
                // Windows that implement IFlyoutManualBoundsSetting position themselves. The
                // position is handed to them unchanged.
                if (this is IFlyoutManualBoundsSetting)
                    ((IFlyoutManualBoundsSetting)this).SetBounds(value);
                else
                {
                    // Shrinking comes before moving and growing comes after, so the window never
                    // briefly spans both its old and new bounds at full size. For example, going
                    // from 300x200 at (0,0) to 100x100 at (50,50), the width and height drop
                    // first, then it moves.
                    if (this.Width != value.Width && this.Width > value.Width)
                        this.Width = value.Width;
                    if (this.Height != value.Height && this.Height > value.Height)
                        this.Height = value.Height;
                    if (this.Left != value.Left)
                        this.Left = value.Left;
                    if (this.Top != value.Top)
                        Top = value.Top;
                    if (this.Width != value.Width)
                        this.Width = value.Width;
                    if (this.Height != value.Height)
                        this.Height = value.Height;
                }
            }
        }
        /// <summary>
        /// Get or sets a value indicating whether the popup window is visible.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                // Uses Hidden rather than Collapsed, so a hidden window keeps its layout size.
                Visibility visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                if (this.Visibility != visibility)
                {
                    this.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Not used by this class.
        /// </summary>
        private static Action EmptyDelegate = delegate() { };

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
        double IFlyout.Opacity { get { return Opacity; } set { Opacity = value; } }
    }
}
