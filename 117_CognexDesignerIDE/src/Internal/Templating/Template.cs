/*
 * Represents a saved template: a set of project content items kept as JSON objects, plus metadata
 * such as description, tooltip, version, profile and plugins. Setting ChildrenAsJson derives
 * ChildrenTypeIds from each item's "ContentTypeId", and that assignment recomputes Type through
 * TemplateUtils.CalculateType. FullName is built from LibraryPath, FolderPath and Name, and the
 * load, metadata and save methods all read or write that path, so those three properties must be
 * set first. Saving writes either a plain file or a password-protected zip, which is built in a
 * temp folder and then copied over the target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Controls.Dashboard.DockablePanel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Serialization.Json;
using Cognex.ServiceLocator;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cognex.Designer.Utils.IO.SharpZip;

namespace Cognex.Designer.IDE.Internal.Templating
{
    [DataContract(Name = "Template")]
    public class Template : NotifyObject, ISupportComDragDrop
    {
        /// <summary>
        /// Template file extension.
        /// </summary>
        public const string FileExtension = ".cdtx";
        /// <summary>
        /// Template file extension for older versions, maintained for compatibility.
        /// </summary>
        public const string LegacyFileExtension = ".cdt";
    
        private static readonly ILogger _log = LogManager.GetLogger(typeof(Template));
        private string _folderPath;
        private string _libraryPath;
        private string _name;
        private TemplateType _type;
        private string _tooltip;
        private JObject[] _plugins;
        private string _description;
        private JObject[] _childrenAsJson;
        private string[] _childrenTypeIds;
        /// <summary>
        /// Shared by all templates and created on first use through JsonSerializerForChildren.
        /// </summary>
        private static JsonSerializer _template_json_serializer_for_children;
        /// <summary>
        /// Stays null until DefaultTemplateFolder is first read; after that it caches the resolved
        /// path for the process.
        /// </summary>
        private static string _defaultTemplateFolder = null;
        private string _profileName;

        public IEnumerable<ProjectContent> Children
        {
            // The Select is lazy, so each enumeration deserializes the JSON again and yields new
            // ProjectContent instances. The property returns null when no children are loaded.
            get { return ChildrenAsJson?.Select(jobj => jobj.ToObject<ProjectContent>(Template.JsonSerializerForChildren)); }
            set
            {
                // Assigning through ChildrenAsJson also refreshes ChildrenTypeIds and Type;
                // assigning null clears all three.
                ChildrenAsJson = value?.Select(v => JObject.FromObject(v, Template.JsonSerializerForChildren)).ToArray();
                this.OnPropertyChanged(() => this.Children);
            }
        }
        [DataMember()]

        public JObject[] ChildrenAsJson
        {
            get { return _childrenAsJson; }
            set
            {
                _childrenAsJson = value;
                if(value == null)
                {
                    ChildrenTypeIds = null;
                    return;
                }
                // A child without a "ContentTypeId" property gives a null entry. For example, two
                // children with IDs "A" and "B" give ["A","B"], in the same order as the children.
                ChildrenTypeIds = _childrenAsJson.Length == 0 ? new string[0] : _childrenAsJson.Select(jo => (string)jo["ContentTypeId"]).ToArray();
            }
        }

        public string[] ChildrenTypeIds
        {
            get { return _childrenTypeIds; }
            set
            {
                _childrenTypeIds= value;
                // Every assignment, null included, recomputes Type.
                this.CalculateTemplateType();
            }
        }

        public static string DefaultTemplateFolder
        {
            get
            {
                if (_defaultTemplateFolder != null)
                    return _defaultTemplateFolder;
                // The path is cached before the folder is created, so a failed creation is only
                // logged. The same path is still returned on later reads.
                _defaultTemplateFolder = Path.Combine(Locator.Current.GetInstance<IApplicationFolders>().
                    GetPublicUserDataFolder(), @"Templates");
                string message;
                FileHelper.SafeCreateFolder(_defaultTemplateFolder, out message);
                if (!string.IsNullOrEmpty(message))
                    _log.Warn("Failed to create default template folder: " + _defaultTemplateFolder + ". error: " + message);
                return _defaultTemplateFolder;
            }
        }

        [DataMember()]
        public string Description
        {
            get { return _description; }
            set
            { 
                _description = value;
                this.OnPropertyChanged(() => this.Description);
            }
        }

        public string FolderPath
        {
            get { return _folderPath; }
            set
            {
                // Leading and trailing separators are stripped because Path.Combine drops earlier
                // segments when a later one starts with a separator. For example, "\Vision\"
                // becomes "Vision".
                _folderPath = value?.Trim(new[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar });
                this.OnPropertyChanged(() => this.FolderPath);
                this.OnPropertyChanged(() => FullName);
            }
        }

        public string FullName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LibraryPath))
                {
                    return null;
                }

                // An empty FolderPath is allowed because Path.Combine ignores it. For example,
                // LibraryPath "C:\T", FolderPath "Cams" and Name "Grab" give
                // "C:\T\Cams\Grab.cdtx". The path always uses the current extension, never the
                // legacy one.
                return FolderPath == null || string.IsNullOrWhiteSpace(Name) ? null : Path.Combine(LibraryPath, FolderPath, Name + FileExtension);
            }
        }

        public string LibraryPath
        {
            get { return _libraryPath; }
            set
            {
                _libraryPath = value; 
                this.OnPropertyChanged(() => this.LibraryPath);
                this.OnPropertyChanged(() => this.FullName);
            }
        }


        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.OnPropertyChanged(()=> this.Name);
                this.OnPropertyChanged(() => this.FullName);
            }
        }

        /// <summary>
        /// indicate the version of the Designer that was used to save this template
        /// </summary>
        [DataMember()]
        public string ProjectVersionStr
        {
            get { return ProjectVersion == null ? null : ProjectVersion.ToString(); }
            set
            {
                // A null or unparsable string sets ProjectVersion to null, so the getter then
                // returns null.
                var newVal = Version.TryParse(value, out var res) ? res : null;
                ProjectVersion = newVal;
                OnPropertyChanged("ProjectVersionStr");
            }
        }        

        /// <summary>
        /// Profile which the template was saved in.
        /// </summary>
        [DataMember()]
        public string ProfileName
        {
            get { return _profileName; }
            // Unlike the other properties, this setter raises no change notification.
            set {_profileName = value;}
        }

        [DataMember()]
        public JObject[] Plugins
        {
            get
            {
                return this._plugins;
            }
            set
            {
                this._plugins = value;
                this.OnPropertyChanged(() => this.Plugins);
            }
        }

        [DataMember()]
        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; 
                this.OnPropertyChanged(()=> this.Tooltip);
            }
        }

        public TemplateType Type
        {
            get { return _type; }
            // Only CalculateTemplateType assigns this, so Type always follows ChildrenTypeIds.
            private set { _type = value; this.OnPropertyChanged(() => this.Type); }
        }

        public bool IsProtected { get; internal set; }


        public void ClearChildren()
        {
            // Writes the backing field directly, so ChildrenTypeIds and Type keep their values.
            // The template keeps its type while its children are unloaded.
            this._childrenAsJson = null;
            OnPropertyChanged(() => Children);
            OnPropertyChanged(() => ChildrenAsJson);
        }

        public void LoadChildren()
        {
            Template t;

            // Protected files are read with a token from the service locator. Only the children
            // are copied back, and the ChildrenAsJson setter then refreshes the type IDs and Type.
            if (TemplateUtils.IsProtectedTemplate(FullName))
            {
                var token = Locator.Current.GetInstance<IComponentTokenService>().GetToken();
                t = TemplateUtils.DeserializeTemplateFromProtected(FullName, token);
            }
            else
            {
                t = TemplateUtils.DeserializeTemplate(FullName);
            }

            ChildrenAsJson = t.ChildrenAsJson;
        }

        public void DeserializeMeta()
        {
            Template t;

            if (TemplateUtils.IsProtectedTemplate(FullName))
            {
                // Reads metadata only; the protected variant needs no token. Name, the paths and
                // Plugins on this instance are left as they are.
                t = (Template)TemplateUtils.DeserializeMetaFromProtected(FullName);
            }
            else
            {
                t = (Template)TemplateUtils.DeserializeMeta(FullName);
            }

            this.ProjectVersionStr = t.ProjectVersionStr;
            // Set directly rather than through ChildrenAsJson, so loaded children stay untouched
            // while Type is recalculated.
            this.ChildrenTypeIds = (string[])t.ChildrenTypeIds;
            this.Description = t.Description;
            this.Tooltip = t.Tooltip;
            this.IsProtected = t.IsProtected;
            this.ProfileName = t.ProfileName;
        }

        public void Serialize()
        {
            // Needs a non-null FullName, because FileInfo throws on null. The folder check comes
            // first, so a failure throws before File.Create truncates an existing file.
            var fi = new FileInfo(FullName);
            FileHelper.SafeCreateFolder(fi.DirectoryName, out var message);
            if (!string.IsNullOrWhiteSpace(message))
                throw new Exception("Failed to create template folder. Error: " + message);

            using (var ds = File.Create(fi.FullName))
            {
                TemplateUtils.Serialize(this, ds);
            }
        }

        public void SerializeProtected(string password)
        {
            var fi = new FileInfo(FullName);
            // Create temp folder to get temp zip path
            var tempPath = Path.Combine(FileHelper.CreateTempFolder().FullName, fi.Name);

            using (StringWriter writerData = new StringWriter())
            {
                using (StringWriter writerMetadata = new StringWriter())
                {
                    // The single zip entry, named after Name, holds the full serialized template
                    // as UTF-8 text.
                    TemplateUtils.Serialize(this, writerData);

                    ByteEntry data = new ByteEntry()
                    {
                        Content = Encoding.UTF8.GetBytes(writerData.ToString()),
                        Name = this.Name
                    };
                    ByteEntry[] entries = new ByteEntry[] { data };

                    // Metadata is passed to the zip as its own string, apart from the
                    // password-protected entry.
                    TemplateUtils.SerializeMetaData(this, writerMetadata);
                    // Create temporary zip file
                    ZipHelper.CreateZipFromBytesEntries(tempPath, entries, writerMetadata.ToString(), password);
                }
            }

            // The zip is built before the target folder is checked, so on failure the temp copy is
            // removed before the exception is thrown.
            FileHelper.SafeCreateFolder(fi.DirectoryName, out var message);
            if (!string.IsNullOrWhiteSpace(message))
            {
                FileHelper.DeleteTempFolder(tempPath);
                throw new Exception("Failed to create template folder. Error: " + message);
            }

            // Overwrite is set, so saving replaces an existing template at FullName.
            File.Copy(tempPath, FullName, true);
            FileHelper.DeleteTempFolder(tempPath);
        }

        public override string ToString()
        {
            // Always uses a backslash separator; a null FolderPath gives "\Name".
            return string.Format("{0}\\{1}", FolderPath, Name);
        }

        private void CalculateTemplateType()
        {
            try
            {
                // Any exception from CalculateType marks the template Invalid instead of
                // propagating. The log message can show an empty name when FullName is still null.
                Type = TemplateUtils.CalculateType(ChildrenTypeIds);
            }
            catch (Exception ex)
            {
                _log.ErrorException("Failed to calculate type on template: " + this.FullName, ex);
                Type = TemplateType.Invalid;
            }
        }

        public string GetDataAsJson()
        {
            // The doubled braces are literal braces, and backslashes are doubled to form valid
            // JSON string escapes. For example, "C:\T\a.cdtx" becomes "C:\\T\\a.cdtx". FullName
            // must be set before this is called.
            return string.Format("{{ids: [\"{0}\"], TemplateType: \"{1}\"}}",
                FullName.Replace(@"\", @"\\"), Type);
        }

        /// <summary>
        /// Uses the default JSON settings so the children round-trip the same way in both
        /// directions of Children.
        /// </summary>
        private static JsonSerializer JsonSerializerForChildren =>
            _template_json_serializer_for_children ?? (_template_json_serializer_for_children =
                JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings));

        private Version ProjectVersion { get; set; }
    }

    /// <summary>
    /// Holds only the same "ContentTypeId" key that ChildrenAsJson reads from each child.
    /// </summary>
    [DataContract(Name = "TemplateChildMetaData")]
    public class TemplateChildMetaData
    {
        [DataMember()]
        public string ContentTypeId { get; set; }
    }
}
