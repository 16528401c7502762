/*
 * Stores editor preferences as one serialized file per key in a subfolder of the user's private
 * data folder. The key is used directly as the file name, so HasValue is an existence check and a
 * missing key makes RetrieveValue and RemoveValue throw KeyNotFoundException.
 */
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;
using System.Collections.Generic;
using System.Composition;
using System.IO;

/// <summary>
/// Shared, so every importer gets the same instance.
/// </summary>
[Export(typeof(IEditorPreferences))]
[Shared]
class FilePreferences : IEditorPreferences
{
    readonly IApplicationFolders applicationFolders;
    readonly ISerializer serializer;
    readonly string preferencesFolder;

    [ImportingConstructor]
    public FilePreferences(IApplicationFolders folders, ISerializer valueSerializer)
    {
        applicationFolders = folders;
        serializer = valueSerializer;
        // Only the path is computed here; StoreValue creates the folder on first use.
        preferencesFolder = Path.Combine(folders.GetPrivateUserDataFolder(true), StringTable.Reader.GetString(0));
    }

    public void StoreValue(string key, object value)
    {
        if (!Directory.Exists(preferencesFolder))
            Directory.CreateDirectory(preferencesFolder);

        // FileMode.Create truncates an existing file, so storing a key again replaces its value.
        using (System.IO.FileStream stream = new System.IO.FileStream(Path.Combine(preferencesFolder, key), System.IO.FileMode.Create))
            serializer.Serialize(value, stream);
    }

    public T RetrieveValue<T>(string key)
    {
        string path = Path.Combine(preferencesFolder, key);

        // Checking first turns a missing file into KeyNotFoundException.
        if (!File.Exists(path))
            throw new KeyNotFoundException();

        using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open))
            return serializer.Deserialize<T>(stream);
    }

    public bool HasValue(string key)
    {
        return File.Exists(Path.Combine(preferencesFolder, key));
    }

    public void RemoveValue(string key)
    {
        var path = Path.Combine(preferencesFolder, key);

        // Same check as RetrieveValue, so removing an absent key throws.
        if (!File.Exists(path))
            throw new KeyNotFoundException();

        File.Delete(path);
    }
}
