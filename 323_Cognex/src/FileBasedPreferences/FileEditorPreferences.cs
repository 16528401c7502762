/*
 * Keeps each named preference as its own file, named by the preference name, in a "Preference"
 * subfolder of the user's private data folder, with values written and read through the injected
 * serializer. The folder path is fixed in the constructor, but the folder is only created on the
 * first store, so earlier reads, checks and removals simply find no file. A missing name raises
 * KeyNotFoundException on retrieve and remove, while HasValue returns false.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using Cognex.Designer.Core.Internal.Serialization;

namespace FileBasedPreferences
{
    /// <summary>
    /// Shared makes the composition container hand the same instance to every importer.
    /// </summary>
    [Export(typeof(IEditorPreferences)), Shared]
    internal class FileEditorPreferences : IEditorPreferences
    {
        private readonly IApplicationFolders _applicationFolder;
        private readonly ISerializer _serializer;
        private string _preferenceFolder;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [ImportingConstructor]
        public FileEditorPreferences(IApplicationFolders applicationFolders, ISerializer serializer)
        {
            this._applicationFolder = applicationFolders;
            this._serializer = serializer;
            this._preferenceFolder = Path.Combine(this._applicationFolder.GetPrivateUserDataFolder(true), "Preference");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StoreValue(string name, object value)
        {
            if (!Directory.Exists(this._preferenceFolder))
                Directory.CreateDirectory(this._preferenceFolder);

            // FileMode.Create overwrites any existing file for the same name, so storing twice
            // keeps only the latest value.
            using (FileStream fileStream = new FileStream(Path.Combine(this._preferenceFolder, name), System.IO.FileMode.Create))
            {
                _serializer.Serialize(value, fileStream);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T RetrieveValue<T>(string name)
        {
            string path = Path.Combine(this._preferenceFolder, name);
            // Checking first turns a missing file into KeyNotFoundException instead of the
            // FileNotFoundException that opening it would throw.
            if (!System.IO.File.Exists(path))
                throw new KeyNotFoundException();
            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                return _serializer.Deserialize<T>(fileStream);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasValue(string name)
        {
            // The file's presence alone decides the answer; its contents are not read or checked.
            return File.Exists(Path.Combine(this._preferenceFolder, name));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveValue(string name)
        {
            string path = Path.Combine(this._preferenceFolder, name);
            if (!File.Exists(path))
                throw new KeyNotFoundException();
            File.Delete(path);
        }
    }
}
