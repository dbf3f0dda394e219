/*
 * Describes a taskbar link through four read-only strings: path, target, arguments and app model
 * ID.
 */
namespace TaskbarDock.API
{
    public interface ITaskbarLink
    {
        string LinkPath { get; }
        string LinkTarget { get; }
        string LinkArguments { get; }
        string LinkAppModelID { get; }
    }
}
