namespace Cognex.InSight.WaferID.WaferIDControl.Resources {
    using System.Globalization;
    using System.Resources;


    /// <summary>
    ///  Method calls to access the resources in this file will return strings or other resources 
    ///  from the WaferID.StringResources.* files that are localized based on the current culture.  
    ///  The fallback language will be the training wheels file (en-us.snippet).
    /// </summary>
    internal class StringResources {


        /// <summary>
        ///  Retrieves the localized resource string with the given resource ID.
        ///  If this is the training wheel version of this file, then this also
        ///  acts as the "fallback" resource file if no localized version is available.
        /// </summary>
        /// <param name="resourceId">
        ///  The resource ID that identifies the string that
        ///  is being requested.
        /// </param>
        /// <returns>The localized string</returns>
        public static string GetString(string resourceId) {
            return ResourceManagerSingleton.Instance.GetString(resourceId);
        }


        /// <summary>
        ///  Retrieves the localized resource string with the given resource ID using the current culture. The 'params object[] objects' parameter allows
        ///  for the resource string to accept additional arguments.
        ///  
        ///  For example, if you had a resource string of:
        ///    InvalidCellPropertyTypeMessage=The type {0} of input {1} is not valid.
        ///  
        ///  Then you could call GetString with the following:
        ///   StringResources.GetString("invalidCellPropertyTypeMessage", type, name, expectation);
        /// 
        ///  because GetString can handle resource strings with 0 or more parameters
        ///
        ///  If this is the training wheel version of this file, then this also
        ///  acts as the "fallback" resource file if no localized version is available.
        /// </summary>
        /// <param name="resourceId">The resource ID that identifies the format string that
        ///  is being requested.</param>
        /// <returns>The localized format string</returns>
        public static string GetString(string resourceId, params object[] objects) {
            string resourceString = ResourceManagerSingleton.Instance.GetString(resourceId);
            return string.Format(CultureInfo.CurrentCulture, resourceString, objects);
        }



        /// <summary>
        ///  Defines a singleton ResourceManager class to prevent loading of the resource
        /// dll's more than once per application.
        /// </summary>
        private class ResourceManagerSingleton {
            /// <summary>
            ///  hidden so that it does not inherit the protected no-parameter constructor
            /// </summary>
            private ResourceManagerSingleton() {
            }


            /// <summary>
            ///  Creates the ResourceManager object to be used for retrieving resource strings.
            /// </summary>
            protected static ResourceManager CreateInstance() {
                return new ResourceManager(typeof (StringResources));
            }


            //
            //  fields
            //

            /// <summary>
            ///  protects the single instance from multi-threaded access
            /// </summary>
            private static ResourceManager _instance;


            //
            //  properties
            //
            /// <summary>
            ///  accesses the singular ResourceManager instance, should not be
            ///  used externally.  Use StringResources.GetString static methods instead
            /// </summary>
            public static ResourceManager Instance {
                get {
                    lock (typeof (ResourceManagerSingleton)) {
                        if (_instance == null) {
                            _instance = CreateInstance();
                        }
                    }
                    return _instance;
                }
            }
        }
    }
}
