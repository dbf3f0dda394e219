/*
 * Applies the native window tweaks every flyout needs and wraps WPF windows and forms as IFlyout
 * objects. Both window kinds funnel into one handle-based method that makes the window a tool
 * window, can set its owner, and hides it from Aero Peek. A WPF window that has no handle yet is
 * finished later in SourceInitialized. Actions that reach other processes are posted as broadcast
 * registered messages, and BringToForeground raises a window without activating it.
 */
using System;
using System.Linq;
using TaskbarDock.API.Utils;
using System.Windows.Interop;
using System.Windows;

namespace TaskbarDock.API.FlyoutServices
{
    public static class Wrappers
    {

        /// <summary>
        /// Process-wide switch read by FixWindowStyles(IntPtr); when it is true, only the
        /// GWL_HWNDPARENT owner step is skipped.
        /// </summary>
        private static bool _OwnerChangingDisabled = false;
        /// <summary>
        /// Disabled system from attempting to set Window Ownership
        /// </summary>
        public static bool OwnerChangingDisabled
        {
            get { return _OwnerChangingDisabled; }
            set { _OwnerChangingDisabled = value; }
        }

        #region Wrapper Emulation Methods

        public static void CloseAllFlyouts()
        {
            CloseAllFlyouts(true);
        }
        public static void CloseAllFlyouts(bool BringTaskbarToFront)
        {
            // RegisterWindowMessage returns the same id in every process for the same string, so
            // listeners elsewhere can recognise the broadcast; wParam is 0 when the taskbar should
            // come to the front and 2 otherwise.
            if (BringTaskbarToFront)
                Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock::CloseAllPopups"), IntPtr.Zero, IntPtr.Zero);
            else
                Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock::CloseAllPopups"), (IntPtr) 2, IntPtr.Zero);
        }
        public static void DismissAeroPeek()
        {
            Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock::DismissAeroPeek"), IntPtr.Zero, IntPtr.Zero);
        }
        public static void FixWindowStyles(Window window)
        {
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.WindowStyle = WindowStyle.None;
            window.ResizeMode = ResizeMode.NoResize;
            window.ShowInTaskbar = false;
            window.ShowActivated = false;

            window.Topmost = true;
            try
            {
                // WPF won't change AllowsTransparency once the window has been shown, so the check
                // and catch let such a window keep its current setting.
                if(!window.AllowsTransparency)
                    window.AllowsTransparency = true;
            }
            catch { }

            // A WPF window has no handle before its source is initialized, so the native step is
            // deferred to SourceInitialized; otherwise it runs at once.
            if (GetWindowHandle(window) == IntPtr.Zero)
                window.SourceInitialized += new EventHandler(FixWindowStyles_Finish);
            else
                FixWindowStyles(GetWindowHandle(window));
        }
        private static void FixWindowStyles_Finish(object sender, EventArgs e)
        {
            Window window = (Window)sender;
            // Removing a new delegate to the same static method drops the earlier subscription, so
            // the handler runs once per registration; the Window overload then reruns and now
            // finds a handle.
            window.SourceInitialized -= new EventHandler(FixWindowStyles_Finish);

            if (GetWindowHandle(window) != IntPtr.Zero)
                FixWindowStyles(window);
        }
        public static void SetNoActivateStyle(Window window, bool MouseClickTransparentAlso)
        {
            SetNoActivateStyle(GetWindowHandle(window), MouseClickTransparentAlso);
        }
        public static void SetNoActivateStyle(System.Windows.Forms.Form form, bool MouseClickTransparentAlso)
        {
            SetNoActivateStyle(GetWindowHandle(form), MouseClickTransparentAlso);
        }
        public static void SetNoActivateStyle(IntPtr hwnd, bool MouseClickTransparentAlso)
        {
            if (hwnd == IntPtr.Zero)
                return;

            // Each flag is a separate read-modify-write that keeps the existing bits, adding
            // WS_EX_NOACTIVATE and, only when asked, WS_EX_TRANSPARENT.
            Win32.SetWindowLong(hwnd, Win32.GWL_EXSTYLE, Win32.GetWindowLong(hwnd, Win32.GWL_EXSTYLE) | Win32.WS_EX_NOACTIVATE);

            if (MouseClickTransparentAlso)
                Win32.SetWindowLong(hwnd, Win32.GWL_EXSTYLE, Win32.GetWindowLong(hwnd, Win32.GWL_EXSTYLE) | Win32.WS_EX_TRANSPARENT);
        }
        public static void FixWindowStyles(System.Windows.Forms.Form form)
        {
            form.ShowInTaskbar = false;
            FixWindowStyles(form.Handle);
        }
        public static void FixWindowStyles(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero || !Win32.IsWindow(hwnd))
                return;

            /* Fix Extended styles */
            uint ExStyle = Win32.GetWindowLong(hwnd, Win32.GWL_EXSTYLE);

