/*
 * Finds language names by listing the CSV files in the language folder under the project storage
 * path, and recomputes that path on every access.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    [Shared]
    [Export(typeof(ILanguageProvider))]
    internal class FileLanguageProvider : ILanguageProvider
    {
        private readonly IProjectLocalStorage _localStorage;

        [ImportingConstructor]
        public FileLanguageProvider(IProjectLocalStorage localStorage)
        {
            _localStorage = localStorage;
        }

        public string LanguageSource
        {
            get
            {
                return Path.Combine(_localStorage.ProjectStoragePath, Strings.Folder_Language);
            }
        }

        public bool DoesLanguageSourceExist(string languageName)
        {
            return File.Exists(Path.Combine(this.LanguageSource, languageName + Strings.CsvExtension));
        }

        public IEnumerable<string> GetLanguages()
        {
            if (!Directory.Exists(this.LanguageSource))
            {
                // A missing folder yields no languages rather than an exception.
                return Enumerable.Empty<string>();
            }

            var result = new List<string>();
            var directory = new DirectoryInfo(this.LanguageSource);
            // Only the top folder is searched. Each name is the file name without its extension,
            // matching the names the CSV translations provider turns into file paths by appending
            // the extension.
            foreach (var file in directory.GetFiles(Strings.CsvExtensionPattern))
            {
                result.Add(Path.GetFileNameWithoutExtension(file.Name));
            }

            return result;
        }
    }
}
