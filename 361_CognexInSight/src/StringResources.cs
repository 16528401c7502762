using System;
using System.Globalization;
using System.Reflection;
using System.Resources;


namespace Cognex.InSight
{
  /// <summary>
  /// Handles translation of error strings
  /// </summary>
  internal class StringResources
  {
    /// <summary>
    /// Singleton instance of a ResourceManager.
    /// </summary>
    /// <remarks>
    /// It doesn't hurt to create a new ResourceManager each time one is
    /// needed (in fact, it's encouraged that they are released so that the
    /// finalizer on the internal ResourceSet can run).  However, creating
    /// a new ResourceManager takes a small but measurable amount of time,
    /// so a single instance is kept.
    ///
    /// Keeping around a singleton instance of ResourceMangerSingleton will
    /// not save any memory, and will also not prevent anybody else from
    /// loading the satelite assemblies.
    ///
    /// The argument for not keeping around the ResourceManager instance is
    /// that would prevent people from unloading the localized satelite
    /// assemblies.  However, one can only unload assemblies if one does it
    /// in a separate AppDomain, so that is not a valid argument.
    /// </remarks>
    private class ResourceManagerSingleton
    {

      #region Constructors
      // Not used from anyone
      private ResourceManagerSingleton()
      {
      }
      #endregion Constructors


      #region Protected Methods
      /// <summary>
      /// Builds the base name from the running assembly name, so a build whose name ends in .CF
      /// still finds the same resource set.
      /// </summary>
      protected static ResourceManager CreateInstance()
      {
        string assemblyName =
          Assembly.GetExecutingAssembly().GetName().Name;
        // Be sure to also update the resx files in the Cor/Common
        // directory when changing this naming scheme.
        if (assemblyName.EndsWith(@".CF"))
        {
          // Removes exactly the three characters of ".CF"; for example "X.CF" becomes "X", giving
          // the base name "X.Resources.InSight".
          assemblyName= assemblyName.Substring(0, assemblyName.Length - 3);
        }
        // The resources are read from this same assembly; the base name has to match the embedded
        // resource name or lookups fail when called.
        return new ResourceManager(assemblyName + Strings.NL(@".Resources.InSight"), Assembly.GetExecutingAssembly());
      }
      #endregion Protected Methods


      #region Public Properties
      public static ResourceManager Instance
      {
        get
        {
          // Locks on the Type object so that two threads calling at once never both create a
          // manager.
          lock (typeof(ResourceManagerSingleton))
          {
            // Created lazily on first use, and created only once because the check runs inside the
            // lock.
            if (_instance == null)
              _instance = CreateInstance();
          }
          // Read outside the lock; this is fine because the field is never set again after its
          // first assignment.
          return _instance;
        }
      }
      #endregion Public Properties


      #region Private Fields
      static ResourceManager _instance = null;
      #endregion Private Fields
    } // private class ResourceManagerSingleton
    

    #region Public Methods
    /// <summary>
    /// Returns whatever ResourceManager.GetString returns for the id in the current UI culture,
    /// including null when the id is not found.
    /// </summary>
    public static string GetString(string resourceId)
    {
      return ResourceManagerSingleton.Instance.GetString(resourceId);
    }


    public static string GetString(string resourceId, params object[] objects)
    {
      // The resource text is a composite format string, so its {0}-style placeholders must match
      // the number of objects passed in.
      string formatString = ResourceManagerSingleton.Instance.GetString(resourceId);
      // Need to use CultureInfo.CurrentCulture here vs CurrentUICulture
      //(CurrentUICulture won't return the correct language for the term "id", which is what we need)
      return String.Format(CultureInfo.CurrentCulture, formatString, objects);
    }
    #endregion Public Methods
  }
}
