/*
 * Lists the projects saved under the Projects subfolder of the public user data folder and wraps
 * each one's full path in a CustomProjectTemplate, for the wizard to offer next to the built-in
 * templates.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.Project;
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Security;

namespace Cognex.Designer.Remote.Editor.ProjectWizard
{
  [Export(typeof (ICustomProjectTemplateProvider))]
  public class CustomProjectTemplateProvider : ICustomProjectTemplateProvider
  {
    private readonly IApplicationFolders applicationFolders;

    [ImportingConstructor]
    public CustomProjectTemplateProvider(IApplicationFolders applicationFolders)
    {
      this.applicationFolders = applicationFolders;
    }

    /// <summary>
    /// Select is deferred, so each enumeration of the result creates fresh template objects.
    /// </summary>
    public IEnumerable<IProjectTemplate> GetCustomTemplates() => ProjectUtilities.GetProjects(Path.Combine(this.applicationFolders.GetPublicUserDataFolder(), "Projects"), true).Select<FileSystemInfo, CustomProjectTemplate>((Func<FileSystemInfo, CustomProjectTemplate>) (p => new CustomProjectTemplate(p.FullName))).Cast<IProjectTemplate>();
  }
}
