using System.Collections.Generic;
using System.Linq;

namespace TaskbarDock.API
{
    /// <summary>
    /// Indicates that the flyout extension can recieve updates accounting for list updates etc...
    /// </summary>
    public interface IFlyoutUpdatable
    {
        /* An update has been sent out from the Dock code that your flyout should configure themselves according to. */
        void UpdateShortcuts(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks);
    }
}
