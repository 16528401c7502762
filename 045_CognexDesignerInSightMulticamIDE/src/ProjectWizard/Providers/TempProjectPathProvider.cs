/*
 * Computes, once at construction, a local file URI for temporary projects under the system temp
 * folder, named from the active controller's MacId.
 */
using System;
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
  [Export(typeof(ITempProjectPathProvider))]
  internal class TempProjectPathProvider : ITempProjectPathProvider
  {
    private readonly Uri mTempProjectPath;

    [ImportingConstructor]
    public TempProjectPathProvider(IActiveController controller)
    {
      // An empty Host with the file scheme yields a local file URI with no server part.
      var builder = new UriBuilder { Scheme = Uri.UriSchemeFile, Host = string.Empty, Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), controller.Info.MacId + "8470") };
      mTempProjectPath = builder.Uri;
    }

    public Uri TempProjectPath => mTempProjectPath;
  }
}
