extern alias ProjectConverter;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using Xunit;
using Recipes = ProjectConverter::Cognex.Designer.ProjectConverter.Core.Recipes;
using Serialization = ProjectConverter::Cognex.Designer.ProjectConverter.Core.Serialization;
using ProtoProjectFile = ProjectConverter::Cognex.Designer.ProjectConverter.Core.ProtoProjectFile;
using MemoryTagState = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal.MemoryTagState;
using Template = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Templating.Template;
using ElementDescriptor = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.ElementDescriptor;
using DataStateDictionary = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal.DataStateDictionary;
using KeyDataState = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.KeyDataState;
using ScriptObjectCollection = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal.ScriptObjectCollection;
using ScriptReference = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal.ScriptReference;
using ScriptFolders = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal.ScriptFolders;
using DeviceConfiguration = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal.DeviceConfiguration;
using AuditTrailSettings = ProjectConverter::Cognex.Designer.ProjectConverter.DataContracts.AuditTrail.AuditTrailSettings;

namespace Tests.ProjectConverter
{
    /// <summary>The two starts of the project converter (parts 428 and 049) on files written with the converter's own
    /// serializers: the XML serializer for recipes and the project's data table, protobuf for templates and objects.</summary>
    public class ProjectConverterTests
    {
        static string Temp(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        static string WriteRecipe()
        {
            string path = Temp(".crf");
            var recipe = new Recipes.Recipe
            {
                Values = new[]
                {
                    new Recipes.RecipeValue { TagName = "Tags.Speed", SerializerID = "ls5_int", TypeID = "int", Data64 = Convert.ToBase64String(BitConverter.GetBytes(42)) },
                    new Recipes.RecipeValue { TagName = "Tags.Lamp", SerializerID = "ls5", TypeID = "System.Windows.Media.Color", Data64 = Convert.ToBase64String(new byte[] { 255, 1, 2, 3 }) },
                },
            };
            using (var stream = File.Create(path))
            {
                Serialization.SerializeXml(stream, recipe);
            }
            return path;
        }

        static string WriteRecipeConfigurations()
        {
            string path = Temp(".crs");
            var list = new Recipes.RecipeConfigurationList
            {
                Configurations = new[] { new Recipes.RecipeConfiguration { Name = "Night", Description = "slow line" } },
            };
            using (var stream = File.Create(path))
            {
                Serialization.SerializeXml(stream, list);
            }
            return path;
        }

        static string WriteTemplate()
        {
            string path = Temp(".cdf");
            using (var stream = File.Create(path))
            {
                ProtoBuf.Serializer.Serialize(stream, new Template { Name = "Station", Description = "a station", Tooltip = "tip", ProjectVersionStr = "3.2.0" });
            }
            return path;
        }

        // A packed project: its data table (which entry holds which object) and one object, the memory tags.
        static string WriteProject()
        {
            string path = Temp(".cpj");
            var table = new ProtoProjectFile.FileDataTable
            {
                Entries = new[] { new ProtoProjectFile.FileEntry { Id = "MemoryTags", FileName = "Objects/MemoryTags.bin", FileType = "proto" } },
            };
            var tags = new[] { new MemoryTagState { Name = "Counter", Comment = "parts made", DataTypeId = "int", IsPersistent = true } };
            var tableXml = new MemoryStream();
            Serialization.SerializeXml(tableXml, table);
            var tagsProto = new MemoryStream();
            ProtoBuf.Serializer.Serialize(tagsProto, tags);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("FileDataTable.xml", tableXml.ToArray());
                zip.AddEntry("Objects/MemoryTags.bin", tagsProto.ToArray());
                zip.Save(path);
            }
            return path;
        }

