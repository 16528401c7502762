namespace Cognex.InSight
{
  using System;
  using System.IO;
  using System.Reflection;

  /// <summary>
  /// Provides a mechanism to load the Newtonsoft assembly if it does not reside in the normal place that the CLR will resolve assemblies.
  /// </summary>
  internal static class NewtonsoftAssemblyLoader
  {
    #region Methods

    /// <summary>
    /// Subscribe to the ResolveAssemblyFailure event.
    /// </summary>
    /// <remarks>
    /// If we fail to load the Newtonsoft assembly, we will attempt to find it a different way.
    /// </remarks>
    internal static void RegisterForResolveAssemblyFailure()
    {
      // Removing the handler before adding it keeps it from being attached twice when this method
      // is called repeatedly.
      AppDomain.CurrentDomain.AssemblyResolve -= HandleResolveAssemblyFailure;
      AppDomain.CurrentDomain.AssemblyResolve += HandleResolveAssemblyFailure;
    }

    private static Assembly HandleResolveAssemblyFailure(Object sender, ResolveEventArgs e)
    {
      // Matches only this exact version and token; any other assembly is left for other resolvers
      // by returning null.
      if (e.Name.Contains("Newtonsoft.Json, Version=6.0.0.0, Culture=neutral, PublicKeyToken=30ad4fe6b2a6aeed"))
      {
        return LoadNewtonsoftJsonLibrary();
      }

      return null;
    }

    private static Assembly LoadNewtonsoftJsonLibrary()
    {
      using (Stream str = typeof(SolmetorInSight).Assembly.GetManifestResourceStream("Cognex.InSight.Newtonsoft.Json.dll"))
      {
        if (str == null)
        {
          return null;
        }

        // Sized from the stream length, so the embedded resource stream must be seekable.
        var bits = new Byte[str.Length];

        str.Seek(0, SeekOrigin.Begin);
        // A single Read call is assumed to fill the whole buffer.
        str.Read(bits, 0, bits.Length);

        try
        {
          var assembly = Assembly.Load(bits);
          return assembly;
        }
        catch (Exception)
        {
          // A failed load returns null, so the runtime reports its usual load error instead of an
          // exception from this handler.
          return null;
        }
      }
    }

    #endregion
  }
}
