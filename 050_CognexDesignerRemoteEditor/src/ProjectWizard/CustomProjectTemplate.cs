/*
 * Wraps a project file on disk as a template for the new-project wizard, using only its path.
 * Title, description and project data all come from that path. The template has no setup pages, so
 * choosing it leaves the wizard with only the selection page.
 */
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectWizard;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.Designer.Remote.Editor.Wizard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;

namespace Cognex.Designer.Remote.Editor.ProjectWizard
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  public class CustomProjectTemplate : IProjectTemplate
  {
    private readonly string templatePath;

    public string Title
    {
      get
      {
        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.templatePath);
        // For a path ending in Line1.proj, this gives "Line1 (" followed by the localized
        // custom-template text and ")".
        return fileNameWithoutExtension + " (" + Resources.CustomTemplate + ")";
      }
    }

    public string Description => this.templatePath;

    public string IconPath => "internal://Themes/Icons/Project/custom-16.png";

    public IProjectData ProjectData
    {
      get
      {
        NewCustomProjectData projectData = new NewCustomProjectData();
        // A new data object is built on every read. new Uri needs an absolute path here, and the
        // provider supplies one from FullName.
        projectData.ProjectPath = new Uri(this.templatePath);
        return (IProjectData) projectData;
      }
    }

    public IEnumerable<IWizardPage> SetupPages => Enumerable.Empty<IWizardPage>();

    public CustomProjectTemplate(string path)
    {
      this.templatePath = path;
    }
  }
}
