namespace TaskbarDock.API
{
    /// <summary>
    /// For use when instatiate XML-parameterized flyout.
    /// </summary>
    public interface IFlyoutSite : IHideObjectMembers
    {
        /// <summary>
        /// Size is the only writable member.
        /// </summary>
        System.Drawing.Size Size { get; set; }
        System.Drawing.Point Location { get; }
        System.Drawing.Rectangle Bounds { get; }
        double Opacity { get; }
        bool Visibility { get; }
    }
}