        // A packed project holding the given objects, each in an entry of its own.
        static string WriteProject(params (string Id, object Value)[] objects)
        {
            string path = Temp(".cpj");
            var table = new ProtoProjectFile.FileDataTable { Entries = new ProtoProjectFile.FileEntry[objects.Length] };
            using (var zip = new ZipFile())
            {
                for (int i = 0; i < objects.Length; i++)
                {
                    table.Entries[i] = new ProtoProjectFile.FileEntry { Id = objects[i].Id, FileName = "Objects/" + objects[i].Id + ".bin", FileType = "proto" };
                    var proto = new MemoryStream();
                    ProtoBuf.Serializer.NonGeneric.Serialize(proto, objects[i].Value);
                    zip.AddEntry(table.Entries[i].FileName, proto.ToArray());
                }
                var tableXml = new MemoryStream();
                Serialization.SerializeXml(tableXml, table);
                zip.AddEntry("FileDataTable.xml", tableXml.ToArray());
                zip.Save(path);
            }
            return path;
        }

        static string Entry(string zipPath, string name)
        {
            using (var zip = ZipFile.Read(zipPath))
            using (var reader = new StreamReader(zip[name].OpenReader(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        static void AssertRecipe(string json)
        {
            var values = JArray.Parse(json);
            Assert.Equal("Tags.Speed", (string)values[0]["Address"]);
            Assert.Equal(42, (int)values[0]["Value"]);
            Assert.Equal("#FF010203", (string)values[1]["Value"]);
        }

        static (int ExitCode, string Output) Run(string exe, string arguments)
        {
            return ProgramRunner.Run(exe, arguments);
        }

        [Fact]
        public void RecipeBecomesJson()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProjectConverter", "format:.crf sourcePath:" + WriteRecipe() + " destinationPath:" + output).ExitCode);
            AssertRecipe(File.ReadAllText(output));
        }

        [Fact]
        public void RecipeConfigurationsBecomeJson()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProjectConverter", "format:.crs sourcePath:" + WriteRecipeConfigurations() + " destinationPath:" + output).ExitCode);
            var configuration = JArray.Parse(File.ReadAllText(output))[0];
            Assert.Equal("Night", (string)configuration["Name"]);
            Assert.Equal("slow line", (string)configuration["Description"]);
        }

        [Fact]
        public void TemplateBecomesJson()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProjectConverter", "format:.cdf sourcePath:" + WriteTemplate() + " destinationPath:" + output).ExitCode);
            var template = JObject.Parse(File.ReadAllText(output));
            Assert.Equal("Template", (string)template["$type"]);
            Assert.Equal("a station", (string)template["Description"]);
            Assert.Equal("3.2.0", (string)template["ProjectVersion"]);
            Assert.Null(template["Name"]);
        }

        [Fact]
        public void ProjectBecomesJsonProject()
        {
            string output = Temp(".zip");
            Assert.Equal(0, Run("ProjectConverter", "format:.cpj sourcePath:" + WriteProject() + " destinationPath:" + output).ExitCode);
            var content = JObject.Parse(Entry(output, "objects/MemoryTags.json"));
            Assert.Equal("memoryTagList", (string)content["ContentTypeId"]);
            var tag = content["SubContents"][0];
            Assert.Equal("Counter", (string)tag["ContentPath"]);
            Assert.Equal("parts made", (string)tag["Content"]["Comment"]);
            Assert.True((bool)tag["Content"]["IsPersistent"]);
            Assert.Contains("Load MemoryTagService", Entry(output, "cognex.project.settings.json"));
        }

        // Tags "Tag1" and "Tag10", each audited: each tag gets its own audit field, under the extension's name.
        [Fact]
        public void TagWhoseNameBeginsAnotherTagsNameGetsOnlyItsOwnExtensions()
        {
            var settingsProto = new MemoryStream();
            ProtoBuf.Serializer.Serialize(settingsProto, new AuditTrailSettings { Enabled = true });
            var settings = new DataStateDictionary();
            settings.State.Add("$HwAccess/Settings", new KeyDataState { Name = "$HwAccess/Settings", SerializerID = "proto", TypeID = typeof(AuditTrailSettings).AssemblyQualifiedName, Data = settingsProto.ToArray() });
            var audit = new DataStateDictionary();
            audit.State.Add("Tag1.Audited", new KeyDataState { Name = "Tag1.Audited", SerializerID = "ls5_int", TypeID = "int", Data = BitConverter.GetBytes(1) });
            audit.State.Add("Tag10.Audited", new KeyDataState { Name = "Tag10.Audited", SerializerID = "ls5_int", TypeID = "int", Data = BitConverter.GetBytes(10) });
            var tags = new[] { new MemoryTagState { Name = "Tag1", DataTypeId = "int" }, new MemoryTagState { Name = "Tag10", DataTypeId = "int" } };

            string output = Temp(".zip");
            Assert.Equal(0, Run("ProjectConverter", "format:.cpj sourcePath:" + WriteProject(("MemoryTags", tags), ("StateDictionary", settings), ("Audit", audit)) + " destinationPath:" + output).ExitCode);
            var content = JObject.Parse(Entry(output, "objects/MemoryTags.json"));
            var extensions = (JObject)content["SubContents"][0]["Content"]["Extensions"];
            Assert.Equal(new[] { "AuditTrail/Audited" }, extensions.Properties().Select(p => p.Name).Where(name => name != "$type"));
            Assert.Equal(1, (int)extensions["AuditTrail/Audited"]);
            Assert.Equal(10, (int)content["SubContents"][1]["Content"]["Extensions"]["AuditTrail/Audited"]);
        }

        [Fact]
        public void ChartStyleUriBecomesFolder()
        {
            var style = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(style, "Themes.Dark.xaml");
            var chart = new ElementDescriptor { ElementTypeName = "Seshat.Controls.Chart", ElementName = "Chart1", ElementConfiguration = new DataStateDictionary() };
            chart.ElementConfiguration.State.Add("StyleUri", new KeyDataState { Name = "StyleUri", SerializerID = "proto", TypeID = "string", Data = style.ToArray() });
            var root = new ElementDescriptor { ElementName = "Root" };
            root.ChildDescriptors.Add(chart);
            var table = new ProtoProjectFile.FileDataTable
            {
                Entries = new[] { new ProtoProjectFile.FileEntry { Id = "ElementLibrary", FileName = "Objects/ElementLibrary.bin", FileType = "proto" } },
            };
            var tableXml = new MemoryStream();
            Serialization.SerializeXml(tableXml, table);
            var rootProto = new MemoryStream();
            ProtoBuf.Serializer.Serialize(rootProto, root);
            string project = Temp(".cpj");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("FileDataTable.xml", tableXml.ToArray());
                zip.AddEntry("Objects/ElementLibrary.bin", rootProto.ToArray());
                zip.Save(project);
            }

            string output = Temp(".zip");
            Assert.Equal(0, Run("ProjectConverter", "format:.cpj sourcePath:" + project + " destinationPath:" + output).ExitCode);
            var element = JObject.Parse(Entry(output, "objects/Display.json"))["SubContents"][0];
            Assert.Equal("/Dark/", (string)element["Content"]["StyleUri"]);
        }

