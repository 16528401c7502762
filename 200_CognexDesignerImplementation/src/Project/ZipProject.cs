/*
 * Reads and writes a project kept as a zip archive on disk. Reads go straight to the archive
 * opened in the constructor. Each Store method ends in StoreRaw, which only puts bytes into an
 * in-memory dictionary keyed by the full entry path. Save closes that archive and rebuilds the
 * file from the cached entries and the serialized header. The nested table resolves large-object
 * references against the same archive, reopening the file for each load.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Diagnostics.Logging;
using ICSharpCode.SharpZipLib.Zip.Compression;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.IO.SharpZip;

namespace Cognex.Designer.Implementation.Project
{
	public class ZipProject : IProject, IWriteableProject, IDisposable
	{
		static readonly ILogger _logger;
		/// <summary>
		/// Set in the static constructor to UTF-8 with no byte order mark that throws on text it
		/// cannot encode; StoreValue uses it, while StoreMetaData uses Encoding.UTF8, which
		/// replaces bad characters instead.
		/// </summary>
		static readonly Encoding _defaultEncoding;
		static readonly Encoding _projectArchiveEncoding;
		public static Encoding ProjectArchiveEncoding
		{
			get { return _projectArchiveEncoding; }
		}
		/// <summary>
		/// Pending entries written out by Save; the Get methods read the archive, not this
		/// dictionary, so a stored value cannot be read back until the project is saved and
		/// reopened.
		/// </summary>
		readonly Dictionary<string, byte[]> _cachedObjects;
		readonly ISerializer _serializer;
		bool _disposed = false;
		ILargeObjectTable _resourceData;

		ICSharpCode.SharpZipLib.Zip.ZipFile _zipFile;
		string _projectFileFullName;
		string _password;
		public ILargeObjectTable ResourceData
		{
			get { return _resourceData; }
		}

		/// <summary>
		/// The resource table shares the open archive for path checks but also gets the file name
		/// and password so it can open its own copy when loading.
		/// </summary>
		public ZipProject(ISerializer serializer, string filename, string password = null, ILargeObjectConverter converter = null)
		{

			_cachedObjects = new Dictionary<string, byte[]>();
			_serializer = serializer;
			_zipFile = ZipHelper.GetZip(filename, password);
			_resourceData = new ComponentResourceData(_zipFile, converter, filename, password);
			_projectFileFullName = filename;
			_password = password;
		}

		public ProjectContent GetContent(string path)
		{
			checkDispose();
			// For example, a path of "Main" reads the entry PROJECT_ROOT + "Main.xml".
			string contentPath = Cognex.Designer.Core.Project.ProjectPathBase.PROJECT_ROOT + path + ".xml";

			using (Stream actionStream = _zipFile.GetEntryAsStream(contentPath))
			{
				// A null stream means no such entry and gives null content rather than an
				// exception.
				if (actionStream == null)
					return null;

				return _serializer.Deserialize<ProjectContent>(actionStream);
			}
		}

		/// <summary>
		/// Unlike GetContent and GetMetaData, the path is used as given, with no root prefix or
		/// extension added.
		/// </summary>
		public string GetValue(string path)
		{
			checkDispose();
			using (Stream stream = _zipFile.GetEntryAsStream(path))
			{
				if (stream == null)
					return null;

				using (var reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
		}

		public T GetMetaData<T>(string path) where T : class
		{
			checkDispose();
			string metaDataPath = Cognex.Designer.Core.Project.LargeObjectPathBase.METADATA_ROOT + path + ".xml";
			using (Stream stream = _zipFile.GetEntryAsStream(metaDataPath))
			{
				if (stream == null)
					return (T)null;

				return _serializer.Deserialize<T>(stream);
			}
		}

		public void StoreValue(string key, string value)
		{

			byte[] rawBytes = _defaultEncoding.GetBytes(value);

			StoreRaw(key, rawBytes);
		}

		public void StoreContent(string path, string text)
		{
			// Builds the same entry name as GetContent, so text stored here is what GetContent
			// returns after saving and reopening.
			string contentPath = Cognex.Designer.Core.Project.ProjectPathBase.PROJECT_ROOT + path + ".xml";
			StoreValue(contentPath, text);
		}

		/// <summary>Stores the bytes under the path given, as they are.</summary>
		public void StoreBinaryData(string path, byte[] data)
		{
			StoreRaw(path, data);
		}

		public void StoreResourceData(string path, byte[] data)
		{
			string resourcePath = Cognex.Designer.Core.Project.LargeObjectPathBase.RESOURCEDATA_ROOT + path + ".dat";
			StoreRaw(resourcePath, data);
		}

		public void StoreMetaData<T>(string path, T objectToSave)
		{
			string metaDataPath = Cognex.Designer.Core.Project.LargeObjectPathBase.METADATA_ROOT + path + ".xml";

			string metaDataContent = _serializer.Serialize(objectToSave);

			byte[] rawMetaDataBytes = Encoding.UTF8.GetBytes(metaDataContent);

			StoreRaw(metaDataPath, rawMetaDataBytes);
		}
		public string Save(object headerInfo)
		{
			// The open archive is closed first so the same file name can be rewritten; the closed
			// handle stays in the field.
			_zipFile.Close();
			var entries = _cachedObjects.Select(be => new ByteEntry { Name = be.Key, Content = be.Value }).ToArray();
			// The returned name is the file given to the constructor.
			ZipHelper.CreateZipFromBytesEntries(_projectFileFullName, entries, _serializer.Serialize(headerInfo), _password);
			return _projectFileFullName;
		}
		private void StoreRaw(string key, byte[] value)
		{
			// Storing the same path twice before saving replaces the earlier value.
			_cachedObjects[key] = value;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Dispose(false) does nothing, since all cleanup sits inside the disposing branch.
		/// </summary>
		~ZipProject()
		{
			Dispose(false);
		}

		void checkDispose()
		{
			if (_disposed)
				throw new ObjectDisposedException("ZipProject");
		}
		/// <summary>
		/// Reads the header through ZipHelper.GetComment without opening a project; any exception
		/// is logged as a warning and gives false with null metadata.
		/// </summary>
		public static bool TryGetProjectFileMetaData(ISerializer serializer, string cdpFileName, out ProjectFileMetaData metaData)
		{
			try
			{
				metaData = serializer.Deserialize<ProjectFileMetaData>(ZipHelper.GetComment(cdpFileName));
				return true;
			}
			catch (Exception e)
			{
				_logger.WarnException("Error trying to load project header information", e);
				metaData = null;
				return false;
			}
		}
		/// <summary>
		/// Calling this again finds the archive already null and only resets the fields, so
		/// repeated Dispose calls do not throw.
		/// </summary>
		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (_zipFile != null)
					_zipFile.Close();
				_resourceData = null;
				_zipFile = null;
				_disposed = true;
			}
		}

		static ZipProject()
		{
			_logger = LogManager.GetLogger(typeof(ZipProject));
			_defaultEncoding = new UTF8Encoding(false, true);
			_projectArchiveEncoding = Encoding.UTF8;
		}

		#region projectcopyclass

		/// <summary>
		/// Large-object table over the project archive that converts stored entries back into
		/// objects through the converter.
		/// </summary>
		private class ComponentResourceData : ILargeObjectTable
		{
			private readonly ICSharpCode.SharpZipLib.Zip.ZipFile _oldZipFile;
			private readonly ILargeObjectConverter _converterFactory;
			private string _opjectDestinationFile;
			private string _password;

			public ComponentResourceData(ICSharpCode.SharpZipLib.Zip.ZipFile oldZipFile,ILargeObjectConverter converterFactory, string opjectDestinationFile = "", string password = "")
			{
				_oldZipFile = oldZipFile;
				_converterFactory = converterFactory;
				_opjectDestinationFile = opjectDestinationFile;
				_password = password;
			}

			public object GetStoreObject(IProjectComponent component, string propertyName, Type objectType)
			{
				return null;
			}

			public bool ContainsPath(string path)
			{
				return _oldZipFile.GetEntry(path) != null;
			}

			public bool SupportsType(Type valueType)
			{
				return _converterFactory.CanConvert(valueType);
			}

			/// <summary>
			/// A reference becomes the entry RESOURCEDATA_ROOT + Path + ".dat", checked against the
			/// open archive and loaded from a new copy; an inline value is converted from its own
			/// bytes; any other kind gives null.
			/// </summary>
			public object GetValue(LargeObject largeObjectProxy)
			{
				LargeObjectReference largeObjectProxyReference = largeObjectProxy as LargeObjectReference;

				if (largeObjectProxyReference != null)
				{
					string newPath = Get_FinalPath(largeObjectProxyReference.Path);
					if (!ContainsPath(newPath))
						throw new FileNotFoundException("Large Object path not found : " + newPath);
					return LoadLargeObject(largeObjectProxyReference, largeObjectProxyReference.Path, newPath,_password);
				}

				LargeObjectValue proxyValue = largeObjectProxy as LargeObjectValue;
				if (proxyValue != null)
					return _converterFactory.ToObject(largeObjectProxy.DataType, proxyValue.Data);

				return null;
			}
			string Get_FinalPath(string largeObjectProxy)
			{
				return ProjectPathBase.RESOURCEDATA_ROOT
					   + largeObjectProxy + ".dat";
			}
			public object LoadLargeObject(LargeObjectReference largeObjectProxy, string oldPath, string newPath, string password)
			{
				// A fresh archive is opened per call and disposed after conversion, so the
				// converter must finish reading the stream before ToObject returns.
				using (ICSharpCode.SharpZipLib.Zip.ZipFile oldZipFile = ZipHelper.GetZip(_opjectDestinationFile, _password))
				using (Stream stream = oldZipFile.GetEntryAsStream(newPath))
				{
					if (stream == null)
						return null;

					return _converterFactory.ToObject(largeObjectProxy.DataType, stream);
				}
			}
		}

		#endregion
	}

}
