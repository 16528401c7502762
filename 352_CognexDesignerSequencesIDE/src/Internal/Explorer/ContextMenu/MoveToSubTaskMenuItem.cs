/*
 * Extracts the selected blocks of a sequence into a new SubTask block and rewires the links that
 * cross the selection's edge. The public Execute filters the selection down to blocks, and the
 * private Execute does the work in a fixed order. First it collects the crossing links and asks
 * for confirmation if they form a loop through an outside block. Next it creates the SubTask,
 * moves the blocks into it, and adds one pin, one inner link and one outer link per crossing link.
 * Inner links are added before the SubTask joins the parent sequence, and outer links are added
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Transactions;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
	using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
	[ExportContextMenuEntry(typeof(Resources), "_CreateSubTask", null, CategorySet = "1New", RequiredFeatureSet = "SubTask", OrderSet = 1.0)]
	[Shared]
	public class MoveToSubTaskMenuItem : BaseMenuItem
	{
		/// <summary>
		/// Handed to every SequenceLink this item builds.
		/// </summary>
		private readonly IRegister register;

		[ImportingConstructor]
		public MoveToSubTaskMenuItem(IDevEnvModeProvider modeProvider, IRegister register)
			: base(modeProvider)
		{
			this.register = register;
		}

		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// Visible when at least one subject is a block other than a SubTask in/out block,
			// unless every subject is a Sequence; a Sequence selected together with a plain block
			// still shows the item.
			return selectedNodes.Any((IBaseNode n) => n.Subject is IBlock && !(n.Subject is SubTaskInOutBlock)) && !selectedNodes.All((IBaseNode p) => p.Subject is Sequence);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			// A subject whose type carries RequiredContainerAttribute disables the item when
			// SubTask is not assignable to the required container type; subjects without the
			// attribute never block it.
			if (selectedNodes.Select((IBaseNode n) => (RequiredContainerAttribute)Attribute.GetCustomAttribute(n.Subject.GetType(), typeof(RequiredContainerAttribute))).Any((RequiredContainerAttribute n) => n != null && !n.RequiredContainerType.IsAssignableFrom(typeof(SubTask))))
			{
				return false;
			}
			return base.IsEnabled(selectedNodes);
		}

		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Drops non-block subjects and SubTask in/out blocks, matching the IsVisible filter.
			Execute(selectedNodes.Select((IBaseNode node) => node.Subject).OfType<IBlock>().Where((IBlock b) => !(b is SubTaskInOutBlock))
				.ToArray());
		}

		private void Execute(IBlock[] blocks)
		{
			// An empty selection returns before anything is created or changed.
			if (blocks.Length == 0)
			{
				return;
			}
			// The first block's parent is taken as the sequence for all blocks; the cast throws if
			// that parent is not a Sequence.
			Sequence parentSequence = (Sequence)blocks[0].Parent;
			// Keyed by short name, so link ends can be matched by name; ToDictionary throws if two
			// blocks share a short name.
			Dictionary<string, IBlock> toBeMovedBlocks = blocks.ToDictionary((IBlock b) => b.Handle.ShortName, (IBlock b) => b);
			// The SubTask is placed at the selection's mean position, e.g. blocks at X 100 and 300
			// give X 200.
			double posX = (double)blocks.Average((IBlock b) => b.OffsetX);
			double posY = (double)blocks.Average((IBlock b) => b.OffsetY);
			List<InternalSequenceLink> incomingLinks = new List<InternalSequenceLink>();
			List<LinkInfo> incomingHistory = new List<LinkInfo>();
			List<InternalSequenceLink> outgoingLinks = new List<InternalSequenceLink>();
			List<LinkInfo> outgoingHistory = new List<LinkInfo>();
			// Only links with exactly one end inside the selection are collected; links with both
			// ends inside or both outside are left alone here.
			foreach (SequenceLink current in parentSequence.Links)
			{
				bool containsSource = toBeMovedBlocks.ContainsKey(current.SourceName);
				bool containsDestination = toBeMovedBlocks.ContainsKey(current.DestinationName);
				if (containsSource && !containsDestination)
				{
					outgoingLinks.Add(new InternalSequenceLink(current));
					outgoingHistory.Add(new LinkInfo
					{
						SourceName = string.IsNullOrWhiteSpace(current.SourceName) ? current.Source.Handle.ShortName : current.SourceName,
						SourcePath = current.SourcePath,
						DestinationName = string.IsNullOrWhiteSpace(current.DestinationName) ? current.Destination.Handle.ShortName : current.DestinationName,
						DestinationPath = current.DestinationPath
					});
				}
				else if (!containsSource && containsDestination)
				{
					incomingLinks.Add(new InternalSequenceLink(current));
					incomingHistory.Add(new LinkInfo
					{
						SourceName = string.IsNullOrWhiteSpace(current.SourceName) ? current.Source.Handle.ShortName : current.SourceName,
						SourcePath = current.SourcePath,
						DestinationName = string.IsNullOrWhiteSpace(current.DestinationName) ? current.Destination.Handle.ShortName : current.DestinationName,
						DestinationPath = current.DestinationPath
					});
				}
			}
			// The history lists are sorted the same way, so pin indices follow the outside blocks'
			// vertical positions.
			incomingHistory = incomingHistory.Zip(incomingLinks, (h, l) => new { h, l }).OrderBy(p => p.l.Source.OffsetY).Select(p => p.h).ToList();
			outgoingHistory = outgoingHistory.Zip(outgoingLinks, (h, l) => new { h, l }).OrderBy(p => p.l.Destination.OffsetY).Select(p => p.h).ToList();
			incomingLinks = incomingLinks.OrderBy((InternalSequenceLink p) => p.Source.OffsetY).ToList();
			outgoingLinks = outgoingLinks.OrderBy((InternalSequenceLink p) => p.Destination.OffsetY).ToList();
			// Pairs an outgoing link with an incoming link whose outside source is that outgoing
			// link's destination, i.e. an outside block that both feeds and is fed by the
			// selection.
			var tandem = from incoming in incomingLinks
				from outgoing in outgoingLinks
				where outgoing.Destination == incoming.Source
				select new { incoming, outgoing };
			// Answering No leaves the model untouched, because nothing has been created yet.
			if (tandem.Any() && MessageBoxHelper.ShowQuestion(Resources.TheBlocksSelectedForSubTaskExtactionContains, Resources.LoopInSubSequence, MessageBoxButton.YesNo) == MessageBoxResult.No)
			{
				return;
			}
			SubTask subTask = (SubTask)SequenceService.CreateBlock(typeof(SubTask), parentSequence, posX, posY, "SubTask");
			List<SequenceLink> outputLinksToBeAdded = new List<SequenceLink>();
			List<SequenceLink> inputLinksToBeAdded = new List<SequenceLink>();
			List<SequenceLink> innerOutputLinks = new List<SequenceLink>();
			List<SequenceLink> innerInputLinks = new List<SequenceLink>();
			InputsBlock inputsBlock = null;
			OutputsBlock outputsBlock = null;
			int inputIndex = 0;
			int outputIndex = 0;
			// Blocks are moved before pins are built, so the ChildComponents lookups below find
			// them inside the SubTask.
			Actions.Edit.MoveBlocksToSequence(toBeMovedBlocks.Values, subTask);
			foreach (LinkInfo outgoing in outgoingHistory)
			{
				if (outputsBlock == null)
				{
					// Fetched only when there is at least one outgoing link.
					outputsBlock = subTask.GetOutputsBlock();
				}
				// e.g. source "Blk" with path "Results[0].Score" gives "Blk.Results.Score".
				string outputName = outgoing.SourceName + "." + outgoing.SourcePath.Replace("[0].", "");
				char[] digits = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
				int suffix = 1;
				while (subTask.Outputs.ContainsKey(outputName))
				{
					// On a clash, trailing digits are trimmed and a counter is appended:
					// "Blk.Score" becomes "Blk.Score1", then "Blk.Score2". A name already ending
					// in digits, such as "Blk.Val2", becomes "Blk.Val1".
					outputName = outputName.TrimEnd(digits) + suffix++;
				}
				IBlock sourceBlock = subTask.ChildComponents.FirstOrDefault((IProjectComponent p) => p.Name == outgoing.SourceName) as IBlock;
				// Single throws unless exactly one collected link matches all four names and
				// paths.
				InternalSequenceLink outgoingLink = outgoingLinks.Single((InternalSequenceLink l) => l.SourceName == outgoing.SourceName && l.SourcePath == outgoing.SourcePath && l.DestinationName == outgoing.DestinationName && l.DestinationPath == outgoing.DestinationPath);
				// The output pin takes the type of the outside destination's input.
				SubTaskInOutBlockPin outputPin = new SubTaskInOutBlockPin(outputName, outgoingLink.Destination.Inputs[outgoing.DestinationPath].Type, subTask)
				{
					Index = outputIndex++
				};
				subTask.Outputs.Add(outputName, outputPin);
				innerOutputLinks.Add(new SequenceLink(register)
				{
					Source = sourceBlock,
					SourcePath = outgoing.SourcePath,
					Destination = outputsBlock,
					DestinationPath = outputName
				});
				outputLinksToBeAdded.Add(new SequenceLink(register)
				{
					Source = subTask,
					SourcePath = outputName,
					Destination = outgoingLink.Destination,
					DestinationPath = outgoing.DestinationPath
				});
				// Clears every parent-sequence link on each output of the inner source block; the
				// replacement outer links are added after the SubTask joins the parent.
				foreach (Pin output in sourceBlock.Outputs.Values)
				{
					parentSequence.RemoveLinks(output);
				}
			}
			foreach (LinkInfo incoming in incomingHistory)
			{
				if (inputsBlock == null)
				{
					inputsBlock = subTask.GetInputsBlock();
				}
				InternalSequenceLink incomingLink = incomingLinks.Single((InternalSequenceLink l) => l.SourceName == incoming.SourceName && l.SourcePath == incoming.SourcePath && l.DestinationName == incoming.DestinationName && l.DestinationPath == incoming.DestinationPath);
				IBlock destinationBlock = subTask.ChildComponents.FirstOrDefault((IProjectComponent p) => p.Name == incoming.DestinationName) as IBlock;
				// Built like the output names, without a clash check.
				string pinName = incoming.DestinationName + "." + incoming.DestinationPath.Replace("[0].", "");
				// The input pin takes the type of the outside source's output.
				SubTaskInOutBlockPin pin = new SubTaskInOutBlockPin(pinName, incomingLink.Source.Outputs[incoming.SourcePath].Type, subTask)
				{
					IsInput = true,
					Index = inputIndex++
				};
				subTask.Inputs.Add(pinName, pin);
				innerInputLinks.Add(new SequenceLink(register)
				{
					Source = inputsBlock,
					SourcePath = pinName,
					Destination = destinationBlock,
					DestinationPath = incoming.DestinationPath
				});
				inputLinksToBeAdded.Add(new SequenceLink(register)
				{
					Source = incomingLink.Source,
					SourcePath = incoming.SourcePath,
					Destination = subTask,
					DestinationPath = pinName
				});
				// Clears every parent-sequence link on each input of the inner destination block,
				// mirroring the output side.
				foreach (Pin input in destinationBlock.Inputs.Values)
				{
					parentSequence.RemoveLinks(input);
				}
			}
			// Inner links join the inputs and outputs blocks to the moved blocks inside the
			// SubTask.
			foreach (SequenceLink link in innerInputLinks.Concat(innerOutputLinks))
			{
				subTask.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}
			// The SubTask joins the parent only after its inner wiring exists and before outer
			// links refer to it.
			parentSequence.AddChild(subTask);
			foreach (SequenceLink link in inputLinksToBeAdded)
			{
				parentSequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}
			foreach (SequenceLink link in outputLinksToBeAdded)
			{
				parentSequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}
			// Runs last, once every inner and outer link is in place.
			subTask.ReArrange();
		}

		/// <summary>
		/// Records a crossing link's names and paths, with blank names replaced by handle short
		/// names, so that links can be matched with Single after the blocks have moved.
		/// </summary>
		private struct LinkInfo
		{
			public string SourceName { get; set; }

			public string SourcePath { get; set; }

			public string DestinationName { get; set; }

			public string DestinationPath { get; set; }
		}
	}
}
