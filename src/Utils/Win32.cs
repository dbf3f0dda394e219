/*
 * Gathers the Win32 and DWM interop this library uses: window style and message constants,
 * P/Invoke declarations from user32, gdi32 and dwmapi, and the structs and enums those calls take.
 * Most members are bare declarations. The only logic is DwmBlurBehind and the three
 * DwmEnableBlurBehindWindow wrappers. They fill the blur struct, create a GDI rectangle region
 * when a rectangle is given, pass the struct to dwmapi and then free the region. The style
 * constants are bit flags for the values read and written through GetWindowLong and SetWindowLong
 * at the GWL indices.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Drawing;

namespace TaskbarDock.API.Utils
{
    /// <summary>
    /// Unmanaged code
    /// </summary>
    internal class Win32
    {
        /// <summary>
        /// Copies the enum value into a const so it can serve as a case label when matching message
        /// IDs.
        /// </summary>
        public const int WM_WINDOWPOSCHANGING = (int)WM.WM_WINDOWPOSCHANGING;
        public const uint WS_CLIPCHILDREN = 0x2000000;
        public const uint WS_CLIPSIBLINGS = 0x04000000;
        public const uint WS_EX_TRANSPARENT = 0x20;
        public const uint WS_EX_CONTROLPARENT = 0x10000;
        public const uint WS_EX_NOACTIVATE = 0x08000000;
        public const uint WS_EX_LAYERED = 0x80000;
        public const uint WS_EX_TOOLWINDOW = 0x80;
        public const uint WS_EX_APPWINDOW = 0x40000;
        public const uint WS_EX_TOPMOST = 0x8;
        /// <summary>
        /// GWL indices are negative in Win32 but GetWindowLong and SetWindowLong take a uint here,
        /// so each is reinterpreted without an overflow check; for example -16 becomes 0xFFFFFFF0.
        /// </summary>
        public const uint GWL_HWNDPARENT = unchecked((uint)-8);
        public const uint GWL_STYLE = unchecked((uint)(-16));
        public const uint GWL_EXSTYLE = unchecked((uint)(-20));
        
        public static int WM_USER = (int)WM.WM_USER;
        public const int TRUE = 1;
        /// <summary>
        /// HWND_BROADCAST is the Win32 handle that sends a posted message to all top-level windows.
        /// </summary>
        public static IntPtr HWND_BROADCAST = new IntPtr(0xffff);
        /// <summary>
        /// As hWndInsertAfter in SetWindowPos, a zero handle places the window at the top of the Z
        /// order.
        /// </summary>
        public static IntPtr HWND_TOP = (IntPtr.Zero);
        public enum SW
        {
            /// <summary>
            /// ShowWindow command values; SW_SHOWNOACTIVATE shows the window without taking focus
            /// from the active one.
            /// </summary>
            SW_HIDE = 0, SW_SHOW = 5, SW_SHOWNOACTIVATE = 4
        }

        /// <summary>
        /// Shows a window
        /// </summary>
        /// <param name="hWnd">Handle to the window</param>
        /// <param name="Show">Specifies how the window is to be shown</param>
        /// <returns></returns>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool ShowWindow(IntPtr hWnd, int Show);

        /// <summary>
        /// Changes the size, position, and z-order of a child, pop-up, or top-level window
        /// </summary>
        /// <param name="hWnd">Handle to the window.</param>
        /// <param name="hWndInsertAfter">Handle to the window to precede the positioned window in the Z order.</param>
        /// <param name="X">New position of the left side of the window.</param>
        /// <param name="Y">New position of the top of the window.</param>
        /// <param name="cx">New width of the window.</param>
        /// <param name="cy">New height of the window.</param>
        /// <param name="uFlags">Window sizing and positioning flags</param>
        /// <returns>true if sucess false if not.</returns>
        [DllImport("User32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Performs defualt window procedure processing
        /// </summary>
        /// <param name="hwnd">Window Handle</param>
        /// <param name="message">Message</param>
        /// <param name="wParam">wParam</param>
        /// <param name="lParam">lParam</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr DefWindowProc(
            IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Sends prepositioned window messages
        /// </summary>
        /// <param name="hwnd">Window Handle</param>
        /// <param name="message">Message</param>
        /// <param name="wParam">wParam</param>
        /// <param name="lParam">lParam</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr PostMessage(
            IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the previous parent handle, or IntPtr.Zero when the call fails.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hwndChild, IntPtr hwndParent);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        /// <summary>
        /// With PreserveSig false, the marshaler turns a failing HRESULT into an exception instead
        /// of returning it.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern void DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        // Nested Types

	    [Flags]
        public enum DWMNCRENDERINGPOLICY
	    {
            /// <summary>
            /// DWM non-client rendering policies, passed by reference as the value for
            /// DWMWA_NCRENDERING_POLICY.
            /// </summary>
            DWMNCRP_USEWINDOWSTYLE = 0,
            DWMNCRP_DISABLED = 1,
            DWMNCRP_ENABLED = 2,
            DWMNCRP_LAST = 3
	    }

        [Flags]
        public enum DWMWINDOWATTRIBUTE
        {
            /// <summary>
            /// The members count up by one from 1, so DWMWA_NCRENDERING_POLICY is 2. Each is passed
            /// alone as the attr argument of DwmSetWindowAttribute.
            /// </summary>
            DWMWA_NCRENDERING_ENABLED = 1,
            DWMWA_NCRENDERING_POLICY,
            DWMWA_TRANSITIONS_FORCEDISABLED,
            DWMWA_ALLOW_NCPAINT,
            DWMWA_CAPTION_BUTTON_BOUNDS,
            DWMWA_NONCLIENT_RTL_LAYOUT,
            DWMWA_FORCE_ICONIC_REPRESENTATION,
            DWMWA_FLIP3D_POLICY,
            DWMWA_EXTENDED_FRAME_BOUNDS,
            DWMWA_HAS_ICONIC_BITMAP,
            DWMWA_DISALLOW_PEEK,
            DWMWA_EXCLUDED_FROM_PEEK,
            DWMWA_LAST
        }

        [Flags]
        public enum DWMNCRenderingPolicy
        {
            /// <summary>
            /// Same 0 to 3 values as DWMNCRENDERINGPOLICY, assigned implicitly from zero.
            /// </summary>
            UseWindowStyle,
            Disabled,
            Enabled,
            Last
        }

        // Defined at: http://msdn.microsoft.com/en-us/library/aa969512%28VS.85%29.aspx
        public struct DwmBlurBehind
        {
            /// <summary>
            /// A struct defaults to sequential layout, and its bool fields marshal as 4-byte Win32
            /// BOOLs, which keeps the field order and sizes in line with DWM_BLURBEHIND.
            /// </summary>
            public DwmBlurBehindFlags flags;
		    public bool enable;         // TRUE to register the blur behind data.
		    public IntPtr hRgn;         // The region within the client area to apply the blur behind.
		    public bool transitionOnMaximized; // TRUE if the window's colorization should transition to match the maximized windows; otherwise, FALSE.

            public DwmBlurBehind(bool enable)
            {
                // Only the enable flag is set and hRgn is zero, so blur covers the whole window.
                this.flags = DwmBlurBehindFlags.DwmBbEnable;
                this.enable = enable;
                this.transitionOnMaximized = false;
                this.hRgn = IntPtr.Zero;
            }

            public DwmBlurBehind(bool enable, int x, int y, int width, int height)
            {
                // CreateRectRgn takes right and bottom edges, so width and height are added to the
                // origin; x 10 with width 100 gives a right edge of 110. The struct owns the
                // region until FreeRegion is called.
                this.flags = DwmBlurBehindFlags.DwmBbEnable | DwmBlurBehindFlags.DwmBbBlurRegion;
                this.enable = enable;
                this.transitionOnMaximized = false;
                this.hRgn = CreateRectRgn(x, y, x + width, y + height);
            }

            /// <summary>
            /// Zeroing hRgn makes a second call a no-op. Because the struct is a value type, only
            /// the copy this runs on is cleared, and earlier copies keep the old handle.
            /// </summary>
            public void FreeRegion()
            {
                if (this.hRgn != IntPtr.Zero)
                    DeleteObject(this.hRgn);
                this.hRgn = IntPtr.Zero;
            }

	    }

        [Flags]
        public enum DwmBlurBehindFlags
        {
            DwmBbEnable = 0x00000001,
            DwmBbBlurRegion = 0x00000002,
            DwmBbBlurTransitionMaximized = 0x00000004
        }

        [DllImport("dwmapi.dll")]
        public static extern void DwmEnableBlurBehindWindow(IntPtr hWnd, ref DwmBlurBehind bb);

        /// <summary>
        /// Each wrapper builds the struct, hands it to dwmapi by reference and frees any region
        /// right after, so no GDI handle remains once the call returns.
        /// </summary>
        public static void DwmEnableBlurBehindWindow(IntPtr hWnd)
        {
            DwmBlurBehind bb = new DwmBlurBehind(true);
            DwmEnableBlurBehindWindow(hWnd, ref bb);
            bb.FreeRegion();
        }

        public static void DwmEnableBlurBehindWindow(IntPtr hWnd, System.Drawing.Rectangle BlurRgn)
        {
            DwmBlurBehind bb = new DwmBlurBehind(true, BlurRgn.X, BlurRgn.Y, BlurRgn.Width, BlurRgn.Height);
            DwmEnableBlurBehindWindow(hWnd, ref bb);
            bb.FreeRegion();
        }

        /// <summary>
        /// Besides the region, this overload sets DwmBbBlurTransitionMaximized, so DWM reads the
        /// transitionOnMaximized value passed in.
        /// </summary>
        public static void DwmEnableBlurBehindWindow(IntPtr hWnd, System.Drawing.Rectangle BlurRgn, bool TransitionOnMax)
        {
            DwmBlurBehind bb = new DwmBlurBehind(true, BlurRgn.X, BlurRgn.Y, BlurRgn.Width, BlurRgn.Height);
            bb.transitionOnMaximized = TransitionOnMax;
            bb.flags |= DwmBlurBehindFlags.DwmBbBlurTransitionMaximized;
            DwmEnableBlurBehindWindow(hWnd, ref bb);
            bb.FreeRegion();
        }

        /// <summary>
        /// Private GDI calls used only by DwmBlurBehind to create and release its blur region.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect,
        int nRightRect, int nBottomRect);

	    [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Window Messages
        /// </summary>
        public enum WM
        {
            /// <summary>
            /// Window message IDs; WM_USER marks the start of the range for private messages.
            /// </summary>
            WM_NULL = 0x0000,
            WM_CREATE = 0x0001,
            WM_DESTROY = 0x0002,
            WM_MOVE = 0x0003,
            WM_SIZE = 0x0005,
            WM_ACTIVATE = 0x0006,
            WM_SETFOCUS = 0x0007,
            WM_KILLFOCUS = 0x0008,
            WM_ENABLE = 0x000A,
            WM_SETREDRAW = 0x000B,
            WM_SETTEXT = 0x000C,
            WM_GETTEXT = 0x000D,
            WM_GETTEXTLENGTH = 0x000E,
            WM_PAINT = 0x000F,
            WM_CLOSE = 0x0010,
            WM_QUERYENDSESSION = 0x0011,
            WM_QUIT = 0x0012,
            WM_QUERYOPEN = 0x0013,
            WM_ERASEBKGND = 0x0014,
            WM_SHOWWINDOW = 0x0018,
            WM_WINDOWPOSCHANGING = 0x0046,
            WM_WINDOWPOSCHANGED = 0x0047,
            WM_COPYDATA = 0x004A,
            WM_NCCALCSIZE = 0x0083,
            WM_NCPAINT = 0x0085,
            WM_NCACTIVATE = 0x0086,
            WM_SYSCOMMAND = 0x0112,
            WM_DROPFILES = 0x0233,
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_KEYPRESS = 0x0102,
            WM_CONTEXTMENU = 0x007B,
            WM_CHANGEUISTATE = 0x0127,
            WM_UPDATEUISTATE = 0x0128,
            WM_QUERYUISTATE = 0x0129,
            WM_MOUSEFIRST = 0x0200,
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A,
            WM_XBUTTONDOWN = 0x020B,
            WM_XBUTTONUP = 0x020C,
            WM_XBUTTONDBLCLK = 0x020D,
            WM_MOUSEHWHEEL = 0x020E,
            WM_MOUSELAST = 0x020E,
            WM_MOUSEHOVER = 0x02A1,
            WM_MOUSELEAVE = 0x02A3,
            WM_DWMCOMPOSITIONCHANGED = 0x031E,
            WM_USER = 0x0400
        }
        
        /// <summary>
        /// SetWindowPos Flags
        /// </summary>
        public enum SetWindowPosFlags
        {
            /// <summary>
            /// Bit flags ORed together to form the uFlags argument of SetWindowPos.
            /// </summary>
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOREDRAW = 0x0008,
            SWP_NOACTIVATE = 0x0010,
            SWP_FRAMECHANGED = 0x0020,  /* The frame changed: send WM_NCCALCSIZE */
            SWP_SHOWWINDOW = 0x0040,
            SWP_HIDEWINDOW = 0x0080,
            SWP_NOCOPYBITS = 0x0100,
            SWP_NOOWNERZORDER = 0x0200,  /* Don't do owner Z ordering */
            SWP_NOSENDCHANGING = 0x0400
        }

        /// <summary>
        /// System Commands
        /// </summary>
        public enum SC
        {
            /// <summary>
            /// Command values carried in wParam of WM_SYSCOMMAND.
            /// </summary>
            SC_CLOSE = 0xF060,
            SC_RESTORE = 0xF120,
            SC_MINIMIZE = 0xF020,
        }

        /// <summary>
        /// Returns the previous long value at nIndex; used with the GWL indices above.
        /// </summary>
        [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
        public static extern uint SetWindowLong(IntPtr hWnd, uint nIndex, uint dwNewLong);

        [DllImport("user32", CallingConvention = CallingConvention.StdCall)]
        public static extern uint GetWindowLong(IntPtr hWnd, uint nIndex);

        /// <summary>
        /// Window POS structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPOS
        {
            /// <summary>
            /// Field order and sizes follow the Win32 WINDOWPOS struct, so the lParam of
            /// WM_WINDOWPOSCHANGING can be marshaled into it.
            /// </summary>
            public IntPtr HWND;
            public IntPtr HWNDAfterInsert;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

	// RegisterWindowMessage
	[DllImport("user32.dll")]
	public static extern int RegisterWindowMessage(string lpString);

	/// <summary>
	/// Returns IntPtr.Zero when no top-level window matches.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true)]
	public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    /// <summary>
    /// Binds FindWindowW directly and passes IntPtr.Zero as the title, so only the class name is
    /// matched.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode, SetLastError = true)]
	public static extern IntPtr FindWindow_NoName(string lpClassName, IntPtr Zero);

    /// <summary>
    /// Passes IntPtr.Zero as the class, so only the window title is matched.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode, SetLastError = true)]
	public static extern IntPtr FindWindow_NoClass(IntPtr Zero, string lpTitle);

	/// <summary>
	/// The callback returns true to continue enumeration or false to stop it.
	/// </summary>
	public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

	//Enum Windows
	[DllImport("user32.dll")]
	public static extern int EnumWindows(EnumWindowsProc ewp, IntPtr lParam);
    }
}
