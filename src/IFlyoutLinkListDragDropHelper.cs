/*
 * Declares the drag-and-drop steps for a link list: DragEnter, which takes WPF or Windows Forms
 * data objects and effects and returns a bool, then DragOver, DragLeave and DragDrop with no
 * arguments.
 */
using IDataObject = System.Windows.Forms.IDataObject;

namespace TaskbarDock.API
{
    /// <summary>
    /// DragDrop Helper for a FlyoutContainer
    /// </summary>
    public interface IFlyoutLinkListDragDropHelper : IHideObjectMembers
    {
        bool DragEnter(System.Windows.IDataObject DataObject, System.Windows.DragDropEffects Effect);
        bool DragEnter(System.Windows.Forms.IDataObject DataObject, System.Windows.Forms.DragDropEffects Effect);
        void DragOver();
        void DragLeave();
        void DragDrop();
    }
}
