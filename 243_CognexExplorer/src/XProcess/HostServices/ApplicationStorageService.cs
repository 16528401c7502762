/*
 * Keeps string settings by key in memory and takes one lock around every read and write, so calls
 * from several threads see a consistent dictionary.
 */
using System.Collections.Generic;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class ApplicationStorageService : HostServiceBase, IApplicationStorage
    {
        private Dictionary<string, string> userSettings = new Dictionary<string, string>();
        private object userSettingsLock = new object();

        public bool Exists(string key)
        {
            lock(userSettingsLock)
            {
                return userSettings.ContainsKey(key);
            }
        }

        public void Set(string key, string value)
        {
            lock(userSettingsLock)
            {
                // An existing key is overwritten in place, because Add would throw on a duplicate
                // key.
                if(userSettings.ContainsKey(key))
                {
                    userSettings[key] = value;
                }
                else
                {
                    userSettings.Add(key, value);
                }
            }
        }

        public string Get(string key)
        {
            lock(userSettingsLock)
            {
                // A missing key throws KeyNotFoundException. Checking Exists first can still miss,
                // because another thread may remove the key between the two calls.
                return userSettings[key];
            }
        }

        public void Remove(string key)
        {
            lock(userSettingsLock)
            {
                // Removing a key that is absent does nothing and throws nothing.
                if(userSettings.ContainsKey(key))
                {
                    userSettings.Remove(key);
                }
            }
        }
    }
}
