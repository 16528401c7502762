/*
 * Stores editor preferences as one file per key in a subfolder of the user's private data folder,
 * writing and reading each value through the injected serializer. The folder path is fixed at
 * construction and created on first store; reading and removing throw KeyNotFoundException when
 * the key's file is absent. One shared instance is exported for the preferences contract.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using Cognex.Designer.Editor;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal.Serialization;

namespace Cognex.Designer.Editor.WPF.Preferences
{
    [Export(typeof(IEditorPreferences))]
    [Shared]
    internal class FilePreferenceStore : IEditorPreferences
    {
        private readonly IApplicationFolders applicationFolders;
        private readonly ISerializer serializer;
        private string preferencesFolder;

        [ImportingConstructor]
        public FilePreferenceStore(IApplicationFolders applicationFolders, ISerializer serializer)
        {
            this.applicationFolders = applicationFolders;
            this.serializer = serializer;
            // Only the path is computed here; StoreValue creates the folder when needed.
            preferencesFolder = Path.Combine(applicationFolders.GetPrivateUserDataFolder(true), (string)Vc8baZl13eflmvZyyX.ddVaYlqtotNeipDp61.DkJ8Kc5fj(0));
        }

        public void StoreValue(string key, object value)
        {
            if (!Directory.Exists(preferencesFolder))
            {
                Directory.CreateDirectory(preferencesFolder);
            }
            // The key is the file name, and FileMode.Create truncates any existing file, so
            // storing a key again replaces its value.
            using (FileStream stream = new FileStream(Path.Combine(preferencesFolder, key), FileMode.Create))
            {
                serializer.Serialize(value, (Stream)stream);
            }
        }

        public T RetrieveValue<T>(string key)
        {
            string path = Path.Combine(preferencesFolder, key);
            if (!File.Exists(path))
            {
                // The check turns a missing key into KeyNotFoundException instead of a
                // file-not-found error.
                throw new KeyNotFoundException();
            }
            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                return serializer.Deserialize<T>((Stream)fileStream);
            }
        }

        public bool HasValue(string key)
        {
            return File.Exists(Path.Combine(preferencesFolder, key));
        }

        public void RemoveValue(string key)
        {
            string path = Path.Combine(preferencesFolder, key);
            if (!File.Exists(path))
            {
                throw new KeyNotFoundException();
            }
            File.Delete(path);
        }
    }
}
