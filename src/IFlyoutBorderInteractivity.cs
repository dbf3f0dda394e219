namespace TaskbarDock.API
{
    /// <summary>
    /// Optional interface for flyouts that report their container style and take resize requests
    /// from the container.
    /// </summary>
    public interface IFlyoutBorderInteractivity
    {
        /// <summary>
        /// Indicates what type of container the flyout sits in...
        /// ...so that it will properly handle scaling like that of the dock
        /// </summary>
        FlyoutContainerStyle ContainerStyle { get; }

        /// <summary>
        /// Event handler for resize requests
        /// </summary>
        void ContainerResizeRequest(System.Drawing.Size NewSize);
    }
}
