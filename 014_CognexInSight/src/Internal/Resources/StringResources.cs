/*
 * Looks up localized text by resource id from the resource set embedded in the executing assembly.
 * Both GetString overloads go through one ResourceManager that is created on first use under a
 * lock and then shared; the second overload also formats the text with the caller's arguments.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Cognex.InSight.Internal.Resources
{
	class StringResources
	{
		public static string GetString(string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

		private class ResourceManagerSingleton
		{
			/// <summary>
			/// Null until the first read of Instance; only that getter assigns it, and only while
			/// holding the lock.
			/// </summary>
			private static ResourceManager _instance;

			private ResourceManagerSingleton() {}

			protected static ResourceManager CreateInstance()
			{
                string name = "Cognex.InSight";
                if (name.EndsWith(".CF"))
                {
                    name = name.Substring(0, name.Length - 3);
                }
                return new ResourceManager(name + Strings.NL(".Resources.InSight"), Assembly.GetExecutingAssembly());
            }

			/// <summary>
			/// Accesses the singleton instance of the Resource Manager.
			/// </summary>
			public static ResourceManager Instance
			{
				get 
				{
					bool taken = false;
					Type syncObject = null;

					try
					{
						// The ref flag is set only once the lock is really acquired, so the
						// finally block releases the lock only if it was taken.
						Monitor.Enter(syncObject = typeof(ResourceManagerSingleton), ref taken);
						if(_instance == null)
						{
							_instance = CreateInstance();
						}
					}
					finally
					{
						if(taken)
						{
							Monitor.Exit(syncObject);
						}
					}

					return _instance;
				}
			}
		}

		public static string GetString(string resourceId, params object[] objects)
		{
			string format = ResourceManagerSingleton.Instance.GetString(resourceId);
			// The resource text is the format string, so placeholders such as {0} in it are filled
			// from objects using the current culture.
			return string.Format(CultureInfo.CurrentCulture, format, objects);
		}
	}
}
