using System;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// 
	/// StringResources class allow accessing and formatting of strings from resource file
	/// 
	/// </summary>
	internal class StringResources
	{
		#region methods
		public StringResources()
		{
		}        
		#endregion
        
		#region member functions
		/// <summary>
		/// Returns null when no entry matches resourceId.
		/// </summary>
		public static string GetString(string resourceId)
		{
            return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

		public static string GetString( string resourceId, params object [] objects )
		{
            // Throws if resourceId is null; a missing key returns null, which string.Format then
            // rejects.
            string formatString = ResourceManagerSingleton.Instance.GetString(resourceId);
			// Above method checks for null argument.
			return string.Format(CultureInfo.CurrentCulture, formatString, objects);
		}		

        private class ResourceManagerSingleton
        {
            static ResourceManager _instance = null;

            private ResourceManagerSingleton() {}
            /// <summary>
            /// Protected on a private class; only this class calls it, from Instance.
            /// </summary>
            protected static ResourceManager CreateInstance()
            {
                // This generically yields the correct resource name if a suffix of ".CF" is used
                // (i.e. an assembly named X.CF uses the resources X.Resources.InSightDisplay).
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                if (assemblyName.EndsWith(".CF"))
                {
                    // Drops the three characters of ".CF", so an assembly named X.CF yields base
                    // name X.
                    assemblyName = assemblyName.Substring(0, assemblyName.Length-3);
                }
                // The base name must match the embedded table's full name, or every lookup finds
                // nothing.
                return new ResourceManager(assemblyName + ".Resources.InSightDisplay", Assembly.GetExecutingAssembly());
            }
            public static ResourceManager Instance
            {
                get
                {
                    System.Type type = typeof(ResourceManagerSingleton);
                // Locks on the type object so that concurrent first calls create only one
                // ResourceManager; later calls return the cached instance.
                lock(type)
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

		#endregion         
	}
}
