namespace TaskbarDock.API
{
    /// <summary>
    /// Indicates the ability to host app links.
    /// </summary>
    /// <seealso cref="IFlyoutLink"/>
    public interface IFlyoutLinkHost : IHideObjectMembers
    {
        /// <summary>
        /// Link collection
        /// </summary>
        IFlyoutLinkList Links { get; }
        
        /// <summary>
        /// Drag and drop helper
        /// </summary>
        IFlyoutLinkListDragDropHelper DragDropHelper { get; }

    }
}
