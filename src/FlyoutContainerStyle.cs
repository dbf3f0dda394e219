namespace TaskbarDock.API
{
    /// <summary>
    /// For use when building a flyout subsystem to know what kind of container is going to be show by the flyout...
    /// in cases like say a stock flyout to know what kind of bounds to maintain when adjusting thier size (collapses to TitleBar)
    /// 
    /// If a flyouts interface does not have a member specifiying their container style than the flyout subsystem
    /// can either make a guess (because its a stock flyout(?)) or to assume a normal window container.
    /// </summary>
    public enum FlyoutContainerStyle
    {
        /// <summary>
        /// Use when your window does not have any container (Is a Popup Style Window like most context menus.)
        /// </summary>
        None,

        /// <summary>
        /// Use when using a container with no easily visible resizablity (No visibile sizing controls)
        /// </summary>
        FixedFrame,
        
        /// <summary>
        /// Use when using a container with resizablity (Has Visibile Sizing controls; it is also the defualt flyout container if none are specified)
        /// </summary>
        SizableFrame,

        /// <summary>
        /// Use when using the Glass container with no easily visible resizablity
        /// </summary>
        FixedGlassPane,
        
        /// <summary>
        /// Use when using the Glass container with resizablity.
        /// </summary>
        SizableGlassPane
    }
}
