using Drawing = System.Drawing;
namespace TaskbarDock.API
{
    /// <summary>
    /// Indicates to the flyout control that the sized of this flyout must be constrained by...
    /// ... the minimum and maximum sizes specified by this wrapper
    /// </summary>
    public interface IFlyoutSizeConstraints
    {
        /// <summary>
        /// A zero dimension places no limit on that axis.
        /// </summary>
        Drawing.Size MinimumSize { get; }
        Drawing.Size MaximumSize { get; }

    }
}
