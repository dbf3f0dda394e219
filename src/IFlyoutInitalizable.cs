using System.Linq;

namespace TaskbarDock.API
{
    /// <summary>
    /// Designates a Flyout as being Initalizable/Uninitalizable on being...
    /// ... popped up/hidden - especically useful if segmentation faults...
    /// ... are occuring when you are reating the data flow for your extension
    /// from a bin to a flyout window - Using initalization and uninitalizaton... 
    /// ... events to defer the start up of this process.
    /// </summary>
    public interface IFlyoutInitalizable
    {
        /// <summary>
        /// Called before a Flyout is being shown by the API.
        /// </summary>
        void PopupInitalize();

        /// <summary>
        /// Called after a Flyout ahs been hidden.
        /// </summary>
        void PopupUninitalize();
    }
}
