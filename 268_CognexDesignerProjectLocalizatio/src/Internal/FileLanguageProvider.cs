using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// A language provider that provides languages that are defined in translation files in a
    /// predefined directory of the solution.
    /// </summary>
    [Export(typeof(ILanguageProvider))]
    [Shared]
    internal class FileLanguageProvider : ILanguageProvider
    {
        private readonly IProjectLocalStorage _localStorage;

        [ImportingConstructor]
        public FileLanguageProvider(IProjectLocalStorage localStorage)
        {
            _localStorage = localStorage;
        }
        
        /// <summary>
        /// Gets the directory containing the language source files.
        /// </summary>
        public string LanguageSource => Path.Combine(_localStorage.ProjectStoragePath, PathNames.ProjectSettingsFolderName);
        
        /// <inheritdoc />
        public bool DoesLanguageSourceExist(string languageName)
            => File.Exists(Path.Combine(LanguageSource, languageName + PathNames.TranslationsFileExtension));
        
        /// <inheritdoc />
        public IEnumerable<string> GetLanguages()
        {
            // check if the language source directory exists
            // if not then return an empty iterator
            if (!Directory.Exists(LanguageSource))
            {
                // A missing folder means no languages, not an error.
                return Enumerable.Empty<string>();
            }
            
            // search language source directory
            var translations = new List<string>();
            var translationDirectory = new DirectoryInfo(LanguageSource);
            var translationInfos = translationDirectory.GetFiles("*" + PathNames.TranslationsFileExtension);
            foreach (var fileInfo in translationInfos)
            {
                // Language names are file names without extension, in file-system order and
                // unsorted.
                translations.Add(Path.GetFileNameWithoutExtension(fileInfo.Name));
            }
            return translations;
        }
    }
}
