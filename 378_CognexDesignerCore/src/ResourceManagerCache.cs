using System;
using System.Resources;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Designer.Core {
  /// <summary>
  /// Utility class to cache any ResourceManagers we look up for all Types.
  /// </summary>
  public class ResourceManagerCache {
    public static readonly ResourceManagerCache Instance = new ResourceManagerCache();

    private ResourceManagerCache() {
    }

    /// <summary>
    /// Helper function to retrieve the ResourceManager for a certain Type.
    /// </summary>
    /// <param name="type">Type, it's NameSpace will be used to find the correct ResourceManager.</param>
    /// <returns>The ResourceManager for the set Type.</returns>
    public ResourceManager LookupManager(Type type) {
      // Dictionary is not safe for concurrent writes. The whole lookup, reflection included, runs
      // under this lock, so a type is resolved once.
      lock(types) {
        return LookupManagerWithoutLock(type);
      }
    }

    /// <summary>
    /// Helper function to retrieve the localized string for a certain Type.
    /// </summary>
    /// <param name="type">Type, it's NameSpace will be used to find the correct ResourceManager.</param>
    /// <param name="key">Key to search for in the ResourceManager.</param>
    /// <returns>The localized string for the set Type and key.</returns>
    public string LookupLocalizedString(Type type, string key) {
      // A missing key gives null. A non-string resource under the key throws InvalidCastException
      // from the cast.
      return (string)LookupManager(type).GetObject(key);
    }

    private ResourceManager LookupManagerWithoutLock(Type type) {
      ResourceManager manager;
      if(types.TryGetValue(type, out manager)) {
        return manager;
      }
      // Matches the static ResourceManager property of a generated resource class. NonPublic also
      // covers internal ones.
      var prop = type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      if(prop == null) {
        // Failures are not cached, so every later lookup for the same type reflects and throws
        // again.
        throw new InvalidOperationException(string.Format("{0} doesn't contain an embedded string resource.", type));
      } else {
        manager = (ResourceManager)prop.GetValue(null, null);
      }

      types[type] = manager;
      return manager;
    }

    private readonly Dictionary<Type, ResourceManager> types = new Dictionary<Type, ResourceManager>();
  }
}
