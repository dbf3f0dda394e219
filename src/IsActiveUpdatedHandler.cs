using System;

namespace TaskbarDock.API
{
    /// <summary>
    /// Delegate for IFlyout.IsActiveUpdated.
    /// </summary>
    /// <param name="Sender"></param>
    public delegate void IsActiveUpdatedHandler(IFlyout Sender);
}
