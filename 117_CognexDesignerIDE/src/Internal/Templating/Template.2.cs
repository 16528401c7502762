/*
 * Models a template whose project content is kept only as an array of JSON objects, and reads or
 * writes it either as a plain file or as a zip container. Children converts that array to and from
 * ProjectContent through one lazily created serializer. Every assignment of the JSON also records
 * each child's "TypeId" and recomputes Type. LibraryPath, FolderPath and Name combine into
 * FullName, the path every load and save method uses. DeserializeMeta copies only metadata,
 * including FileFormat; LoadChildren then relies on that FileFormat to pick how to open the file.
 * Serialize and SerializeProtected choose a format from the password and external content, then
 * write the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;
using Ionic.Zip;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.IDE.Internal.Templating
{
    [DataContract(Name = "Template")]
    public class Template : NotifyObject, ISupportComDragDrop
    {
        private static readonly ILogger _Logger = LogManager.GetLogger(typeof(Template));

        private string _folderPath;
        private string _libraryPath;
        private string _name;
        private TemplateType _type;
        private string _tooltip;
        private TemplateFileFormat _fileFormat;
        /// <summary>
        /// Single backing store for the children; the object view in Children is rebuilt from it on
        /// demand.
        /// </summary>
        private JObject[] _serializedChildren;
        private string _description;
        private JObject[] _plugins;
        /// <summary>
        /// Cached "TypeId" of each child, kept so Type can be computed without deserializing the
        /// children.
        /// </summary>
        private string[] _childrenTypeIds;

        private static JsonSerializer _Serializer;
        private static string _defaultTemplateFolder;
        
        public const string FileExtension = ".cdtx";
        public const string LegacyFileExtension = ".cdt";
        internal const string ExternalFilesSubFolder = "files";

        private static JsonSerializer Serializer
        {
            get
            {
                // Created on first access and then shared by every instance for all child
                // conversions.
                return _Serializer ?? (_Serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings));
            }
        }

        /// <summary>
        /// Children of the template
        /// </summary>
        public IEnumerable<ProjectContent> Children 
        { 
            // The Select is deferred, so each enumeration deserializes fresh objects. Changes to
            // those objects do not reach the stored JSON unless the sequence is assigned back.
            get 
            { 
                // If children is defined, use them.  Otherwise return null
                return ChildrenAsJson != null ?
                    ChildrenAsJson.Select(jobj => jobj.ToObject<ProjectContent>(Serializer)) : null; 
            } 
            set 
            {
                // ToArray serializes every item right away, so later edits to the source objects
                // are not captured. Going through ChildrenAsJson also refreshes ChildrenTypeIds
                // and Type.
                ChildrenAsJson = (value != null) ?
                    value.Select(v => (JObject)JObject.FromObject(v, Serializer)).ToArray() : null;
                OnPropertyChanged("Children");
            } 
        }

        /// <summary>
        /// The external file content for this template.
        /// </summary>
        public IExternalTemplateDataLoader ExternalFileContent { get; set; }

        /// <summary>
        /// Children of the template as a json object.  Used only for serialization
        /// </summary>
        [DataMember]
        public JObject[] ChildrenAsJson
        {
            get
            {
                return _serializedChildren;
            }
            set
            {
                if (value != null)
                {
                    _serializedChildren = value;
                    // A child without a "TypeId" key gives a null entry. An empty array gives an
                    // empty id list, while null input below gives null ids; both paths still
                    // trigger a type recalculation.
                    ChildrenTypeIds = value.Length > 0 ?
                        value.Select(jo => (string)jo["TypeId"]).ToArray() : new string[] { };
                }
                else
                {
                    _serializedChildren = null;
                    ChildrenTypeIds = null;
                }
            }
        }

        public string[] ChildrenTypeIds 
        {
            get
            {
                return _childrenTypeIds;
            }
            set
            {
                _childrenTypeIds = value;
                // Type is recomputed on every assignment, including the one made when
                // ChildrenAsJson is set during deserialization.
                RecalculateTemplateType();
            }
        }

        public static string DefaultTemplateFolder
        {
            get
            {
                // Resolved and cached on first use. If the folder cannot be created, the failure
                // is only logged and the path is still cached and returned.
                if (_defaultTemplateFolder == null)
                {
                    _defaultTemplateFolder = Path.Combine(
                        Locator.Current.GetInstance<IApplicationFolders>().GetPublicUserDataFolder(),
                        "Templates");
                    string failureDetails;
                    FileHelper.SafeCreateFolder(_defaultTemplateFolder, out failureDetails);
                    if (!string.IsNullOrEmpty(failureDetails))
                    {
                        _Logger.Warn("An exception occurred while attempting to create the default template library folder: " +
                            _defaultTemplateFolder + ", Details: " + failureDetails);
                    }
                }
                return _defaultTemplateFolder;
            }
        }

        [DataMember]
        public string Description 
        { 
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        public string FolderPath
        {
            get { return _folderPath; }
            set
            {
                if (value != null)
                {
                    // Leading and trailing separators are stripped so Path.Combine treats the
                    // value as relative; a rooted second argument would discard LibraryPath. For
                    // example, "\Sub\Dir\" becomes "Sub\Dir".
                    value = value.Trim(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
                }
                _folderPath = value;
                OnPropertyChanged(() => FolderPath);
                // FullName is derived from this value, so its change is raised too.
                OnPropertyChanged(() => FullName);
            }
        }

        public string FullName
        {
            get
            {
                // FolderPath may be empty but not null, so a template at the library root still
                // has a name. LibraryPath "C:\T", FolderPath "" and Name "A" give "C:\T\A.cdtx".
                return string.IsNullOrWhiteSpace(LibraryPath) || FolderPath == null || string.IsNullOrWhiteSpace(Name)
                           ? null
                           : Path.Combine(LibraryPath, FolderPath, Name + FileExtension);
            }
        }

        public string FullNameBase64
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LibraryPath) || FolderPath == null || string.IsNullOrWhiteSpace(Name))
                {
                    return null;
                }
                // Same path as FullName, encoded as UTF-8 bytes and then Base64; GetDataAsJson
                // emits it as the "guid" value.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(Path.Combine(LibraryPath, FolderPath, Name + FileExtension)));
            }
        }

        public string LibraryPath
        {
            get { return _libraryPath; }
            set
            {
                _libraryPath = value;
                OnPropertyChanged(() => LibraryPath);
                OnPropertyChanged(() => FullName);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(() => Name);
                OnPropertyChanged(() => FullName);
            }
        }

        [DataMember]
        public string ProjectVersionStr
        {
            get { return ProjectVersion != null ? ProjectVersion.ToString() : null; }
            set
            {
                // If parsing fails, v stays null, so an invalid or null string clears
                // ProjectVersion and the getter then returns null.
                Version.TryParse(value, out Version v);
                ProjectVersion = v;

                OnPropertyChanged("ProjectVersionStr");
            }
        }

        [DataMember]
        public string ProfileName { get; set; }

        [DataMember]
        public JObject[] Plugins
        {
            get
            {
                return _plugins;
            }
            set
            {
                _plugins = value;
                OnPropertyChanged("Plugins");
            }
        }

        [DataMember]
        public string Tooltip
        {
            get
            {
                return _tooltip;
            }
            set
            {
                _tooltip = value;
                OnPropertyChanged("Tooltip");
            }
        }

        [DataMember]
        public TemplateFileFormat FileFormat
        {
            get
            {
                return _fileFormat;
            }
            internal set
            {
                _fileFormat = value;
                OnPropertyChanged("FileFormat");
            }
        }

        [DataMember]
        public TemplateType Type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Copied from the file's metadata in DeserializeMeta.
        /// </summary>
        public bool IsProtected { get; internal set; } = false;

        public Template() { }

        public Template(string name) : this()
        {
            // Rejects names that cannot be used as file names before any state is set, throwing
            // with the validator's reason.
            if (!ValidationHelper.ValidateFilename(name, out string invalidStringReason))
            {
                throw new ArgumentException(invalidStringReason, nameof(name));
            }

            Name = name;
            // A new template sits at the root of the default library and is stamped with the
            // running system's API version and name, with no plugins.
            FolderPath = string.Empty;
            LibraryPath = DefaultTemplateFolder;
            ProjectVersionStr = Locator.Current.GetInstance<ISystemInformation>().ApiVersion.ToString();
            ProfileName = Locator.Current.GetInstance<ISystemInformation>().Name;
            Plugins = new JObject[] {  };
        }

        // Storage for the system compatibility information
        private Version ProjectVersion { get; set; }

        /// <summary>
        /// Writes the backing field directly, so ChildrenTypeIds and Type keep their previous
        /// values.
        /// </summary>
        public void ClearChildren()
        {
            _serializedChildren = null;
            OnPropertyChanged(() => Children);
            OnPropertyChanged(() => ChildrenAsJson);
        }
        
        /// <summary>
        /// Needs FullName to be non-null. Reads only metadata, so Type (via ChildrenTypeIds) and
        /// FileFormat become known without loading the children JSON.
        /// </summary>
        public void DeserializeMeta()
        {
            Template deserializedTemplate;
            if (TemplateUtils.IsContainerTemplate(FullName))
            {
                deserializedTemplate = TemplateUtils.DeserializeMetaFromContainer(FullName);
            }
            else
            {
                deserializedTemplate = TemplateUtils.DeserializeMeta(FullName);
            }

            // ProjectVersionStr goes through parsing, and ChildrenTypeIds recomputes Type.
            ProfileName = deserializedTemplate.ProfileName;
            ProjectVersionStr = deserializedTemplate.ProjectVersionStr;
            Description = deserializedTemplate.Description;
            Tooltip = deserializedTemplate.Tooltip;
            FileFormat = deserializedTemplate.FileFormat;
            ChildrenTypeIds = deserializedTemplate.ChildrenTypeIds;
            IsProtected = deserializedTemplate.IsProtected;
        }

        /// <summary>
        /// Depends on FileFormat already matching the file, for example after DeserializeMeta; it
        /// decides whether a password is fetched.
        /// </summary>
        public void LoadChildren()
        {
            Template deserializedTemplate;
            if (TemplateUtils.IsContainerTemplate(FullName))
            {
                // An exact ExternalData format marks an unencrypted container, so both the read
                // and the loader use a null password.
                if (FileFormat == TemplateFileFormat.ExternalData)
                {
                    deserializedTemplate = TemplateUtils.DeserializeTemplateFromProtected(FullName, null);
                    //create a loader without a password
                    deserializedTemplate.ExternalFileContent = new ZipFileExternalTemplateDataLoader(FullName, null);
                }
                else
                {
                    // Every other container format is opened with the token from the component
                    // token service as its password.
                    string password = Locator.Current.GetInstance<IComponentTokenService>().GetToken();
                    deserializedTemplate = TemplateUtils.DeserializeTemplateFromProtected(FullName, password);
                    // The loader is attached only when the format carries the ExternalData flag.
                    if (FileFormat.HasFlag(TemplateFileFormat.ExternalData))
                    {
                        //create a loader with the password
                        deserializedTemplate.ExternalFileContent = new ZipFileExternalTemplateDataLoader(FullName, password);
                    }
                }
            }
            else
            {
                deserializedTemplate = TemplateUtils.DeserializeTemplate(FullName);
            }
            // This assignment also refreshes ChildrenTypeIds and Type. The next line replaces
            // ExternalFileContent even when the loaded template has none.
            ChildrenAsJson = deserializedTemplate.ChildrenAsJson;
            ExternalFileContent = deserializedTemplate.ExternalFileContent;
        }

        public void Serialize()
        {
            // With no password and no forced protection, the format is ExternalData when external
            // content is present and Simple otherwise.
            FileFormat = GetTemplateFileFormat(null, false);
            switch (FileFormat)
            {
                case TemplateFileFormat.Simple:
                    // A Simple template is written as a plain file straight to FullName; anything
                    // else becomes an unencrypted zip container.
                    using (var fileStream = OpenTemplateFileForSave())
                    {
                        TemplateUtils.Serialize(this, fileStream);
                    }
                    break;
                default:
                    SerializeContainer(null);
                    break;
            }
        }

        /// <summary>
        /// Creates the target folder first and raises a failure as an exception. File.Create
        /// overwrites any existing file; the caller disposes the stream.
        /// </summary>
        private Stream OpenTemplateFileForSave()
        {
            var file = new FileInfo(FullName);
            FileHelper.SafeCreateFolder(file.DirectoryName, out string failureDetails);

            if (!string.IsNullOrWhiteSpace(failureDetails))
            {
                throw new Exception("Could not save template. " + failureDetails);
            }

            return File.Create(file.FullName);
        }

        public void SerializeProtected(string password)
        {
            // Forcing the check means the recorded format is a password variant whatever value the
            // password has.
            FileFormat = GetTemplateFileFormat(password, true);
            SerializeContainer(password);
        }

        public void SerializeContainer(string password)
        {
            var fileInfo = new FileInfo(FullName);

            // The archive is built in a temp folder and moved into place only after a full save.
            // The external data may be read from the file at FullName itself, so that file must
            // stay until Save completes.
            DirectoryInfo tempFolder = Cognex.Designer.Utils.IO.FileHelper.CreateTempFolder();
            string tempTemplateFile = Path.Combine(tempFolder.FullName, fileInfo.Name);

            // Use the zip file for both library & password protected templates
            var outputFile = new ZipFile(tempTemplateFile, Encoding.UTF8);
            // A blank or whitespace password produces an unencrypted archive; otherwise WinZip
            // AES-256 is used.
            outputFile.Password = string.IsNullOrWhiteSpace(password) ? null : password;
            outputFile.Encryption = string.IsNullOrWhiteSpace(password) ? EncryptionAlgorithm.None : EncryptionAlgorithm.WinZipAes256;

            //write the template template.cdt into template.cdtx
            using (var serializedTemplateStream = new StringWriter())
            {
                TemplateUtils.Serialize(this, serializedTemplateStream);
                // The full serialized template is stored as an entry named after the template,
                // without an extension.
                outputFile.AddEntry(Name, serializedTemplateStream.ToString(), System.Text.Encoding.UTF8);
            }

            //store the template meta data as the archive comment
            using (var serializedMetaDataStream = new StringWriter())
            {
                TemplateUtils.SerializeMetaData(this, serializedMetaDataStream);
                // The metadata is stored separately, as the archive comment.
                outputFile.Comment = serializedMetaDataStream.ToString();
            }

            //shuffle external file entries from original to new file archive
            //skip this for simple templates because there will not be any external file loader object
            //until the files are loaded.
            if (ExternalFileContent != null)
            {
                // External entries are copied under the "files/" prefix. Their streams stay open
                // until Save, because stream entries are read only when the archive is saved. The
                // finally block then closes them even if Save throws.
                using (var externalData = ExternalFileContent.LoadExternalData())
                {
                    var streams = new List<Stream>();
                    try
                    {
                        foreach (var entry in externalData.GetEntries())
                        {
                            Stream fileContent = entry.OpenStream();
                            outputFile.AddEntry($"{ExternalFilesSubFolder}/{entry.Name}", fileContent);
                            streams.Add(fileContent);
                        }
                        outputFile.Save();
                    }
                    finally
                    {
                        foreach (var fileStream in streams)
                        {
                            fileStream.Dispose();
                        }
                    }
                }
            }
            else
            {
                outputFile.Save();
            }

            //create target folder
            FileHelper.SafeCreateFolder(fileInfo.DirectoryName, out string failureDetails);

            if (!string.IsNullOrWhiteSpace(failureDetails))
            {
                // The temp output is removed before the exception is raised, leaving the existing
                // target untouched.
                Cognex.Designer.Utils.IO.FileHelper.DeleteTempFolder(tempTemplateFile);
                throw new Exception("Could not save template. " + failureDetails);
            }

            // File.Move throws if the destination exists, so the old file is deleted first.
            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }

            //move from [temp] to target file location
            File.Move(tempTemplateFile, FullName);

            Cognex.Designer.Utils.IO.FileHelper.DeleteTempFolder(tempTemplateFile);
        }

        /// <summary>
        /// Cases: with a password or forced protection, the result is ExternalDataAndPassword if
        /// external content exists and Password otherwise. Without either, it is ExternalData or
        /// Simple.
        /// </summary>
        private TemplateFileFormat GetTemplateFileFormat(string password, bool ensureAfterwards)
        {
            if (password != null || ensureAfterwards)
            {
                return ExternalFileContent != null
                    ? TemplateFileFormat.ExternalDataAndPassword
                    : TemplateFileFormat.Password;
            }
            return ExternalFileContent != null
                ? TemplateFileFormat.ExternalData
                : TemplateFileFormat.Simple;
        }

        /// <summary>
        /// Any error in CalculateType is logged and Type becomes Invalid, so setting children never
        /// throws from this step.
        /// </summary>
        private void RecalculateTemplateType()
        {
            try
            {
                Type = TemplateUtils.CalculateType(ChildrenTypeIds);
            }
            catch(Exception e)
            {
                _Logger.ErrorException("Error determining template type for template: " + FullName, e);
                Type = TemplateType.Invalid;
            }
        }

        public override string ToString()
        {
            return string.Format("Folder Path: {0}, Name: {1}", FolderPath, Name);
        }

        public string GetDataAsJson()
        {
            // Doubled braces produce literal braces, giving for example {"guid":
            // "<FullNameBase64>", "type": "Simple" }. A null FullNameBase64 yields an empty guid.
            return string.Format("{{\"guid\": \"{0}\", \"type\": \"{1}\" }}", FullNameBase64, Type);
        }
    }
}
