/*
 * Shows the dialogs behind project commands and turns their outcome into a Uri or project data,
 * with null standing for a cancel. New shows a view model from the factory in a modal view dialog
 * and reads back its chosen URI. Open and SaveAs use the user prompt service's file pickers and
 * wrap the picked path in a Uri. Wizard builds a wizard view model from built-in and custom
 * templates, shows it, and disposes it afterwards. The class is exported as shared, so one
 * instance serves every importer.
 */
namespace Cognex.Designer.Remote.Editor.Projects.Internal
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Cognex.Designer.IDE.Controls.Common;
    using Cognex.Designer.Remote.Editor.ProjectData;
    using Cognex.Designer.Remote.Editor.ProjectSelection;
    using Cognex.Designer.Remote.Editor.ProjectWizard;
    using Cognex.Designer.Remote.Editor.ProjectWizard.ViewModel;
    using Cognex.Designer.Remote.Editor.ProjectSelection.View;
    using Cognex.Designer.Remote.Editor.Properties;

    using System;
    using System.Composition;
    using System.IO;
    using System.Windows;
    using Cognex.Designer.Remote.Editor.Wizard;

    /// <summary>
    /// Provider of Utility file dialogs
    /// </summary>
    [Export(typeof(IProjectDialogService))]
    [Shared]
    internal class ProjectDialogService : IProjectDialogService
    {
        /// <summary>
        /// Imported with AllowDefault, so it is null when no provider is exported; Wizard then
        /// returns null without showing anything.
        /// </summary>
        private readonly IProjectTemplateProvider projectTemplateProvider;
        private readonly INewProjectViewModelFactory newProjectViewModelFactory;
        private readonly IUserPromptService userPromptService;
        private readonly ICustomProjectTemplateProvider customProjectTemplateProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDialogService"/> class.
        /// </summary>
        /// <param name="projectTemplateProvider">The project template provider</param>
        /// <param name="newProjectViewModelFactory">The factory for the new project view model</param>
        /// <param name="userPromptService">A user prompt service.</param>
        /// <param name="customProjectTemplateProvider">Custom project template provider.</param>
        [ImportingConstructor]
        public ProjectDialogService(
            [Import(AllowDefault = true)] IProjectTemplateProvider projectTemplateProvider,
            INewProjectViewModelFactory newProjectViewModelFactory,
            IUserPromptService userPromptService,
            ICustomProjectTemplateProvider customProjectTemplateProvider)
        {
            this.projectTemplateProvider = projectTemplateProvider;
            this.newProjectViewModelFactory = newProjectViewModelFactory;
            this.userPromptService = userPromptService;
            this.customProjectTemplateProvider = customProjectTemplateProvider;
        }

        /// <inheritdoc/>
        public Uri New()
        {
            var newProjectViewModel = this.newProjectViewModelFactory.Create();
            // ShowDialog returns a nullable bool, so comparing to true treats both false and null
            // as a cancel.
            if (ViewDialog.ShowDialog(newProjectViewModel, Resources.NewJob) == true)
            {
                return newProjectViewModel.ProjectUri;
            }

            return null;
        }

        /// <inheritdoc/>
        public Uri SaveAs(string dialogCaption = null)
        {
            var result = this.userPromptService.PromptSaveFile();
            if (result.IsAccepted)
            {
                // The accepted result goes to the Uri constructor, which throws UriFormatException
                // for a relative path.
                return new Uri(result.Result);
            }

            return null;
        }

        /// <inheritdoc/>
        public Uri Open()
        {
            var result = this.userPromptService.PromptOpenFile();
            if (result.IsAccepted)
            {
                // Same conversion as in SaveAs; a declined picker yields null instead of a Uri.
                return new Uri(result.Result);
            }

            return null;
        }

        /// <inheritdoc/>
        public IProjectData Wizard()
        {
            IProjectData result = null;

            if (this.projectTemplateProvider != null)
            {
                var dialogHost = new ProjectWizardViewModel(
                    this.projectTemplateProvider.GetTemplates(),
                    this.customProjectTemplateProvider.GetCustomTemplates());

                // The finally block disposes the wizard view model whether the dialog is accepted,
                // canceled or throws. NewProjectData is read before that disposal.
                try
                {
                    if (ViewDialog.ShowDialog(dialogHost, Resources.JobWizard) == true)
                    {
                        result = dialogHost.NewProjectData;
                    }
                }
                finally
                {
                    dialogHost?.Dispose();
                }
            }

            // Null when there is no template provider or the wizard was not accepted.
            return result;
        }
    }
}
