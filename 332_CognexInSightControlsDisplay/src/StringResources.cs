using System;
using System.Globalization;
using System.Text;
using System.Resources;
using System.Reflection;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// This class is for accessing the string resources.
    /// </summary>
    class StringResources
    {
        /// <summary>
        /// This class is a singleton for the resource manager.
        /// </summary>
        class ResourceManagerSingleton
        {
            static ResourceManager _instance = null;


            /// <summary>
            /// The private constructor prevents instances; callers use only the static Instance
            /// property.
            /// </summary>
            private ResourceManagerSingleton()
            {
            }


            protected static ResourceManager CreateInstance()
            {
                string baseName = Assembly.GetExecutingAssembly().GetName().Name;
                if (baseName.EndsWith(".CF"))
                {
                    // Strip the ".CF" suffix so both assembly builds resolve the same resource
                    // base name, e.g. "Name.CF" becomes "Name", then
                    // "Name.Resources.InSightDisplay".
                    baseName = baseName.Substring(0, baseName.Length - ".CF".Length);
                }

                baseName = baseName + Strings.NL(".Resources.InSightDisplay");

                return new ResourceManager(baseName, Assembly.GetExecutingAssembly());
            }


            // This is used to create the ResourceManager singleton. This will create it the first time it is needed.
            public static ResourceManager Instance
            {
                get
                {
                    // The lock ensures that concurrent first calls create only one
                    // ResourceManager.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }

                    // Once set, the instance is never reset, so later calls reuse the same
                    // manager.
                    return _instance;
                }
            }
        }


        /// <summary>
        /// This gets a resource string using <see cref="CultureInfo.CurrentUICulture"/>.
        /// </summary>
        /// <param name="resourceId">resource id of string</param>
        /// <returns>localized string or null</returns>
        public static String GetString(string resourceId)
        {
            // This returns null when no resource with this id exists for the culture or its
            // fallbacks.
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        /// <summary>
        /// This gets a resource string using <paramref name="cultureInfo"/>.
        /// </summary>
        /// <param name="resourceId">resource id of string</param>
        /// <param name="cultureInfo">culture info for the string</param>
        /// <returns>localized string or null</returns>
        public static String GetString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }


        /// <summary>
        /// This gets a format resource string using <see cref="CultureInfo.CurrentUICulture"/>.
        /// </summary>
        /// <param name="resourceId">resource id of string</param>
        /// <param name="objects">format parameters array</param>
        /// <returns>formatted localized string</returns>
        public static String GetString(string resourceId, params object[] objects)
        {
            // The lookup uses CurrentUICulture. If the id is missing, format is null and
            // string.Format throws ArgumentNullException.
            String format = ResourceManagerSingleton.Instance.GetString(resourceId);
            // Placeholders are formatted with CurrentCulture, so numbers and dates follow regional
            // settings rather than the UI language.
            return string.Format(CultureInfo.CurrentCulture, format, objects);
        }
    }
}
