namespace TaskbarDock.API
{
    /// <summary>
    /// Indicates that class that implements this interface provides wrapper around a flyout.
    /// </summary>
    public interface IFlyoutWrapper
    {
        /// <summary>
        /// Property for retrieving the contents of the class.
        /// </summary>
        IFlyout RootFlyout { get; }
    }
}
