using System;

namespace Iceberg.Utils.Wrappers
{
    /// <summary>A registry key as the installer reads it (what <see cref="RegistryKeyWrapper"/> wraps).</summary>
    public interface IRegistryKey : IDisposable
    {
        string Name { get; }

        object GetValue(string name);

        object GetValue(string name, object value);

        string[] GetSubKeyNames();

        string[] GetValueNames();

        IRegistryKey OpenSubKey(string name);

        void Close();
    }
}
