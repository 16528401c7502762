namespace Cognex.Explorer.InSight.JobView.Internal
{
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Reflection;

    /// <summary>
    /// Static facade over one ResourceManager for this assembly's embedded JobView resources.
    /// Lookups by the same ID from every caller share one manager and its per-culture cache.
    /// </summary>
    class StringResources
    {
        #region Methods

        /// <summary>
        /// Gets the string referred to by this resource ID from the contained resource.
        /// </summary>
        /// <param name="resourceId">The resource ID to get.</param>
        /// <returns>The string in the resource that the id refers to.</returns>
        public static string GetString(string resourceId)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }

        /// <summary>
        /// Gets the string referred to by this resource ID from the contained resource.
        /// </summary>
        /// <param name="resourceId">The resource ID to get.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>The string in the resource that the id refers to.</returns>
        public static string GetString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManagerSingleton.Instance.GetString(resourceId, cultureInfo);
        }

        /// <summary>
        /// Gets the string referred to by this resource ID from the contained resource, formatted using the provided arguments.
        /// </summary>
        /// <param name="resourceId">The resource ID to get.</param>
        /// <param name="objects">The object(s) to use when formatting the string.</param>
        /// <returns>The formatted string in the resource that the id refers to.</returns>
        public static string GetString(string resourceId, params Object[] objects)
        {
            string sformat = ResourceManagerSingleton.Instance.GetString(resourceId);

            // Arguments are formatted with the current culture, so numbers and dates in the result
            // follow the user's locale. A null resource string or a placeholder index past the
            // argument count throws from String.Format.
            return String.Format(CultureInfo.CurrentCulture, sformat, objects);
        }
        #endregion

        #region Internal Classes
        private class ResourceManagerSingleton
        {
            private static ResourceManager _instance = null;

            private ResourceManagerSingleton()
            {
            }

            protected static ResourceManager CreateInstance()
            {
                String assmName = Assembly.GetExecutingAssembly().GetName().Name;

                // our CF DLL has a different manifest name; strip off the .CF
                // so we can find the resources.
                if (assmName.EndsWith(".CF"))
                {
                    // Removes the three characters of ".CF", so "Foo.CF" becomes "Foo" and the
                    // base name matches the manifest resource name.
                    assmName = assmName.Substring(0, assmName.Length - 3);
                }

                // NL returns its argument unchanged. For an assembly named "Foo" the base name is
                // "Foo.Resources.JobView", and lookups for an ID not found there give null.
                return new ResourceManager(assmName + Strings.NL(".Resources.JobView"),
                    Assembly.GetExecutingAssembly());
            }

            public static ResourceManager Instance
            {
                get
                {
                    // The null check and the assignment sit under the lock so that two threads
                    // asking at once still build only one manager.
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }
                    // This is read after the lock is released. That is only reached once the field
                    // has been set, and it never goes back to null.
                    return _instance;
                }
            }
        }
        #endregion
    }
}
