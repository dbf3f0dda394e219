namespace TaskbarDock.API
{
    /// <summary>
    /// Enumerator indicating Flyout extension or bin extension
    /// </summary>
    public enum ExtensionType
    {
        /// <summary>
        /// Bin is 0, so an unset ExtensionType reads as Bin.
        /// </summary>
        Bin,
        Tasklet
    }
}
