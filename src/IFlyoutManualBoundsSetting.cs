/*
 * Lets a flyout window apply its bounds itself; FlyoutWpfWrapper.Bounds passes the rectangle to
 * SetBounds when the window implements this.
 */
namespace TaskbarDock.API
{
    public interface IFlyoutManualBoundsSetting
    {
        void SetBounds(System.Drawing.Rectangle Bounds);
    }
}
