/*
 * Stores recipe groups on disk under the project's local data folder: each group is a folder
 * holding one file per configuration plus an index file, and a configuration's large values can
 * live as separate ingredient files in a subfolder named after the configuration. Saving runs each
 * value through the default large-object converter, replacing convertible values with inline bytes
 * or a reference to an ingredient file, deletes ingredient files no value references, and then
 * serializes the configuration. Loading accepts either a configuration object or a bare array of
 * values, forces the requested name, fills missing type ids and restores large objects in parallel
 * tasks. Rename and delete operations move or remove the configuration file together with its
 * ingredient folder.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Composition;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

using Newtonsoft.Json;

#endregion Using directives

namespace Cognex.Designer.Recipes.Internal.Data
{
	public partial class FileRecipeDataService : IRecipeDataService
	{
		#region Constructors

		/// <summary>
		/// Reports the total size of the recipe data folder as telemetry before storing the
		/// dependencies, so it reads the localStorage parameter directly because the fields are not
		/// yet assigned at that point.
		/// </summary>
		[ImportingConstructor]
		public FileRecipeDataService(ISystemInformation systemInformation, 
			IProjectLocalStorage localStorage, 
			ISerializer serializer,
			IRegister register,
			ITemporaryPathProvider temporaryPathProvider)
		{
			_telemetryService = TelemetryServiceManager.GetInstance();

			if (_telemetryService.Enabled)
			{
				var totalDataSize = FileHelper.GetDirectorySize(localStorage.GetAbsoluteProjectPath(Path.Combine(RecipeEditorLocalProjectDataFolder)));
				// An empty or absent folder produces a size of zero, and nothing is reported.
				if(totalDataSize > 0)
				{
					// Bytes are divided by 1024 twice, so 5,767,168 bytes reports as 5.5;
					// InvariantCulture keeps the decimal separator a period on every machine
					// culture.
					var totalDataSizeInMb = (double)totalDataSize / 1024 / 1024;
					_telemetryService.Track("LocalRecipeDataTotalSizeMb", new Dictionary<String, String>() { { "LocalDataTotalSize (MB)", totalDataSizeInMb.ToString(CultureInfo.InvariantCulture) } }, null);
				}
			}
			_systemInformation = systemInformation;
			_localStorage = localStorage;
			_serializer = serializer;
			_register = register;
			_temporaryPathProvider = temporaryPathProvider;

		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Uses the group folder as the base for by-reference ingredient files.
		/// </summary>
		public RecipeConfiguration DeserializeConfiguration(Stream stream, string recipeGroupName, string configurationName)
		{
			var baseDirectory = GetRecipeGroupFolderPath(recipeGroupName);
			return DeserializeConfiguration(stream, recipeGroupName, configurationName, baseDirectory);
		}

		/// <summary>
		/// The name stored in the data is always replaced by configurationName, and
		/// FixupConfiguration then fills type ids and reads large objects back from files under
		/// baseDirectory/configurationName.
		/// </summary>
		public RecipeConfiguration DeserializeConfiguration(Stream stream, string recipeGroupName, string configurationName, string baseDirectory)
		{
			RecipeConfiguration configuration;

			var bufferSize = 0x400;

			// The start position is remembered so the stream can be rewound after peeking, which
			// requires a seekable stream.
			var start = stream.Position;
			// leaveOpen keeps the caller's stream usable after the reader is disposed, because the
			// serializer reads the stream directly afterwards.
			using (var reader = new StreamReader(stream, DefaultJsonSerializer.JsonEncoding, false, bufferSize, leaveOpen: true))
			{
				var isArray = IsArray(reader);

				// we have to reset to start of stream after checking for an array
				stream.Position = start;
				if (isArray)
				{
					// A bare array holds only the values, so a new configuration is built around
					// them.
					configuration = new RecipeConfiguration();
					configuration.Values = _serializer.Deserialize<RecipeValue[]>(stream);
				}
				else
				{
					configuration = _serializer.Deserialize<RecipeConfiguration>(stream);
				}
			}

			configuration.Name = configurationName;
			FixupConfiguration(recipeGroupName, configuration, baseDirectory);

			return configuration;
		}

		public string GetFileName(string recipeGroupName, string recipeName)
		{
			return GetFileName(recipeGroupName, recipeName, _localStorage);
		}

		public string GetRecipeGroupFolderPath(string recipeGroupName)
		{
			return GetRecipeGroupFolderPath(recipeGroupName, _localStorage);
		}

		public static string GetRecipeGroupFolderPath(string recipeGroupName, IProjectLocalStorage localStorage)
		{
			// The project-relative folder is turned into an absolute path by the local storage, so
			// every group sits in its own folder named after the group.
			return localStorage.GetAbsoluteProjectPath(Path.Combine(RecipeEditorLocalProjectDataFolder, recipeGroupName));
		}

		public static string GetFileName(string recipeGroupName, string recipeName, IProjectLocalStorage localStorage)
		{
			// For group "G" and name "Setup" this gives the G group folder plus "Setup" followed
			// by the P file extension; the index file uses the same scheme with its reserved name.
			return Path.Combine(GetRecipeGroupFolderPath(recipeGroupName, localStorage), recipeName + RecipeSerializerSettings.PFileExtension);
		}

		/// <summary>
		/// Returns null when the group has no index file yet.
		/// </summary>
		public RecipeConfigurationDescriptor[] ReadGroupIndex(string recipeGroupName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));

			var file = GetFileName(recipeGroupName, RecipeSerializerSettings.PIndexFileName);
			if (File.Exists(file))
			{
				using (var stream = File.OpenRead(file))
					return DeserializeGroupIndex(stream);
			}
			return null;
		}

		/// <summary>
		/// Returns null when the file is missing, and also when the file holds the bare-array
		/// layout, since that layout carries no metadata.
		/// </summary>
		public RecipeConfigurationMetaData ReadConfigMetaData(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));
			if (configurationName == null)
				throw new ArgumentNullException(nameof(configurationName));

			var file = GetFileName(recipeGroupName, configurationName);
			if (File.Exists(file))
			{
				using (var stream = File.OpenRead(file))
					return DeserializeRecipeMetaData(stream);
			}
			return null;
		}

		/// <summary>
		/// Returns null for a missing file; deserialization errors are logged with the group and
		/// configuration names and then rethrown with their original stack.
		/// </summary>
		public RecipeConfiguration ReadConfiguration(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));
			if (configurationName == null)
				throw new ArgumentNullException(nameof(configurationName));

			RecipeConfiguration rc = null;

			var file = GetFileName(recipeGroupName, configurationName);
			if (File.Exists(file))
			{
				try
				{
					using (var stream = File.OpenRead(file))
					{
						rc = DeserializeConfiguration(stream, recipeGroupName, configurationName);
						rc.Name = configurationName;
					}
				}
				catch (Exception ex)
				{
					_Log.ErrorException($"Failed to deserialize file for recipe {recipeGroupName}:{configurationName}", ex);
					throw;
				}
			}
			return rc;
		}

		/// <summary>
		/// Deletes the whole group folder recursively, including every configuration file and
		/// ingredient folder; a missing folder is not an error.
		/// </summary>
		public void RemoveRecipeGroup(string recipeGroupName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));

			string path = GetRecipeGroupFolderPath(recipeGroupName);
			if (Directory.Exists(path))
				Directory.Delete(path, true);
		}

		public void RemoveConfiguration(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));
			if (configurationName == null)
				throw new ArgumentNullException(nameof(configurationName));

			string baseDir = GetRecipeGroupFolderPath(recipeGroupName);

			//Delete the P file directly
			string pFile = GetFileName(recipeGroupName, configurationName);
			if (File.Exists(pFile))
				File.Delete(pFile);

			// The ingredient folder has the configuration's name; a false result from
			// DeleteFolderSync is turned into an exception, preferring the one it reported.
			string rlbDirectory = Path.Combine(baseDir, configurationName);
			if (!FileHelper.DeleteFolderSync(rlbDirectory, out var exception))
			{
				if (exception != null)
					throw exception;
				throw new Exception("Failed to delete the recipe folder " + rlbDirectory);
			}
		}

		/// <summary>
		/// The new name is validated before the equality check, so an invalid name throws even when
		/// it matches the old one; a change of case only returns without touching the disk.
		/// </summary>
		public void RenameConfiguration(string recipeGroupName, string oldName, string newName)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));
			if (oldName == null)
				throw new ArgumentNullException(nameof(oldName));
			if (newName == null)
				throw new ArgumentNullException(nameof(newName));

			var nameValid = RecipeGroup.ValidateConfigurationName(newName);
			if (nameValid != ValidationResult.Success)
				throw new ArgumentException(nameValid.ErrorMessage, nameof(newName));

			if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
				return;

			var pFile = GetFileName(recipeGroupName, oldName);
			if (File.Exists(pFile))
			{
				// Delete the file If it exists when we do renaming
				// As for the file might exist with the same name and the extension.
				var newPFile = GetFileName(recipeGroupName, newName);
				if (File.Exists(newPFile))
				{
					// File.Move throws when the target exists, so a file already holding the new
					// name is deleted first and effectively overwritten.
					File.Delete(newPFile);
				}

				File.Move(pFile, newPFile);

				// The ingredient folder is moved only when the configuration file existed;
				// ingredient references hold bare file names, so they stay valid after the move.
				var recipeFolder = GetRecipeGroupFolderPath(recipeGroupName);
				var oldPIngredientPath = Path.Combine(recipeFolder, oldName);
				var newPIngredientPath = Path.Combine(recipeFolder, newName);

				//Rename the recipe folder
				if (Directory.Exists(oldPIngredientPath))
					Directory.Move(oldPIngredientPath, newPIngredientPath);
			}
		}

		/// <summary>
		/// This API only renames the recipe group folder; the ingredient files in the folder keep their names.
		/// </summary>
		/// <param name="oldName">The current recipe group name.</param>
		/// <param name="newName">The new recipe group name.</param>
		public void RenameRecipeGroup(string oldName, string newName)
		{
			if (oldName == null)
				throw new ArgumentNullException(nameof(oldName));
			if (newName == null)
				throw new ArgumentNullException(nameof(newName));

			if (oldName == newName)
				return;

			var nameValid = RecipeGroup.ValidateGroupName(newName);
			if (nameValid != ValidationResult.Success)
				throw new ArgumentException(nameValid.ErrorMessage, nameof(newName));

			var oldFolderPath = GetRecipeGroupFolderPath(oldName);
			if (!Directory.Exists(oldFolderPath))
				return;

			var newFolderPath = GetRecipeGroupFolderPath(newName);
			// The full paths are compared ordinally, so names that differ only in case fall
			// through to the copy below.
			if (string.Equals(oldFolderPath, newFolderPath))
				return;

			// When recipe group name only differs in lower or upper case, calling Directory.Move would cause error.
			var tempFolderPath = GetTempDirectoryForConversion();

			// Copy out, delete the original, copy back: on a case-insensitive file system the old
			// and new paths name the same folder, so the original must be gone before the new
			// casing can be created. A failed delete of the original throws and leaves the copy in
			// the temporary folder, while a failed delete of the temporary copy is only logged.
			FileHelper.CopyDirectory(oldFolderPath, tempFolderPath, true);
			if (!FileHelper.TryForceDelete(oldFolderPath, out var error, numberOfAttempts: 1))
			{
				throw new Exception($"Failed to delete folder {oldFolderPath}: {error}");
			}
			FileHelper.CopyDirectory(tempFolderPath, newFolderPath, true);
			if (!FileHelper.TryForceDelete(tempFolderPath, out var error1, numberOfAttempts: 1))
			{
				_Log.Warn($"Failed to delete folder {tempFolderPath}: {error1}");
			}
		}

		public void SaveGroupIndex(string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations)
		{
			if (recipeGroupName == null)
				throw new ArgumentNullException(nameof(recipeGroupName));
			if (recipeConfigurations == null)
				throw new ArgumentNullException(nameof(recipeConfigurations));

			var nameValid = RecipeGroup.ValidateGroupName(recipeGroupName);
			if (nameValid != ValidationResult.Success)
				throw new ArgumentException(nameValid.ErrorMessage, nameof(recipeGroupName));

			// The group folder is created on demand, so saving works for a group that has never
			// been written.
			this.EnsureProjectRecipeGroupFolder(recipeGroupName);
			var writer = new FileWriter(GetFileName(recipeGroupName, RecipeSerializerSettings.PIndexFileName));
			// The cast to FileStream is needed for Flush(true), which pushes the data through to
			// the disk; the stream is disposed before Commit is called.
			using (var stream = (FileStream)writer.Begin())
			{
				SerializeGroupIndex(recipeConfigurations, stream);
				stream.Flush(true);
			}
			writer.Commit();
		}

		/// <summary>
		/// Saving changes configuration.Values in place: convertible values are replaced by
		/// large-object wrappers and stay that way after the call.
		/// </summary>
		public void SaveConfiguration(RecipeGroup recipeGroup, RecipeConfiguration configuration)
		{
			if (recipeGroup == null)
				throw new ArgumentNullException(nameof(recipeGroup));
			if (configuration == null)
				throw new ArgumentNullException(nameof(configuration));
			if (configuration.Name == null)
				throw new ArgumentNullException(nameof(configuration), nameof(configuration));

			var nameValid = RecipeGroup.ValidateConfigurationName(configuration.Name);
			if (nameValid != ValidationResult.Success)
				throw new ArgumentException(nameValid.ErrorMessage, nameof(configuration));

			//Ensure the True recipe folder exists
			this.EnsureProjectRecipeGroupFolder(recipeGroup.Name);


			var writer = new FileWriter(GetFileName(recipeGroup.Name, configuration.Name));
			using (var stream = (FileStream)writer.Begin())
			{
				SerializeConfiguration(configuration, stream, recipeGroup);
				stream.Flush(true);
			}
			writer.Commit();
		}

		/// <summary>
		/// Even when the target stream is not a file, ingredient files are written under the group
		/// folder and unreferenced ones are deleted.
		/// </summary>
		public void SerializeConfiguration(RecipeConfiguration configuration, Stream stream, RecipeGroup recipeGroup)
		{
			var baseDirectory = GetRecipeGroupFolderPath(recipeGroup.Name);
			SerializeConfiguration(configuration, stream, recipeGroup, baseDirectory);
		}

		public void SerializeConfiguration(RecipeConfiguration configuration, Stream stream, RecipeGroup recipeGroup,
			string baseDirectory)
		{
			// Conversion has to run first so the serializer sees wrappers instead of the raw large
			// values.
			SerializeConfigurationByReference(recipeGroup, configuration, baseDirectory);

			_serializer.Serialize(configuration, stream);
		}

		internal RecipeConfigurationDescriptor[] DeserializeGroupIndex(Stream stream)
		{
			return _serializer.Deserialize<RecipeConfigurationDescriptor[]>(stream);
		}

		/// <summary>
		/// Reads only the metadata at the head of the file, without deserializing the values;
		/// returns null for the bare-array layout.
		/// </summary>
		internal RecipeConfigurationMetaData DeserializeRecipeMetaData(Stream stream)
		{
			var bufferSize = 0x400;

			var start = stream.Position;
			using (var reader = new StreamReader(stream, DefaultJsonSerializer.JsonEncoding, false, bufferSize, leaveOpen: true))
			{
				var isArray = IsArray(reader);

				// we have to reset to start of stream after checking for an array
				stream.Position = start;
				// The reader is reused after rewinding, so characters it buffered from the earlier
				// peek must be discarded or they would be read again at the wrong position.
				reader.DiscardBufferedData();
				if (isArray)
				{
					return null;
				}
				using (var jsonReader = new JsonTextReader(reader))
				{
					jsonReader.CloseInput = false;
					// The four reads expect a scalar first property followed by MetaData: for
					// {"Name":"x","MetaData":{...}} they yield StartObject, PropertyName Name,
					// String x and PropertyName MetaData.
					jsonReader.Read();
					jsonReader.Read();
					jsonReader.Read();
					jsonReader.Read();

					if (jsonReader.Value.ToString() != nameof(RecipeConfiguration.MetaData))
					{
						throw new Exception($"Unexpected group index value {jsonReader.Value}");
					}
					// This read moves onto the MetaData value, so the serializer consumes just
					// that object and leaves the rest of the file unparsed.
					jsonReader.Read();
					return JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings).Deserialize<RecipeConfigurationMetaData>(jsonReader);
				}
			}
		}

		internal string GetReferencedIngredientPath(string baseDirectory, string configurationName, RecipeValue rv)
		{
			var recipeDirectory = Path.Combine(baseDirectory, configurationName);
			// The file name comes from the ingredient id and address through the configured
			// format, and it sits in the folder named after the configuration.
			var fileName = string.Format(RecipeSerializerSettings.PIngredientFileNameFormat, rv.IngredientId, rv.Address);
			var fullFilePath = Path.Combine(recipeDirectory, fileName);
			return fullFilePath;
		}

		internal void SerializeGroupIndex(RecipeConfigurationDescriptor[] recipeConfigurations, Stream stream)
		{
			_serializer.Serialize(recipeConfigurations, stream);
		}

		/// <summary>
		/// Delete Recipe data ingredients which are not found in Recipe configuration
		/// </summary>
		/// <param name="recipeGroupName">The recipe group to fixup.</param>
		/// <param name="configurationName">The configuration name to fixup.</param>
		/// <param name="referencedRecipeValues">The configuration values to fixup.</param>
		private void DeleteUnreferencedDataIngredients(string recipeGroupName, string configurationName,
			IEnumerable<RecipeValue> referencedRecipeValues)
		{
			var baseDirectory = this.GetRecipeGroupFolderPath(recipeGroupName);
			var recipeDirectory = Path.Combine(baseDirectory, configurationName);
			if (!Directory.Exists(recipeDirectory))
				return;

			// Only LargeObjectReference values name files; inline values and values left
			// unconverted keep no file alive, so a value that switched from by-reference to inline
			// loses its old file. Reference paths are built the same way Directory.GetFiles
			// reports paths, so Except can compare them by exact string.
			var referencedFiles = referencedRecipeValues.Select(rv => rv.Value).OfType<LargeObjectReference>()
				.Select(lor => Path.Combine(recipeDirectory, lor.Path))
				.ToArray();

			foreach (string f in Directory.GetFiles(recipeDirectory).Except(referencedFiles))
			{
				// A file that cannot be deleted is only logged and stays on disk; saving does not
				// fail because of it.
				if (!FileHelper.TryForceDelete(f, out var error, numberOfAttempts: 2))
				{
					_Log.Debug($"Failed to delete unreferenced large ingredient file {f}: {error}");
				}
			}
		}

		/// <summary>
		/// A null value throws. By reference, the value is written to its own ingredient file and
		/// the wrapper keeps only the bare file name; inline, the converter's bytes are embedded in
		/// the configuration itself.
		/// </summary>
		private LargeObject ConvertToLargeObject(ILargeObjectConverter largeObjectConverter, RecipeValue rv, 
			string configurationName, bool shouldSaveUsingLargeObjectByReference, string baseDirectory)
		{
			if (largeObjectConverter == null)
				throw new ArgumentNullException(nameof(largeObjectConverter));
			if (rv == null)
				throw new ArgumentNullException(nameof(rv));

			LargeObject loObject = null;
			if (rv.Value != null)
			{
				if (shouldSaveUsingLargeObjectByReference)
				{
					if (baseDirectory == null)
						throw new ArgumentNullException(nameof(baseDirectory));
					if (configurationName == null)
						throw new ArgumentNullException(nameof(configurationName));

					var fullFilePath = GetReferencedIngredientPath(baseDirectory, configurationName, rv);
					// SafeCreateFile reports problems through a non-empty message instead of
					// throwing, so the message is checked here.
					FileHelper.SafeCreateFile(fullFilePath, out var folderErrorMessage);
					if (!string.IsNullOrEmpty(folderErrorMessage))
					{
						throw new Exception($"Unable to save to specified path. {folderErrorMessage}");
					}

					var w = new FileWriter(fullFilePath);
					using (var s = (FileStream)w.Begin())
					{
						largeObjectConverter.ToStream(rv.Value, s);
						s.Flush(true);
					}
					w.Commit();
					loObject = new LargeObjectReference { Path = Path.GetFileName(fullFilePath) };
					// The original type is recorded so RestoreLargeObject can ask the converter
					// for the same type when reading back.
					loObject.DataType = rv.Value.GetType();
				}
				else
				{
					loObject = new LargeObjectValue { Data = largeObjectConverter.ToByteArray(rv.Value) };
					loObject.DataType = rv.Value.GetType();
				}
			}
			else
				throw new ArgumentNullException(nameof(rv), $"{nameof(rv.Value)} should not be null.");
			return loObject;
		}

		private void EnsureProjectRecipeGroupFolder(string recipeGroupName)
		{
			var folder = GetRecipeGroupFolderPath(recipeGroupName);
			FileHelper.SafeCreateFolder(folder, out var errorMessage);
			if (!string.IsNullOrEmpty(errorMessage))
				throw new Exception($"Unable to save to specified folder. {errorMessage}");
		}

		/// <summary>
		/// Picks the first free folder name by appending a counter: if RecipeConversion and
		/// RecipeConversion0 already exist, RecipeConversion1 is created and its full path
		/// returned.
		/// </summary>
		private string GetTempDirectoryForConversion()
		{
			var baseConversionDirectory = System.IO.Path.Combine(_temporaryPathProvider.TempPath, _systemInformation.Name, "RecipeConversion");
			var conversionDirectory = baseConversionDirectory;
			var counter = 0;
			while (Directory.Exists(conversionDirectory))
			{
				conversionDirectory = baseConversionDirectory + counter.ToString();
				counter++;
			}
			return Directory.CreateDirectory(conversionDirectory).FullName;
		}

		private string ResolveLargeObjectPath(string fullFilePath, RecipeValue rv)
		{
			//Check the direct parent folder, and find out the file whose name starts with the Id,
			//or else ends with the address, as this is how we serialize to the file path
			var fileArray = Directory.GetFiles(Path.GetDirectoryName(fullFilePath));

			var fileName = fileArray.FirstOrDefault(f =>
				Path.GetFileName(f).StartsWith(rv.IngredientId.ToString("B")));
			if (fileName != null)
			{
				FileHelper.ChangeToSupportLongPath(ref fileName);
				return fileName;
			}

			fileName = fileArray.FirstOrDefault(f =>
				f.EndsWith(rv.Address + RecipeSerializerSettings.PIngredientFileExtension));
			if (fileName == null)
				throw new FileNotFoundException("Ingredient file not found.", fullFilePath);

			FileHelper.ChangeToSupportLongPath(ref fileName);
			return fileName;
		}

		/// <summary>
		/// The reverse of ConvertToLargeObject: a value saved by reference is read back from its file in the
		/// configuration's folder, a value saved inline from its bytes; the result replaces the wrapper in the value.
		/// </summary>
		private void RestoreLargeObject(ILargeObjectConverter converter, LargeObject lo, string configurationName,
			RecipeValue rv, string baseDirectory)
		{
			// Runs on a worker task started by FixupConfiguration and writes only rv.Value, so
			// tasks for different values do not share state; a wrapper of any other kind is left
			// unchanged.
			if (lo is LargeObjectReference)
			{
				var path = ResolveLargeObjectPath(GetReferencedIngredientPath(baseDirectory, configurationName, rv), rv);
				using (var stream = File.OpenRead(path))
				{
					rv.Value = converter.ToObject(lo.DataType, stream);
				}
			}
			else if (lo is LargeObjectValue value)
			{
				rv.Value = converter.ToObject(lo.DataType, value.Data);
			}
		}

		/// <summary>
		/// Reads just the first token: an empty stream gives false and is treated as an object.
		/// CloseInput stays false so disposing the JSON reader leaves the StreamReader and stream
		/// open, and because the reader has buffered ahead, the caller must rewind afterwards.
		/// </summary>
		private static bool IsArray(StreamReader sr)
		{
			using (var reader = new JsonTextReader(sr))
			{
				reader.CloseInput = false;
				return reader.Read() && reader.TokenType == JsonToken.StartArray;
			}
		}

		/// <summary>
		/// Null values and values the converter cannot handle stay as they are; the group's setting
		/// chooses by-reference files or inline bytes. The cleanup then sees the same values, which
		/// by now hold the wrappers.
		/// </summary>
		private void SerializeConfigurationByReference(RecipeGroup recipeGroup, RecipeConfiguration configuration,
			string baseDirectory)
		{
			ILargeObjectConverter largeObjectConverter = LargeObjectConverters.DefaultConverter;
			IEnumerable<RecipeValue> values = configuration.Values;
			foreach (RecipeValue rv in values)
			{
				if (rv.Value != null)
				{
					if (largeObjectConverter.CanConvert(rv.Value.GetType()))
					{
						rv.Value = ConvertToLargeObject(largeObjectConverter, rv, configuration.Name, recipeGroup.ShouldSaveUsingLargeObjectByReference, baseDirectory);
					}
				}
			}
			DeleteUnreferencedDataIngredients(recipeGroup.Name, configuration.Name, values);
		}

		private void FixupConfiguration(string recipeGroupName, RecipeConfiguration configuration,
			string baseDirectory)
		{
			ILargeObjectConverter converter = LargeObjectConverters.DefaultConverter;
			// Type ids and plain conversions are handled on the calling thread, while each large
			// object is restored in its own task; the foreach variables are fresh in every
			// iteration, so each lambda captures its own value.
			var tasks = new List<Task>();

			foreach (var rv in configuration.Values)
			{
				if (rv.TypeId == null)
					ValidateValueId(rv);

				if (rv.Value is LargeObject lo)
				{
					if (converter.CanConvert(lo.DataType))
					{
						tasks.Add(Task.Factory.StartNew(() =>
							RestoreLargeObject(converter, lo, configuration.Name, rv, baseDirectory)));
					}
					else
					{
						// The wrapper is left in place as the value when the converter does not
						// accept its recorded type.
						_Log.Warn($"Cannot convert ingredient {recipeGroupName}:{rv.Address} using public converter. Using default");
					}
				}
				else
				{
					// A value whose runtime type differs from its recorded type is converted, for
					// example a stored string to a tag's int; if conversion fails, the warning is
					// logged and the original value is kept.
					var type = SystemTypeResolver.TypeFromName(rv.TypeId);
					if (rv.Value != null && type != rv.Value.GetType())
					{
						try
						{
							rv.Value = ConvertEx.ChangeType(rv.Value, type);
						}
						catch (Exception ex)
						{
							_Log.WarnException($"Unable to change type of recipe value at index {rv.Address}.", ex);
						}
					}
				}
			}

			// Blocks until every restore has finished; a failure in any task surfaces here as an
			// AggregateException.
			Task.WaitAll(tasks.ToArray());
		}

		/// <summary>
		/// The type id is taken from the registered tag's data type first, then from the value's
		/// runtime type, and void when there is neither. If the address names an int tag but the
		/// stored value is a string, the int type wins and FixupConfiguration then converts the
		/// string.
		/// </summary>
		private void ValidateValueId(RecipeValue rv)
		{
			if (rv.Address != null && _register.Exists(rv.Address))
			{
				object o = _register.GetComponent(rv.Address);
				var tag = o as ITag;
				if (tag != null)
					rv.TypeId = SystemTypeResolver.TypeToName(tag.DataType);
				else if (rv.Value != null)
					rv.TypeId = SystemTypeResolver.TypeToName(rv.Value.GetType());
				else
					rv.TypeId = SystemTypeResolver.TypeToName(typeof(void));
			}
			else if (rv.Value != null)
				rv.TypeId = SystemTypeResolver.TypeToName(rv.Value.GetType());
			else
				rv.TypeId = SystemTypeResolver.TypeToName(typeof(void));
		}

		#endregion Methods

		#region Fields

		// Note: Log's variable name intentionally capitalized to allow consistent log dump parsing.
		private static readonly ILogger _Log = LogManager.GetLogger(typeof (FileRecipeDataService));

		private readonly IProjectLocalStorage _localStorage;
		private readonly ISerializer _serializer;
		private readonly IRegister _register;
		private readonly ISystemInformation _systemInformation;
		private readonly ITelemetryService _telemetryService;
		private readonly ITemporaryPathProvider _temporaryPathProvider;

		public static readonly int MaxIngredientAddressForSaveByReference;
		private static readonly int FixLengthInFilePath;


		#endregion Fields

		/// <summary>
		/// Computes the limits once per type load from the lengths of the fixed parts of an
		/// ingredient file path.
		/// </summary>
		static FileRecipeDataService()
		{
			var tempGuid = Guid.Empty;
			// Any GUID formats to the same length, so Guid.Empty only provides lengths: 38
			// characters braced plus 36 hyphenated, so with a four-character extension the fixed
			// part is 78.
			FixLengthInFilePath = tempGuid.ToString("B").Length +
				RecipeSerializerSettings.PIngredientFileExtension.Length
				+ tempGuid.ToString("D").Length;

			//Estimation the File Path: the Absolute file path length should be less than 260, it will be our design requirement 
			MaxIngredientAddressForSaveByReference = (FileHelper.MaxFileNameWhenUsingNonNormalizedPaths - FixLengthInFilePath);
		}
	}
}
