using System;
using System.Linq;
using IDataObject = System.Windows.Forms.IDataObject;
namespace TaskbarDock.API
{
    /// <summary>
    /// A collection of IFlyoutLinks
    /// </summary>
    /// <seealso cref="IFlyoutLink"/>
    /// <seealso cref="IFlyoutLinkHost"/>
    /// <seealso cref="IFlyoutLinkListDragDropHelper"/>
    public interface IFlyoutLinkList : IHideObjectMembers
    {
        /// <summary>
        /// The indexer for the class
        /// </summary>
        IFlyoutLink this[int Index] { get; }

        /// <summary>
        /// Adds a application link to the list. <b>Avoid using Linq to Get collections of Forms.IDataObject or WPF.IDataObject types, etc.</b>
        /// </summary>
        /// <param name="DataObject">An object that represents the link to add as an application link.</param>
        /// <param name="Index">An index in the existing flyout link array for the new flyout link to be iserted at.</param>
        /// <returns></returns>
        IFlyoutLink Add(IDataObject DataObject, int Index);

        /// <summary>
        /// Adds a application link to the list. <b>Avoid using Linq to Get collections of Forms.IDataObject or WPF.IDataObject types, etc.</b>
        /// </summary>
        /// <param name="DataObject">An object that represents the link to add as an application link.</param>
        /// <param name="Index">An index in the existing flyout link array for the new flyout link to be iserted at.</param>
        /// <returns></returns>
        IFlyoutLink Add(System.Windows.IDataObject DataObject, int Index);

        /// <summary>
        /// Removes a application link from the list.
        /// </summary>
        /// <param name="Link">The application link to remove.</param>
        void Remove(IFlyoutLink Link);

        /// <summary>
        /// Moves an exsiting flyout to an App Link at a particular index in the Link array.
        /// </summary>
        /// <param name="Link">The application link to move in the array</param>
        /// <param name="Index">The new position to move this link to in the array</param>
        void ReOrder(IFlyoutLink Link, int Index);
    }
}
