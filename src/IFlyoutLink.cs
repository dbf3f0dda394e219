using System.Windows;

namespace TaskbarDock.API
{
    /// <summary>
    /// A representation of a (possibly running) applcation that can be manipulated by the dock...
    /// ... and supports running/showing a context menu for the application.
    /// </summary>
    public interface IFlyoutLink : IHideObjectMembers
    {
        /// <summary>
        /// The path of the application
        /// </summary>
        string Path { get; }

        /// <summary>
        /// The icon for the application
        /// </summary>
        System.Drawing.Bitmap Icon { get; }

        /// <summary>
        /// Gets whether or not the application is running
        /// </summary>
        bool Running { get; }
        
        /// <summary>
        /// Executes this represented application (or brings it to the foreground if this application is already running)
        /// </summary>
        void Execute();

        /// <summary>
        /// Shows a standard application context menu for this application (close, minimize, restore, or maximize window options)
        /// </summary>
        void ShowContextMenu();
    }
}
