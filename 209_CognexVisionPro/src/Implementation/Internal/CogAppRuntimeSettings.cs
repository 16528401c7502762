using System;
using System.Xml.Serialization;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Resources;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro.Implementation.Internal
{
	// This class is for VPro internal use only.
	public class CogAppRuntimeSettings
		{
		private string _file;
		private System.Collections.Hashtable _settings;

		/// <summary>
		/// The whole settings file is read once, here; later reads only touch the in-memory
		/// table, and each write through the indexer is also saved to storage.
		/// </summary>
		public CogAppRuntimeSettings(string settingsId)
			{
			if (settingsId == null)
				{
				throw new ArgumentNullException("settingsId");
				}
			// The id is used as the file name inside the isolated store, so it cannot be empty.
			if (settingsId == "")
				{
				throw new ArgumentException("Constructor argument cannot be empty string", "settingsId");
				}
			_file = settingsId;
			_settings = this.InternalHashtable;
			if (_settings == null)
				{
				throw new System.ApplicationException("Failed to access runtime settings persistence data");
				}
			}

		~CogAppRuntimeSettings()
			{
			// The table is also written back when this object is finalized.
			try
				{
				this.InternalHashtable = _settings;
				}
			catch
				{
				// Nothing can be reported from a finalizer.
				}
			}

		public object this[string key]
			{
			set { _settings[key] = value; this.InternalHashtable = _settings; }
			}

		public object ReadSetting(string key, object defaultValue)
			{
			// A key stored with a null value counts as present, so null is returned rather than
			// defaultValue.
			if (_settings.ContainsKey(key))
				{
				return _settings[key];
				}
			return defaultValue;
			}

		private System.Collections.Hashtable InternalHashtable
			{
			get
				{
				System.Collections.Hashtable settings = null;
				// Assemblies granted FullTrust are allowed to read from/write to any isolated store.
				IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
				IsolatedStorageFileStream stream = new IsolatedStorageFileStream(this._file, FileMode.OpenOrCreate);
				IFormatter formatter = new BinaryFormatter();
				if (stream != null)
					{
					// A file that was just created by OpenOrCreate is empty, so deserialization is
					// skipped and an empty table is used.
					if (stream.Length > 0)
						{
						try
							{
							// Any deserialization failure also falls back to an empty table, which
							// replaces the stored file on the next write.
							settings = (System.Collections.Hashtable)formatter.Deserialize(stream);
							}
						catch
							{
							// Failed to retrieve settings from persistence, so default
							// to an empty hashtable.
							}
						}
					stream.Close();
					}
				store.Close();
				if (settings == null)
					{
					settings = new System.Collections.Hashtable();
					}
				return settings;
				}
			set
				{
				IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
				// Truncate requires the file to exist; the constructor's read opened it with
				// OpenOrCreate, so it does.
				IsolatedStorageFileStream stream = new IsolatedStorageFileStream(this._file, FileMode.Truncate);
				try
					{
					IFormatter formatter = new BinaryFormatter();
					formatter.Serialize(stream, value);
					}
				finally
					{
					stream.Close();
					store.Close();
					}
				}
			}

		}
}