        [Fact]
        public void ScriptThatFailsToReadKeepsItsPlaceInTheScripts()
        {
            var userScripts = new ScriptObjectCollection();
            userScripts.Add(new ScriptReference { Name = "Count parts", Handle = 7 });
            // A script of a kind the converter does not know: its definition cannot be read.
            var table = new[] { new KeyDataState { Name = "7", SerializerID = "proto", TypeID = "Cognex.Designer.Scripting.VB.VBScriptDefinition", Data = new byte[] { 8, 1 } } };
            string project = WriteProject(("ScriptTable", table), ("AppScripts", new ScriptObjectCollection()), ("UserScripts", userScripts),
                ("UserScript.folders", new ScriptFolders()), ("DataChangeScripts", new ScriptObjectCollection()), ("DataChangeScript.folders", new ScriptFolders()),
                ("KeyPressScripts", new ScriptObjectCollection()), ("KeyPressScript.folders", new ScriptFolders()));

            string output = Temp(".zip");
            Assert.Equal(0, Run("ProjectConverter", "format:.cpj sourcePath:" + project + " destinationPath:" + output).ExitCode);
            var userGroup = JObject.Parse(Entry(output, "objects/Scripting.json"))["SubContents"][0];
            Assert.Equal("Count parts", (string)userGroup["SubContents"][0]["ContentPath"]);
            Assert.Equal(JTokenType.Null, userGroup["SubContents"][0]["Content"]["Scripting"]["Definition"].Type);
        }

