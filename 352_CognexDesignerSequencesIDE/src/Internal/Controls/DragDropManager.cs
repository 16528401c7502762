/*
 * Handles drag-and-drop onto a sequence editor's canvas and turns the dropped data into blocks in
 * the current sequence. The data can be component metadata, palette ISimpleBlock objects, device
 * nodes or templates. The constructor attaches handlers to the canvas's preview drag-enter,
 * drag-over and drop events, and Dispose detaches them. Drag-enter works out the allowed effect
 * once and stores it in a field, and drag-over reports that stored effect on every move. Drop
 * branches on the data format and hands off to the factory, reference-block or template-import
 * paths. The Sequence property has to be set before a drag reaches the canvas, because the
 * handlers call members on it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Imaging;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class DragDropManager : IDisposable
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(DragDropManager));

        private readonly SmartCanvas _smartCanvas;
        private readonly SequenceEditor _sequenceEditor;
        private readonly ITelemetryService _telemetryService;
        private readonly IComponentFactory _componentFactory;

        /// <summary>
        /// Set on drag-enter and replayed by every drag-over, so the format checks run once per
        /// entry rather than on each mouse move; it starts as None.
        /// </summary>
        private DragDropEffects _dragDropEffects = DragDropEffects.None;
        private Sequence _sequence;

        public DragDropManager(SequenceEditor sequenceEditor, SmartCanvas smartCanvas, IComponentFactory componentFactory)
        {
            _sequenceEditor = sequenceEditor;
            _smartCanvas = smartCanvas;
            _componentFactory = componentFactory;
            // Resolved from the service locator when the manager is built, not passed in like the
            // other collaborators.
            _telemetryService = Locator.Current.GetInstance<ITelemetryService>();
            _smartCanvas.PreviewDragEnter += SmartCanvas_OnPreviewDragEnter;
            _smartCanvas.PreviewDragOver += SmartCanvas_OnPreviewDragOver;
            _smartCanvas.PreviewDrop += SmartCanvas_OnPreviewDrop;
        }

        public void Dispose()
        {
            if (_smartCanvas != null)
            {
                _smartCanvas.PreviewDrop -= SmartCanvas_OnPreviewDrop;
                _smartCanvas.PreviewDragOver -= SmartCanvas_OnPreviewDragOver;
                _smartCanvas.PreviewDragEnter -= SmartCanvas_OnPreviewDragEnter;
            }
        }

        public Sequence Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        /// <summary>
        /// A lazy iterator. It yields nothing when the drag carries no base node list; otherwise it
        /// yields the ISimpleBlock devices found in the list's DeviceStatusMonitor nodes.
        /// </summary>
        public static IEnumerable<ISimpleBlock> GetSimpleBlocksFromDragEvent(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DropDataFormat.BaseNodeList))
            {
                yield break;
            }

            var nodeList = DropDataFormat.GetBaseNodeList(e.Data);

            foreach (var block in GetSimpleBlockFromNode(nodeList))
            {
                yield return block;
            }
        }

        /// <summary>
        /// A lazy iterator: a block is created, registered, positioned and added only as the caller
        /// enumerates the result. A caller that never enumerates adds nothing. Devices get a
        /// DeviceReferenceBlock and every other block gets a plain ReferenceBlock.
        /// </summary>
        public static IEnumerable<IBlock> AddSimpleBlock(Sequence sequence, IEnumerable<ISimpleBlock> simpleBlocks, Point? dropPosition = null)
        {
            double xOffset = 0, yOffset = 0;

            // Counts only the blocks placed without a drop position, so each one is stacked 100
            // units above the previous one.
            int index = 0;

            foreach (var block in simpleBlocks)
            {
                ReferenceBlock referenceBlock;
                var imageDeviceCore = block is IAcquisitionDeviceInfo ? block as Device : null; // an image device: a device that acquires

                if (block is Device)
                {
                    referenceBlock = Locator.Current.GetInstance<DeviceReferenceBlock>();
                }
                else
                {
                    referenceBlock = Locator.Current.GetInstance<ReferenceBlock>();
                }
                // The reference points at the block's full handle name, while the display name
                // below is built from its short name.
                referenceBlock.BlockReference = block.Handle.Name;

                string name = block.Handle.ShortName;

                // With an action, the name combines both parts; for example, short name "Cam1" and
                // action "Trigger" give "Cam1-Trigger".
                if (block.ActionName != null)
                {
                    name = name + "-" + block.ActionName;
                }

                referenceBlock.Name = name;

                // The block is registered under its name within the sequence before it is added as
                // a child.
                Host.Register.RegisterComponent(referenceBlock, name, sequence);
                // With a drop position, every block in the batch is placed at that same point.
                if (dropPosition != null)
                {
                    referenceBlock.OffsetX = ((Point)dropPosition).X;
                    referenceBlock.OffsetY = ((Point)dropPosition).Y;
                }
                else
                {
                    xOffset = 0;
                    yOffset = 0;
                    double maxYOffset = 0;
                    // Without a drop position, the block goes 150 units left of the leftmost task
                    // point, vertically centred on the task points. Example: task points at Y 100
                    // and 300, with a minimum X of 200, put the first block at (50, 200) and the
                    // second at (50, 100). The bounds are recomputed on every pass. With no task
                    // points, blocks land at X -150 and Y 0, -100, -200 and so on.
                    if (sequence.ChildComponents.OfType<ITaskPoint>().Any())
                    {
                        xOffset = sequence.ChildComponents.OfType<ITaskPoint>().Min(p => p.OffsetX);
                        yOffset = sequence.ChildComponents.OfType<ITaskPoint>().Min(p => p.OffsetY);
                        maxYOffset = sequence.ChildComponents.OfType<ITaskPoint>().Max(p => p.OffsetY);
                    }
                    referenceBlock.OffsetX = xOffset - 150;
                    referenceBlock.OffsetY = yOffset + (maxYOffset - yOffset) / 2 - 100 * index;
                    index++;
                }

                sequence.AddChild(referenceBlock);

                var task = sequence as Task;
                // Applies only when the sequence is a Task, the block is an acquisition device and
                // the task has no start generator yet. The task is then set to start on that
                // device's Connected event. Once a generator is set, later devices in the batch
                // leave it unchanged.
                if (task != null && imageDeviceCore != null && task.TaskStartGenerator == null)
                {
                    var eventGenerator = new SingleEventGenerator();
                    eventGenerator.EventSource = imageDeviceCore.Handle.Name;
                    eventGenerator.EventName = nameof(Device.Connected);
                    task.TaskStartGenerator = eventGenerator;
                    _logger.Info("New block created in the sequence " + sequence.Name + " for Device " + imageDeviceCore.Handle.Name);
                }

                // The sequence's editor is opened again after each block is added.
                Locator.Current.GetInstance<IDocumentManager>().OpenEditor(sequence, "");

                yield return referenceBlock;
            }
        }

        /// <summary>
        /// Both passes get the same node list. The first picks device nodes and the second picks
        /// template nodes, so a mixed drop adds both kinds.
        /// </summary>
        private void ExtractNodeIntoSimpleBlocks(IEnumerable<IBaseNode> nodes, Point dropPos)
        {
            ExtractBlocksismFromNodeListAndDropThemIntoSequence(nodes, dropPos);
            ExtractTemplatesismFromNodeListAndDropThemIntoSequence(nodes, dropPos);
        }

        /// <summary>
        /// The checks run in a fixed order. Component metadata gives Copy only if the sequence can
        /// contain its type. Any ISimpleBlock payload gives Copy. A base node list with templates
        /// takes its effect from TemplateUtils, and one with device status monitors gives Copy even
        /// before checking whether the device is an ISimpleBlock.
        /// </summary>
        private void SmartCanvas_OnPreviewDragEnter(object sender, DragEventArgs e)
        {
            ComponentMetadata componentMetadata;

            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                componentMetadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
                if (Sequence.CanContain(componentMetadata.Type, null))
                {
                    _dragDropEffects = DragDropEffects.Copy;
                }
                else
                {
                    _dragDropEffects = DragDropEffects.None;
                }
            }
            else if (GetDataFromDragEvent(e.Data).Any())
            {
                _dragDropEffects = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DropDataFormat.BaseNodeList))
            {
                var nodes = DropDataFormat.GetBaseNodeList(e.Data);
                if (nodes.Any(n => n.Subject is Template))
                {
                    _dragDropEffects = TemplateUtils.GetDragEffect(nodes, Sequence);
                }
                else if (nodes.Any(n => n.Subject is DeviceStatusMonitor))
                {
                    _dragDropEffects = DragDropEffects.Copy;
                }
                else
                {
                    _dragDropEffects = DragDropEffects.None;
                }
            }
            else
            {
                _dragDropEffects = DragDropEffects.None;
            }

            e.Effects = _dragDropEffects;
            // Every drag-enter clears the current editor's selection, whatever effect was chosen.
            BlockSelectionManager.CurrentEditor.ViewModel.SelectedElements.Clear();
        }

        private void SmartCanvas_OnPreviewDragOver(object sender, DragEventArgs e)
        {
            e.Effects = _dragDropEffects;
            // Marking the event handled keeps the effect chosen on drag-enter in force for the
            // rest of the drag.
            e.Handled = true;
        }

        private void SmartCanvas_OnPreviewDrop(object sender, DragEventArgs e)
        {
            // When no IBackgroundWaiter is registered, the null-conditional gives null, which a C#
            // using statement accepts and does not dispose.
            using (Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>()?.Wait(Resources.AddingBlockPleaseWait, TimeSpan.FromMilliseconds(100)))
            {
                // The drop point is taken in the canvas's logical coordinates, which become the
                // new blocks' offsets.
                var dropPosition = _smartCanvas.GetLogicalPosition(e);
                // The order here differs from drag-enter: a base node list is checked before any
                // ISimpleBlock payload.
                if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
                {
                    var componentMetadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
                    AddSeqeunceComponent(componentMetadata, dropPosition);
                }
                else if (e.Data.GetDataPresent(DropDataFormat.BaseNodeList))
                {
                    var nodes = DropDataFormat.GetBaseNodeList(e.Data);
                    ExtractNodeIntoSimpleBlocks(nodes, dropPosition);
                }
                else
                {
                    // Needed for the palette. We just get ISimpleblocks there
                    var blocks = GetDataFromDragEvent(e.Data);
                    if (blocks.Any())
                    {
                        // The drag data is scanned a second time here rather than reusing the list
                        // above.
                        var simpleBlocks = GetDataFromDragEvent(e.Data);
                        foreach (var block in AddSimpleBlock(Sequence, simpleBlocks, dropPosition))
                        {
                            _telemetryService.Track("[Sequences.IDE][AddComponent]", new Dictionary<string, string> { { "Component", block.GetType().Name }, { "From", "Palette" } }, null);
                        }
                    }
                }
                // The editor takes focus back after every drop, including drops that add nothing.
                _sequenceEditor.TakeFocus();
            }            
        }

        /// <summary>
        /// Every format in the drag data is tried. Formats whose GetData throws are skipped, and
        /// any value that is an ISimpleBlock is collected, so an empty list means none was found.
        /// </summary>
        private IEnumerable<ISimpleBlock> GetDataFromDragEvent(System.Windows.IDataObject dragEventArgs)
        {
            //
            // Here we ask the framework for all the formats that are present in the drag data.
            //
            string[] formats = dragEventArgs.GetFormats();

            //
            // We declare a list that will contain all the objects that are ISimpleBlock.
            //
            var foundFormats = new List<ISimpleBlock>();

            //
            // We go through each format present in the drag data to see if we can discover any objects
            // that are ISimpleBlock.
            //
            foreach (var blockFormat in formats)
            {
                try
                {
                    object data = dragEventArgs.GetData(blockFormat);
                    if (data is ISimpleBlock)
                    {
                        foundFormats.Add(data as ISimpleBlock);
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return foundFormats;
        }

        /// <summary>
        /// Lazy. A node is kept only when its subject is a DeviceStatusMonitor whose Device is an
        /// ISimpleBlock, so the cast in Select always matches the filter.
        /// </summary>
        private static IEnumerable<ISimpleBlock> GetSimpleBlockFromNode(IEnumerable<IBaseNode> nodeList)
        {
            //
            // Check if we have received a device node whose device is an ISimpleBlock
            //
            var simpleBlocks = nodeList.Where(n => n.Subject is DeviceStatusMonitor && ((DeviceStatusMonitor)n.Subject).Device is ISimpleBlock)
                                       .Select(b => (ISimpleBlock)((DeviceStatusMonitor)b.Subject).Device);
            return simpleBlocks;
        }

        /// <summary>
        /// Types that are not compatible with IBlock are ignored silently.
        /// </summary>
        private void AddSeqeunceComponent(ComponentMetadata componentMetadata, Point pos)
        {
            if (!TypeHelper.IsTypeCompatible(componentMetadata.Type, typeof(IBlock), false))
            {
                return;
            }

            //
            // Create component
            //
            try
            {
                // The factory creates the block with an empty name under the current sequence. It
                // is positioned and completes initialization before it is added as a child.
                var component = _componentFactory.CreateComponent<IBlock>(componentMetadata.Type, "", Sequence);

                // A created block that is not an ITaskPoint throws an InvalidCastException at this
                // cast, and the catch below reports it as a creation error.
                var tp = (ITaskPoint)component;
                tp.OffsetX = pos.X;
                tp.OffsetY = pos.Y;

                component.CompleteInitialization();

                // add the Block to the Sequence.
                Sequence.AddChild(component);

                _telemetryService.Track("[Sequences.IDE][AddComponent]", new Dictionary<string, string> { { "Component", componentMetadata.DisplayName }, { "From", "Palette" } }, null);
            }
            catch (Exception exception)
            {
                // The message is formatted from the component's display name, a line break and the
                // exception text, then logged and shown to the user.
                string description = string.Format(Resources.ErrorWhileCreating0Component12, componentMetadata.DisplayName, Environment.NewLine, exception.Message);
                _logger.TraceException(description, exception);
                MessageBoxHelper.ShowError(description, Resources.Error);
            }
        }

        /// <summary>
        /// Each device block is added to the selection as it is created, so the dropped device
        /// blocks end up selected.
        /// </summary>
        private void ExtractBlocksismFromNodeListAndDropThemIntoSequence(IEnumerable<IBaseNode> nodeList, Point dropPosition)
        {
            var simpleBlocks = GetSimpleBlockFromNode(nodeList);

            foreach (var block in AddSimpleBlock(Sequence, simpleBlocks, dropPosition))
            {
                _telemetryService.Track("[Sequences.IDE][AddComponent]", new Dictionary<string, string> { { "Component", block.GetType().Name }, { "From", "Palette" } }, null);

                BlockSelectionManager.AddToSelection(new IBlock[] { block });
            }
        }

        /// <summary>
        /// Does nothing when the nodes hold no templates. It also returns quietly when the import
        /// wizard's PrepareImport declines.
        /// </summary>
        private void ExtractTemplatesismFromNodeListAndDropThemIntoSequence(IEnumerable<IBaseNode> nodeList, Point dropPosition)
        {
            Template[] templates = nodeList.Select(n => n.Subject).OfType<Template>().ToArray();
            if (!templates.Any())
            {
                return;
            }

            // A single try block wraps the whole import, so this list holds at most one error.
            var exceptions = new List<ErrorItem>();

            try
            {
                var importWizardViewModel = ImportExportHelper.CreateImportWizardViewModel(Sequence, templates);
                if (!importWizardViewModel.PrepareImport())
                {
                    return;
                }

                var contents = importWizardViewModel.GetAllProjectContents().ToArray();

                // Clipboard-notification listeners are told about the contents before the paste,
                // then told about the pasted blocks after the command has been appended.
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasting(contents));
                var blockPasteCommand = new BlockPasteCommand(Sequence, contents, dropPosition);

                var documentManager = Locator.Current.GetInstance<IDocumentManager>();
                // The paste goes through the current document's command queue as a
                // BlockPasteCommand at the drop position, rather than adding children directly.
                documentManager.CurrentDocument.Queue.AppendNewCommand(blockPasteCommand);
                Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasted(blockPasteCommand.PastedItems.OfType<IBlock>()));
            }
            catch (Exception exception)
            {
                exceptions.Add(new ErrorItem(exception.Message, exception, Resources.ImportError));
            }
            if (exceptions.Any())
            {
                // An exception anywhere in the import is shown in the template import error dialog
                // and is not rethrown.
                TemplateUtils.ShowImportErrorDialog(exceptions);
            }
        }
    }
}
