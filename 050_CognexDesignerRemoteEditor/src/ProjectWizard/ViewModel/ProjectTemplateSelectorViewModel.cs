/*
 * Acts as the wizard's first page. It holds the templates on offer and the one the user picked,
 * and it counts as valid only once a template is selected.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote.Editor.Wizard;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace Cognex.Designer.Remote.Editor.ProjectWizard.ViewModel
{
  public class ProjectTemplateSelectorViewModel : NotifyObject, 
    IWizardPage
  {
    private IEnumerable<IProjectTemplate> projectTemplates;
    private IProjectTemplate selectedProjectTemplate;
    private bool isActive;

    public IEnumerable<IProjectTemplate> ProjectTemplates
    {
      get => this.projectTemplates;
      set => this.SetBackingField<IEnumerable<IProjectTemplate>>(ref this.projectTemplates, value, "ProjectTemplates");
    }

    public IProjectTemplate SelectedProjectTemplate
    {
      get => this.selectedProjectTemplate;
      set => this.SetBackingField<IProjectTemplate>(ref this.selectedProjectTemplate, value, "SelectedProjectTemplate");
    }

    public bool IsValid => this.SelectedProjectTemplate != null;

    public bool IsActive
    {
      get => this.isActive;
      set => this.SetBackingField<bool>(ref this.isActive, value, nameof (IsActive));
    }

    /// <summary>
    /// Count enumerates the sequence on every read, so a concatenated list is walked again each
    /// time.
    /// </summary>
    public bool AreMultipleOptionsAvailable => this.ProjectTemplates.Count<IProjectTemplate>() > 1;

    public ProjectTemplateSelectorViewModel(
      IEnumerable<IProjectTemplate> projectTemplates,
      IEnumerable<IProjectTemplate> customProjectTemplates)
    {
      // Merges the two lists. If both are null the result is null, and if one is null the other is
      // used alone. Otherwise built-in templates come first, followed by custom ones.
      this.ProjectTemplates = projectTemplates == null
        ? customProjectTemplates
        : (customProjectTemplates == null ? projectTemplates : projectTemplates.Concat(customProjectTemplates));
    }
  }
}
