/*
 * Lets a flyout report a requested size and raise SizeChangeRequest when that size changes.
 */
namespace TaskbarDock.API
{
    public interface IFlyoutSizable
    {
        System.Drawing.Size RequestedSize { get; }

        event FlyoutSizeChangeRequest SizeChangeRequest;
    }
}
