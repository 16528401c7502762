/*
 * Looks up localized strings by key from one shared ResourceManager over this assembly's embedded
 * Validation resources. All three GetString overloads go through
 * ResourceManagerSingleton.Instance, which builds the manager on first use. The formatting
 * overload then hands the text it found to String.Format with the current culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Cognex.InSight.Validation {

    using ResourceId = System.String;

    /// <summary>
    /// This class provides convenient and performant access to string
    /// resources, stored in resx files.
    /// </summary>
    internal class StringResources {

        /// <summary>
        /// With no culture given, ResourceManager uses the thread's current UI culture for the
        /// lookup.
        /// </summary>
        public static String GetString(ResourceId resourceId) {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        public static String GetString(ResourceId resourceId,
                                       CultureInfo cultureInfo) {
            return ResourceManagerSingleton.Instance.GetString(resourceId,
                                                               cultureInfo);
        }

        /// <summary>
        /// A lone CultureInfo argument binds to the overload above, so it chooses the lookup
        /// culture and is not formatted. The lookup here uses the UI culture, but the arguments are
        /// formatted with CurrentCulture, and the two can differ.
        /// </summary>
        public static String GetString(ResourceId resourceId,
                                       params Object[] objects) {
            String format = ResourceManagerSingleton.Instance.GetString(resourceId);
            return String.Format(CultureInfo.CurrentCulture, format, objects);
        }

        /// <summary>
        /// This class creates a singleton of the generated
        /// ResourceManager.  The instance is created lazily on first
        /// access, under a lock.
        /// </summary>
        private class ResourceManagerSingleton {
            private static ResourceManager _instance;

            private ResourceManagerSingleton() {
            }

            protected static ResourceManager CreateInstance() {
                string name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                // For example, an assembly named "Abc.CF" loses its last three characters and
                // gives the base name "Abc.Resources.Validation", the same as an assembly named
                // "Abc".
                if ( name.EndsWith(".CF") ) {
                    name = name.Substring(0,name.Length-3);
                }
                return new ResourceManager(name + Strings.NL(".Resources.Validation"), Assembly.GetExecutingAssembly());
            }

            public static ResourceManager Instance {
                get {
                    // Every read takes the lock, even after the manager exists, so CreateInstance
                    // runs at most once.
                    lock ( typeof(ResourceManagerSingleton) ) {
                        if ( _instance == null ) {
                            _instance = CreateInstance();
                        }
                    }
                    return _instance;
                }
            }
        }
    }
}
