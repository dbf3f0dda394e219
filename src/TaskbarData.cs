using System.Windows.Forms;

namespace TaskbarDock.API
{
    /// <summary>
    /// Represents data exposed to indicate the availability of capabilities.
    /// </summary>
    public static class TaskbarData
    {
        private static DockStyle _Edge = DockStyle.Bottom;
        /// <summary>
        /// Taskbar Edge that the Taskbar is currently docked to.
        /// </summary>
        public static DockStyle Edge
        {
            get { return _Edge; }
            // EdgeChanged fires only when the value actually changes. Setting the same edge again
            // raises nothing.
            set { if (_Edge == value) return; _Edge = value; if (EdgeChanged != null) EdgeChanged(); }
        }
        /// <summary>
        /// Taskbar Edge Orientation.
        /// </summary>
        public static Orientation Orientation
        {
            get
            {
                // Top and Bottom are horizontal. Left, Right, Fill and None all count as vertical.
                switch (Edge)
                {
                    case DockStyle.Top: case DockStyle.Bottom:
                        return Orientation.Horizontal;
                    default:
                        return Orientation.Vertical;
                }
            }
        }

        /// <summary>
        /// Fired when the edge value changes.
        /// </summary>
        public static event MethodInvoker EdgeChanged;
    }
}
