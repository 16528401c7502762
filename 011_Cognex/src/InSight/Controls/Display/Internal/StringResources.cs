using System;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Uses one lazily created ResourceManager for the executing assembly, built on the first lookup.
  /// </summary>
  internal class StringResources
  {
    /// <summary>
    /// Get a string from the resource management subsystem using an ID.
    /// </summary>
    /// <param name="resourceId">Identifier for the resource to be loaded</param>
    /// <returns>The string obtained from the resource manager.</returns>
    public static string GetString(string resourceId)
    {
      return ResourceManagerSingleton.Instance.GetString(resourceId);
    }

    /// <summary>
    /// Gets a string with a format controlled by a variable number of arguments.
    /// </summary>
    /// <param name="resourceId">The id for the string in the resource file.</param>
    /// <param name="objects">The list of objects to use in the formatting operation.</param>
    /// <returns>The text in the given resource, formatted with the given arguments.</returns>
    public static string GetString(string resourceId, params object[] objects)
    {
      string formatString = ResourceManagerSingleton.Instance.GetString(resourceId);
      // Formats with the current culture, so number and date arguments follow the user's regional
      // settings. Placeholders in the looked-up text index into objects; an index past the end of
      // objects throws a FormatException.
      return String.Format(System.Globalization.CultureInfo.CurrentCulture, formatString, objects);
    }

    private class ResourceManagerSingleton
    {
      private ResourceManagerSingleton()
      { }

      protected static System.Resources.ResourceManager CreateInstance()
      {
        string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        // If the assemblyName ends in .CF, remove that suffix to generate
        // the proper base name for the .resources file.
        if (assemblyName.EndsWith(".CF"))
        {
          // Drops the three characters of ".CF", so "Foo.CF" becomes "Foo".
          assemblyName = assemblyName.Substring(0, assemblyName.Length - 3);
        }
        return new System.Resources.ResourceManager( assemblyName + Strings.NL(".Resources.InSight"), System.Reflection.Assembly.GetExecutingAssembly());
      }

      public static System.Resources.ResourceManager Instance
      {
        get
        {
          // The null check and creation run under one lock, so concurrent first callers share a
          // single ResourceManager instead of each building one.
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
      static System.Resources.ResourceManager _instance;
    }
  }
}
