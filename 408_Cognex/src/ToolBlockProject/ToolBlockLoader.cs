/*
 * Gathers CogToolBlock objects from a ZipProject along three routes and returns them in one list,
 * in this order. Runtime entries under "CogToolBlock" content are fetched by tag name through a
 * RuntimeDbToolblockExtractor, which the constructor points at _data/iRock.rtdb under the project
 * folder. Large-object references inside "PatternMasking" wrappers are resolved from the project's
 * resource table. Steps in "SequencePattern" sequence data point either to Base64-serialized
 * blocks inside JSON files or to tool block files on disk. The project and folder path captured at
 * construction are shared by every loader, and each loaded block is renamed to show where it came
 * from.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.ProjectDiff.Internal.ProjectAccess;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ToolBlockProject
{
    internal class ToolBlockLoader
    {
        private readonly RuntimeDbToolblockExtractor _extractor = null;
        /// <summary>
        /// Named after RuntimeDbToolblockExtractor's type; both file-based loaders use it to record
        /// a per-file failure before moving on.
        /// </summary>
        private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(RuntimeDbToolblockExtractor));
        private readonly string _projectPath;
        private readonly ZipProject _project = null;

        //--------------------------------------------------------------------------
        public ToolBlockLoader(ZipProject proj, string projPath)
        {
            _project = proj;
            _projectPath = projPath;

            // Get path to Run Time Database (include Path)
            string runtimePath = Path.Combine(projPath, "_data", "iRock.rtdb");
            // For example, projPath "C:\P" gives "Data Source=C:\P\_data\iRock.rtdb;Version=3;",
            // which is handed to the extractor.
            string runtimeConnectionString = $"Data Source={runtimePath};Version=3;";

            // Create the extractor
            _extractor = new RuntimeDbToolblockExtractor(runtimeConnectionString);
        }

        //--------------------------------------------------------------------------
        public List<CogToolBlock> GetToolBlocks()
        {
            List<CogToolBlock> fullList = new List<CogToolBlock>();

            // LoadRuntimeToolBlocks reads this content's SubContents directly, so it expects the
            // project to hold this content.
            var content = _project.GetContent("CogToolBlock");
            fullList.AddRange(LoadRuntimeToolBlocks(content));


            var patternMaskingContent = _project.GetContent("PatternMasking");
            var patterMaskContents = new List<Dictionary<string, object>>();

            // Walks the whole PatternMasking tree and keeps the Content dictionary of every node
            // of the wrapper type; these dictionaries are what LoadLargeObjectToolBlocks resolves.
            CollectContents("ExtractedToolBlockWraper", patternMaskingContent, patterMaskContents);

            fullList.AddRange(LoadLargeObjectToolBlocks(patternMaskingContent, patterMaskContents));

            var sequencePatternContent = _project.GetContent("SequencePattern");
            var sequencePatternToolBlockContents = new List<Dictionary<string, object>>();
            CollectContents("ExtractedToolBlockWraper", sequencePatternContent, sequencePatternToolBlockContents);

            // The wrappers found here act only as a gate: LoadJsonToolBlocks is given the
            // SequencePattern content itself and scans its direct children, not the collected
            // wrappers.
            if(sequencePatternToolBlockContents.Count > 0)
            {
                fullList.AddRange(LoadJsonToolBlocks(sequencePatternContent));
            }

            return fullList;
        }

        //--------------------------------------------------------------------------
        public void CollectContents(string contentTypeId, ProjectContent content, List<Dictionary<string, object>> results)
        {
            // Initialize results list if null
            if (results == null)
            {
                results = new List<Dictionary<string, object>>();
            }

            // Check if this content matches the requested type
            if (content != null && content.ContentTypeId == contentTypeId)
            {
                results.Add(content.Content);
            }

            // Recursively check subcontents
            if (content == null)
                return;

            if (content.SubContents == null)
                return;

            // Each child is searched with the same list, so matches from every level build up in
            // one place.
            foreach (ProjectContent subContent in content.SubContents)
            {
                CollectContents(contentTypeId, subContent, results);
            }
        }

        /// <summary>
        /// For each direct child that has content, reads its "SequenceData" array of step objects.
        /// A step counts only if "IsStepCogTool" renders as "True" and it has a "Tag". The child's
        /// "CogTagType" boolean then decides how the tag is resolved: false goes through MasterRef
        /// JSON, true through a DataRef file.
        /// </summary>
        public List<CogToolBlock> LoadJsonToolBlocks(ProjectContent content) 
        { 
            List<CogToolBlock> toolsList = new List<CogToolBlock>();

            foreach (ProjectContent subContent in content.SubContents)
            {
                var contentData = subContent.Content;
                if (contentData != null)
                {
                    var toolName = subContent.ContentPath;

                    // The value must be a CLR array; any other collection type fails this test and
                    // the whole child is skipped.
                    if ((contentData.TryGetValue("SequenceData", out object sequenceData)) && (sequenceData is Array seqenceArray))
                    {
                        // The foreach casts each element to JObject, so an element of another type
                        // throws InvalidCastException.
                        foreach (JObject item in seqenceArray)
                        {
                            var itemType = item.GetType().FullName;

                            // Get specific properties
                            JToken IsStepCogTool = item.GetValue("IsStepCogTool");
                            JToken value = item.GetValue("Tag");

                            if (IsStepCogTool == null)
                                continue;

                            // Get PellaRioTool type
                            if (IsStepCogTool.ToString() == "True")
                            {
                                // CogTagType is read from the child's content, not from the step,
                                // so every step in one child uses the same kind of reference.
                                if ((value != null) && (contentData.TryGetValue("CogTagType", out object tagType)))
                                {
                                    if (tagType is bool isDataRef)
                                    {
                                        // For example, a parent path "Seq" and child "Part1" give
                                        // "Seq/Part1". The child name picks the folder under
                                        // _Data, and this path becomes the prefix of each loaded
                                        // tool's name.
                                        var toolPath = content.ContentPath + "/" + toolName;
                                        if (!isDataRef) // MasterRef
                                        {
                                            toolsList.AddRange(LoadMasterRefToolBlocks(value.ToString(), toolName, toolPath));
                                            // Continuing skips the DataRef branch, so a step is
                                            // never resolved both ways.
                                            continue;
                                        }

                                        if (isDataRef) // DataRef
                                        {
                                            toolsList.AddRange(LoadDataRefToolBlocks(value.ToString(), toolName, toolPath));
                                        }
                                    }
                                }
                            }
                        }
                    }


                }
            }
            return toolsList;
        }


        //--------------------------------------------------------------------------
        public List<CogToolBlock> LoadLargeObjectToolBlocks(ProjectContent content, List<Dictionary<string, object>> toolBlockWraperList)
        {
            List<CogToolBlock> toolsList = new List<CogToolBlock>();
            ILargeObjectTable ssResources = _project.ResourceData;

            foreach (var toolWraper in toolBlockWraperList)
            {
                // Get tool name and path 
                string toolName = toolWraper.Keys.FirstOrDefault();
                toolWraper.TryGetValue(toolName, out var toolPath);
                var toolDummy = content.ContentPath + "/" + toolName;


                if (toolPath is LargeObjectReference referencedObject)
                {
                    if (referencedObject.DataType.FullName != "Cognex.VisionPro.ToolBlock.CogToolBlock")
                        continue;

                    // Both as-casts give null rather than throwing, so a stored value of another
                    // type is dropped at the null check below.
                    var cogTool = ssResources.GetValue(referencedObject as LargeObject) as CogToolBlock;

                    if (cogTool != null)
                    {
                        // The serialized name is replaced by the reference's Path.
                        cogTool.Name = referencedObject.Path;
                        toolsList.Add(cogTool);
                    }

                }
            }
            return toolsList;
        }

        //--------------------------------------------------------------------------
        private List<CogToolBlock> LoadMasterRefToolBlocks(string valueId, string DirPath, string tagCogToolName)
        {
            string folderPath = Path.Combine(_projectPath, "_Data\\", DirPath);


            List<CogToolBlock> toolsList = new List<CogToolBlock>();

            if (!Directory.Exists(folderPath))
                return toolsList;

            // The "_ref" test looks at the full path, not just the file name.
            foreach (var filePath in Directory.GetFiles(folderPath, "*.json").Where(f => !f.Contains("_ref")).ToList())
            {
                // Read JSON
                var json = JObject.Parse(File.ReadAllText(filePath));
                // For example, valueId "T1" selects "ToolDescriptor.Tools.T1.ToolID"; a missing
                // token gives null and the file is skipped.
                string refToolID = (string)json.SelectToken("ToolDescriptor.Tools." + valueId + ".ToolID");
                string tagNameTest = (string)json.SelectToken("ToolDescriptor.Tools." + valueId + ".TagName");

                if (refToolID == null || tagNameTest == null)
                    continue;

                string parentRefTool = Path.GetFileNameWithoutExtension(filePath);

                // Decoding is also outside the try, so a malformed Base64 value throws
                // FormatException out of the method.
                var base64String = Convert.FromBase64String(refToolID);
                try
                {
                    using (var stream = new MemoryStream(base64String))
                    {
                        // If the object is not a CogToolBlock, the cast throws; the catch below
                        // logs this and moves to the next file.
                        var data = (CogToolBlock)CogSerializer.LoadObjectFromStream(stream);

                        if (data != null)
                        {
                            CogToolBlock tool = data as CogToolBlock;
                            // For example, prefix "Seq/Part1", file "Master01.json" and tag "TagA"
                            // give "Seq/Part1/Master01/TagA".
                            tool.Name = tagCogToolName + "/" + parentRefTool + "/" + tagNameTest;
                            toolsList.Add(tool);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex.Message, ex);
                    continue;
                }
            }

            return toolsList;
        }

        //--------------------------------------------------------------------------
        private List<CogToolBlock> LoadDataRefToolBlocks(string valueId, string DirPath, string tagCogToolName)
        {
            string folderPath = Path.Combine(_projectPath, "_Data\\", DirPath);
            List<CogToolBlock> toolsList = new List<CogToolBlock>();

            if (!Directory.Exists(folderPath))
                return toolsList;

            foreach (var filePath in Directory.GetFiles(folderPath, "*.json").Where(f => !f.Contains("_ref")).ToList())
            {
                // Read JSON
                var json = JObject.Parse(File.ReadAllText(filePath));
                string refToolId = (string)json.SelectToken("ToolDescriptor.Tools." + valueId + ".GeneratedAppPath");
                string tagNameTest = (string)json.SelectToken("ToolDescriptor.Tools." + valueId + ".TagName");
                string fileName = Path.GetFileNameWithoutExtension(filePath);

                if (refToolId == null || tagNameTest == null)
                    continue;


                // Load Cog Tools from Path
                var refToolPath = Path.Combine(folderPath, "_" + Path.GetFileNameWithoutExtension(filePath), refToolId);

                try
                {
                    var data = (CogToolBlock)CogSerializer.LoadObjectFromFile(refToolPath);

                    if (data != null)
                    {
                        CogToolBlock tool = data as CogToolBlock;
                        tool.Name = tagCogToolName + "/" + fileName + "/" + tagNameTest;
                        toolsList.Add(tool);
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex.Message, ex);
                    continue;
                }

            }
            return toolsList;
        }

        //--------------------------------------------------------------------------
        private List<CogToolBlock> LoadRuntimeToolBlocks(ProjectContent content) 
        {
            var cogToolsList = new List<CogToolBlock>();

            foreach (ProjectContent subContent in content.SubContents.FindAll(f => IsRuntimeToolBlock(f)))
            {
                if (subContent.Content != null)
                {
                    var name = subContent.ContentPath;
                    var path = content.ContentPath + "/" + name;
                    // The extractor's result is added with no null check.
                    cogToolsList.Add(_extractor.GetToolblockByTagName(name, path));

                }

            }
            return cogToolsList;
        }

        //--------------------------------------------------------------------------
        private bool IsRuntimeToolBlock(ProjectContent content)
        {
            bool includeTaskInfo = false;

            if (content.Content == null || !content.Content.TryGetValue("IncludeTaskInfo", out var rawIncludeTaskInfo))
                return false;

            if (rawIncludeTaskInfo is bool includeTaskInfoValue)
                includeTaskInfo = includeTaskInfoValue;

            if (!includeTaskInfo || !content.Content.TryGetValue("CogTagType", out var rawTagType))
                return false;

            string tagTypeStr = rawTagType as string;
            return tagTypeStr?.Contains("RuntimeToolBlock") ?? false;
        }
    }
}
