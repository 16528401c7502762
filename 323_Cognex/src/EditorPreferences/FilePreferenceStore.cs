/*
 * Saves editor preferences as one file per key in an "Editor" subfolder of the user's private data
 * folder. The injected serializer writes and reads every value. Because the class is Shared, one
 * instance serves all importers. RetrieveValue and RemoveValue throw KeyNotFoundException when the
 * key's file is missing, so callers can check HasValue first.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;

namespace EditorPreferences
{
	[Export(typeof(IEditorPreferences))]
	[Shared]
	internal class FilePreferenceStore : IEditorPreferences
	{
		private readonly IApplicationFolders applicationFolders;
		private readonly ISerializer serializer;
		private string folderPath;

		[ImportingConstructor]
		public FilePreferenceStore(IApplicationFolders applicationFolders, ISerializer serializer)
		{
			this.applicationFolders = applicationFolders;
			this.serializer = serializer;
			// The key is used directly as a file name in this folder, so it must be a valid file
			// name.
			this.folderPath = Path.Combine(applicationFolders.GetPrivateUserDataFolder(true), "Editor");
		}

		public void StoreValue(string key, object value)
		{
			if (!Directory.Exists(this.folderPath))
				Directory.CreateDirectory(this.folderPath);

			// FileMode.Create empties an existing file, so storing the same key again replaces the
			// old value.
			using (FileStream fileStream = new FileStream(Path.Combine(this.folderPath, key), FileMode.Create))
			{
				this.serializer.Serialize(value, fileStream);
			}
		}

		public T RetrieveValue<T>(string key)
		{
			string path = Path.Combine(this.folderPath, key);
			if (!File.Exists(path))
				throw new KeyNotFoundException();
			using (FileStream fileStream = new FileStream(path, FileMode.Open))
			{
				return this.serializer.Deserialize<T>(fileStream);
			}
		}

		public bool HasValue(string key)
		{
			return File.Exists(Path.Combine(this.folderPath, key));
		}

		public void RemoveValue(string key)
		{
			string path = Path.Combine(this.folderPath, key);
			if (!File.Exists(path))
				throw new KeyNotFoundException();
			File.Delete(path);
		}
	}
}
