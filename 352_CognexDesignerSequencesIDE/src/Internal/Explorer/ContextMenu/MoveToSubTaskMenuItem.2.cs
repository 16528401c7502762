/*
 * Context menu entry that moves the selected blocks of a sequence into a newly created subtask and
 * rewires the links around them. Execute filters the selection to blocks and hands them to
 * CreateNewSubTask. That method sorts the sequence's links that cross the selection into incoming
 * and outgoing ones and asks before going on if a loop would form. It then creates the subtask,
 * moves the blocks into it, and gives it one input or output pin per crossing link. Each crossing
 * link is replaced by one link inside the subtask and one link in the outer sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
	/// <summary>
	/// The context menu item to creates a new subtask from the selected nodes in a sequence.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._CreateSubTask), null,
		OrderSet = 1d, CategorySet = "1New", RequiredFeatureSet = "SubTask")]
	[Shared]
	public partial class MoveToSubTaskMenuItem : BaseMenuItem
    {
		/// <summary>
		/// MEF builds the single shared instance; the register is kept so every link created later
		/// is made in it.
		/// </summary>
		[ImportingConstructor]
		public MoveToSubTaskMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, Cognex.Designer.Core.Internal.IRegister register) : base(modeProvider) { LinkContext = register; }

		/// <summary>The register the new links are made in.</summary>
		private Cognex.Designer.Core.Internal.IRegister LinkContext { get; }

		/// <summary>
		/// Filters nodes of unsupported types to ensure we don't try to mix blocks with other node types or display this for unsupported selected nodes.
		/// </summary>
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// Shown only if at least one subject is a block other than a subtask input or output
			// block, and not every node is a sequence; a selection of one sequence and one
			// ordinary block is still shown.
			return selectedNodes.Any(n => n.Subject is IBlock && !(n.Subject is SubTaskInOutBlock)) && !selectedNodes.All(p => p.Subject is Sequence);
        }

		public override bool IsEnabled(IBaseNode[] selectedNodes)
        {

            // Disabled if any selected subject's type carries a RequiredContainerAttribute whose
            // container type cannot hold a SubTask; types without the attribute never block it.
            return !selectedNodes.Select(n => n.Subject.GetType().GetCustomAttribute<RequiredContainerAttribute>())
                .Any(n => n != null && !n.RequiredContainerType.IsAssignableFrom(typeof(SubTask)))
                && base.IsEnabled(selectedNodes);
		}

		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Non-block subjects and subtask input or output blocks are dropped here, so
			// CreateNewSubTask sees only blocks that can be moved.
			CreateNewSubTask(selectedNodes.Select(n => n.Subject).OfType<IBlock>().Where(p => !(p is SubTaskInOutBlock)).ToArray());
		}

		private void CreateNewSubTask(IBlock[] blocks)
		{
			Sequence sequence;
			double minOffsetX;
			double maxOffsetX;

			// An empty selection returns before anything is created or changed.
			if (blocks.Length == 0)
			{
				return;
			}

			// All blocks are taken to share the first block's parent, and the cast throws if that
			// parent is not a Sequence.
			sequence = (Sequence)blocks[0].Parent;

			// Keyed by short name, the form in which links name their ends; two blocks with the
			// same short name make ToDictionary throw.
			var idPinBlockPinMapping = blocks.ToDictionary(p => p.Handle.ShortName, p => p);

			minOffsetX = blocks.Average(p => p.OffsetX);
			// Despite its name, maxOffsetX holds the average Y offset; the two averages are the
			// coordinates given to CreateBlock for the subtask.
			maxOffsetX = blocks.Average(p => p.OffsetY);

			var incomingLinks = new List<InternalSequenceLink>();
			var incomingContainers = new List<MoveToSubTaskContainer>();
			var outgoingLinks = new List<InternalSequenceLink>();
			var outgoingContainers = new List<MoveToSubTaskContainer>();

            foreach (var link in sequence.Links)
            {
                var sourceSelected = idPinBlockPinMapping.ContainsKey(link.SourceName);
                var destinationSelected = idPinBlockPinMapping.ContainsKey(link.DestinationName);

                // A link with both ends in the selection crosses nothing and gets no pin.
                if (sourceSelected && destinationSelected)
                {
                    continue;
                }

                if (sourceSelected)
                {
                    outgoingLinks.Add(new InternalSequenceLink(link));
                    outgoingContainers.Add(CreateContainer(link));
                    continue;
                }

                if (destinationSelected)
                {
                    incomingLinks.Add(new InternalSequenceLink(link));
                    incomingContainers.Add(CreateContainer(link));
                }
            }

            // Each container is zipped with the link at its index before sorting, and the links
            // are then sorted by the same key, so the two lists stay aligned index for index;
            // OrderBy is stable, so ties keep the same relative order in both.
            incomingContainers = incomingContainers.Zip(incomingLinks, (c, l) => new { c, l }).OrderBy(p => p.l.Source.OffsetY).Select(p => p.c).ToList();
            outgoingContainers = outgoingContainers.Zip(outgoingLinks, (c, l) => new { c, l }).OrderBy(p => p.l.Destination.OffsetY).Select(p => p.c).ToList();
            incomingLinks = incomingLinks.OrderBy(l => l.Source.OffsetY).ToList();
            outgoingLinks = outgoingLinks.OrderBy(l => l.Destination.OffsetY).ToList();

            // A loop means an outside block both feeds the selection and is fed by it, so the
            // outer sequence would link that block to and from the subtask.
            var loops = from incoming in incomingLinks
                        from outgoing in outgoingLinks
                        where ReferenceEquals(outgoing.Destination, incoming.Source)
                        select new { incoming, outgoing };

            // Answering No returns before the subtask is created, so the sequence is left
            // unchanged.
            if (loops.Any() && MessageBoxHelper.ShowQuestion(Resources.TheBlocksSelectedForSubTaskExtactionContains, Resources.LoopInSubSequence, MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                return;
            }

			var subTask = (SubTask)SequenceService.CreateBlock(typeof(SubTask), sequence, minOffsetX, maxOffsetX, Resources._NewSubTask);

            var subTaskOutgoingLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
            var subTaskIncomingLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
            var outputsBlockLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
            var inputsBlockLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();

            var inputsBlock = null as InputsBlock;
            var outputsBlock = null as OutputsBlock;
            var inputIndex = 0;
            var outputIndex = 0;

            // The blocks must be moved before the loops below, which look them up by name in
            // subTask.ChildComponents.
            Cognex.Designer.Sequences.IDE.Internal.Actions.Edit.MoveBlocksToSequence(idPinBlockPinMapping.Values, subTask);

            foreach (var outgoingLink in outgoingContainers)
            {
                if (outputsBlock == null)
                {
                    outputsBlock = subTask.GetOutputsBlock();
                }

                // A source named "Block1" with path "Result.Value" yields the pin
                // "Block1_ResultValue".
                var pinName = outgoingLink.SourceName + @"_" + outgoingLink.SourcePath.Replace(@".", string.Empty);
                var buffer = @"1234567890".ToCharArray();
                var extra = 1;
                while (subTask.Outputs.ContainsKey(pinName))
                {
                    // On a clash, trailing digits are trimmed and a counter is appended: if
                    // "Block1_Result" is taken, the next try is "Block1_Result1", then
                    // "Block1_Result2".
                    pinName = pinName.TrimEnd(buffer) + (extra++);
                }

                var sourceBlock = subTask.ChildComponents.FirstOrDefault(p => p.Name == outgoingLink.SourceName) as IBlock;
                // Single throws unless exactly one outgoing link matches all four names and paths
                // of this container.
                var link = outgoingLinks.Single(l => l.SourceName == outgoingLink.SourceName && l.SourcePath == outgoingLink.SourcePath
                    && l.DestinationName == outgoingLink.DestinationName && l.DestinationPath == outgoingLink.DestinationPath);

                // The output pin takes the type of the outside input it will feed.
                var outputPin = new SubTaskInOutBlockPin(pinName, link.Destination.Inputs[outgoingLink.DestinationPath].Type, subTask);
                // Pin indices follow the order of the containers, sorted like the links by the
                // outside blocks' vertical positions.
                outputPin.Index = outputIndex++;
                subTask.Outputs.Add(pinName, outputPin);
                outputsBlockLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext) { Source = sourceBlock, SourcePath = outgoingLink.SourcePath, Destination = outputsBlock, DestinationPath = pinName });
                subTaskOutgoingLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext) { Source = subTask, SourcePath = pinName, Destination = link.Destination, DestinationPath = outgoingLink.DestinationPath });
                // This removes from the outer sequence every link on all of the source block's
                // outputs, not only this container's link; the links that replace it were recorded
                // above.
                foreach (var pin in sourceBlock.Outputs.Values)
                {
                    sequence.RemoveLinks(pin);
                }
            }

            foreach (var incomingLink in incomingContainers)
            {
                if (inputsBlock == null)
                {
                    inputsBlock = subTask.GetInputsBlock();
                }

                // The match is made on the container's strings, so each container pairs with
                // exactly one recorded incoming link or Single throws.
                var link = incomingLinks.Single(l => l.SourceName == incomingLink.SourceName && l.SourcePath == incomingLink.SourcePath
                    && l.DestinationName == incomingLink.DestinationName && l.DestinationPath == incomingLink.DestinationPath);
                var block = subTask.ChildComponents.FirstOrDefault(p => p.Name == incomingLink.DestinationName) as IBlock;
                var pinName = incomingLink.DestinationName + @"_" + incomingLink.DestinationPath.Replace(@".", string.Empty);
                // The input pin takes the type of the outside output that feeds it.
                var inputPin = new SubTaskInOutBlockPin(pinName, link.Source.Outputs[incomingLink.SourcePath].Type, subTask);
                inputPin.IsInput = true;
                inputPin.Index = inputIndex++;
                subTask.Inputs.Add(pinName, inputPin);
                inputsBlockLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext) { Source = inputsBlock, SourcePath = pinName, Destination = block, DestinationPath = incomingLink.DestinationPath });
                subTaskIncomingLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext) { Source = link.Source, SourcePath = incomingLink.SourcePath, Destination = subTask, DestinationPath = pinName });
                foreach (var pin in block.Inputs.Values)
                {
                    sequence.RemoveLinks(pin);
                }
            }

            // Links inside the subtask join its input and output blocks to the moved blocks.
            foreach (var link in inputsBlockLinks.Concat(outputsBlockLinks))
            {
                subTask.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
            }

            // The subtask is added to the sequence before the outer links that name it as source
            // or destination are made.
            sequence.AddChild(subTask);

            foreach (var link in subTaskIncomingLinks)
            {
                sequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
            }

            foreach (var link in subTaskOutgoingLinks)
            {
                sequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
            }

            subTask.ReArrange();
        }

        /// <summary>
        /// Blank link names fall back to the block handle's short name, so the container always
        /// names both ends in the form used by the selection dictionary.
        /// </summary>
        private static MoveToSubTaskContainer CreateContainer(Cognex.Designer.Sequences.Internal.SequenceLink link)
        {
            return new MoveToSubTaskContainer
            {
                SourceName = string.IsNullOrWhiteSpace(link.SourceName) ? link.Source.Handle.ShortName : link.SourceName,
                SourcePath = link.SourcePath,
                DestinationName = string.IsNullOrWhiteSpace(link.DestinationName) ? link.Destination.Handle.ShortName : link.DestinationName,
                DestinationPath = link.DestinationPath
            };
        }

        /// <summary>
        /// Holds the four strings of a crossing link so the link can be found again by value after
        /// the sequence's links are removed.
        /// </summary>
        private struct MoveToSubTaskContainer
        {
            public string SourcePath
            {
                get;
                set;
            }

            public string SourceName
            {
                get;
                set;
            }

            public string DestinationPath
            {
                get;
                set;
            }

            public string DestinationName
            {
                get;
                set;
            }
        }
    }
}
