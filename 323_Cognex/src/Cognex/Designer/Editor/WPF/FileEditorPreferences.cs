/*
 * Keeps editor preferences as one file per key in a per-user data folder, using the key directly
 * as the file name. StoreValue serializes a value into that file, RetrieveValue deserializes it as
 * the requested type, HasValue checks that it exists, and RemoveValue deletes it. Every method
 * resolves paths against a folder computed once in the constructor, and one shared instance is
 * exported.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;

namespace Cognex.Designer.Editor.WPF
{
	[Export(typeof(IEditorPreferences))]
	[Shared]
	internal class FileEditorPreferences : IEditorPreferences
	{
		private readonly IApplicationFolders applicationFolders;

		private readonly ISerializer serializer;

		private string preferencesFolder;

		[ImportingConstructor]
		public FileEditorPreferences(IApplicationFolders applicationFolders, ISerializer serializer)
		{
			this.applicationFolders = applicationFolders;
			this.serializer = serializer;
			this.preferencesFolder = Path.Combine(applicationFolders.GetPrivateUserDataFolder(true), (string)PncirObKx986glt18x.DxMUxLA28Bh1m1bOo4.A4Bkqfjdc(0));
		}

		public void StoreValue(string key, object value)
		{
			// The folder is created only on the first store, so reads before then simply find no
			// file.
			if (!Directory.Exists(this.preferencesFolder))
			{
				Directory.CreateDirectory(this.preferencesFolder);
			}
			// FileMode.Create truncates an existing file, so storing the same key again replaces
			// the earlier value.
			using (FileStream fileStream = new FileStream(Path.Combine(this.preferencesFolder, key), FileMode.Create))
			{
				this.serializer.Serialize(value, fileStream);
			}
		}

		public T RetrieveValue<T>(string key)
		{
			string path = Path.Combine(this.preferencesFolder, key);
			// A missing key throws rather than returning a default, so callers can check HasValue
			// first.
			if (!File.Exists(path))
			{
				throw new KeyNotFoundException();
			}
			using (FileStream fileStream = new FileStream(path, FileMode.Open))
			{
				return this.serializer.Deserialize<T>((Stream)fileStream);
			}
		}

		public bool HasValue(string key)
		{
			return File.Exists(Path.Combine(this.preferencesFolder, key));
		}

		public void RemoveValue(string key)
		{
			string path = Path.Combine(this.preferencesFolder, key);
			if (!File.Exists(path))
			{
				throw new KeyNotFoundException();
			}
			File.Delete(path);
		}
	}
}
