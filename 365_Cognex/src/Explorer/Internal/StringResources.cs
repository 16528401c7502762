/*
 * Looks up localized text in the assembly's embedded FrameworkStrings resources, applying
 * current-culture formatting when arguments are passed. Every call shares one ResourceManager,
 * which is created lazily on first use.
 */
namespace Cognex.Explorer.Internal
{
	using System.Resources;
	using System.Reflection;
	using System.Globalization;

	internal class StringResources
	{
		public static string GetString (string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetString (resourceId);
		}

		public static string GetString (string resourceId, params object[] objects)
		{
			string str = ResourceManagerSingleton.Instance.GetString (resourceId);
			return string.Format (CultureInfo.CurrentCulture, str, objects);
		}

		private class ResourceManagerSingleton
		{
			private static ResourceManager _instance;

			private ResourceManagerSingleton ()
			{
			}

			protected static ResourceManager CreateInstance ()
			{
				string assemblyName = Assembly.GetExecutingAssembly ().GetName ().Name;
				// The ".CF" suffix is dropped, so an assembly named "X.CF" reads the resources at
				// "X.Resources.FrameworkStrings".
				if (assemblyName.EndsWith (".CF"))
				{
					assemblyName = assemblyName.Substring (0, assemblyName.Length - 3);
				}
				return new ResourceManager (assemblyName + Strings.NL (".Resources.FrameworkStrings"), Assembly.GetExecutingAssembly ());
			}

			public static ResourceManager Instance
			{
				get
				{
					// The lock keeps racing first calls from each creating their own
					// ResourceManager.
					lock (typeof (ResourceManagerSingleton))
					{
						if (_instance == null)
						{
							_instance = CreateInstance ();
						}
					}
					return _instance;
				}
			}
		}
	}
}
