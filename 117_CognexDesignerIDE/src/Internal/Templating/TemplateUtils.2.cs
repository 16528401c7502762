/*
 * Reads, writes and imports templates, which come either as plain JSON files or as zip containers.
 * A plain file holds a JSON array of a metadata object followed by the full template, and the
 * stream readers fall back to ObjectSerialization when that array layout is missing. Containers
 * keep their metadata JSON in the archive comment and the template data in an entry, optionally
 * password-protected. Import is delegated to an action that must be set through
 * RegisterImportFunction before DefaultImport or DefaultNodeImport is called. The remaining
 * helpers decide drag effects, conflict resolution and import dialogs from template types.
 */
using Cognex.Designer.UI.Utils;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Properties;
using System.IO;
using System.Text;
using Cognex.Designer.Serialization.Json;


namespace Cognex.Designer.IDE.Internal.Templating
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Holds only static members, so it is used through the type name and its single piece of
    /// state, the import action, is shared process-wide.
    /// </summary>
    public abstract class TemplateUtils
    {
        /// <summary>
        /// Stays null until RegisterImportFunction runs; a later registration replaces the earlier
        /// one.
        /// </summary>
        private static Action<IProjectComponentContainer, Template[]> _importAction;

        /// <summary>
        /// Every child type of every template must be allowed by the container, otherwise the
        /// result is false; an empty template sequence yields true.
        /// </summary>
        public static bool CanImport(IProjectComponentContainer container, IEnumerable<Template> templates)
        {
            foreach (Template template in templates)
            {
                foreach (string childrenTypeId in template.ChildrenTypeIds)
                {
                    if (!container.CanContain(SystemTypeResolver.TypeFromName(childrenTypeId), null))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each ID is validated and resolved, duplicate template types are removed, and the result
        /// is chosen from what remains. For example, [A, A] reduces to [A] and returns A, even when
        /// A is Invalid. Two distinct valid types return Complex, any mix containing Invalid
        /// returns Invalid, and an empty input returns Invalid.
        /// </summary>
        public static TemplateType CalculateType(IEnumerable<string> exportTypeIds)
        {
            if (exportTypeIds == null) throw new ArgumentNullException("exportTypeIds");

            List<TemplateType> templateTypes = new List<TemplateType>();
            foreach (string typeID in exportTypeIds)
            {
                if (!SystemTypeResolver.IsValidType(typeID))
                    throw new Exception("Invalid exportType id " + typeID);
                Type type = SystemTypeResolver.TypeFromName(typeID);
                if (type == null)
                    throw new Exception("Invalid exportType " + typeID);
                TemplateType templateType = TemplateRegister.GetTemplateType(type);
                templateTypes.Add(templateType);
            }
            templateTypes = templateTypes.Distinct().ToList();

            int countOfTypes = templateTypes.Count;
            if (countOfTypes == 1)
                return templateTypes.First();
            if ((countOfTypes == 0 || templateTypes.Any(tt => tt == TemplateType.Invalid)))
                return TemplateType.Invalid;

            return TemplateType.Complex;
        }

        /// <summary>
        /// The children array is assigned as given; with no arguments, the params array is empty.
        /// </summary>
        public static Template Create(string name, params ProjectContent[] dataStates)
        {
            return new Template(name)
            {
                Children = dataStates
            };
        }

        /// <summary>
        /// The name stored in the data is replaced with the file name without its extension.
        /// </summary>
        public static Template DeserializeTemplate(string fullName)
        {
            FileInfo fileInfo = new FileInfo(fullName);
            using (FileStream fileStream = fileInfo.OpenRead())
            {
                Template template = DeserializeTemplate(fileStream);
                template.Name = Path.GetFileNameWithoutExtension(fileInfo.Name);
                return template;
            }
        }

        /// <summary>
        /// A null password opens the archive without decryption. The result is named after the
        /// archive file and flagged as protected.
        /// </summary>
        public static Template DeserializeTemplateFromProtected(string fullName, string password = null)
        {
            using (ZipFile zipFile = new ZipFile(fullName))
            {
                zipFile.Password = password;

                string filenameWithoutExtension = Path.GetFileNameWithoutExtension(fullName);

                // The data entry is looked up by the archive's own file name without extension;
                // failing that, the first entry outside the external files folder is used.
                ZipEntry entry = zipFile[filenameWithoutExtension];
                if (entry == null)
                    entry = zipFile.Entries.FirstOrDefault(e => !e.FileName.Contains(Template.ExternalFilesSubFolder));

                if (entry == null)
                    throw new ArgumentException("Missing data file in template file.");

                using (var crcStream = entry.OpenReader())
                {
                    var template = DeserializeTemplate(crcStream);
                    template.Name = filenameWithoutExtension;
                    template.IsProtected = true;
                    return template;
                }
            }
        }

        /// <summary>
        /// The format is forced to Simple because this path reads a plain, non-container file.
        /// </summary>
        public static Template DeserializeMeta(string fullName)
        {
            FileInfo fileInfo = new FileInfo(fullName);
            using (FileStream fileStream = fileInfo.OpenRead())
            {
                Template template = DeserializeMeta(fileStream);
                template.Name = Path.GetFileNameWithoutExtension(fileInfo.Name);
                template.FileFormat = TemplateFileFormat.Simple;
                return template;
            }
        }

		/// <summary>
		/// The metadata JSON is taken from the zip archive comment. If that comment does not start
		/// with a JSON object, null is returned.
		/// </summary>
		public static Template DeserializeMetaFromContainer(string fullName)
		{
			using (var zf = new ZipFile(fullName, Encoding.UTF8))
			{
				var ms = new MemoryStream(Encoding.UTF8.GetBytes(zf.Comment));
				try
				{
					JsonReader jsonReader = new JsonTextReader(new StreamReader(ms, Encoding.UTF8));
					var serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);
					try
					{
						Template template = null;
						jsonReader.Read();
						if (jsonReader.TokenType == JsonToken.StartObject)
						{
							template = ReadTemplateMeta(serializer, jsonReader);
							template.Name = Path.GetFileNameWithoutExtension(fullName);
							// Both branches mark the template protected: a container whose metadata
							// names no format (Simple, as older protected containers carry it) and
							// any format carrying the Password flag are each treated as a
							// protected container.
							if (template.FileFormat == TemplateFileFormat.Simple)
							{
								template.IsProtected = true;
							}
							else if (template.FileFormat.HasFlag(TemplateFileFormat.Password))
							{
								template.IsProtected = true;
							}
						}
						return template;
					}
					finally
					{
						if (jsonReader != null) ((IDisposable)jsonReader).Dispose();
					}
				}
				finally
				{
					if (ms != null) ((IDisposable)ms).Dispose();
				}
			}
		}

		/// <summary>
		/// The reader leaves the stream open, so the fallback can rewind and read it again. The
		/// stream must therefore be seekable.
		/// </summary>
		public static Template DeserializeMeta(Stream stream)
        {
            Template template = null;
            JsonReader jsonReader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8));
            JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);
            try
            {
                // Keeps the stream open when the reader is disposed in the finally block, which
                // the fallback read depends on.
                jsonReader.CloseInput = false;
                jsonReader.Read();
                // Only the [metadata, template] array layout is read here; any other first token
                // leaves template null and triggers the fallback.
                if (jsonReader.TokenType == JsonToken.StartArray)
                {
                    jsonReader.Read();
                    if (jsonReader.TokenType == JsonToken.StartObject)
                        template = ReadTemplateMeta(serializer, jsonReader);
                }
            }
            finally
            {
                if (jsonReader != null) ((IDisposable)jsonReader).Dispose();
            }
            // using ここまで

            if (template == null)
                template = ReadTemplateMeta(stream);
            return template;
        }

        /// <summary>
        /// Reads the array layout written by Serialize: the leading metadata object is skipped and
        /// the following token populates the template. Any other layout rewinds and goes through
        /// ObjectSerialization.
        /// </summary>
        public static Template DeserializeTemplate(Stream stream)
        {
            Template template = null;
            var serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

            JsonReader jsonReader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8));
            try
            {
                jsonReader.CloseInput = false;
                jsonReader.Read();
                if (jsonReader.TokenType == JsonToken.StartArray)
                {
                    jsonReader.Read();
                    if (jsonReader.TokenType == JsonToken.StartObject)
                    {
                        // Skip moves to the metadata object's closing brace, and the next Read
                        // lands on the template object that Populate fills.
                        jsonReader.Skip();
                        jsonReader.Read();
                    }
                    template = new Template();
                    serializer.Populate(jsonReader, template);
                }
            }
            finally
            {
                if (jsonReader != null) ((IDisposable)jsonReader).Dispose();
            }
            // using ここまで

            if (template != null) return template;

            stream.Seek(0, SeekOrigin.Begin);
            template = Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Deserialize<Template>(stream);
            return template;
        }

        /// <summary>
        /// Only attributes declared directly on the container's runtime type count, since
        /// inheritance is off. The first one found decides; without one, the result is Stop.
        /// </summary>
        public static ConflictResolution GetDefaultConflictResolution(IProjectComponentContainer container)
        {
            object[] customAttributes = container.GetType().GetCustomAttributes(typeof(AutoImportAttribute), false);
            if (customAttributes.Any())
                return ((AutoImportAttribute)customAttributes.First()).ConflictResolution;
            return ConflictResolution.Stop;
        }

        /// <summary>
        /// Every node must hold a non-Invalid template and the target must accept all their child
        /// types. An empty list passes both checks and yields Copy.
        /// </summary>
        public static DragDropEffects GetDragEffect(List<IBaseNode> nodeList, IProjectComponentContainer target)
        {
            if (!nodeList.All(n => (n.Subject is Template) && ((Template)n.Subject).Type != TemplateType.Invalid))
                return DragDropEffects.None;

            IEnumerable<Template> templates = nodeList.Select(n => n.Subject as Template);
            if (CanImport(target, templates))
                return DragDropEffects.Copy;

            return DragDropEffects.None;
        }

        public static void DefaultImport(IProjectComponentContainer target, params Template[] templates)
        {
            _importAction(target, templates);
        }

        /// <summary>
        /// Subjects that are not templates are dropped without notice, so the import action may
        /// receive fewer templates than there were nodes, or none.
        /// </summary>
        public static void DefaultNodeImport(IProjectComponentContainer target, IEnumerable<IBaseNode> nodes)
        {
            Template[] templates = nodes.Select(n => n.Subject).OfType<Template>().ToArray();
            DefaultImport(target, templates);
        }

        public static void RegisterImportFunction(Action<IProjectComponentContainer, Template[]> importAction)
        {
            _importAction = importAction;
        }

        public static void ShowImportErrorDialog(params ErrorItem[] errors)
        {
            // Select wraps the array as a plain sequence so that the IEnumerable overload is
            // chosen; passing the array directly would bind back to this overload and recurse.
            ShowImportErrorDialog(errors.Select(e => e));
        }

        public static void ShowImportErrorDialog(IEnumerable<ErrorItem> errors)
        {
            ErrorListWindow window = new ErrorListWindow
            {
                Title = Resources.ImportErrors,
                ErrorMessage = Resources.OneOrMoreErrorsOccurredDuringTheImportProcess,
                Collection = errors,
                ButtonsToUse = ErrorDialogButtons.Ok
            };
            WindowManager.ShowCenteredDialog(window);
        }

        /// <summary>
        /// Each warning goes on its own line, followed by the confirmation question; the caller
        /// acts on the returned button.
        /// </summary>
        public static MessageBoxResult ShowImportWarningDialog(List<string> warnings)
        {
            string caption = Resources.Warning;

            return MessageBoxHelper.ShowWarningQuestion(string.Join(Environment.NewLine, warnings) +
                                                        Environment.NewLine + Resources.AreYouSureYouWantToProceed, caption);
        }

        /// <summary>
        /// The StreamWriter is not disposed here; disposing the JSON writer in the other overload
        /// closes it by default, together with the stream.
        /// </summary>
        public static void Serialize(Template template, Stream stream)
        {
            Serialize(template,new StreamWriter(stream, Encoding.UTF8));
        }

        /// <summary>
        /// Writes the two-element array [metadata, template] that DeserializeMeta and
        /// DeserializeTemplate expect. Disposing the JSON writer in the finally block flushes and,
        /// by default, closes the given text writer.
        /// </summary>
        public static void Serialize(Template template, TextWriter textWriter)
        {
            JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);
            JsonTextWriter jsonWriter = new JsonTextWriter(textWriter);
            try
            {
                jsonWriter.WriteStartArray();
                TemplateMetaData meta = new TemplateMetaData(template);
                serializer.Serialize(jsonWriter, meta, typeof(TemplateMetaData));
                serializer.Serialize(jsonWriter, template, typeof(Template));
                jsonWriter.WriteEndArray();
            }
            finally
            {
                if (jsonWriter != null) ((IDisposable)jsonWriter).Dispose();
            }
            // using ここまで
        }

        /// <summary>
        /// Writes the bare metadata object without an enclosing array, which is the shape
        /// DeserializeMetaFromContainer expects in an archive comment.
        /// </summary>
        public static void SerializeMetaData(Template template, TextWriter textWriter)
        {
            var serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

            JsonTextWriter jsonWriter = new JsonTextWriter(textWriter);
            try
            {
                TemplateMetaData meta = new TemplateMetaData(template);
                serializer.Serialize(jsonWriter, meta, typeof(TemplateMetaData));
            }
            finally
            {
                if ((IDisposable)jsonWriter != null) ((IDisposable)jsonWriter).Dispose();
            }
            // using ここまで
        }

        /// <summary>
        /// Any exception from the zip check, such as an unreadable path, is reported as not being a
        /// container.
        /// </summary>
        public static bool IsContainerTemplate(string path)
        {
            try
            {
                return Ionic.Zip.ZipFile.CheckZip(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

		/// <summary>
		/// Fallback for data that is not in the array layout: the stream is rewound and the whole
		/// object is deserialized. Fixed profile and version strings are filled in when no profile
		/// name is present.
		/// </summary>
		private static Template ReadTemplateMeta(Stream stream)
        {
            stream.Seek(0L, SeekOrigin.Begin);
            Template template = Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Deserialize<Template>(stream);
            if (template.ProfileName == null)
            {
                template.ProfileName = "A32CC = 22508";
                template.ProjectVersionStr = "22451" + "22457";
            }
            template.ChildrenTypeIds = template.ChildrenTypeIds;
            return template;
        }

		/// <summary>
		/// Copies metadata fields onto a new template. When the metadata lists no children, the
		/// template's child type IDs stay at their default.
		/// </summary>
		private static Template ReadTemplateMeta(JsonSerializer serializer, JsonReader reader)
        {
            var meta = new TemplateMetaData();
            serializer.Populate(reader, meta);
            var template = new Template();

            template.ProfileName = meta.ApplicationType;
            template.ProjectVersionStr = meta.ApplicationVersion;
            template.FileFormat = meta.Format;
            template.Description = meta.Description;
            template.Tooltip = meta.ToolTip;
            if (meta.ChildrenMetaData != null)
            {
                template.ChildrenTypeIds = meta.ChildrenMetaData.Select(c => c.ContentTypeId).ToArray();
            }
            return template;
        }
    }
}
