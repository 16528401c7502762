/*
 * Adapts a Microsoft.Win32.RegistryKey to IRegistryKey by forwarding each call, so registry reads
 * can go through the interface. OpenSubKey wraps the child key, or returns null when the child is
 * missing. A wrapper never holds a null key, because the constructor throws ArgumentNullException.
 */
using System;
using Microsoft.Win32;

namespace Iceberg.Utils.Wrappers
{
    public class RegistryKeyWrapper : IRegistryKey
    {
        private readonly RegistryKey _key;

        public string Name => _key.Name;

        public RegistryKeyWrapper(RegistryKey key)
        {
            _key = key ?? throw new ArgumentNullException("key is null.");
        }

        public object GetValue(string name)
        {
            return _key.GetValue(name);
        }

        public object GetValue(string name, object value)
        {
            return _key.GetValue(name, value);
        }

        public string[] GetSubKeyNames()
        {
            return _key.GetSubKeyNames();
        }

        public string[] GetValueNames()
        {
            return _key.GetValueNames();
        }

        public IRegistryKey OpenSubKey(string name)
        {
            var subKey = _key.OpenSubKey(name);

            // Returning null here, rather than wrapping, avoids the constructor's throw, so
            // callers must check for null as the RegistryUtils readers do.
            return subKey == null ? null : new RegistryKeyWrapper(subKey);
        }

        public void Close()
        {
            _key?.Close();
        }

        public void Dispose()
        {
            _key?.Dispose();
        }
    }
}
