using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Cognex.InSight.Internal.Resources
{
	/// <summary>
	/// Provides localized string resources.  
	/// </summary>
	internal class StringResources
	{
		/// <summary>
		/// Wraps the singleton instance of the string resource manager.
		/// </summary>
		private class ResourceManagerSingleton
		{
			private static ResourceManager _instance;

			/// <summary>
			/// Construction is not allowed because this is a wrapper object 
			/// for the singleton string resource manager.
			/// </summary>
			private ResourceManagerSingleton()
			{
			}

			/// <summary>
			/// Creates an instance of the resource manager.
			/// </summary>
			/// <returns>An instance of the manager for the resources in this assembly.</returns>
			protected static ResourceManager CreateInstance()
			{
                string ns = "Cognex.InSight";
                // A trailing ".CF" is removed so that the resource base name is the same with or
                // without that suffix.
                if (ns.EndsWith(".CF"))
                    ns = ns.Substring(0, ns.Length - 3);
                // The base name must match the embedded resource name in this assembly. Resources
                // are only located on the first lookup, so a wrong name surfaces then as
                // MissingManifestResourceException.
                return new ResourceManager(ns + Strings.NL(".Resources.InSight"), Assembly.GetExecutingAssembly());
            }

            /// <summary>
            /// Gets the singleton instance of the string resource manager.
            /// </summary>
            public static ResourceManager Instance
            {
                get
                {
                    // The null check sits inside the lock so concurrent first callers create
                    // exactly one manager. After that, every call returns the same instance.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                            _instance = CreateInstance();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Gets the localized resource string for the given resource ID.
        /// If no localized version is found, a default version is returned.
       /// </summary>
        /// <param name="resourceId">The ID of the string resource.</param>
		/// <returns>A localized string.</returns>
        public static string GetString(string resourceId)
        {
			// Looks up the text for CurrentUICulture and returns null when the ID is not found.
			return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

        /// <summary>
        /// Gets the localized resource string for the given resource ID and localization settings.
        /// If no localized version is found, a default version is returned.
        /// </summary>
        /// <param name="resourceId">The ID of the string resource.</param>
        /// <param name="cultureInfo">The localization settings.</param>
        /// <returns>A localized string.</returns>
        public static string GetString(string resourceId, CultureInfo cultureInfo)
        {
            // A null culture falls back to the current UI culture. Missing entries fall back to
            // the neutral resources.
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        /// <summary>
        /// Gets the localized resource string for the given resource ID.  This method replaces placeholders in 
        /// the resource string with the given objects, formatted with the current culture.  
        /// If no localized version is found, a default version is returned.
        /// </summary>
        /// <param name="resourceId">The ID of the string resource.</param>
        /// <param name="objects">An array of object references to be inserted into the given string resource.</param>
        /// <returns>A localized string.</returns>
        public static string GetString(string resourceId, params object[] objects)
        {
            string resource = ResourceManagerSingleton.Instance.GetString(resourceId);
            // Placeholders are formatted with CurrentCulture, while the text itself is looked up
            // by CurrentUICulture, so the two may differ. A missing resource ID gives a null
            // format string, and a placeholder index beyond the supplied objects throws
            // FormatException.
            return string.Format(CultureInfo.CurrentCulture, resource, objects);
        }
    }
}
