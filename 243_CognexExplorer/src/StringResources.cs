/*
 * Looks up localized strings through one ResourceManager, created on first use and shared by all
 * callers. Its base name is the running assembly's name, with a trailing ".CF" cut off, joined to
 * the suffix returned by Strings.NL. The overloads look a string up in the current UI culture or
 * in a given culture, or format the found text with arguments.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Cognex.Explorer {
    internal class StringResources {
        private class ResourceManagerSingleton {
            static ResourceManager _instance;

            private ResourceManagerSingleton() {
            }

            protected static ResourceManager CreateInstance() {
                string baseName = Assembly.GetExecutingAssembly().GetName().Name;
                // A name such as "App.CF" becomes "App"; names without that ending are used
                // unchanged.
                if (baseName.EndsWith(".CF")) {
                    baseName = baseName.Substring(0, baseName.Length - 3);
                }
                return new ResourceManager(baseName + Strings.NL(".Resources.Explorer"), Assembly.GetExecutingAssembly());
            }

            public static ResourceManager Instance {
                get {
                    // Inside the lock only one thread can find _instance null and run
                    // CreateInstance; later calls return the stored manager.
                    lock (typeof(ResourceManagerSingleton)) {
                        if (_instance == null) {
                            _instance = CreateInstance();
                        }
                    }
                    return _instance;
                }
            }
        }

        public static string GetString(string resourceId) {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        /// <summary>
        /// The given culture's resources are used instead of the thread's current UI culture.
        /// </summary>
        public static string GetString(string resourceId, CultureInfo cultureInfo) {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        public static string GetString(string resourceId, params object[] objects) {
            // For an unknown id ResourceManager.GetString returns null, and String.Format then
            // throws ArgumentNullException.
            string resourceString = ResourceManagerSingleton.Instance.GetString(resourceId);
            //use CurrentCulture instead of InvariantCulture because the ResourceManagerSingleton.Instance.GetString()
            //has already done the appropriate translation.  The IFormatProvider is used to get localized separators
            //for numbers, currency and date/time.
            return String.Format(CultureInfo.CurrentCulture, resourceString, objects);
        }
    }
}
