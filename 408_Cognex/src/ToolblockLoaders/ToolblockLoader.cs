/*
 * Gathers every CogToolBlock that a zipped Designer project refers to, drawing on three sources
 * under a configuration folder. Image-source vision projects are looked up by path in the
 * configuration database through RuntimeDbToolblockExtractor. Camera-setting entries that
 * reference a tool block are resolved through the project's resource data. VBScript entries in
 * sequences and scripts are matched by key in *.info.json files, and their blocks are loaded from
 * embedded base64 or from a file next to each JSON file. Every loaded block is renamed to a
 * slash-joined path that shows where it came from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.ProjectDiff.Internal.ProjectAccess;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Newtonsoft.Json.Linq;

namespace ToolblockLoaders
{
    internal class ToolblockLoader
    {
        private readonly RuntimeDbToolblockExtractor _runtimeDbToolblockExtractor;
        private static readonly ILogger Log = LogManager.GetLogger(typeof(RuntimeDbToolblockExtractor));
        private readonly string _configPath;
        private readonly ZipProject _project;

        public ToolblockLoader(ZipProject project, string configPath)
        {
            _project = project;
            _configPath = configPath;
            // With configPath "cfg" the database path is "cfg\file_dependency\configuration.cedb".
            // The path is quoted in the connection string, so it may contain spaces.
            var configurationDatabasePath = Path.Combine(configPath, "file_dependency", "configuration.cedb");
            var connectionString = $"data source=\"{configurationDatabasePath}\";";
            _runtimeDbToolblockExtractor = new RuntimeDbToolblockExtractor(connectionString);
        }

        /// <summary>
        /// Sources are added in a fixed order: image sources, then camera-setting blocks, then
        /// scripted blocks. The scripted pass runs only if at least one VbScript node exists
        /// anywhere under sequences and scripts.
        /// </summary>
        public List<CogToolBlock> LoadToolblocks()
        {
            var result = new List<CogToolBlock>();

            result.AddRange(ExtractVisualProjectToolBlocks(_project.GetContent(ContentTypes.ImageSources)));
            var vishualProject = _project.GetContent(ContentTypes.VisualProject);
            var cameraSettings = new List<Dictionary<string, object>>();
            // Camera settings are collected from the whole visual-project tree, not only from its
            // direct children.
            CollectContentsByType(ContentTypes.CameraSetting, vishualProject, cameraSettings);
            result.AddRange(LoadLargeObjectToolblocks(vishualProject, cameraSettings));
            var sequencesAndScripts = _project.GetContent(ContentTypes.SequencesAndScripts);
            var listOfContent = new List<Dictionary<string, object>>();
            CollectContentsByType(ContentTypes.VbScript, sequencesAndScripts, listOfContent);
            if (listOfContent.Count > 0)
            {
                result.AddRange(LoadExternalToolblocks(sequencesAndScripts));
            }

            return result;
        }

        /// <summary>
        /// Walks the tree depth first, parent before children, and appends each matching node's
        /// Content dictionary. Results reach the caller only through the list it passes in.
        /// </summary>
        public void CollectContentsByType(string contentTypeId, ProjectContent content, List<Dictionary<string, object>> result)
        {
            if (result == null)
            {
                result = new List<Dictionary<string, object>>();
            }
            if (content != null && content.ContentTypeId == contentTypeId)
            {
                result.Add(content.Content);
            }
            if (content == null || content.SubContents == null)
            {
                return;
            }
            foreach (var sub in content.SubContents)
            {
                CollectContentsByType(contentTypeId, sub, result);
            }
        }

        /// <summary>
        /// Looks only at the direct children of the content. A child counts only if its "contentId"
        /// value is an Array, and each element is cast to JObject, so elements of any other type
        /// throw.
        /// </summary>
        public List<CogToolBlock> LoadExternalToolblocks(ProjectContent content)
        {
            var result = new List<CogToolBlock>();
            foreach (var subcontent in content.SubContents)
            {
                Dictionary<string, object> d = subcontent.Content;
                if (d == null)
                {
                    continue;
                }
                var tmpPath = subcontent.ContentPath;
                object contentId;
                if (!d.TryGetValue("contentId", out contentId))
                {
                    continue;
                }
                if (!(contentId is Array))
                {
                    continue;
                }
                var objects = (Array)contentId;
                foreach (JObject obj in objects)
                {
                    var scriptLanguage = obj.GetValue("ScriptLanguage");
                    var sourceCode = obj.GetValue("SourceCode");
                    // The language match is exact and case-sensitive. "vbscript" is skipped.
                    if (scriptLanguage == null || scriptLanguage.ToString() != "VBScript")
                    {
                        continue;
                    }
                    object tmpObject;
                    // IsBlock is read from the child's dictionary, not from the JSON element, and
                    // it must be a boxed bool.
                    if (sourceCode == null || !d.TryGetValue("IsBlock", out tmpObject) || !(tmpObject is Boolean))
                    {
                        continue;
                    }
                    var isBlock = (Boolean)tmpObject;
                    // With a parent path "Seq" and a child path "Job1", this gives "Seq/Job1". The
                    // script's source code text is then used as the key into each info file's
                    // scriptData.
                    var path = content.ContentPath + "/" + tmpPath;
                    if (isBlock == false)
                    {
                        result.AddRange(FindScriptedToolBlockInBlockZip(sourceCode.ToString(), tmpPath, path));
                    }
                    else
                    {
                        result.AddRange(FindScriptedToolBlock(sourceCode.ToString(), tmpPath, path));
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Used when IsBlock is false. The tool block bytes are embedded as base64 in the info file
        /// itself. A missing package folder gives an empty list.
        /// </summary>
        private List<CogToolBlock> FindScriptedToolBlockInBlockZip(string scriptKey, string tmpPath, string path)
        {
            var packagePath = Path.Combine(_configPath, "SequencesAndScripts", tmpPath);
            var result = new List<CogToolBlock>();
            if (!Directory.Exists(packagePath))
            {
                return result;
            }
            // Any file whose full path contains "__SYSTEM" is excluded, including a match in a
            // parent folder name.
            foreach (var json in Directory.GetFiles(packagePath, "*.info.json").Where(f => !f.Contains("__SYSTEM")).ToList())
            {
                var jo = JObject.Parse(File.ReadAllText(json));
                var contentId = (string)jo.SelectToken("$.scriptData." + scriptKey + ".contentId");
                var vbScriptType = (string)jo.SelectToken("$.scriptData." + scriptKey + ".IsBlock");
                // Entries that lack either contentId or IsBlock under the script key are skipped
                // quietly.
                if (contentId == null || vbScriptType == null)
                {
                    continue; 
                }
                // Only ".json" is stripped, so "Tool1.info.json" gives "Tool1.info".
                var vppPath = Path.GetFileNameWithoutExtension(json);
                // JSON parsing and base64 decoding sit outside the try. A malformed file stops the
                // whole method instead of being logged and skipped.
                var sourceCode = Convert.FromBase64String(contentId);
                try
                {
                    using (var stream = new MemoryStream(sourceCode))
                    {
                        var toolBlock = (CogToolBlock)CogSerializer.LoadObjectFromStream(stream);
                        if (toolBlock != null)
                        {
                            // An example name is "Seq/Job1/Tool1.info/" followed by the IsBlock
                            // text read from JSON.
                            toolBlock.Name = path + "/" + vppPath + "/" + vbScriptType;
                            result.Add(toolBlock);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.ErrorException(ex.Message, ex);
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Used when IsBlock is true. Discovery and naming match the embedded variant, but
        /// contentId names a file rather than holding base64 data.
        /// </summary>
        private List<CogToolBlock> FindScriptedToolBlock(string scriptKey, string tmpPath, string path)
        {
            var packagePath = Path.Combine(_configPath, "SequencesAndScripts", tmpPath);
            var result = new List<CogToolBlock>();
            if (!Directory.Exists(packagePath))
            {
                return result;
            }
            foreach (var json in Directory.GetFiles(packagePath, "*.info.json").Where(f => !f.Contains("__SYSTEM")).ToList())
            {
                var jo = JObject.Parse(File.ReadAllText(json));
                var contentId = (string)jo.SelectToken("$.scriptData." + scriptKey + ".contentId");
                var vbScriptType = (string)jo.SelectToken("$.scriptData." + scriptKey + ".IsBlock");
                var vppPath = Path.GetFileNameWithoutExtension(json);
                if (contentId == null || vbScriptType == null)
                {
                    continue; 
                }
                // For "Tool1.info.json" with contentId "a.vpp", this resolves to
                // packagePath\Tool1.info\a.vpp.
                var comPath = Path.Combine(packagePath, Path.GetFileNameWithoutExtension(json), contentId);
                try
                {
                    // Any load failure is logged and that info file is skipped, so the other files
                    // still load.
                    var toolBlock = (CogToolBlock)CogSerializer.LoadObjectFromFile(comPath);
                    if (toolBlock != null)
                    {
                        toolBlock.Name = path + "/" + vppPath + "/" + vbScriptType;
                        result.Add(toolBlock);
                    }
                }
                catch (Exception ex)
                {
                    Log.ErrorException(ex.Message, ex);
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Only direct children that pass the vision-project test and have Content are queried. The
        /// child's path is the database tag, and "parent/child" becomes the block's name.
        /// </summary>
        private List<CogToolBlock> ExtractVisualProjectToolBlocks(ProjectContent content)
        {
            var result = new List<CogToolBlock>();
            if (content == null)
            {
                return result;
            }
            var visionPros = content.SubContents.FindAll(VppProject);
            foreach (var vision_project in visionPros)
            {
                if (vision_project.Content == null)
                {
                    continue;
                }
                var vppPath = vision_project.ContentPath;
                var fullComponentPath = content.ContentPath + "/" + vppPath;
                result.Add(_runtimeDbToolblockExtractor.GetToolblockByTagName(vppPath, fullComponentPath));
            }
            return result;
        }

        private bool VppProject(ProjectContent subContent) => IsVppProjectContent(subContent);

        /// <summary>
        /// All of these must hold: isVisionProject is a bool set to true, and runtimeContentId is a
        /// string containing the CogToolBlock type name. A missing or wrong-typed value gives
        /// false.
        /// </summary>
        private bool IsVppProjectContent(ProjectContent visionProject)
        {
            var content = visionProject.Content;
            bool isVisionProject;
            if (content == null || !content.TryGetValue("isVisionProject", out var visionObject))
            {
                return false;
            }
            if (!(visionObject is bool)) {
                return false;
            }
            isVisionProject = (bool)visionObject;
            if (!content.TryGetValue("runtimeContentId", out var contentId))
            {
                return false;
            }
            if (!(contentId is string id))
            {
                return false;
            }
            return isVisionProject && id.Contains("Cognex.VisionPro.ToolBlock.CogToolBlock");

        }

        /// <summary>
        /// Examines only the first key's value in each camera-setting dictionary. Resource data
        /// resolves it only when that value is a LargeObjectReference whose data type is
        /// CogToolBlock.
        /// </summary>
        public List<CogToolBlock> LoadLargeObjectToolblocks(ProjectContent content, List<Dictionary<string, object>> cameraSettings)
        {
            var result = new List<CogToolBlock>();
            var contentAccess = _project.ResourceData;
            foreach (var setting in cameraSettings)
            {
                
                var settingName = setting.Keys.FirstOrDefault();
                object settingValue;
                setting.TryGetValue(settingName, out settingValue);
                var toolBlock = settingValue as LargeObjectReference;

                if (toolBlock != null && toolBlock.DataType.FullName == "Cognex.VisionPro.ToolBlock.CogToolBlock")
                {
                    var toolBlockObject = contentAccess.GetValue(toolBlock) as CogToolBlock;
                    if (toolBlockObject != null)
                    {
                        // The block takes the reference's storage path as its name, replacing
                        // whatever name it was saved with.
                        toolBlockObject.Name = toolBlock.Path;
                        result.Add(toolBlockObject);
                    }
                }
            }
            return result;
        }
    }
}
