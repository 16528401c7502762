using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.ProjectLocalization.Internal;

namespace Cognex.Designer.ProjectLocalization
{
    /// <summary>
    /// The rest of the localization service of ProjectLocalizationService.2.cs (no part holds it): the services it is
    /// built over, the published table of the project's languages and the names it registers under.
    /// </summary>
    internal partial class ProjectLocalizationService
    {
        /// <summary>The service's name; its tags are registered below it.</summary>
        private const string ApplicationComponentName = "ProjectLocalization";

        /// <summary>The project folder of the language files, the one the language and translation providers read.</summary>
        private const string LocalizationDirectoryName = Strings.Folder_Language;

        private readonly ILanguageProvider languageProvider;
        private readonly ITranslationsProvider translationsProvider;
        private readonly TagQuery languagesTable;

        public ProjectLocalizationService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration,
            IRegister register, ITagManager tagManager, IProjectLocalStorage projectStorage,
            ITranslationsProvider translationsProvider, ILanguageProvider languageProvider)
            : base(projectSource, projectOverrideConfiguration)
        {
            Register = register;
            TagManager = tagManager;
            ProjectStorage = projectStorage;
            this.translationsProvider = translationsProvider;
            this.languageProvider = languageProvider;
            // One row per language of the project, refreshed each time the service is enabled.
            languagesTable = new TagQuery("Languages", new[] { new DataColumn("Language", typeof(string)) }, this);
        }

        private IRegister Register { get; }

        private ITagManager TagManager { get; }

        private IProjectLocalStorage ProjectStorage { get; }
    }

    /// <summary>
    /// The texts that ProjectLocalizationService.2.cs reads (no .resx of the part stands in the tree).
    /// </summary>
    internal static class ResourceString
    {
        /// <summary>A localization tag's full name: the service's name, then the item's key.</summary>
        public const string TemplateLocalizationKeyPattern = "{0}.{1}";
        public const string ErrorMessageInvalidLanguage = "The language does not exist in this project.";
        public const string ErrorKeyNotInDictAreYouSure = "The key is not a localization item of this project.";
        public const string ErrorMessageLanguageLoadingFailed = "Loading the language {0} failed.";
    }
}
