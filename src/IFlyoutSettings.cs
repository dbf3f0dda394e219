namespace TaskbarDock.API
{
    /// <summary>
    /// Interface for a flyout that uses parameter data.
    /// SettingsObjectType an XmlDocument or an Extension of it.
    /// </summary>
    public interface IFlyoutSettings<SettingsObjectType> : IHideObjectMembers
    {
        /// <summary>
        /// Saves this setting's parameters.
        /// </summary>
        void Save();

        /// <summary>
        /// Gets data for the settings for this flyout.
        /// </summary>
        SettingsObjectType Data { get; }
    }
}
