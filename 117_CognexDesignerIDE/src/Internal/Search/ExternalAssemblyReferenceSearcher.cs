/*
 * Reports errors for external assembly references. When the component is an
 * ExternalAssemblyReferencesService whose setting is ExternalAssemblyReferenceSettings,
 * TypeService validates every reference. Each invalid reference becomes one ErrorInformation
 * naming its path. Tag search always returns an empty array.
 */
namespace Cognex.Designer.IDE.Internal.Search
{
  using System.Collections.Generic;
  using System.IO;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal.ExternalAssemblyReferences;
  using Cognex.Designer.Core.Internal.TypeLoader;

  public class ExternalAssemblyReferenceSearcher : SystemSearcher
  {
    public override ErrorInformation[] ErrorSearch(IApplicationComponent component)
    {
      // Any other component, or a setting of another type, yields an empty array rather than null.
      if (!(component is ExternalAssemblyReferencesService assemblyReferencesService))
        return new ErrorInformation[0];
      if (!(assemblyReferencesService.GetSetting() is ExternalAssemblyReferenceSettings setting))
        return new ErrorInformation[0];
      AssemblyValidationResult validationResult = TypeService.ValidateAssemblies(setting.ExternalReferences);
      List<ErrorInformation> result = new List<ErrorInformation>();
      foreach (string nonValidAssembly in validationResult.NonValidAssemblies)
      {
        // A path that exists on disk but failed validation gets a different message from one that
        // does not exist, which is reported as not loaded.
        if (File.Exists(nonValidAssembly))
          result.Add(new ErrorInformation("a011f47b-3972-4d4d-8708-a44a7891767a", "e27a35ed-bb93-4c9c-ad4c-adf845b68c23", nonValidAssembly, true, new NavigationParameter[0]));
        else
          result.Add(new ErrorInformation("a011f47b-3972-4d4d-8708-a44a7891767a", Res.sysReferenceNotLoaded, nonValidAssembly, true, new NavigationParameter[0]));
      }
      return result.ToArray();
    }

    public override TagSearchReference[] SearchWithFilter(
      IApplicationComponent component,
      System.Text.RegularExpressions.Regex filter)
    {
      return new TagSearchReference[0];
    }
  }
}
