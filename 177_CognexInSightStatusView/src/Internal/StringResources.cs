/*
 * Looks up text from the assembly's embedded StatusView resource table through one ResourceManager
 * that is created on first use and then shared. All three GetString overloads read from that
 * shared instance, and the formatting overload also fills placeholders in the text it finds.
 */
namespace Cognex.InSight.StatusView.Internal
{
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;

    internal class StringResources
    {

        public static String GetString(String resourceId)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        } //GetString
        
        public static String GetString(String resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        } //GetString
        
        /// <summary>
        /// Finds the format text through the current UI culture, then fills {0}, {1} and so on with
        /// objects, formatting numbers and dates with CurrentCulture.
        /// </summary>
        public static String GetString(String resourceId, params Object[] objects)
        {
            String fmt = ResourceManagerSingleton.Instance.GetString(resourceId);
            return String.Format(CultureInfo.CurrentCulture, fmt, objects);
        } //GetString

        private class ResourceManagerSingleton
        {
            private static ResourceManager _instance;
            private ResourceManagerSingleton()
            {}
            protected static ResourceManager CreateInstance()
            {
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                // Drops a trailing ".CF" from the assembly name, so "Foo.CF" (length 6) becomes
                // Substring(0, 3), "Foo", and the lookup uses the base name
                // "Foo.Resources.StatusView".
                if (assemblyName.EndsWith(".CF"))
                {
                    assemblyName = assemblyName.Substring(0, assemblyName.Length - 3);
                }
                // Strings.NL returns its argument unchanged.
                return new ResourceManager(assemblyName + Strings.NL(".Resources.StatusView"), Assembly.GetExecutingAssembly());
            }
            public static ResourceManager Instance
            {
                get
                {
                    // Locking here means that when several threads make the first call at the same
                    // time, only one instance is created.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                            _instance = CreateInstance();                        
                    }
                    return _instance;
                }
            }
       }
    } //StringResources
} //Cognex.InSight.StatusView.Internal
