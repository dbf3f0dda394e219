/*
 * Exposes the storage locations for one flyout: an instance GUID, common and per-instance data
 * folders, and common and per-instance registry keys.
 */
using System;

namespace TaskbarDock.API
{
    public interface IFlyoutSettingsManualDataStorage : IHideObjectMembers
    {
        /* GUID for the instance.
         */
        string Guid { get; }
        string CommonDataFolder { get; }
        string InstanceDataFolder { get; }
        Microsoft.Win32.RegistryKey CommonDataRegKey { get; }
        Microsoft.Win32.RegistryKey InstanceDataRegKey { get; }

    }
}
