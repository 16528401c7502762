/*
 * Compares two project archives and turns the differences into a flat list of diff nodes. The
 * constructor loads each project once through LoadProject, which gathers its .vpp and .vrsp text
 * files and its tool blocks. CompareFiles then builds line-based text diffs of the files, and
 * CompareToolBlocks builds reflection-tree diffs of the tool blocks. File nodes come first in
 * DiffNodes, followed by tool block nodes. A load failure is recorded in the error list rather
 * than thrown, and the comparison goes on with whatever was collected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media;
using Archives;
using Cognex.Diff.UI;
using DiffMatchPatch;
using Plugins;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.ProjectDiff;
using Cognex.ServiceLocator;
using Cognex.VisionPro.ToolBlock;
using PluginHosting;
using ToolBlockProject;
using ToolGroupUtilities; // the file hash and name helpers (DiffHelper in this generation)
using ProjectArchiveDiff; // the project's text files (ProjectMetadata, ProjectLoader and PluginInfo in this generation: TextFileReader, FileCollector, SourceFile)


namespace ProjectComparison
{
    internal class ProjectDiffBuilder
    {
        private readonly List<DiffNode> nodes;
        public List<string> GetErrorMessages() => errors;
        private void SetErrorMessages(List<string> e) => errors = e;
        /// <summary>
        /// Starts empty and gains at most two entries, one for each project whose tool blocks
        /// failed to load.
        /// </summary>
        private List<string> errors;

        internal ProjectDiffBuilder(string baseProject, string comparedProject, ProgressReporter context)
        {
            nodes = new List<DiffNode>();
            this.SetErrorMessages(new List<string>());
            List<CogToolBlock> list;
            List<SourceFile> loadedVppFiles;
            Encoding encoding;
            string failureMessage;
            // The text files are collected before the guarded load step, so they are still
            // compared when loading the tool blocks fails; that project then contributes an empty
            // tool block list.
            LoadProject(context, baseProject, out list, out loadedVppFiles, out encoding, out failureMessage);
            if (failureMessage.Length > 0)
            {
                this.GetErrorMessages().Add("Failed to load project: " + failureMessage);
            }

            // The second call overwrites encoding, so CompareFiles hashes both projects' files
            // with the compared project's encoding.
            LoadProject(context, comparedProject, out var list2, out var loadedVppFiles2, out encoding, out failureMessage);
            if (failureMessage.Length > 0)
            {
                this.GetErrorMessages().Add("Failed to load project: " + failureMessage);
            }

            List<DiffNode> diffNodes = this.CompareFiles(loadedVppFiles, loadedVppFiles2, encoding);
            List<DiffNode> diffNodes2 = this.CompareToolBlocks(list, list2);
            // The file diff list becomes the result list, and the tool block nodes are appended to
            // it in place.
            this.DiffNodes = diffNodes;
            this.DiffNodes.AddRange(diffNodes2);
        }

        public List<DiffNode> DiffNodes { get; private set; }

        /// <summary>
        /// Only the descendants of diffTree are coloured, at every depth; callers set the root's
        /// own BackColor separately.
        /// </summary>
        private void ApplyBackColor(ReflectionRecord diffTree, Brush brushColor)
        {
            foreach (ReflectionRecord item in diffTree.Nodes)
            {
                item.BackColor = brushColor;
                this.ApplyBackColor(item, brushColor);
            }
        }

        /// <summary>
        /// Sets failureMessage to empty on success, and callers test its length to detect failure.
        /// Exceptions from reading the project or collecting its files happen outside the try
        /// block, so they propagate out of the constructor.
        /// </summary>
        private void LoadProject(ProgressReporter context, string project, out List<CogToolBlock> vppFiles, out List<SourceFile> loadedFiles, out Encoding encoding, out string failureMessage)
        {
            TextFileReader projectMetadata = new TextFileReader(project, null);
            FileCollector projectLoader = new FileCollector(projectMetadata);
            loadedFiles = projectLoader.CollectFiles(new List<string> { ".vpp", ".vrsp" });
            encoding = projectMetadata.GetEncoding();
            failureMessage = "";
            try
            {
                context.Load(project);
                // The tool blocks come from the project that context.Load has just made current
                // through the service locator. The as cast yields null if that project is not a
                // ZipProject.
                ToolBlockLoader toolBlockLoader = new ToolBlockLoader(Locator.Current.GetInstance<IProjectSource>(null).Current as ZipProject, Path.GetDirectoryName(project));
                vppFiles = toolBlockLoader.GetToolBlocks();
            }
            catch (Exception ex)
            {
                failureMessage = ex.Message;
                vppFiles = new List<CogToolBlock>();
            }
            finally
            {
                // Shutdown runs whenever the host loaded, so the host is free before the second
                // LoadProject call reloads it. A failed context.Load leaves it unloaded.
                if (Cognex.Designer.VisionPro.Common.BootStrapper.IsInitialized)
                {
                    context.Shutdown();
                }
            }
        }

        /// <summary>
        /// Files are paired by exact, case-sensitive name, and with duplicate names only the first
        /// match is used. For example, with base {a.vpp, b.vpp} and compared {b.vpp, c.vpp}, a is
        /// reported removed, c is reported added, and b is reported changed only if the hashes
        /// differ.
        /// </summary>
        private List<DiffNode> CompareFiles(List<SourceFile> baseLoadedVppFiles, List<SourceFile> comparedLoadedVppFiles, Encoding e)
        {
            List<DiffNode> diffNodeList = new List<DiffNode>();
            diff_match_patch diffMatchPatch = new diff_match_patch();
            foreach (SourceFile baseLoadedVppFile in baseLoadedVppFiles)
            {
                SourceFile loadedVppFile = comparedLoadedVppFiles.FirstOrDefault((f) => String.Compare(f.Name, baseLoadedVppFile.Name, StringComparison.Ordinal) == 0);

                if (loadedVppFile != null)
                {
                    // Identical files produce no node, so the list holds only real differences.
                    if(!ToolUtilities.HashDiffers(baseLoadedVppFile.GetFileContent(), loadedVppFile.GetFileContent(), e))
                        continue;
                    var diff = diffMatchPatch.diff_lineMode(baseLoadedVppFile.GetFileContent(), loadedVppFile.GetFileContent());
                    var diffFile= new DiffFile()
                    {
                        Name = baseLoadedVppFile.Name,
                        Data = diff
                    };
                    // The node is labelled with the last path segment of the name, and the file
                    // path goes into the final argument.
                    var diffNode = new DiffNode(ToolUtilities.GetLastPathSegment(baseLoadedVppFile.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemChanged, diffFile, DiffItemType.FileDiff, baseLoadedVppFile.Path);
                    diffNodeList.Add(diffNode);
                }
                else
                {
                    // Diffing against an empty string makes every line of the base file show as
                    // deleted.
                    var diff = diffMatchPatch.diff_lineMode(baseLoadedVppFile.GetFileContent(), "");
                    var diffFile = new DiffFile()
                    {
                        Name = baseLoadedVppFile.Name,
                        Data = diff
                    };
                    var diffNode = new DiffNode(ToolUtilities.GetLastPathSegment(baseLoadedVppFile.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved, diffFile, DiffItemType.FileDiff, baseLoadedVppFile.Path);
                    diffNodeList.Add(diffNode);
                }
            }
            // This second pass only looks for files present in the compared project alone, because
            // matched pairs were already handled in the first loop.
            foreach (SourceFile comparedLoadedVppFile in comparedLoadedVppFiles)
            {
                SourceFile loadedVppFile = baseLoadedVppFiles.FirstOrDefault(f => String.Compare(f.Name, comparedLoadedVppFile.Name, StringComparison.Ordinal) == 0);
                if (loadedVppFile == null)
                {
                    // The empty string sits on the left, so every line shows as inserted.
                    var diff = diffMatchPatch.diff_lineMode("", comparedLoadedVppFile.GetFileContent());
                    var diffFile = new DiffFile()
                    {
                        Name = comparedLoadedVppFile.Name,
                        Data = diff
                    };
                    var diffNode = new DiffNode(ToolUtilities.GetLastPathSegment(comparedLoadedVppFile.Name), ReflectionRecord.ReflectionRecordDiffAction.ItemAdded, diffFile, DiffItemType.FileDiff, comparedLoadedVppFile.Path);
                    diffNodeList.Add(diffNode);
                }
            }
            return diffNodeList;
        }

        /// <summary>
        /// Tool blocks are paired by Name using ordinal equality. A changed pair yields one tree
        /// node, an unmatched base block a removed node, and an unmatched compared block an added
        /// node. Unchanged pairs produce nothing.
        /// </summary>
        private List<DiffNode> CompareToolBlocks(List<CogToolBlock> baseVppFiles, List<CogToolBlock> comparedVppFiles)
        {
            List<DiffNode> diffNodeList = new List<DiffNode>();
            string tooltip = "Double click to open toolblock";
            foreach (var cogToolBlock in baseVppFiles)
            {
                CogToolBlock item = comparedVppFiles.FirstOrDefault(t => t.Name == cogToolBlock.Name);

                if (item != null)
                {
                    ReflectionRecord diffTree = new ReflectionRecord(cogToolBlock.Name, cogToolBlock, true, null, true, null);
                    ReflectionRecord diffRecord = new ReflectionRecord(item.Name, item, true, null, false, null);
                    // Diff runs before the labels are cut, so it works on the full text.
                    ReflectionRecord.Diff(diffTree, diffRecord);
                    // Keeps the text before "Datestamp=" so the label leaves out the stamp. The
                    // text must contain that marker, because IndexOf returns -1 otherwise and
                    // Substring then throws ArgumentOutOfRangeException.
                    diffTree.Text = diffTree.Text.Substring(0, diffTree.Text.IndexOf("Datestamp="));
                    diffRecord.Text = diffRecord.Text.Substring(0, diffRecord.Text.IndexOf("Datestamp="));
                    ReflectionRecord.ReflectionRecordDiffAction action = default(ReflectionRecord.ReflectionRecordDiffAction);
                    // A block counts as changed if the root itself changed or any record below it
                    // did.
                    if (diffTree.ChangeBelow || diffTree.DiffAction == ReflectionRecord.ReflectionRecordDiffAction.ItemChanged)
                    {
                        action = ReflectionRecord.ReflectionRecordDiffAction.ItemChanged;
                    }
                    if(action== ReflectionRecord.ReflectionRecordDiffAction.ItemChanged)
                    { 
                        // For tree nodes the final argument carries a tooltip instead of the path
                        // used for file nodes.
                        var diffNode = new DiffNode(diffTree.Text, action, new DiffTree(cogToolBlock.Name, diffTree, diffRecord), DiffItemType.TreeDiff, tooltip);
                        diffNodeList.Add(diffNode);
                    }
                }
                else
                {
                    ReflectionRecord diffTree = new ReflectionRecord(cogToolBlock.Name, cogToolBlock, false, null, true, null);
                    diffTree.Text = diffTree.Text.Substring(0, diffTree.Text.IndexOf("Datestamp="));
                    diffTree.BackColor = DiffColor.RemoveColor;
                    // The placeholder fills the compared side of the pair, since the block has no
                    // counterpart there.
                    ReflectionRecord diffRecord = new ReflectionRecord("Not Available", null, false, null, false, null);
                    // Together with the root assignment above, this colours the whole removed
                    // tree.
                    ApplyBackColor(diffTree, DiffColor.RemoveColor);
                    var diffNode = new DiffNode(diffTree.Text, ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved, new DiffTree(cogToolBlock.Name, diffTree, diffRecord), DiffItemType.TreeDiff, tooltip);
                    diffNodeList.Add(diffNode);
                }
            }

            foreach (var cogToolBlock in comparedVppFiles)
            {
                CogToolBlock item = baseVppFiles.FirstOrDefault(t => t.Name == cogToolBlock.Name);

                if (item == null)
                {
                    // No Diff call is made for an added block, so its DiffAction is set by hand
                    // below.
                    ReflectionRecord diffTree = new ReflectionRecord(cogToolBlock.Name, cogToolBlock, false, null, false, null);
                    diffTree.Text = diffTree.Text.Substring(0, diffTree.Text.IndexOf("Datestamp="));
                    diffTree.BackColor = DiffColor.AddColor;
                    ApplyBackColor(diffTree, DiffColor.AddColor);
                    diffTree.DiffAction = ReflectionRecord.ReflectionRecordDiffAction.ItemAdded;
                    ReflectionRecord diffRecord = new ReflectionRecord("Not Available", null, false, null, false, null);
                    // The placeholder and the tree swap places compared with the removed case, so
                    // the added block appears on the compared side.
                    var diffNode = new DiffNode(diffTree.Text, diffTree.DiffAction, new DiffTree(cogToolBlock.Name, diffRecord, diffTree), DiffItemType.TreeDiff, tooltip);
                    diffNodeList.Add(diffNode);
                }
            }
            return diffNodeList;
        }
    }
}