            // The OR then XOR forces the pair whatever the old value was: a set APPWINDOW stays
            // set after the OR and the XOR clears it, and a clear one is set by the OR and then
            // cleared, so the result always has TOOLWINDOW set and APPWINDOW clear.
            ExStyle = ExStyle | Win32.WS_EX_APPWINDOW | Win32.WS_EX_TOOLWINDOW; // Add WS_EX_TOOLWINDOW & WS_EX_APPWINDOW Window Styles
            ExStyle = ExStyle ^ Win32.WS_EX_APPWINDOW; // Remove WS_EX_APPWINDOW Window Style

            Win32.SetWindowLong(hwnd, Win32.GWL_EXSTYLE, ExStyle);

            // Fix Window To Main
            if (!OwnerChangingDisabled)
            {
                // Makes the window found by class TaskListThumbnailWnd the owner; a zero result
                // from FindWindow leaves the window without an owner.
                Win32.SetWindowLong(hwnd, Win32.GWL_HWNDPARENT, (uint)(int)Win32.FindWindow("TaskListThumbnailWnd", ""));
            }

            /* Fix Aero Peek */
            int iExclude = Win32.TRUE;
            // The size argument 4 is the byte size of the int flag passed by reference.
            Win32.DwmSetWindowAttribute(hwnd, (int)Win32.DWMWINDOWATTRIBUTE.DWMWA_EXCLUDED_FROM_PEEK, ref iExclude, 4);
        }

        #endregion



        #region Conversion Methods
        /// <summary>
        /// Wrap a WPF window as an IFlyout.
        /// </summary>
        /// <param name="Window">A WPF Window.</param>
        /// <returns></returns>
        public static IFlyout WrapWPFWindow(System.Windows.Window Window)
        {
            return new FlyoutWpfWrapper(Window);
        }

        /// <summary>
        /// Wrap a WinForms form as an IFlyout
        /// </summary>
        /// <param name="Form">A Windows Forms Form.</param>
        /// <returns></returns>
        public static IFlyout WrapForm(System.Windows.Forms.Form Form)
        {
            return new FlyoutFormWrapper(Form);
        }

        /// <summary>
        /// Bring this window to the foreground above the taskbar without stealing focus!
        /// </summary>
        public static void BringToForeground(Window window)
        {
            try
            {
                BringToForeground(new WindowInteropHelper(window).Handle);
            }
            catch { }
        }
        /// <summary>
        /// Bring this window to the foreground above the taskbar without stealing focus!
        /// </summary>
        public static void BringToForeground(System.Windows.Forms.Form form)
        {
            try
            {
                BringToForeground(form.Handle);
            }
            catch { }
        }
        /// <summary>
        /// Bring this window to the foreground above the taskbar without stealing focus!
        /// </summary>
        /// <param name="hwnd">Window Hwnd.</param>
        public static void BringToForeground(IntPtr hwnd)
        {
            try
            {
                // A visible drag image that belongs to another window has to stay on top, so it is
                // raised first and the target is inserted just below it; otherwise the target goes
                // straight to HWND_TOP.
                IntPtr hwnd_DragDropIcon = Win32.FindWindow_NoName("SysDragImage", IntPtr.Zero);
                if (hwnd_DragDropIcon != IntPtr.Zero
                    && Win32.IsWindowVisible(hwnd_DragDropIcon)
                    && hwnd_DragDropIcon != hwnd)
                {
                    // Every call keeps the size and position and never activates, so only the
                    // z-order changes.
                    Win32.SetWindowPos(hwnd_DragDropIcon, Win32.HWND_TOP
                                           , 0, 0, 0, 0
                                           , (uint)Win32.SetWindowPosFlags.SWP_NOACTIVATE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSIZE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOMOVE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSENDCHANGING);
                    Win32.SetWindowPos(hwnd, hwnd_DragDropIcon
                                           , 0, 0, 0, 0
                                           , (uint)Win32.SetWindowPosFlags.SWP_NOACTIVATE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSENDCHANGING
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSIZE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOMOVE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOOWNERZORDER);
                }
                else
                    Win32.SetWindowPos(hwnd, Win32.HWND_TOP
                                           , 0, 0, 0, 0
                                           , (uint)Win32.SetWindowPosFlags.SWP_NOACTIVATE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSENDCHANGING
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOSIZE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOMOVE
                                           | (uint)Win32.SetWindowPosFlags.SWP_NOOWNERZORDER);
            }
            catch { }
        }

        public static IntPtr GetWindowHandle(System.Windows.Window window)
        {
            try
            {
                // The interop handle is zero before the WPF source exists, and any exception also
                // yields zero, which callers treat as no window.
                return new WindowInteropHelper(window).Handle;
            }
            catch { }
            return IntPtr.Zero;
        }

        public static IntPtr GetWindowHandle(System.Windows.Forms.Form form)
        {
            try
            {
                // Reading Handle creates the form's native window if needed; a failure yields
                // zero.
                return form.Handle;
            }
            catch { }
            return IntPtr.Zero;
        }

        #endregion
    }
}
