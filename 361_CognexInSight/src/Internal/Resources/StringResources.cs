using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Cognex.InSight.Internal.Resources
{
    class StringResources
    {
        #region Public interface

        public static string GetString(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        public static string GetString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        /// <summary>
        /// Formats with the current culture, so numbers and dates in the arguments follow the
        /// thread's culture rather than the invariant one.
        /// </summary>
        public static string GetString(string resourceId, params object[] objects)
        {
            // Looks the template up in the current UI culture; placeholders must match the number
            // of arguments or String.Format throws.
            string aString = GetString(resourceId);
            return String.Format(CultureInfo.CurrentCulture, aString, objects);
        }

        #endregion Public interface

        #region ResourceManagerSingleton helper class

        private class ResourceManagerSingleton
        {
            private ResourceManagerSingleton()
            {
            }

            /// <summary>
            /// The base name is the assembly name plus the resource suffix, so the embedded
            /// resource must be named to match the assembly.
            /// </summary>
            protected static ResourceManager CreateInstance()
            {
                String baseName = Assembly.GetExecutingAssembly().GetName().Name;

                // For the Compact Framework, Strings is compiled into a separate assembly named SolmetorInSightAssemblyUtility.CF
                // (SolmetorInSightAssemblyUtility is the name of the .NET assembly).  In this CF-only DLL, the assembly name is
                // SolmetorInSightAssemblyUtility and the CF suffix is removed.  It must be removed because CF does not deploy the
                // resources to another subdirectory matching the DLL name, and therefore the CF assembly name would not match
                // the resource name.  By removing this difference between .NET and CF, no platform-specific build configuration
                // is necessary to ensure the correct resource is loaded.
                if (baseName.EndsWith(".CF"))
                    baseName = baseName.Substring(0, baseName.Length - ".CF".Length);

                ResourceManager resourceManager = new ResourceManager(
                    baseName + Strings.NL(".Resources.InSight"),
                    Assembly.GetExecutingAssembly());

                return resourceManager;
            }

            public static ResourceManager Instance
            {
                get
                {
                    // The lock makes sure only one ResourceManager is created when several threads
                    // ask for it at the same time.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }
                    // Once set, the instance is never replaced, so reading it outside the lock
                    // returns the same object each time.
                    return _instance;
                }
            }

            private static ResourceManager _instance;
        }

        #endregion ResourceManagerSingleton helper class
    }
}
