using System.Reflection;
using System.Globalization;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Wrapper utility for accessing the UI string resources.
    /// </summary>
    internal class StringResources
    {
        public StringResources() { }

        /// <summary>
        /// Singleton class to provide access to the string resources.
        /// </summary>
        private class ResourceManagerSingleton
        {
            private static System.Resources.ResourceManager _instance;

            private ResourceManagerSingleton()
            {
            }

            protected static System.Resources.ResourceManager CreateInstance()
            {
                // Any ".CF" suffix is cut from the assembly name so that both builds look up the
                // same base name; "Foo.CF" becomes "Foo".
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                if (assemblyName.EndsWith(".CF"))
                    assemblyName = assemblyName.Substring(0, assemblyName.Length - 3);

                // The base name is the trimmed assembly name plus ".Resources.UIControls", and
                // satellite lookups search this same assembly.
                return new System.Resources.ResourceManager(assemblyName + Strings.NL(".Resources.UIControls"),
                   Assembly.GetExecutingAssembly());
            }

            public static System.Resources.ResourceManager Instance
            {
                get
                {
                    // The null check runs under the lock so that threads racing on the first read
                    // all get one shared manager.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Returns the UI string resource for the requested key based on the current
        /// thread's culture.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <returns></returns>
        public static string GetString(string resourceId)
        {
            // The current UI culture picks the texts; a missing key gives null, not an exception.
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        /// <summary>
        /// Returns the UI string resource for the requested key based on the given culture.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="cultureInfo">The culture.</param>
        /// <returns></returns>
        public static string GetString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="resourceId">The resource to get.</param>
        /// <param name="objects">Object to insert in the string.</param>
        /// <returns></returns>
        public static string GetString(string resourceId, params object[] objects)
        {
            // Placeholders such as "{0}" get filled in from objects in order, and a key missing
            // from the resources leads string.Format to throw.
            string resourceString = ResourceManagerSingleton.Instance.GetString(resourceId);
            // The current culture formats the inserted values, while the current UI culture chose
            // the text itself.
            return string.Format(CultureInfo.CurrentCulture, resourceString, objects);
        }
    }
}