        [Fact]
        public void DeviceWithoutSettingsIsConverted()
        {
            var devices = new[] { new DeviceConfiguration { DeviceCategory = "IP Port", DriverName = "UDP", Name = "Scanner", UID = "1" } };
            string output = Temp(".zip");
            Assert.Equal(0, Run("ProjectConverter", "format:.cpj sourcePath:" + WriteProject(("Devices", devices)) + " destinationPath:" + output).ExitCode);
            var device = JObject.Parse(Entry(output, "objects/Devices.json"))["SubContents"][0];
            Assert.Equal("Scanner", (string)device["ContentPath"]);
            Assert.Equal("Cognex.Dataman.SDK.Udp", (string)device["ContentTypeId"]);
        }

        [Fact]
        public void ProtoToJsonRecipes()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProtoToJsonConverter", "type:recipes input:" + WriteRecipe() + " output:" + output).ExitCode);
            AssertRecipe(File.ReadAllText(output));
        }

        [Fact]
        public void ProtoToJsonRecipeConfigurations()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProtoToJsonConverter", "type:recipeconfigurations input:" + WriteRecipeConfigurations() + " output:" + output).ExitCode);
            // This start writes the list itself (428's writes only its configurations).
            var list = JObject.Parse(File.ReadAllText(output));
            Assert.Equal("RecipeConfigurationList", (string)list["$type"]);
            Assert.Equal("Night", (string)list["Configurations"][0]["Name"]);
        }

        [Fact]
        public void ProtoToJsonTemplates()
        {
            string output = Temp(".json");
            Assert.Equal(0, Run("ProtoToJsonConverter", "type:templates input:" + WriteTemplate() + " output:" + output).ExitCode);
            Assert.Equal("a station", (string)JObject.Parse(File.ReadAllText(output))["Description"]);
        }

        [Fact]
        public void ProtoToJsonProject()
        {
            string output = Temp(".zip");
            Assert.Equal(0, Run("ProtoToJsonConverter", "type:project input:" + WriteProject() + " output:" + output).ExitCode);
            Assert.Equal("memoryTagList", (string)JObject.Parse(Entry(output, "objects/MemoryTags.json"))["ContentTypeId"]);
            Assert.Contains("Conversion report", Entry(output, "report.txt"));
        }

        [Theory]
        [InlineData("ProjectConverter", "format:.crf sourcePath:a.crf")]
        [InlineData("ProtoToJsonConverter", "type:recipes input:a.crf")]
        public void TooFewArgumentsEndWithOne(string exe, string arguments)
        {
            Assert.Equal(1, Run(exe, arguments).ExitCode);
        }

        [Theory]
        [InlineData("ProjectConverter", "format:.crf sourcePath:a.crf SourcePath=b.crf destinationPath:c.json")]
        [InlineData("ProtoToJsonConverter", "type:recipes input:a.crf Input=b.crf output:c.json")]
        public void RepeatedArgumentEndsWithOne(string exe, string arguments)
        {
            Assert.Equal(1, Run(exe, arguments).ExitCode);
        }

        [Theory]
        [InlineData("ProjectConverter", "format:.cpj sourcePath:{0} destinationPath:{1}")]
        [InlineData("ProjectConverter", "format:.crf sourcePath:{0} destinationPath:{1}")]
        [InlineData("ProtoToJsonConverter", "type:project input:{0} output:{1}")]
        public void UnreadableFileEndsWithTwo(string exe, string arguments)
        {
            string output = Temp(".json");
            Assert.Equal(2, Run(exe, string.Format(arguments, Temp(".missing"), output)).ExitCode);
        }

        [Fact]
        public void UnknownFormatEndsWithTwo()
        {
            Assert.Equal(2, Run("ProjectConverter", "format:.xyz sourcePath:" + WriteRecipe() + " destinationPath:" + Temp(".json")).ExitCode);
        }
    }
}
