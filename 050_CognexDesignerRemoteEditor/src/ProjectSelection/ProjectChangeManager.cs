/*
 * Decides what project data a New or Open command should produce, returning null whenever the user
 * cancels or declines. Without a template provider, New asks the dialog service for a blank
 * project location. With one, New skips the wizard when there is exactly one built-in template,
 * there are no custom templates, and every setup page of that template is valid and offers a
 * single option. Both commands ask for confirmation before replacing a project that already has a
 * display name.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Controls.Common;
    using Cognex.Designer.Remote.Editor.Projects;
    using Cognex.Designer.Remote.Editor.ProjectData;
    using Cognex.Designer.Remote.Editor.ProjectWizard;
    using Cognex.Designer.Remote.Editor.Properties;
    using System;
    using System.Composition;
    using System.Linq;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Remote.Editor.Wizard;

    /// <summary>
    /// Implements project-change related functions. 
    /// </summary>
    [Export(typeof(IProjectChangeManager))]
    public class ProjectChangeManager : IProjectChangeManager
    {
        private readonly ILogger logger;
        private readonly IProjectDialogService dialog;
        private readonly IUserPromptService userPromptService;
        /// <summary>
        /// When null, New uses the blank-project dialog; otherwise it goes through templates and
        /// the wizard.
        /// </summary>
        private readonly IProjectTemplateProvider projectTemplateProvider;
        /// <summary>
        /// A non-blank ProjectDisplayName marks a loaded project, which must be confirmed before it
        /// is replaced.
        /// </summary>
        private readonly IProjectSource projectSource;
        private readonly ICustomProjectTemplateProvider customProjectTemplateProvider;

        /// <inheritdoc/>
        public IProjectData New()
        {
            IProjectData projectData = null;

            if (this.projectTemplateProvider == null)
            {
                var projectUri = this.dialog.New();

                if (projectUri == null)
                {
                    // User canceled
                    return null;
                }

                // A blank project carries only the chosen path.
                projectData = new NewBlankProjectData { ProjectPath = projectUri };
            }
            else
            {
                // Use the single default template if it needs no choices, otherwise show the wizard.
                projectData = this.GetDefaultTemplate() ?? this.dialog.Wizard();
            }

            // Null means the wizard produced nothing, so there is nothing to confirm.
            if (projectData == null)
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(this.projectSource.ProjectDisplayName))
            {
                // Declining discards the prepared project data, so the caller gets null just as on
                // a cancel.
                if (!this.userPromptService.ShowQuestion(Resources.AreYouSureYouWishToClearAllDataFrom, Resources.NewJob))
                {
                    projectData = null;
                }
            }

            return projectData;
        }

        /// <inheritdoc/>
        public IProjectData Open()
        {
            var projectUri = this.dialog.Open();

            if (projectUri == null)
            {
                // User canceled
                return null;
            }

            IProjectData projectData = null;

            // The confirmation comes after the file choice, so the user picks a file before being
            // asked to lose the current job.
            if (!string.IsNullOrWhiteSpace(this.projectSource.ProjectDisplayName))
            {
                if (!this.userPromptService.ShowQuestion(Resources.AreYouSureYouWishToLoadThisJobAndLose, Resources.OpenJob))
                {
                    return projectData;
                }
            }

            projectData = new OpenProjectData { ProjectPath = projectUri };

            return projectData;
        }

        /// <summary>
        /// Returns the template's own project data only in the no-choice case. For example, two
        /// built-in templates, or one built-in plus one custom template, yield null, and New then
        /// shows the wizard.
        /// </summary>
        private IProjectData GetDefaultTemplate()
        {
            if (this.projectTemplateProvider != null)
            {
                var builtInTemplatesEnumerable = this.projectTemplateProvider.GetTemplates();
                var customTemplatesEnumerable = this.customProjectTemplateProvider.GetCustomTemplates();

                // Count() enumerates each sequence. The custom template provider is only reached
                // when a built-in template provider is present.
                if (builtInTemplatesEnumerable.Count() == 1 && customTemplatesEnumerable.Count() == 0)
                {
                    var defaultTemplate = builtInTemplatesEnumerable.First();

                    // All over an empty page list is true, so a single template with no setup
                    // pages is used directly.
                    if (defaultTemplate.SetupPages.All(page => this.IsValidNonOptionalPage(page)))
                    {
                        return defaultTemplate.ProjectData;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A page needs no user input when it is already valid and offers no alternative options.
        /// An invalid page, or one with several options, forces the wizard.
        /// </summary>
        private bool IsValidNonOptionalPage(IWizardPage page)
        {
            if (page.IsValid)
            {
                if (!page.AreMultipleOptionsAvailable)
                {
                    // This page is for single option, is valid and is not optional, hence use the Default template.
                    return true;
                }
            }

            return false;
        }
    }
}
