/*
 * Static edit actions for the sequence block editor: copy, cut, paste and delete of blocks, moving
 * blocks into another sequence, adding a task, running the current sequence and toggling the grid.
 * Most actions first pass IsSequenceEditorFocused, then read the selection and current editor from
 * BlockSelectionManager. Copy and cut turn the selected blocks and their links into ProjectContent
 * through GetContent and put it on the clipboard under a format name set in the static
 * constructor; paste reads that format back and hands it to BlockPasteCommand. Clipboard listeners
 * from the service locator are told before and after each copy, cut and paste.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Interfaces;
using Cognex.Designer.Sequences.IDE.Internal.Automation;
using Cognex.Designer.Sequences.IDE.Internal.Commands;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    public abstract class Edit
    {
        public static void Copy()
        {
            if (!IsSequenceEditorFocused())
                return;

            if (!(BlockSelectionManager.CurrentEditor.Subject is Sequence sequence))
                return;

            using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Resources.CopyingPleaseWait, TimeSpan.FromMilliseconds(100)))
            {
                // Only blocks that are project components are taken, and SubTaskInOutBlock
                // instances are left out, so they never reach the clipboard.
                var selectedBlocks = BlockSelectionManager.Multiple.Where(b => b is IProjectComponent && !(b is SubTaskInOutBlock)).ToArray();
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Copying(selectedBlocks));
                // Passing false keeps only links whose source and destination are both selected,
                // so a paste elsewhere carries no links to blocks that were not copied.
                var copied = GetContent(selectedBlocks, sequence, false);
                ClipboardHelper.SetClipboard(s_blockClipboardData, copied.ToArray());
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Copied(selectedBlocks));
            }
        }

        /// <summary>
        /// Moves blocks by round-tripping their content through serialization: it is written to a
        /// stream, the originals are deleted, and fresh instances built from the stream are added
        /// to destinationSequence. The source sequence is the parent of the first block, so all
        /// blocks are expected to share it; with no blocks, or a parent that is not a Sequence,
        /// nothing happens.
        /// </summary>
        internal static void MoveBlocksToSequence(IEnumerable<IBlock> blocks, Sequence destinationSequence)
        {
            // Get the existing sequence that the blocks belong to
            var selectedBlocks = blocks.ToArray();
            var sequence = selectedBlocks.FirstOrDefault()?.Parent as Sequence;
            if (sequence is null)
                return;

            // Get the project content for the blocks
            var copied = GetContent(selectedBlocks, sequence, false);

            // The content is serialized before Delete runs, so the copies no longer refer to the
            // objects that are about to be removed.
            using (var contents = new MemoryStream())
            {
                // Copy project content to a stream
                ObjectSerialization.Serialize(contents, copied.ToArray());

                // Remove the old blocks
                Delete(blocks);

                // Read project content back from the stream
                contents.Position = 0;
                // Reads from the start of the stream because its position was rewound after
                // writing; a null result stops the move after the originals are already gone.
                var newContent = ObjectSerialization.Deserialize<ProjectContent[]>(contents);
                if (newContent is null)
                    return;

                // Add new objects to the destination sequence. 
                var newNames = new List<string>();
                foreach (var content in newContent)
                {
                    var component = ProjectContentFactories.CreateInstance(content);

                    var name = content.ContentPath;
                    // Each name starts from the content's ContentPath and is made unique against
                    // the names already given in this loop, so two items with the same path do not
                    // end up sharing a name.
                    component.Name = ObjectRegister.GenerateUniqueName(name, newNames, true);

                    newNames.Add(component.Name);

                    destinationSequence.AddChild(component);
                }
            }
        }

        /// <summary>
        /// Unlike Copy, GetContent is called with true here, so every link touching a selected
        /// block is put on the clipboard, even one leading to a block outside the selection.
        /// </summary>
        public static void Cut()
        {
            if (!IsSequenceEditorFocused())
                return;

            if (!(BlockSelectionManager.CurrentEditor.Subject is Sequence sequence))
                return;

            List<ProjectContent> copied;

            using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Resources.CuttingPleaseWait, TimeSpan.FromMilliseconds(100)))
            {
                var selectedBlocks = BlockSelectionManager.Multiple.Where(b => b is IProjectComponent && !(b is SubTaskInOutBlock)).ToArray();

                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Cutting(selectedBlocks));
                copied = GetContent(selectedBlocks, sequence, true);
                ClipboardHelper.SetClipboard(s_blockClipboardData, copied.ToArray());
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Cut(selectedBlocks));
            }

            // Runs after the wait indicator is disposed; Delete checks focus again and removes the
            // current selection minus SubTaskInOutBlock, which can include blocks that were not
            // project components and so were not copied.
            Delete();
        }

        public static void Delete()
        {
            if (!IsSequenceEditorFocused())
                return;

            var selectedBlocks = BlockSelectionManager.Multiple.Where(p => !(p is SubTaskInOutBlock)).ToArray();
            Delete(selectedBlocks);
        }

        /// <summary>
        /// Blocks are taken out of the selection before they are removed from their parents; each
        /// parent must be an IProjectComponentContainer and each block an IProjectComponent, or the
        /// casts throw. Focus then goes back to the current editor.
        /// </summary>
        private static void Delete(IEnumerable<IBlock> blocks)
        {
            BlockSelectionManager.RemoveFromSelection(blocks);

            foreach (var block in blocks)
            {
                ((IProjectComponentContainer)block.Parent).RemoveChild((IProjectComponent)block);
            }

            BlockSelectionManager.CurrentEditor.TakeFocus();
        }

        /// <summary>
        /// Does nothing outside DeviceStandAlone mode; otherwise adds a task and opens an editor
        /// for it.
        /// </summary>
        public static void NewTask()
        {
            if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.DeviceStandAlone)
            {
                var newTask = Automation.Tasks.AddTask(Resources.Task, true);
                Locator.Current.GetInstance<IDocumentManager>().OpenEditor(newTask, "");
            }
        }

        /// <summary>
        /// Checks only for data under the block format name; unlike Paste it does not look at
        /// editor focus or mode.
        /// </summary>
        public static bool CanPaste()
        {
            return ClipboardHelper.ContainsData(s_blockClipboardData);
        }

        /// <summary>
        /// destination is passed as is to BlockPasteCommand. Any exception while pasting is logged
        /// as a warning and shown in an error box instead of being rethrown.
        /// </summary>
        public static void Paste(Point? destination = null)
        {
            if (!IsSequenceEditorFocused())
                return;

            try
            {
                using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>().Wait(Resources.PastingPleaseWait, TimeSpan.FromMilliseconds(100)))
                {
                    var blocksContent = ClipboardHelper.GetClipboard(s_blockClipboardData);
                    // With nothing under the block format, paste ends here and no listener is
                    // notified.
                    if (blocksContent is null)
                        return;

                    Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasting(blocksContent));

                    var command = new BlockPasteCommand(BlockSelectionManager.CurrentEditor.ViewModel.Model, blocksContent, destination);
                    command.Execute();

                    // Listeners receive only those pasted items that are blocks.
                    Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasted(command.PastedItems.OfType<IBlock>()));
                }

            }
            catch (Exception ex)
            {
                var message = Resources.ErrorPastingBlocks;
                s_logger.WarnException(message, ex);
                MessageBoxHelper.ShowError(message, Resources.PasteFailed);
            }
        }

        public static void RunSelectedSequence()
        {
            if (IsSequenceEditorFocused())
            {
                ((SequenceEditor)BlockSelectionManager.CurrentEditor).RunSequence();
            }
        }

        /// <summary>
        /// SnapToGrid is a static setting shared by all sequence editors, so every open
        /// SequenceEditor is refreshed after it flips.
        /// </summary>
        public static void ToggleGrid()
        {
            SequenceEditor.SnapToGrid = !SequenceEditor.SnapToGrid;

            foreach (var editor in Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments)
            {
                if (editor is SequenceEditor sequenceEditor)
                {
                    sequenceEditor.UpdateGrid();
                }
            }
        }

        /// <summary>
        /// Returns one content entry per selected component, followed by entries for links. When
        /// intermal is true, a link is kept if its source or destination matches any block's short
        /// name, ignoring case; when false, both ends must match, compared case-sensitively.
        /// Example: with A and B selected and links A→B and B→C, false keeps only A→B while true
        /// keeps both.
        /// </summary>
        private static List<ProjectContent> GetContent(IBlock[] blocks, Sequence sequence, bool intermal)
        {
            // Get all the blocks
            var copied = blocks.OfType<IProjectComponent>().Select(p => p.ToContent()).ToList();

            // Get all the links
            var links = new List<SequenceLink>();
            if (intermal)  //always need to find all links from any blocks.
            {
                foreach (var block in blocks)
                {
                    var l = new Func<SequenceLink, bool>(x => x.DestinationName.Equals(block.Handle.ShortName, StringComparison.OrdinalIgnoreCase) || x.SourceName.Equals(block.Handle.ShortName, StringComparison.OrdinalIgnoreCase));
                    var forLinks = from link in sequence.Links where l(link) select link;
                    links.AddRange(forLinks);
                }
            }
            else //paste can be internal or extrnal, so we only keep internal links
            {
                foreach (var link in sequence.Links)
                {
                    // If the blocks include the source and destination of the link, copy the link
                    // Only copy links between blocks that we're copying
                    if (blocks.Any(b => string.Equals(b.Handle.ShortName, link.SourceName)) &&
                        blocks.Any(b => string.Equals(b.Handle.ShortName, link.DestinationName)))
                    {
                        links.Add(link);
                    }
                }
            }

            // Distinct drops a link matched twice, such as A→B found from both A and B; only links
            // that are project components are converted.
            copied.AddRange(links.Distinct().OfType<IProjectComponent>().Select(p => p.ToContent()));
            return copied;
        }

        static Edit()
        {
            // The clipboard format name is the name of the TemplateType.Block enum member.
            s_blockClipboardData = Enum.GetName(typeof(TemplateType), TemplateType.Block);
        }

        /// <summary>
        /// True only when the active document is a SequenceEditor, the mode is DeviceStandAlone and
        /// the current editor's sequence is not running.
        /// </summary>
        private static bool IsSequenceEditorFocused()
        {
            return Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is SequenceEditor
                && Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.DeviceStandAlone
                && !((SequenceEditor)BlockSelectionManager.CurrentEditor).SequenceIsRunning;
        }

        /// <summary>
        /// Clipboard format name shared by Copy, Cut, CanPaste and Paste.
        /// </summary>
        private static readonly string s_blockClipboardData;

        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(Edit));
    }
}
