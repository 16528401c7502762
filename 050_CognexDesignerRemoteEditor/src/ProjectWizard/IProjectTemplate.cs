// The project templates that the new-project wizard offers: built-in ones from an IProjectTemplateProvider (exported
// by the application, e.g. part 045's) and custom ones, the saved projects, from an ICustomProjectTemplateProvider.
using System.Collections.Generic;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.Wizard;

namespace Cognex.Designer.Remote.Editor.ProjectWizard
{
    /// <summary>A template that a new project starts from.</summary>
    public interface IProjectTemplate
    {
        string Title { get; }

        string Description { get; }

        string IconPath { get; }

        /// <summary>The data of the project to create; a new object on each read.</summary>
        IProjectData ProjectData { get; }

        /// <summary>The wizard pages that follow the template selection.</summary>
        IEnumerable<IWizardPage> SetupPages { get; }
    }

    /// <summary>Gives the application's built-in templates.</summary>
    public interface IProjectTemplateProvider
    {
        IEnumerable<IProjectTemplate> GetTemplates();
    }

    /// <summary>Gives the templates made from the user's saved projects.</summary>
    public interface ICustomProjectTemplateProvider
    {
        IEnumerable<IProjectTemplate> GetCustomTemplates();
    }
}
