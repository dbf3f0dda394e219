using System.Linq;

namespace TaskbarDock.API
{
    /// <summary>
    /// SettingsObjectType is the settings payload type, which IFlyoutSettings describes as an
    /// XmlDocument or an extension of it.
    /// </summary>
    public interface IFlyoutHost<SettingsObjectType> : IHideObjectMembers
    {
        /// <summary>
        /// Raw data about the flyout's properties (Like Size, Locataion, Etc)
        /// Do not assign a new IFlyoutSite instance this __always__ should be the same instance you get from __Site__.
        /// </summary>
        IFlyoutSite Site { get; }
        
        /// <summary>
        /// The Flyout Paramters setting manager
        /// </summary>
        IFlyoutSettings<SettingsObjectType> Settings { get; }

        /// <summary>
        /// The "In-registry" per-instance data storage
        /// </summary>
        IFlyoutSettingsManualDataStorage DataStorage { get; }
        
    }
}
