/*
 * Extracts the selected blocks of a sequence into a new sub-task placed at the average position of
 * those blocks, offered as an explorer context-menu entry. MoveBlocksToSubTask scans the parent
 * sequence's links and records those that cross the selection boundary. It then moves the blocks
 * into the sub-task, creates one sub-task pin per crossing link, and rewires each crossing link
 * through that pin. Inside the sub-task the link runs to or from its inputs or outputs block, and
 * in the parent sequence it runs to or from the sub-task itself.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.PropertySystem;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    /// <summary>
    /// Exported as a shared context-menu entry that only appears when the "SubTask" feature set is
    /// enabled.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._CreateSubTask), RequiredFeatureSet = "SubTask",
                            OrderSet = 1, CategorySet = "1New")]
    public class MoveToSubTaskMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Joins a block's short name and a pin path into a sub-task pin name.
        /// </summary>
        private const string PinNameSeparator = "<pin-name-separator>";
        /// <summary>
        /// Removed from pin paths before they are used in a pin name.
        /// </summary>
        private const string PathSeparator = "<path-separator>";

        #region BaseMenuItem Members

        /// <summary>
        /// Shown when at least one selected node is a block other than a sub-task in/out block, and
        /// not every selected node is a Sequence.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes) => selectedNodes.Any(n => n.Subject is IBlock && !(n.Subject is SubTaskInOutBlock)) &&
                                                                     !selectedNodes.All(p => p.Subject is Sequence);

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Applies the same filter as IsVisible, so in/out blocks and non-block nodes are never
            // moved.
            MoveBlocksToSubTask(selectedNodes.Select(p => p.Subject).OfType<IBlock>().Where(p => !(p is SubTaskInOutBlock)).ToArray());
        }

        #endregion

        private void MoveBlocksToSubTask(IBlock[] selectedBlocks)
        {
            if (selectedBlocks.Length == 0)
            {
                return;
            }

            // Every selected block is assumed to share the first block's parent, and only that
            // sequence's links are examined.
            var seq = (Sequence)selectedBlocks[0].Parent;
            // Blocks are keyed by short name to match link endpoint names; ToDictionary throws if
            // two selected blocks share a short name.
            var blockNames = selectedBlocks.ToDictionary(p => p.Handle.ShortName, p => p);
            // The new sub-task is placed at the centroid of the selection.
            double avgX = selectedBlocks.Average(p => p.OffsetX);
            double avgY = selectedBlocks.Average(p => p.OffsetY);
            var incomingLinks = new List<InternalSequenceLink>();
            var incomingPins = new List<LinkEndpoints>();
            var outgoingLinks = new List<InternalSequenceLink>();
            var outgoingPins = new List<LinkEndpoints>();
            // Links with neither end in the selection are ignored.
            foreach (var link in seq.Links)
            {
                if (blockNames.ContainsKey(link.SourceName))
                {
                    if (blockNames.ContainsKey(link.DestinationName))
                    {
                        // A link with both ends in the selection is not recorded, so it gets no
                        // sub-task pin.
                        continue;
                    }

                    outgoingLinks.Add(new InternalSequenceLink(link));
                    // When the link's stored name is blank, the endpoint's handle short name is
                    // used instead, so later name lookups still match.
                    outgoingPins.Add(new LinkEndpoints
                    {
                        SourceName = (string.IsNullOrWhiteSpace(link.SourceName) ? link.Source.Handle.ShortName : link.SourceName),
                        SourcePath = link.SourcePath,
                        DestinationName = (string.IsNullOrWhiteSpace(link.DestinationName) ? link.Destination.Handle.ShortName : link.DestinationName),
                        DestinationPath = link.DestinationPath
                    });
                }
                else if (blockNames.ContainsKey(link.DestinationName))
                {
                    incomingLinks.Add(new InternalSequenceLink(link));
                    incomingPins.Add(new LinkEndpoints
                    {
                        SourceName = (string.IsNullOrWhiteSpace(link.SourceName) ? link.Source.Handle.ShortName : link.SourceName),
                        SourcePath = link.SourcePath,
                        DestinationName = (string.IsNullOrWhiteSpace(link.DestinationName) ? link.Destination.Handle.ShortName : link.DestinationName),
                        DestinationPath = link.DestinationPath
                    });
                }
            }

            // Crossing links and their endpoint records are reordered together by the vertical
            // offset of the outside block. Pin indices are assigned in this order, so pins follow
            // the top-to-bottom layout of the blocks they connect to.
            var incomingOrder = Enumerable.Range(0, incomingLinks.Count).OrderBy(k => ((ITaskPoint)incomingLinks[k].Source).OffsetY).ToList();
            incomingLinks = incomingOrder.Select(k => incomingLinks[k]).ToList();
            incomingPins = incomingOrder.Select(k => incomingPins[k]).ToList();
            var outgoingOrder = Enumerable.Range(0, outgoingLinks.Count).OrderBy(k => ((ITaskPoint)outgoingLinks[k].Destination).OffsetY).ToList();
            outgoingLinks = outgoingOrder.Select(k => outgoingLinks[k]).ToList();
            outgoingPins = outgoingOrder.Select(k => outgoingPins[k]).ToList();

            // If an outside block both feeds the selection and is fed by it, the sub-task would
            // sit in a loop with that block. The user must confirm before the extraction goes
            // ahead.
            if (incomingLinks.Any(p => outgoingLinks.Any(o => ReferenceEquals(o.Destination, p.Source))) &&
                MessageBoxHelper.ShowQuestion(Resources.TheBlocksSelectedForSubTaskExtactionContains, Resources.LoopInSubSequence, MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                return;
            }

            // The sub-task is created with the parent sequence and centroid, but it is only added
            // to the sequence later, once its internal wiring exists.
            var newSubTask = (SubTask)SequenceService.CreateBlock(typeof(SubTask), seq, avgX, avgY, "SubTask");
            var newOutgoing = new List<SequenceLink>();
            var newIncoming = new List<SequenceLink>();
            var innerOutgoing = new List<SequenceLink>();
            var innerIncoming = new List<SequenceLink>();
            InputsBlock inputsBlock = null;
            OutputsBlock outputsBlock = null;
            int inputIndex = 0;
            int outputIndex = 0;

            // From here on, the moved blocks are found by name among the sub-task's children.
            Actions.Edit.MoveBlocksToSequence(blockNames.Values, newSubTask);

            foreach (var outPin in outgoingPins)
            {
                // The outputs block is fetched only when at least one outgoing link exists.
                if (outputsBlock == null)
                {
                    outputsBlock = newSubTask.GetOutputsBlock();
                }

                string outputName = string.Concat(outPin.SourceName, PinNameSeparator, outPin.SourcePath.Replace(PathSeparator, ""));
                char[] digits = { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
                int suffix = 1;
                // Resolves name clashes by stripping trailing digits and appending a counter. For
                // example, if "AResult" is taken it becomes "AResult1", and if that is also taken
                // it becomes "AResult2". Any digits already at the end of the original name are
                // stripped as well.
                while (newSubTask.Outputs.ContainsKey(outputName))
                {
                    outputName = outputName.TrimEnd(digits) + suffix++;
                }

                var innerSource = newSubTask.ChildComponents.FirstOrDefault(p => p.Name == outPin.SourceName) as IBlock;
                var outLink = outgoingLinks[outgoingPins.IndexOf(outPin)];
                // The new pin takes the type of the outside destination's input, so the rewired
                // external link connects matching types.
                var newOutputPin = new SubTaskInOutBlockPin(outputName, outLink.Destination.Inputs[outPin.DestinationPath].Type, newSubTask);
                newOutputPin.Index = outputIndex++;
                newSubTask.Outputs.Add(outputName, newOutputPin);
                // Inner link: moved block to the outputs block, under the new pin name.
                innerOutgoing.Add(new SequenceLink
                {
                    Source = innerSource,
                    SourcePath = outPin.SourcePath,
                    Destination = outputsBlock,
                    DestinationPath = outputName
                });
                // Outer link: sub-task to the original outside destination.
                newOutgoing.Add(new SequenceLink
                {
                    Source = newSubTask,
                    SourcePath = outputName,
                    Destination = outLink.Destination,
                    DestinationPath = outPin.DestinationPath
                });
                // Removes every link on all output pins of the moved source from the parent
                // sequence, which includes the original crossing link. Links still needed outside
                // are re-added from newOutgoing.
                foreach (var outputPin in innerSource.Outputs.Values)
                {
                    seq.RemoveLinks(outputPin);
                }
            }

            foreach (var inPin in incomingPins)
            {
                if (inputsBlock == null)
                {
                    inputsBlock = newSubTask.GetInputsBlock();
                }

                var inLink = incomingLinks[incomingPins.IndexOf(inPin)];
                var innerDestination = newSubTask.ChildComponents.FirstOrDefault(p => p.Name == inPin.DestinationName) as IBlock;
                // Input pin names are not de-duplicated, unlike output names.
                string inputName = string.Concat(inPin.DestinationName, PinNameSeparator, inPin.DestinationPath.Replace(PathSeparator, ""));
                // The input pin takes the type of the outside source's output pin.
                var newInputPin = new SubTaskInOutBlockPin(inputName, inLink.Source.Outputs[inPin.SourcePath].Type, newSubTask);
                newInputPin.IsInput = true;
                newInputPin.Index = inputIndex++;
                newSubTask.Inputs.Add(inputName, newInputPin);
                innerIncoming.Add(new SequenceLink
                {
                    Source = inputsBlock,
                    SourcePath = inputName,
                    Destination = innerDestination,
                    DestinationPath = inPin.DestinationPath
                });
                newIncoming.Add(new SequenceLink
                {
                    Source = inLink.Source,
                    SourcePath = inPin.SourcePath,
                    Destination = newSubTask,
                    DestinationPath = inputName
                });
                // Clears the moved destination's input links in the parent sequence; the needed
                // ones come back from newIncoming.
                foreach (var inputPin in innerDestination.Inputs.Values)
                {
                    seq.RemoveLinks(inputPin);
                }
            }

            // Internal wiring is added to the sub-task before the sub-task joins the parent
            // sequence.
            foreach (var link in innerIncoming.Concat(innerOutgoing))
            {
                newSubTask.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath);
            }

            seq.AddChild(newSubTask);

            // External links are added only after AddChild, so their sub-task endpoint is a child
            // of the sequence.
            foreach (var link in newIncoming)
            {
                seq.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath);
            }

            foreach (var link in newOutgoing)
            {
                seq.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath);
            }

            // Lays out the sub-task's contents after all blocks and links are in place.
            newSubTask.ReArrange();
        }

        /// <summary>
        /// Value copy of a crossing link's endpoint names and paths, with blank names replaced by
        /// the handle short names.
        /// </summary>
        private struct LinkEndpoints
        {
            public string SourceName { get; set; }

            public string SourcePath { get; set; }

            public string DestinationName { get; set; }

            public string DestinationPath { get; set; }
        }
    }
}
