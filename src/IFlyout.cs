using System;
using System.Windows;

namespace TaskbarDock.API
{
    /// <summary>
    /// Raised by a flyout to ask for a new size; the wrapper stores the value as its RequestedSize.
    /// </summary>
    public delegate void FlyoutSizeChangeRequest(IFlyout Sender, System.Drawing.Size NewSize);
    /// <summary>
    /// IFlyout is a Interface used to have virutal methods for a stocked flyout and also a wrapper for a windows handle.
    /// </summary>
    public interface IFlyout
    {
        /// <summary>
        /// Window Handle to a Stocked Flyout.
        /// </summary>
        IntPtr WindowHandle { get; }

        /// <summary>
        /// Closes a Stocked Flyout.
        /// </summary>
        void Close();

        /// <summary>
        /// Activates a Stocked Flyout.
        /// </summary>
        void Activate();
        
        /// <summary>
        /// Reorders a flyout so it is the topmost, etc.
        /// </summary>
        void BringToForeground();
        
        /// <summary>
        /// Gets whether or not the Flyout is currently visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets opacity. Defaulted to 1.
        /// </summary>
        double Opacity { get; set; }

        /// <summary>
        /// Gets bounds for arbitary objects... just use a Rectangle.
        /// </summary>
        System.Drawing.Rectangle Bounds { get; set; }

        /// <summary>
        /// Sets extended drag bounds.
        /// </summary>
        System.Drawing.Rectangle ExtendedDragBounds { set; }

        /// <summary>
        /// Gets requested size for the flyout.
        /// </summary>
        System.Drawing.Size RequestedSize { get; }

        /// <summary>
        /// Used to tell other sections of the program to reconfigure theior sizes when Sizes Request has been updated.
        /// </summary>
        event FlyoutSizeChangeRequest SizeChangeRequest;

        /// <summary>
        /// Used to tell other sections of the program to reconfigure their is active status when is active reqests requests have been updated.
        /// </summary>
        event IsActiveUpdatedHandler IsActiveUpdated;

        /// <summary>
        /// Used to get whether or not this flyout is active at this point.
        /// </summary>
        bool IsActive { get; }
    }
}
