/*
 * Compares two saved projects and returns one flat list of diff nodes for display. The constructor
 * loads each side with LoadProject, which collects the text documents and tool blocks from the
 * archive and reports a failure as a message instead of throwing. Both document lists are replaced
 * by the output of ToolUtilities.ProtectJsonSecrets, then DiffDocuments pairs documents by name
 * and produces line diffs. Tool blocks are paired by name and compared as reflection trees in
 * DiffToolBlocks, unless either side holds protected tool blocks, in which case one placeholder
 * node stands in for all tool block results. DiffNodes holds the document nodes first and the tool
 * nodes after them.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
#region Project Imports
using Cognex.Designer.ProjectDiff;
using Cognex.Diff.UI;
using System.Text;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using DiffMatchPatch;
using System.Windows.Media;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Core.Project;
using Cognex.ServiceLocator;
using Bootstrap;
using Documents;
using ToolGroupUtilities;
using ToolblockLoaders;
using DocumentLoading;
using ZipArchives;
using Properties = Cognex.Designer.ProjectDiff.Properties;
#endregion
namespace Diffing
{
    internal class ProjectDiffBuilder
    {
        readonly List<DiffNode> allNodes;
        /// <summary>
        /// Holds at most two entries, one per side whose load failed, each made of the resource
        /// prefix plus the exception message. The list is empty when both loads succeed.
        /// </summary>
        List<string> errorMessages;
        /// <summary>
        /// Backing field for DiffNodes, filled once at the end of the constructor.
        /// </summary>
        List<DiffNode> diffNodes;
        public List<string> GetErrorMessages()
        {
            return errorMessages;
        }
        void SetErrorMessages(List<string> messages)
        {
            errorMessages = messages;
        }

        // Constructor
        internal ProjectDiffBuilder(string leftPath, string leftKey, string rightPath, string rightKey, ProjectHost host)
        {
            allNodes = new List<DiffNode>();
            SetErrorMessages(new List<string>());
            // On failure, LoadProject returns empty lists, so the comparison still runs. Every
            // document and block of the other side then shows up as added or removed.
            LoadProject(host, leftPath, leftKey, out List<CogToolBlock> leftBlocks, out List<Document> leftDocuments, out Encoding encoding, out string error);
            if (error.Length > 0)
            {
                GetErrorMessages().Add(Properties.Resources.ImportZIPErrorFile + error);
            }
            // The right load overwrites the left encoding, so DiffDocuments hashes both sides with
            // the right project's encoding, or with UTF-8 when the right load failed.
            LoadProject(host, rightPath, rightKey, out List<CogToolBlock> rightBlocks, out List<Document> rightDocuments, out encoding, out error);
            if (error.Length > 0)
            {
                GetErrorMessages().Add(Properties.Resources.ImportZIPErrorFile + error);
            }
            // The protected-name lists returned here are what the tool block check below uses to
            // decide whether tool contents may be shown.
            leftDocuments = ToolUtilities.ProtectJsonSecrets(leftDocuments, out List<string> leftProtected);
            rightDocuments = ToolUtilities.ProtectJsonSecrets(rightDocuments, out List<string> rightProtected);
            List<DiffNode> documentNodes = DiffDocuments(leftDocuments, rightDocuments, encoding);
            List<DiffNode> toolNodes;
            // If either side holds protected tool blocks, the tool block comparison is skipped
            // entirely and one hidden-content node replaces it.
            if (ToolUtilities.ContainsAnyToolBlock(leftBlocks, leftProtected) || ToolUtilities.ContainsAnyToolBlock(rightBlocks, rightProtected))
            {
                toolNodes = CreateHiddenContentNodes();
            }
            else
            {
                toolNodes = DiffToolBlocks(leftBlocks, rightBlocks);
            }
            // The document list object itself becomes DiffNodes, and the tool nodes are appended
            // to it, which keeps documents ahead of tool blocks.
            DiffNodes = documentNodes;
            DiffNodes.AddRange(toolNodes);
        }
        public List<DiffNode> DiffNodes
        {
            get
            {
                return diffNodes;
            }
            private set
            {
                diffNodes = value;
            }
        }
        /// <summary>
        /// Paints every descendant but not the record passed in, so callers set the root's
        /// BackColor themselves before or after the call.
        /// </summary>
        void SetBackColorRecursive(ReflectionRecord record, Brush color)
        {
            foreach (ReflectionRecord child in record.Nodes)
            {
                child.BackColor = color;
                SetBackColorRecursive(child, color);
            }
        }
        void LoadProject(ProjectHost host, string path, string key, out List<CogToolBlock> toolBlocks, out List<Document> documents, out Encoding encoding, out string error)
        {
            try
            {
                // The key returned by the host, not the caller's key, is what opens the zip
                // archive.
                host.Load(path, key, out string archiveKey);

                ZipArchive archive = new ZipArchive(path, archiveKey);
                ZipDocumentLoader documentLoader = new ZipDocumentLoader(archive);
                documents = documentLoader.LoadDocuments(new List<string>
                {
                    Properties.Resources.ProtectedTasksFolder,
                    Properties.Resources.ProtectedTasksFile,
                });
                encoding = archive.GetEncoding();

                // Any exception, whether it comes from before or after this point, lands in the
                // catch block, where documents and tool blocks are reset to empty lists. A failure
                // while loading tool blocks therefore also discards documents that were already
                // loaded.
                error = "";
                // Tool blocks come from the project source's current project rather than from the
                // archive opened above, so they depend on the host.Load call. The as-cast yields
                // null when that project is not a ZipProject.
                var loader = new ToolblockLoader(Locator.Current.GetInstance<IProjectSource>(null).Current as ZipProject, Path.GetDirectoryName(path));
                toolBlocks = loader.LoadToolblocks();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                toolBlocks = new List<CogToolBlock>();
                documents = new List<Document>();
                encoding = Encoding.UTF8;
            }
            finally
            {
                // host.Load logs its own failures and leaves the host unloaded, and Shutdown
                // needs a loaded host.
                if (Cognex.Designer.VisionPro.Common.BootStrapper.IsInitialized)
                {
                    host.Shutdown();
                }
            }
        }
        /// <summary>
        /// Pairs documents by an ordinal, case-sensitive name comparison. For example, with left
        /// {a, b} and right {b, c}, a is removed, b is compared, and c is added. With duplicate
        /// names, FirstOrDefault takes the first candidate, so later duplicates on the other side
        /// are never reported.
        /// </summary>
        List<DiffNode> DiffDocuments(List<Document> left, List<Document> right, Encoding encoding)
        {
            List<DiffNode> nodes = new List<DiffNode>();
            diff_match_patch differ = new diff_match_patch();
            foreach (Document source in left)
            {
                Document match = right.FirstOrDefault(delegate (Document candidate)
                {
                    return string.Compare(candidate.Name, source.Name, StringComparison.Ordinal) == 0;
                });
                if (match != null)
                {
                    // Contents are compared by hash before the line diff runs. Identical documents
                    // produce no node at all.
                    if (ToolUtilities.HashDiffers(source.Content, match.Content, encoding))
                    {
                        List<Diff> changes = differ.diff_lineMode(source.Content, match.Content);
                        DiffFile changedFile = new DiffFile
                        {
                            Name = source.Name,
                            Data = changes
                        };
                        DiffNode changedNode = new DiffNode(
                           ToolUtilities.GetLastPathSegment(source.Name),
                            ReflectionRecord.ReflectionRecordDiffAction.ItemChanged,
                            changedFile,
                            DiffItemType.FileDiff,
                            source.Path
                           );
                        nodes.Add(changedNode);
                    }
                }
                else
                {
                    // Diffing against an empty string turns every line of the removed document
                    // into a deletion.
                    List<Diff> removals = differ.diff_lineMode(source.Content, "");
                    DiffFile removedFile = new DiffFile
                    {
                        Name = source.Name,
                        Data = removals
                    };
                    DiffNode removedNode = new DiffNode(
                       ToolUtilities.GetLastPathSegment(source.Name),
                        ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved,
                        removedFile,
                        DiffItemType.FileDiff,
                        source.Path
                       );
                    nodes.Add(removedNode);
                }
            }
            // This second pass only reports additions, because the first pass already handled
            // changed and removed documents.
            foreach (Document source in right)
            {
                Document match = left.FirstOrDefault(delegate (Document candidate)
                {
                    return string.Compare(candidate.Name, source.Name, StringComparison.Ordinal) == 0;
                });
                if (match == null)
                {
                    List<Diff> additions = differ.diff_lineMode("", source.Content);
                    DiffFile addedFile = new DiffFile
                    {
                        Name = source.Name,
                        Data = additions
                    };
                    DiffNode addedNode = new DiffNode(
                       ToolUtilities.GetLastPathSegment(source.Name),
                         ReflectionRecord.ReflectionRecordDiffAction.ItemAdded,
                        addedFile,
                        DiffItemType.FileDiff,
                        source.Path
                       );
                    nodes.Add(addedNode);
                }
            }
            return nodes;
        }
        /// <summary>
        /// Pairs blocks by Name using ==. Every node gets ProtectedTasksFile as its path, whichever
        /// block it describes.
        /// </summary>
        List<DiffNode> DiffToolBlocks(List<CogToolBlock> left, List<CogToolBlock> right)
        {
            List<DiffNode> nodes = new List<DiffNode>();
            string path = Properties.Resources.ProtectedTasksFile;
            foreach (CogToolBlock sourceBlock in left)
            {
                CogToolBlock match = right.FirstOrDefault(delegate (CogToolBlock candidate) { return candidate.Name == sourceBlock.Name; });
                if (match != null)
                {
                    ReflectionRecord leftRecord = new ReflectionRecord(sourceBlock.Name, sourceBlock, true, null, true, null);
                    ReflectionRecord rightRecord = new ReflectionRecord(match.Name, match, true, null, false, null);
                    // Marks both record trees in place. Only the left record's flags are read
                    // afterwards to decide whether the pair changed.
                    ReflectionRecord.Diff(leftRecord, rightRecord);
                    // The record text must contain the resource marker. Everything from the marker
                    // onward is dropped to form the node label.
                    leftRecord.Text = leftRecord.Text.Substring(0, leftRecord.Text.IndexOf(Properties.Resources.FullDiffSplitDeclaration));
                    rightRecord.Text = rightRecord.Text.Substring(0, rightRecord.Text.IndexOf(Properties.Resources.FullDiffSplitDeclaration));
                    ReflectionRecord.ReflectionRecordDiffAction action = ReflectionRecord.ReflectionRecordDiffAction.DiffNone;
                    if (leftRecord.ChangeBelow || (leftRecord.DiffAction == ReflectionRecord.ReflectionRecordDiffAction.ItemChanged))
                    {
                        action = ReflectionRecord.ReflectionRecordDiffAction.ItemChanged;
                    }

                    // Matched blocks with no change anywhere in their trees produce no node.
                    if (action == ReflectionRecord.ReflectionRecordDiffAction.ItemChanged)
                    {
                        DiffNode changedNode = new DiffNode(
                                                           leftRecord.Text,
                                                          action,
                                                          new DiffTree(sourceBlock.Name, leftRecord, rightRecord),
                                                          DiffItemType.TreeDiff,
                                                          path
                                                         );
                        nodes.Add(changedNode);
                    }
                }
                else
                {
                    // A removed block is shown as its tree, painted in the remove color, against
                    // an empty placeholder record on the right.
                    ReflectionRecord removedRecord = new ReflectionRecord(sourceBlock.Name, sourceBlock, false, null, true, null);
                    removedRecord.Text = removedRecord.Text.Substring(0, removedRecord.Text.IndexOf(Properties.Resources.FullDiffSplitDeclaration));
                    removedRecord.BackColor = DiffColor.RemoveColor;
                    ReflectionRecord emptyRecord = new ReflectionRecord(Properties.Resources.EmptyCogToolBlock, null, false, null, false, null);
                    SetBackColorRecursive(removedRecord, DiffColor.RemoveColor);
                    DiffNode removedNode = new DiffNode(
                       removedRecord.Text,
                        ReflectionRecord.ReflectionRecordDiffAction.ItemRemoved,
                       new DiffTree(sourceBlock.Name, removedRecord, emptyRecord),
                       DiffItemType.TreeDiff,
                       path
                      );
                    nodes.Add(removedNode);
                }
            }
            foreach (CogToolBlock targetBlock in right)
            {
                CogToolBlock match = left.FirstOrDefault(delegate (CogToolBlock candidate) { return candidate.Name == targetBlock.Name; });
                if (match == null)
                {
                    // Mirrors the removed case, with the empty record on the left. The DiffAction
                    // is set on the record, and the node takes its action from there.
                    ReflectionRecord addedRecord = new ReflectionRecord(targetBlock.Name, targetBlock, false, null, false, null);
                    addedRecord.Text = addedRecord.Text.Substring(0, addedRecord.Text.IndexOf(Properties.Resources.FullDiffSplitDeclaration));
                    addedRecord.BackColor = DiffColor.AddColor;
                    SetBackColorRecursive(addedRecord, DiffColor.AddColor);
                    addedRecord.DiffAction = ReflectionRecord.ReflectionRecordDiffAction.ItemAdded;
                    ReflectionRecord emptyRecord = new ReflectionRecord(Properties.Resources.EmptyCogToolBlock, null, false, null, false, null);
                    DiffNode addedNode = new DiffNode(
                       addedRecord.Text,
                       addedRecord.DiffAction,
                      new DiffTree(targetBlock.Name, emptyRecord, addedRecord),
                      DiffItemType.TreeDiff,
                      path
                     );
                    nodes.Add(addedNode);
                }
            }
            return nodes;
        }
        /// <summary>
        /// Produces a single node that stands in for all tool blocks when protected content is
        /// present.
        /// </summary>
        List<DiffNode> CreateHiddenContentNodes()
        {
            List<DiffNode> nodes = new List<DiffNode>();
            // The same text is diffed against itself, so the result holds only equal segments. The
            // message is therefore shown without any added or removed marking.
            List<Diff> diffs = new diff_match_patch().diff_lineMode(Properties.Resources.ContentHidden + Environment.NewLine + Properties.Resources.UnprotectTasks,
                Properties.Resources.ContentHidden + Environment.NewLine + Properties.Resources.UnprotectTasks);
            DiffNode node = new DiffNode(
               Properties.Resources.Protected,
                ReflectionRecord.ReflectionRecordDiffAction.DiffNone,
               new DiffFile
               {
                   Name = Properties.Resources.Protected,
                   Data = diffs
               },
               DiffItemType.FileDiff,
               Properties.Resources.ProtectedTasksFolder
              );
            nodes.Add(node);
            return nodes;
        }
    }
}
