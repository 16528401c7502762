using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;

namespace Cognex.Designer.Templates.IDE.Internal
{
  /// <summary>
  /// Imports templates into a container and exports project items as a template. No file of the sources holds it;
  /// written from its callers (the HMI and web HMI editors, the camera display's cell templates).
  /// </summary>
  public static class ImportExportHelper
  {
    /// <summary>
    /// The import wizard's model for the templates' contents, each aimed at <paramref name="container"/>.
    /// </summary>
    public static TemplateImportWizardViewModel CreateImportWizardViewModel(IProjectComponentContainer container, IEnumerable<Template> templates)
    {
      var viewModel = new TemplateImportWizardViewModel();
      viewModel.SetModel(templates);
      viewModel.ContainerToUse = container;
      return viewModel;
    }

    /// <summary>
    /// Asks for the template file (in the default template library) and saves the items there as one template,
    /// with the external data when given. Nothing is written when the user cancels.
    /// </summary>
    public static void StartExport(IExportable[] exportables, IExternalTemplateDataLoader externalData = null)
    {
      var dialog = new Microsoft.Win32.SaveFileDialog
      {
        InitialDirectory = Template.DefaultTemplateFolder,
        DefaultExt = Template.FileExtension,
        Filter = "Template (*" + Template.FileExtension + ")|*" + Template.FileExtension
      };
      if (dialog.ShowDialog() != true)
        return;
      var context = new ExportContext(exportables);
      var template = new Template
      {
        Name = Path.GetFileNameWithoutExtension(dialog.FileName),
        LibraryPath = Path.GetDirectoryName(dialog.FileName),
        FolderPath = string.Empty,
        Children = exportables.Select(e => e.Export(context)).ToArray(),
        ExternalFileContent = externalData
      };
      template.Serialize();
    }
  }
}
