/*
 * Adapts a WPF Window to the dock's IFlyout contract by forwarding activation, bounds, opacity,
 * visibility, closing and the popup init hooks to that window. The constructor runs
 * Wrappers.FixWindowStyles once the window has a Win32 handle, either at once or on
 * SourceInitialized, and copies each SizeChangeRequest into the stored requested size. Property
 * setters skip assignments whose value already matches. Each member guards against a null window
 * by doing nothing or returning a fixed default. Windows that implement IFlyoutManualBoundsSetting
 * or IFlyoutInitalizable have those calls passed straight to them.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using TaskbarDock.API.Utils;

namespace TaskbarDock.API.FlyoutServices
{
    /// <summary>
    /// A helper wrapper class that allows the TaskbarDock API to manipulate a WPF window using its IFlyout interface functionality.
    /// </summary>
    internal class FlyoutWpfWrapper : IFlyout, IFlyoutWrapper
    {
        /// <summary>
        /// The WPF window that this object is adapter/wrapper around.
        /// </summary>
        internal Window _Window;

        /// <summary>
        /// Gets the WPF window that this object is adapter/wrapper around.
        /// </summary>
        public Window Window
        {
            get
            {
                return _Window;
            }
        }

        /// <summary>
        /// Constructor for FlyoutWpfWrapper.
        /// </summary>
        /// <param name="Window">The WPF window to wrap around.</param>
        public FlyoutWpfWrapper(Window Window)
        {
            _Window = Window;
            // A default Size is 0 by 0, so RequestedSize reads 0x0 until a SizeChangeRequest is
            // raised.
            _RequestedSize = new System.Drawing.Size(); // Initalize values in _RequestedSize to minimum values.

            // Initalize window
            if (((IFlyout)this).WindowHandle == IntPtr.Zero)
            {
                // WindowInteropHelper.Handle stays IntPtr.Zero until WPF creates the HWND, so the
                // style fix waits for SourceInitialized and checks the handle again before calling
                // FixWindowStyles.
                Window.SourceInitialized += delegate(object sender, EventArgs args) { if (((IFlyout)this).WindowHandle != IntPtr.Zero) Wrappers.FixWindowStyles(Window); }; // Reinitalize window if it was not initalized at this point.
            }
            else
            {
                Wrappers.FixWindowStyles(Window);
            }

            // Outfit Window with appropriate API event handlers
            this.SizeChangeRequest += (IFlyout Sender, System.Drawing.Size NewSize) => this._RequestedSize = NewSize; // Fowards all size change requests to the _RequestedSize handler.
        }

        IFlyout IFlyoutWrapper.RootFlyout
        {
            get { return this; }
        }

        /// <summary>
        /// A new WindowInteropHelper is built on each read, so the handle always reflects the
        /// window's current source and is IntPtr.Zero before that source exists.
        /// </summary>
        IntPtr IFlyout.WindowHandle
        {
            get { return (new System.Windows.Interop.WindowInteropHelper(this._Window)).Handle; }
        }

        void IFlyout.Activate()
        {
            this._Window.Activate();
        }

        void IFlyout.BringToForeground()
        {
            Wrappers.BringToForeground(((IFlyout)this).WindowHandle);
        }

        bool IFlyout.IsActive
        {
            get { return true; }
        }

        /// <summary>
        /// Factory that returns the new wrapper typed as IFlyout, so callers reach the explicitly
        /// implemented members without a cast.
        /// </summary>
        public static IFlyout FromWindow(Window Window)
        {
            return new FlyoutWpfWrapper(Window);
        }

        private System.Drawing.Size _RequestedSize;
        System.Drawing.Size IFlyout.RequestedSize
        {
            get { return _RequestedSize; }
        }


        public event FlyoutSizeChangeRequest SizeChangeRequest;
        public event IsActiveUpdatedHandler IsActiveUpdated;

        public System.Drawing.Rectangle Bounds
        {
            get
            {
                // The int casts truncate WPF's double coordinates toward zero, so Left 10.7 gives
                // X 10. With no window the result is an empty rectangle.
                if (this.Window != null)
                    return new System.Drawing.Rectangle((int)Window.Left, (int)Window.Top, (int)Window.Width, (int)Window.Height);
                else
                    return new Rectangle();
            }
            set
            {
                if (this.Window != null)
                {
                    // A window that implements IFlyoutManualBoundsSetting gets the whole
                    // rectangle, and the per-property writes below are skipped.
                    if(this.Window is IFlyoutManualBoundsSetting)
                        (this.Window as IFlyoutManualBoundsSetting).SetBounds(value);
                    else
                    {
                        // Each property is written only when it differs, so unchanged edges raise
                        // no WPF property change and cause no relayout.
                        if(Window.Left != value.Left) Window.Left = value.Left;
                        if(Window.Top != value.Top) Window.Top = value.Top;
                        if(Window.Width != value.Width) Window.Width = value.Width;
                        if(Window.Height != value.Height) Window.Height = value.Height;
                    }
                }
            }
        }

        public System.Drawing.Rectangle ExtendedDragBounds
        {
            set
            {
            }
        }

        public double Opacity
        {
            get
            {
                if (this.Window != null)
                {
                    return this.Window.Opacity;
                }
                // With no window the opacity reads as fully opaque.
                return 1.0;
            }
            set
            {
                if (this.Window == null) return;
                if(this.Window.Opacity != value) this.Window.Opacity = value;
            }
        }

        public bool Visible
        {
            get
            {
                // Only Visibility.Visible counts as visible, so Hidden or Collapsed reads false.
                // With no window the getter reports true.
                if (this.Window != null) return this.Window.Visibility == System.Windows.Visibility.Visible;
                return true;
            }
            set
            {
                if (this.Window == null) return;
                // false maps to Hidden rather than Collapsed.
                Visibility Visibility = value ? Visibility.Visible : Visibility.Hidden;
                if(this.Window.Visibility != Visibility) this.Window.Visibility = Visibility;
            }
        }

        public void Close()
        {
            if (this.Window != null) Window.Close();
        }
        
        public void PopupInitalize()
        {
            // The popup hooks reach only windows that implement IFlyoutInitalizable; for any other
            // window these calls do nothing.
            if (this.Window != null && this.Window is IFlyoutInitalizable)
                (this.Window as IFlyoutInitalizable).PopupInitalize();
        }

        public void PopupUninitalize()
        {
            if (this.Window != null && this.Window is IFlyoutInitalizable)
                (this.Window as IFlyoutInitalizable).PopupUninitalize();
        }
    }
}
