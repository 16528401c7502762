/*
 * Drives the new-project dialog. It owns a wizard whose page list starts with the template
 * selector, and it rebuilds that list whenever the selected template changes. Close requests from
 * the wizard are passed on to the dialog through RequestClose, and NewProjectData then yields the
 * chosen template's data.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
using Cognex.Designer.Remote.Editor.Wizard;
using Cognex.Designer.Remote.Editor.Wizard.ViewModel;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;

namespace Cognex.Designer.Remote.Editor.ProjectWizard.ViewModel
{
  public class ProjectWizardViewModel : NotifyObject, 
    IRequestClose,
    IDisposable
  {
    private readonly ProjectTemplateSelectorViewModel templateSelector;
    private readonly List<ProjectSelectorViewModel> projectSelectors;
    private readonly WizardViewModel wizard;

    public event RequestCloseEventHandler RequestClose;

    /// <summary>
    /// Null when nothing is selected. Otherwise ProjectData is read anew on each access, and custom
    /// templates build a new object per read.
    /// </summary>
    public IProjectData NewProjectData => this.templateSelector?.SelectedProjectTemplate?.ProjectData;

    public WizardViewModel Wizard => this.wizard;

    public ProjectWizardViewModel(
      IEnumerable<IProjectTemplate> projectTemplates,
      IEnumerable<IProjectTemplate> customProjectTemplates)
    {
      this.projectSelectors = new List<ProjectSelectorViewModel>();
      this.wizard = new WizardViewModel();
      this.Wizard.RequestClose
        += new RequestCloseEventHandler(this.OnWizardRequestClose);
      this.templateSelector = new ProjectTemplateSelectorViewModel(projectTemplates, customProjectTemplates);
      // The handler is attached before the initial selection below, so a change notification from
      // that assignment already builds the page list.
      this.templateSelector.PropertyChanged
        += new PropertyChangedEventHandler(this.OnTemplateSelectorPropertyChanged);
      ProjectTemplateSelectorViewModel templateSelectorViewModel = this.templateSelector;
      var projectTemplates1 = this.templateSelector.ProjectTemplates;
      // Preselects the first template. With an empty or null list, the selection stays null.
      IProjectTemplate projectTemplate = projectTemplates1 != null
        ? projectTemplates1.FirstOrDefault<IProjectTemplate>()
        : (IProjectTemplate) null;
      templateSelectorViewModel.SelectedProjectTemplate = projectTemplate;
    }

    public void Dispose() => this.Wizard.Dispose();

    private void OnTemplateSelectorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SelectedProjectTemplate")
      {
        List<IWizardPage> pages = new List<IWizardPage>()
        {
          (IWizardPage) this.templateSelector
        };
        // With a null selection only the selector page is shown.
        if (this.templateSelector.SelectedProjectTemplate != null)
          pages.AddRange(this.templateSelector.SelectedProjectTemplate.SetupPages);
        // Pages is replaced before CurrentPage is set, and the current page returns to the
        // selector, which is the list's first entry.
        this.Wizard.Pages = pages;
        WizardViewModel wizard = this.Wizard;
        IWizardPage wizardPage = pages.FirstOrDefault<IWizardPage>();
        wizard.CurrentPage = wizardPage;
      }
    }

    private void OnWizardRequestClose(object sender, RequestCloseEventArgs e)
    {
      // Copying the delegate to a local first stops a handler that is removed in between from
      // causing a null call. The wizard's sender and arguments are forwarded unchanged.
      RequestCloseEventHandler requestCloseEvent = this.RequestClose;
      if (requestCloseEvent == null)
        return;
      requestCloseEvent(sender, e);
    }
  }
}
