/*
 * Looks up localized text in the assembly's embedded InSightPlugin resources through one
 * ResourceManager created on first use under a lock. All three GetString overloads share that
 * manager: current UI culture, an explicit culture, or text formatted with arguments.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;


namespace Cognex.Explorer.InSight
{
    internal class StringResources
    {
        private class ResourceManagerSingleton
        {
            private static ResourceManager _instance;

            private ResourceManagerSingleton()
            {
            }

            protected static ResourceManager CreateInstance()
            {
                string name = Assembly.GetExecutingAssembly().GetName().Name;
                // A .CF suffix is dropped first, e.g. Foo.CF gives base name
                // Foo.Resources.InSightPlugin.
                if (name.EndsWith(".CF"))
                {
                    name = name.Substring(0, name.Length - 3);
                }
                return new ResourceManager(name + Strings.NL(".Resources.InSightPlugin"), Assembly.GetExecutingAssembly());
            }

            public static ResourceManager Instance
            {
                get
                {
                    // The lock makes concurrent first reads create only one manager.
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
        }        // ResourceManagerSingleton

        public static string GetString(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        public static string GetString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        public static string GetString(string resourceId, params object[] objects)
        {
            string source = ResourceManagerSingleton.Instance.GetString(resourceId);
            // Arguments are formatted with CurrentCulture; a missing key gives a null format, and
            // string.Format throws.
            return string.Format(CultureInfo.CurrentCulture, source, objects);
        }
    }        // StringResources
}
