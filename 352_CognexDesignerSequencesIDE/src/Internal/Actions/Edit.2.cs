/*
 * Copies, cuts, pastes and deletes sequence blocks in the IDE, moves blocks between sequences, and
 * handles creating tasks, running the current sequence and toggling grid snapping. Copy and Cut
 * filter the current selection and turn the blocks and their links into ProjectContent through
 * ConvertBlocksToProjectContent. They store that array on the clipboard under one shared format,
 * which Paste reads back and hands to BlockPasteCommand. Most commands first pass CanCopyCutPaste,
 * and clipboard listeners from the service locator are told before and after each copy, cut and
 * paste.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Automation;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    /// <summary>
    /// Standard operations in IDE environment like cut, copy, paste, ...
    /// </summary>
    public abstract class Edit
    {
        /// <summary>
        /// Clipboard format key shared by Copy, Cut, CanPaste and Paste; data written under one key
        /// cannot be read back under another.
        /// </summary>
        private static readonly string BlockClipboardFormat;
        private static readonly ILogger Logger;

        #region Constructor

        static Edit()
        {
            // The format name comes from the block template enum name, so every instance of this
            // code uses the same clipboard key.
            BlockClipboardFormat = TemplateType.Block.ToString();
            Logger = LogManager.GetLogger(typeof(Edit));
        }

        #endregion

        /// <summary>
        /// Copy command.
        /// </summary>
        public static void Copy()
        {
            if (!CanCopyCutPaste())
            {
                return;
            }

            // Only project components are kept, because only they can be turned into
            // ProjectContent; SubTaskInOutBlock entries are always left out.
            var blocks = BlockSelectionManager.Multiple.Where(p => p is IProjectComponent && !(p is SubTaskInOutBlock)).ToArray();
            // The owning sequence is needed to find the links between the copied blocks.
            var sequence = BlockSelectionManager.CurrentEditor.Subject as Sequence;
            if (sequence == null)
            {
                return;
            }

            // Shows a busy indicator with a 100 ms delay; disposing it at the end of the block
            // ends the wait.
            using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Properties.Resources.CopyingPleaseWait, TimeSpan.FromMilliseconds(100)))
            {
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Copying(blocks));
                // Without the exclude flag, only links whose two ends are both among the copied
                // blocks go on the clipboard.
                var content = ConvertBlocksToProjectContent(blocks, sequence);

                ClipboardHelper.SetClipboard(BlockClipboardFormat, content.ToArray());

                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Copied(blocks));
            }
        }

        internal static void MoveBlocksToSequence(IEnumerable<IBlock> blocks, Sequence destinationSequence)
        {
            // The first block's parent is taken as the source sequence for all of the blocks, so
            // the blocks are expected to share one parent.
            var sourceSequence = blocks.FirstOrDefault().Parent as Sequence;
            if (sourceSequence == null)
            {
                return;
            }

            var content = ConvertBlocksToProjectContent(blocks.ToArray(), sourceSequence);

            using (var stream = new MemoryStream())
            {
                // Serializing before the removal captures the content while the blocks still
                // exist; deserializing then gives fresh objects that do not depend on the removed
                // originals.
                ObjectSerialization.Serialize(stream, content.ToArray());
                RemoveBlocksFromSequence(blocks);
                stream.Position = 0;
                // If the stream does not deserialize to a ProjectContent array, the blocks have
                // already been removed and nothing is added.
                if (!(ObjectSerialization.Deserialize<ProjectContent[]>(stream) is ProjectContent[] deserialized))
                {
                    return;
                }

                var usedNames = new List<string>();
                foreach (var p in deserialized)
                {
                    var projectComponent = ProjectContentFactories.CreateInstance(p);
                    var contentPath = p.ContentPath;
                    // usedNames holds the names given earlier in this loop, so two items from the
                    // same content path get different names even before they are added.
                    projectComponent.Name = ObjectRegister.GenerateUniqueName(contentPath, usedNames, true);
                    usedNames.Add(projectComponent.Name);
                    destinationSequence.AddChild(projectComponent);
                }
            }
        }

        /// <summary>
        /// Cut command.
        /// </summary>
        public static void Cut()
        {
            if (!CanCopyCutPaste())
            {
                return;
            }

            var blocks = BlockSelectionManager.Multiple.Where(p => p is IProjectComponent && !(p is SubTaskInOutBlock)).ToArray();
            var sequence = BlockSelectionManager.CurrentEditor.Subject as Sequence;
            if (sequence == null)
            {
                return;
            }

            using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Properties.Resources.CuttingPleaseWait, TimeSpan.FromMilliseconds(100)))
            {
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Cutting(blocks));
                // Cut passes true, so any link that touches a cut block is kept, even when its
                // other end stays in the sequence.
                var content = ConvertBlocksToProjectContent(blocks, sequence, true);

                ClipboardHelper.SetClipboard(BlockClipboardFormat, content.ToArray());
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Cut(blocks));
            }

            // Delete runs after the clipboard is set and acts on the same selection, which
            // completes the cut.
            Delete();
        }

        /// <summary>
        /// Delete command.
        /// </summary>
        public static void Delete()
        {
            if (!CanCopyCutPaste())
            {
                return;
            }

            // Unlike Copy and Cut, this does not filter by IProjectComponent; only
            // SubTaskInOutBlock entries are left out.
            RemoveBlocksFromSequence(BlockSelectionManager.Multiple.Where(p => !(p is SubTaskInOutBlock)));
        }

        /// <summary>
        /// Adds new Task component
        /// </summary>
        public static void NewTask()
        {
            // New tasks are only created in edit mode; the sequence editor check in
            // CanCopyCutPaste is not applied here.
            if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
            {
                return;
            }

            var task = Tasks.AddTask(Properties.Resources.TaskNameDefault, true);
            // The new task opens in an editor straight away.
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(task, "");
        }

        /// <summary>
        /// Gets a value indicating whether some template is in the clipboard.
        /// </summary>
        /// <returns>True if some template is in the clipboard, false if not.</returns>
        public static bool CanPaste()
        {
            // Only the clipboard format is checked, not the editor state; Paste still applies
            // CanCopyCutPaste itself.
            return ClipboardHelper.ContainsData(BlockClipboardFormat);
        }

        /// <summary>
        /// Pastes templates from the clipboard at the given destination.
        /// </summary>
        public static void Paste(Point? destination = null)
        {
            if (!CanCopyCutPaste())
            {
                return;
            }

            try
            {
                using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Properties.Resources.PastingPleaseWait, TimeSpan.FromMilliseconds(100)))
                {

                    var content = ClipboardHelper.GetClipboard(BlockClipboardFormat);
                    // A null result means no data in the block format, so nothing is pasted or
                    // notified.
                    if (content == null)
                    {
                        return;
                    }
                    Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasting(content));

                    // A null destination is passed through unchanged; placement is left to
                    // BlockPasteCommand.
                    var command = new BlockPasteCommand(BlockSelectionManager.CurrentEditor.ViewModel.Model, content, destination);
                    command.Execute();
                    // Listeners only receive the pasted items that are blocks.
                    Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasted(command.PastedItems.OfType<IBlock>()));
                }
            }
            catch (Exception ex)
            {
                // Any failure during paste is logged as a warning and shown to the user instead of
                // being thrown.
                var errorMessage = Properties.Resources.ErrorPastingBlocks;
                Logger.WarnException(errorMessage, ex);
                MessageBoxHelper.ShowError(errorMessage, Properties.Resources.PasteFailed);
            }
        }

        /// <summary>
        /// Runs the Sequence to which the currently selected block is parented.
        /// </summary>
        public static void RunSelectedSequence()
        {
            // The sequence is only run when the same edit-mode, not-running check passes.
            if (CanCopyCutPaste())
            {
                ((SequenceEditor)BlockSelectionManager.CurrentEditor).RunSequence();
            }
        }

        /// <summary>
        /// Toggles the grid/guide snapping.
        /// </summary>
        public static void ToggleGrid()
        {
            // SnapToGrid is static, so it is shared, and every open sequence editor is refreshed
            // to match.
            SequenceEditor.SnapToGrid = !SequenceEditor.SnapToGrid;

            foreach (DocumentEditor editor in Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments)
            {
                if (editor is SequenceEditor tmpEditor)
                {
                    tmpEditor.UpdateGrid();
                }
            }
        }

        private static void RemoveBlocksFromSequence(IEnumerable<IBlock> blocks)
        {
            // Blocks are taken out of the selection before being detached, so the selection never
            // holds removed blocks.
            BlockSelectionManager.RemoveFromSelection(blocks);

            foreach (var b in blocks)
            {
                ((IProjectComponentContainer)b.Parent).RemoveChild((IProjectComponent)b);
            }

            // Focus goes back to the editor after the removal so keyboard commands keep working.
            BlockSelectionManager.CurrentEditor.TakeFocus();
        }

        private static bool CanCopyCutPaste()
        {
            if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is SequenceEditor currentDocument &&
                Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit)
            {
                // A running sequence blocks editing even in edit mode.
                return !((SequenceEditor)BlockSelectionManager.CurrentEditor).SequenceIsRunning;
            }
            return false;
        }

        private static List<ProjectContent> ConvertBlocksToProjectContent(IBlock[] blocks, Sequence sequence, bool excludeGlobalLinks = false)
        {
            // Each component is serialized through ToContent; the links are appended after the
            // blocks.
            var result = blocks.OfType<IProjectComponent>().Select(p => ProjectContentFactories.ToContent(p, null, true)).ToList();
            var links = new List<SequenceLink>();

            if (excludeGlobalLinks)
            {
                foreach (var block in blocks)
                {
                    var handleName = block.Handle.ShortName;
                    // The match is case-insensitive on either end. For example, cutting A with
                    // links A->B and C->A collects both links even though B and C stay in the
                    // sequence.
                    var innerLinks = sequence.Links.Where(l => l.DestinationName.Equals(handleName, StringComparison.OrdinalIgnoreCase) || l.SourceName.Equals(handleName, StringComparison.OrdinalIgnoreCase));
                    links.AddRange(innerLinks);
                }
            }
            else
            {
                foreach (var link in sequence.Links)
                {
                    // The match is case-sensitive and needs both ends. For example, copying A and
                    // B keeps A->B but drops A->C.
                    if (blocks.Any(b => b.Handle.ShortName == link.SourceName) &&
                        blocks.Any(b => b.Handle.ShortName == link.DestinationName))
                    {
                        links.Add(link);
                    }
                }
            }

            // Distinct removes links collected twice, as when both ends of A->B are cut, so each
            // link appears once in the result.
            result.AddRange(links.Distinct().OfType<IProjectComponent>().Select(c => ProjectContentFactories.ToContent(c, null, true)));
            return result;
        }
    }
}
