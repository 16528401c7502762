using System;
using System.Collections.Generic;
using System.IO;
using System.Composition;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;

namespace EditorPreferences
{
    /// <summary>
    ///     Stores editor preferences as files in the private user data folder
    /// </summary>
    [Export(typeof(IEditorPreferences))]
    [Shared]
    internal class FileEditorPreferences : IEditorPreferences
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly Cognex.Designer.Core.Internal.Serialization.ISerializer _serializer;
        private string _preferencesDirectory;

        /// <summary>
        ///     C-TOR
        /// </summary>
        /// <param name="pathManager">Allows to obtain paths to default and private directories</param>
        /// <param name="serializer">This serializer will be used to serialize editor preferences items</param>
        [ImportingConstructor]
#pragma warning disable 618
        public FileEditorPreferences(IApplicationFolders pathManager, Cognex.Designer.Core.Internal.Serialization.ISerializer serializer)
#pragma warning restore 618
        {
            _applicationFolders = pathManager;
            _serializer = serializer;
            // The folder path is fixed once at construction; the folder itself is not created here
            // but on the first store, so reads before any store find nothing and report the key as
            // missing.
            _preferencesDirectory = Path.Combine(pathManager.GetPrivateUserDataFolder(true), "EditorPreferences");
        }
        
        /// <summary>
        ///     Stores provided value associating it with a key
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <exception cref="Exception">If an attempt to store value is failed</exception>
        public void StoreValue(string key, object value)
        {
            // Ensure that editor preferences directory exists
            if (!Directory.Exists(_preferencesDirectory))
            {
                // CreateDirectory also creates any missing parent folders and does nothing if the
                // folder already exists.
                Directory.CreateDirectory(_preferencesDirectory);
            }

            // FileMode.Create truncates an existing file, so storing under an existing key
            // replaces the old value completely instead of leaving trailing bytes from a longer
            // earlier value.
            using (FileStream file = new FileStream(Path.Combine(_preferencesDirectory, key), FileMode.Create))
            {
                _serializer.Serialize(value, file);
            }
        }

        /// <summary>
        ///     Obtain a value associated with a given key
        /// </summary>
        /// <param name="key"></param>
        /// <typeparam name="T">No checks the T is assignable from type of the actual value is performed.</typeparam>
        /// <exception cref="KeyNotFoundException">Key is not found.</exception>
        /// <exception cref="Exception">Undefined exception while deserializing stored value</exception>
        /// <returns></returns>
        public T RetrieveValue<T>(string key)
        {
            var path = Path.Combine(_preferencesDirectory, key);
            // A missing file is reported as KeyNotFoundException rather than letting FileStream
            // throw FileNotFoundException, so callers see the same error as for a missing
            // dictionary key.
            if (!File.Exists(path))
            {
                throw new KeyNotFoundException();
            }

            using (FileStream file = new FileStream(path, FileMode.Open))
            {
                // Returning inside the using block still disposes the stream after
                // deserialization, releasing the file handle.
                return _serializer.Deserialize<T>(file);
            }
        }

        /// <summary>
        ///     Allows to obtain invidual existense of the entries
        /// </summary>
        /// <param name="key">Key to test</param>
        /// <returns></returns>
        public bool HasValue(string key) => File.Exists(Path.Combine(_preferencesDirectory, key));

        public void RemoveValue(string key)
        {
            var keyFile = Path.Combine(_preferencesDirectory, key);
            // Deleting a missing file would not throw, so the explicit check is what makes
            // removing an unknown key fail.
            if (!File.Exists(keyFile))
            {
                throw new KeyNotFoundException();
            }

            File.Delete(keyFile);
        }
    }
}
