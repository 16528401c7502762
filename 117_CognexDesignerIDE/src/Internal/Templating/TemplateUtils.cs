namespace Cognex.Designer.IDE.Internal.Templating
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Properties;
    using Cognex.Designer.Serialization.Json;
    using Cognex.Designer.Themes;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.IO;
    using ICSharpCode.SharpZipLib.Zip;
    using Newtonsoft.Json;

    /// <summary>
    /// Collection of utility functions concerning templates.
    /// </summary>
    public abstract class TemplateUtils
    {
        private static Action<IProjectComponentContainer, Template[]> importFunction;

        /// <summary>
        /// Checks whether the templates can be imported into the given data container.
        /// </summary>
        /// <param name="container">The data container to check.</param>
        /// <param name="templates">The templates to check for import.</param>
        /// <returns>A boolean value indicating whether the templates can be imported into the given data container.</returns>
        public static bool CanImport(IProjectComponentContainer container, IEnumerable<Template> templates)
        {
            foreach (var template in templates)
            {
                foreach (var type in template.ChildrenTypeIds)
                {
                    if (!container.CanContain(SystemTypeResolver.TypeFromName(type), (ProjectContent)null))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Calculates the type of the given enumeration of type ids.
        /// </summary>
        /// <param name="exportTypeIds">The type ids to calculate the template type from.</param>
        /// <returns>The calculated template type.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the argument is null.</exception>
        public static TemplateType CalculateType(IEnumerable<string> exportTypeIds)
        {
            string message;
            if (exportTypeIds == null)
            {
                throw new ArgumentNullException("exportTypeIds");
            }
            else
            {
                List<TemplateType> list = new List<TemplateType>();
                foreach (string str in exportTypeIds)
                {
                    if (!SystemTypeResolver.IsValidType(str))
                    {
                        message = Resources.TypeIdCanNotBeResolved + str;
                        throw new Exception(message);
                    }
                    Type type = SystemTypeResolver.TypeFromName(str);
                    if (type == null)
                    {
                        message = Resources.TypeIdCanNotBeFound + str;
                        throw new Exception(message);
                    }
                    TemplateType templateType = TemplateRegister.GetTemplateType(type);
                    list.Add(templateType);
                }
                list = list.Distinct().ToList<TemplateType>();
                switch (list.Count)
                {
                    case 0:
                        return TemplateType.Invalid;
                    case 1:
                        return list.First<TemplateType>();
                    default:
                        {
                            if (list.Any<TemplateType>(tt => (tt == TemplateType.Invalid)))
                            {
                                return TemplateType.Invalid;
                            }
                            else
                            {
                                return TemplateType.Complex;
                            }
                        }
                }
            }
        }

        /// <summary>
        /// This function creates an instance of the Template class with the given name requires at least one data object for import.
        /// </summary>
        /// <remarks>
        /// This is useful when templates are generated in code without deserialization.
        /// </remarks>
        /// <param name="name">The name of the returned template.</param>
        /// <param name="dataStates">The data of the template.</param>
        /// <returns>The created instance.</returns>
        public static Template Create(string name, params ProjectContent[] dataStates)
        {
            return new Template(name) { Children = dataStates };
        }

        /// <summary>
        /// This function is used for de-serialization of the json format.
        /// </summary>
        /// <param name="fullName">The path to the file to de-serialize.</param>
        /// <returns>The de-serialized template.</returns>
        public static Template DeserializeTemplate(string fullName)
        {
            var fi = new FileInfo(fullName);
            using (FileStream stream = fi.OpenRead())
            {
                var template = DeserializeTemplate(stream);
                template.Name = Path.GetFileNameWithoutExtension(fi.Name);
                return template;
            }
        }

        /// <summary>
        /// This function is used for de-serialization of a password protected json format.
        /// </summary>
        /// <param name="fullName">The path to the file to de-serialize.</param>
        /// <param name="password">The password to decrypt the zip container.</param>
        /// <returns>The de-serialized template.</returns>
        public static Template DeserializeTemplateFromProtected(string fullName, string password = null)
        {
            using (var zip = ZipHelper.GetZip(fullName, password))
            {
                string templateName = Path.GetFileNameWithoutExtension(fullName);
                var entry = zip.GetEntry(templateName);
                if (entry == null)
                {
                    throw new FileNotFoundException(Resources.ExportedTemplateEntryNotFound, templateName);
                }

                using (var stream = zip.GetInputStream(entry))
                {
                    //Because the owner encrypted and compressed template
                    //So set template as protected ready to export.
                    var template = DeserializeTemplate(stream);
                    template.Name = templateName;
                    template.IsProtected = true;
                    return template;
                }
            }
        }

        /// <summary>
        /// This function is used for de-serialization of metadata of a template file.
        /// </summary>
        /// <param name="fullName">The path to the file to de-serialize.</param>
        /// <returns>The de-serialized template metadata.</returns>
        public static Template DeserializeMeta(string fullName)
        {
            var fi = new FileInfo(fullName);
            using (FileStream stream = fi.OpenRead())
            {
                var template = DeserializeMeta(stream);
                template.Name = Path.GetFileNameWithoutExtension(fi.Name);
                return template;
            }
        }

        /// <summary>
        /// This function is used for de-serialization of metadata of a password protected template file.
        /// </summary>
        /// <param name="fullName">The path to the file to de-serialize.</param>
        /// <returns>The de-serialized template.</returns>
        public static Template DeserializeMetaFromProtected(string fullName)
        {
            using (var zip = ZipHelper.GetZip(fullName))
            {
                //Because the metadata is put in comment without encrypt and compress,
                //So get metadata from zip comment without decompress and decrypt.
                var comment = zip.ZipFileComment;
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(comment)))
                {
                    Template template = null;
                    JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

                    using (var reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
                    {
                        reader.Read();
                        if (reader.TokenType == JsonToken.StartObject)
                        {
                            template = GetTemplateMetaDataFromJson(serializer, reader);

                            template.Name = Path.GetFileNameWithoutExtension(fullName);

                            //Because owner encrypted and compressed template,
                            //So set template as protected ready to export.
                            template.IsProtected = true;
                            return template;
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Internal function used for deserializing template metadata, falling back to the legacy format
        /// when the stream does not hold a json template.
        /// </summary>
        /// <remarks>
        /// This function must only be used internally, it's visible for testing purpose.
        /// </remarks>
        /// <param name="stream">The stream containing serialized data.</param>
        /// <returns>The deserialized data.</returns>
        public static Template DeserializeMeta(Stream stream)
        {
            Template result = null;
            JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

            using (JsonReader reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
            {
                reader.CloseInput = false;

                reader.Read();
                if (reader.TokenType == JsonToken.StartArray)
                {
                    reader.Read();
                    if (reader.TokenType == JsonToken.StartObject)
                    {
                        result = GetTemplateMetaDataFromJson(serializer, reader);
                    }
                }
            }

            if (result == null)
            {
                result = DeserializeLegacyTemplate(stream);
            }

            return result;
        }

        /// <summary>
        /// Internal function used for deserializing a template, falling back to the legacy format
        /// when the stream does not hold a json template.
        /// </summary>
        /// <remarks>
        /// This function must only be used internally, it's visible for testing purpose.
        /// </remarks>
        /// <param name="stream">The stream containing serialized data.</param>
        /// <returns>The deserialized data.</returns>
        public static Template DeserializeTemplate(Stream stream)
        {
            Template result = null;

            JsonSerializer deserializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);
            using (JsonReader reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
            {
                reader.CloseInput = false;

                reader.Read();
                if (reader.TokenType == JsonToken.StartArray)
                {
                    reader.Read();
                    if (reader.TokenType == JsonToken.StartObject)
                    {
                        // Skip the metadata object that precedes the template itself.
                        reader.Skip();
                        reader.Read();
                    }

                    result = new Template();
                    deserializer.Populate(reader, result);
                }
            }

            if (result == null)
            {
                stream.Seek(0, SeekOrigin.Begin);
                result = ObjectSerialization.Deserialize<Template>(stream);
            }

            return result;
        }

        /// <summary>
        /// This function returns the conflict resolution based on the <see cref="IProjectComponentContainer"/> attributes.
        /// </summary>
        /// <param name="container">The data container to analyze.</param>
        /// <remarks>Not used publically, it's for testing purpose.</remarks>
        /// <returns>The conflict resolution.</returns>
        public static ConflictResolution GetDefaultConflictResolution(IProjectComponentContainer container)
        {
            var attributes = container.GetType().GetCustomAttributes(typeof(AutoImportAttribute), false);
            if (attributes.Any())
            {
                return ((AutoImportAttribute)attributes.First()).ConflictResolution;
            }

            return ConflictResolution.None;
        }

        /// <summary>
        /// Calculates the drag effect for the given node list and target data container.
        /// </summary>
        /// <param name="nodeList">The nodes being dragged.</param>
        /// <param name="target">The target data container.</param>
        /// <returns>The drag effect.</returns>
        public static DragDropEffects GetDragEffect(List<IBaseNode> nodeList, IProjectComponentContainer target)
        {
            if (nodeList.All(n => n.Subject is Template && ((Template)n.Subject).Type != TemplateType.Invalid))
            {
                IEnumerable<Template> templates = nodeList.Select(
                    n => n.Subject as Template);
                if (CanImport(target, templates))
                {
                    return DragDropEffects.Copy;
                }
            }
            return DragDropEffects.None;
        }

        /// <summary>
        /// Exports the first valid data object in the given array in the selected data container.
        /// </summary>
        /// <param name="target">The data container to export to.</param>
        /// <param name="templates">The templates to export.</param>
        public static void DefaultImport(IProjectComponentContainer target, params Template[] templates)
        {
            importFunction(target, templates);
        }

        /// <summary>
        /// Exports the provided basenodes (that are templates).
        /// </summary>
        /// <param name="target">The data container to export to.</param>
        /// <param name="nodes">The nodes of the templates to export.</param>
        public static void DefaultNodeImport(IProjectComponentContainer target, IEnumerable<IBaseNode> nodes)
        {
            Template[] templates = nodes.Select(n => n.Subject).OfType<Template>().ToArray();
            DefaultImport(target, templates);
        }

        /// <summary>
        /// Registers the given import function to be called whenever a template import occurs.
        /// </summary>
        /// <param name="importAction">The function to call for all template imports.</param>
        public static void RegisterImportFunction(Action<IProjectComponentContainer, Template[]> importAction)
        {
            importFunction = importAction;
        }

        /// <summary>
        /// Shows the error dialog for the errors that occurred in an import given as params.
        /// </summary>
        /// <param name="errors">A params array of error strings.</param>
        public static void ShowImportErrorDialog(params ErrorItem[] errors)
        {
            ShowImportErrorDialog(errors.Select(e => e));
        }

        /// <summary>
        /// Shows the error dialog for the given errors that occurred in an import.
        /// </summary>
        /// <param name="errors">An enumeration of error strings.</param>
        public static void ShowImportErrorDialog(IEnumerable<ErrorItem> errors)
        {
            WindowManager.ShowCenteredDialog(new ErrorListWindow
            {
                // ReSharper disable once LocalizableElement
                Title = IDE.Properties.Resources.ImportErrors,
                // ReSharper disable once LocalizableElement
                ErrorMessage = IDE.Properties.Resources.OneOrMoreErrorsOccurredDuringTheImportProcess,
                Collection = errors,
                ButtonsToUse = ErrorDialogButtons.OkCancel,
            });
        }

        public static MessageBoxResult ShowImportWarningDialog(List<string> warnings)
        {
            // ReSharper disable once LocalizableElement
            string title = IDE.Properties.Resources.Warning;

            // ReSharper disable once LocalizableElement
            string message = string.Join(Environment.NewLine, warnings) + Environment.NewLine + IDE.Properties.Resources.AreYouSureYouWantToProceed;
            return MessageBoxHelper.ShowWarningQuestion(message, title);
        }

        /// <summary>
        /// Serializes the template using json into the stream.
        /// </summary>
        /// <param name="template">The template to serialize.</param>
        /// <param name="stream">The stream to serialize into.</param>
        public static void Serialize(Template template, Stream stream)
        {
            Serialize(template, new StreamWriter(stream, Encoding.UTF8));
        }

        /// <summary>
        /// Serializes the metadata followed by the template using json into the writer.
        /// </summary>
        /// <param name="template">The template to serialize.</param>
        /// <param name="textWriter">The writer to serialize into.</param>
        public static void Serialize(Template template, TextWriter textWriter)
        {
            JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

            using (JsonTextWriter jsonWriter = new JsonTextWriter(textWriter))
            {
                jsonWriter.WriteStartArray();
                TemplateMetaData originalData = new TemplateMetaData(template);
                serializer.Serialize(jsonWriter, originalData, typeof(TemplateMetaData));
                serializer.Serialize(jsonWriter, template, typeof(Template));

                jsonWriter.WriteEndArray();
            }
        }

        /// <summary>
        /// Serialize metadata of the template into the stream.
        /// </summary>
        /// <param name="template">The template which data is serialized from.</param>
        /// <param name="textWriter">The target stream which metadata is serialized into.</param>
        public static void SerializeMetaData(Template template, TextWriter textWriter)
        {
            JsonSerializer serializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

            using (JsonTextWriter jsonWriter = new JsonTextWriter(textWriter))
            {
                var originalData = new TemplateMetaData(template);
                serializer.Serialize(jsonWriter, originalData, typeof(TemplateMetaData));
            }
        }

        /// <summary>
        /// Determines whether the template is password protected.
        /// </summary>
        /// <param name="path">The path to check.</param>
        /// <returns>True if the path has a valid password protected template, false otherwise.</returns>
        public static bool IsProtectedTemplate(string path)
        {
            try
            {
                return ZipHelper.IsZipFile(path) && ZipHelper.RequiresPassword(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deserializes a template stored in the legacy format.
        /// </summary>
        /// <param name="stream">The stream containing serialized data.</param>
        /// <returns>The deserialized template.</returns>
        private static Template DeserializeLegacyTemplate(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            Template template = ObjectSerialization.Deserialize<Template>(stream);
            if (template.ProfileName == null)
            {
                template.ProfileName = Resources.Unknown;
                template.ProjectVersionStr = Resources.Unknown;
            }

            template.ChildrenTypeIds = template.ChildrenTypeIds;
            return template;
        }

        /// <summary>
        /// Reads the template metadata from the json object at the reader's current position.
        /// </summary>
        /// <param name="serializer">The serializer used to populate the metadata.</param>
        /// <param name="reader">The reader positioned on the metadata object.</param>
        /// <returns>A template holding the metadata.</returns>
        private static Template GetTemplateMetaDataFromJson(JsonSerializer serializer, JsonReader reader)
        {
            TemplateMetaData template = new TemplateMetaData();
            serializer.Populate(reader, template);
            var metaData = new Template();
            metaData.ProfileName = template.ApplicationType;
            metaData.ProjectVersionStr = template.ApplicationVersion;
            metaData.Description = template.Description;
            metaData.Tooltip = template.ToolTip;
            if (template.ChildrenMetaData != null)
            {
                metaData.ChildrenTypeIds = template.ChildrenMetaData
                    .Select(c => c.ContentTypeId)
                    .ToArray();
            }

            return metaData;
        }
    }
}
