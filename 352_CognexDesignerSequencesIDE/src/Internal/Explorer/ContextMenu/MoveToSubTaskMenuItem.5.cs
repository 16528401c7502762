/*
 * Turns the selected blocks of a sequence into a new sub-task block, offered as an explorer
 * context-menu entry. IsVisible and IsEnabled decide when the entry can be used, and Execute
 * passes the chosen blocks to MoveBlocksToSubTask. That method sorts the sequence links that cross
 * the edge of the selection into incoming and outgoing, and orders each group by the vertical
 * position of the outside block. It then creates the sub-task at the selection's centre and moves
 * the blocks into it. For each crossing link it adds a sub-task pin, one link inside the sub-task
 * and one link in the outer sequence. LinkInfo keeps the endpoint names and paths of each crossing
 * link so the link can be found again after the blocks move.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Collections;
using Cognex.Designer.Core.ComponentModel.DataAnnotations;
using Cognex.Designer.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
	[System.Composition.Shared]
	[ExportContextMenuEntry(typeof(Properties.Resources), "_CreateSubTask", null, OrderSet = 1, CategorySet = "1New", RequiredFeatureSet = "SubTask")]
	public class MoveToSubTaskMenuItem : Cognex.Designer.IDE.Explorer.Internal.MenuItems.BaseMenuItem
	{
		public override bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
		{
			// Shown when at least one selected node is a block that is not a sub-task input/output
			// block, unless every selected node is a sequence.
			return selectedNodes.Any(n => n.Subject is IBlock && !(n.Subject is Cognex.Designer.Sequences.Internal.Blocks.SubTaskInOutBlock)) && !selectedNodes.All(p => p.Subject is Cognex.Designer.Sequences.Internal.Sequence);
		}

		public override bool IsEnabled(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
		{
			// Subjects without RequiredContainerAttribute give null, and null == false is false,
			// so those never disable the entry; only a declared container type that a SubTask
			// cannot satisfy does.
			var attributes = selectedNodes.Select(n => n.Subject.GetType().GetCustomAttribute<RequiredContainerAttribute>());
			if (attributes.Any(n => n?.RequiredContainerType.IsAssignableFrom(typeof(Cognex.Designer.Sequences.Internal.Blocks.SubTask)) == false))
			{
				return false;
			}
			return base.IsEnabled(selectedNodes);
		}

		public override void Execute(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
		{
			// Sub-task input/output blocks are dropped here as well, so only movable blocks reach
			// the extraction.
			MoveBlocksToSubTask(selectedNodes.Select(n => n.Subject).OfType<IBlock>().Where(p => !(p is Cognex.Designer.Sequences.Internal.Blocks.SubTaskInOutBlock)).ToArray());
		}

		private void MoveBlocksToSubTask(IBlock[] blocks)
		{
			if (blocks.Length == 0)
			{
				return;
			}

			// The parent of the first block is taken as the sequence for the whole selection.
			var sequence = (Cognex.Designer.Sequences.Internal.Sequence)blocks[0].Parent;
			// Links name their endpoints by short name, so the selection is keyed the same way for
			// the membership checks below; duplicate short names would make ToDictionary throw.
			Dictionary<string, IBlock> blocksByName = blocks.ToDictionary(b => b.Handle.ShortName, b => b);
			// The new sub-task goes at the centre of the selection, e.g. blocks at X 100 and 300
			// give X 200.
			double averageX = blocks.Average(b => b.OffsetX);
			double averageY = blocks.Average(b => b.OffsetY);

			var incomingLinks = new List<InternalSequenceLink>();
			var incomingInfos = new List<LinkInfo>();
			var outgoingLinks = new List<InternalSequenceLink>();
			var outgoingInfos = new List<LinkInfo>();

			foreach (Cognex.Designer.Sequences.Internal.SequenceLink link in sequence.Links)
			{
				// Links with both ends selected move with the blocks unchanged; links touching no
				// selected block are ignored.
				if (blocksByName.ContainsKey(link.SourceName))
				{
					if (blocksByName.ContainsKey(link.DestinationName))
					{
						continue;
					}
					outgoingLinks.Add(new InternalSequenceLink(link));
					// A blank stored endpoint name falls back to the connected block's short name.
					outgoingInfos.Add(new LinkInfo
					{
						SourceName = string.IsNullOrWhiteSpace(link.SourceName) ? link.Source.Handle.ShortName : link.SourceName,
						SourcePath = link.SourcePath,
						DestinationName = string.IsNullOrWhiteSpace(link.DestinationName) ? link.Destination.Handle.ShortName : link.DestinationName,
						DestinationPath = link.DestinationPath
					});
				}
				else if (blocksByName.ContainsKey(link.DestinationName))
				{
					incomingLinks.Add(new InternalSequenceLink(link));
					incomingInfos.Add(new LinkInfo
					{
						SourceName = string.IsNullOrWhiteSpace(link.SourceName) ? link.Source.Handle.ShortName : link.SourceName,
						SourcePath = link.SourcePath,
						DestinationName = string.IsNullOrWhiteSpace(link.DestinationName) ? link.Destination.Handle.ShortName : link.DestinationName,
						DestinationPath = link.DestinationPath
					});
				}
			}

			// Infos are zipped with their links before sorting so both lists get the same order;
			// OrderBy is stable, so ties stay aligned. Pin indexes then follow the top-to-bottom
			// order of the outside blocks.
			incomingInfos = incomingInfos.Zip(incomingLinks, (i, l) => new { i, l }).OrderBy(p => p.l.Source.OffsetY).Select(p => p.i).ToList();
			outgoingInfos = outgoingInfos.Zip(outgoingLinks, (i, l) => new { i, l }).OrderBy(p => p.l.Destination.OffsetY).Select(p => p.i).ToList();
			incomingLinks = incomingLinks.OrderBy(p => p.Source.OffsetY).ToList();
			outgoingLinks = outgoingLinks.OrderBy(p => p.Destination.OffsetY).ToList();

			// A loop is an outside block that both feeds the selection and receives from it; the
			// query is evaluated lazily by Any.
			var loops = from incoming in incomingLinks
						from outgoing in outgoingLinks
						where outgoing.Destination == incoming.Source
						select new
						{
							incoming,
							outgoing
						};
			// Declining here returns before anything in the document has changed.
			if (loops.Any() && MessageBoxHelper.ShowQuestion(Properties.Resources.TheBlocksSelectedForSubTaskExtactionContains, Properties.Resources.LoopInSubSequence, System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
			{
				return;
			}

			var subTask = (Cognex.Designer.Sequences.Internal.Blocks.SubTask)Cognex.Designer.Sequences.Internal.SequenceService.CreateBlock(typeof(Cognex.Designer.Sequences.Internal.Blocks.SubTask), sequence, averageX, averageY, Database.RootNamespace + ".SubTask");

			var linksFromSubTask = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
			var linksToSubTask = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
			var innerOutputLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
			var innerInputLinks = new List<Cognex.Designer.Sequences.Internal.SequenceLink>();
			Cognex.Designer.Sequences.Internal.Blocks.InputsBlock inputsBlock = null;
			Cognex.Designer.Sequences.Internal.Blocks.OutputsBlock outputsBlock = null;
			int inputIndex = 0;
			int outputIndex = 0;

			// The blocks must be inside the sub-task before the loops below look them up by name
			// in ChildComponents.
			Actions.Edit.MoveBlocksToSequence(blocksByName.Values, subTask);

			foreach (LinkInfo info in outgoingInfos)
			{
				if (outputsBlock == null)
				{
					outputsBlock = subTask.GetOutputsBlock();
				}
				// The pin name is the source block name plus its output path, without the
				// outputs-block prefix. On a clash, trailing digits are trimmed and a counter is
				// appended: if "A.Value" is taken, the name tries "A.Value1", then "A.Value2".
				string pinName = info.SourceName + "." + info.SourcePath.Replace(Cognex.Designer.Sequences.Internal.Blocks.OutputsBlock.DefaultName + ".", "");
				char[] trimChars = "1234567890".ToCharArray();
				int suffix = 1;
				while (subTask.Outputs.ContainsKey(pinName))
				{
					pinName = pinName.TrimEnd(trimChars) + suffix++;
				}
				IBlock innerBlock = subTask.ChildComponents.FirstOrDefault(p => p.Name == info.SourceName) as IBlock;
				// All four fields must match, which picks out the one original link that this info
				// was recorded from.
				InternalSequenceLink outgoingLink = outgoingLinks.Single(l
					=> l.SourceName == info.SourceName && l.SourcePath == info.SourcePath
						&& l.DestinationName == info.DestinationName && l.DestinationPath == info.DestinationPath);

				// The output pin takes the type of the outside input it will feed.
				var outputPin = new Cognex.Designer.Sequences.Internal.SubTaskInOutBlockPin(pinName, outgoingLink.Destination.Inputs[info.DestinationPath].Type, subTask);
				outputPin.Index = outputIndex++;
				subTask.Outputs.Add(pinName, outputPin);

				innerOutputLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext)
				{
					Source = innerBlock,
					SourcePath = info.SourcePath,
					Destination = outputsBlock,
					DestinationPath = pinName
				});
				linksFromSubTask.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext)
				{
					Source = subTask,
					SourcePath = pinName,
					Destination = outgoingLink.Destination,
					DestinationPath = info.DestinationPath
				});

				// Every outer link on the moved block's outputs is dropped; the crossing ones were
				// already recorded and are rebuilt from linksFromSubTask.
				foreach (Pin pin in innerBlock.Outputs.Values)
				{
					sequence.RemoveLinks(pin);
				}
			}

			foreach (LinkInfo info in incomingInfos)
			{
				if (inputsBlock == null)
				{
					inputsBlock = subTask.GetInputsBlock();
				}
				InternalSequenceLink incomingLink = incomingLinks.Single(l
					=> l.SourceName == info.SourceName && l.SourcePath == info.SourcePath
						&& l.DestinationName == info.DestinationName && l.DestinationPath == info.DestinationPath);
				// The destination is the moved block, found by name inside the sub-task.
				IBlock innerBlock = subTask.ChildComponents.FirstOrDefault(p => p.Name == info.DestinationName) as IBlock;
				// Input pins get no suffix when their names clash, unlike output pins.
				string pinName = info.DestinationName + "." + info.DestinationPath.Replace(Cognex.Designer.Sequences.Internal.Blocks.InputsBlock.DefaultName + ".", "");

				// The input pin takes the type of the outside output that feeds it.
				var inputPin = new Cognex.Designer.Sequences.Internal.SubTaskInOutBlockPin(pinName, incomingLink.Source.Outputs[info.SourcePath].Type, subTask);
				inputPin.IsInput = true;
				inputPin.Index = inputIndex++;
				subTask.Inputs.Add(pinName, inputPin);

				innerInputLinks.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext)
				{
					Source = inputsBlock,
					SourcePath = pinName,
					Destination = innerBlock,
					DestinationPath = info.DestinationPath
				});
				linksToSubTask.Add(new Cognex.Designer.Sequences.Internal.SequenceLink(LinkContext)
				{
					Source = incomingLink.Source,
					SourcePath = info.SourcePath,
					Destination = subTask,
					DestinationPath = pinName
				});

				foreach (Pin pin in innerBlock.Inputs.Values)
				{
					sequence.RemoveLinks(pin);
				}
			}

			// Inner links are wired first. The outer links are added only after AddChild has
			// placed the sub-task in the sequence.
			foreach (Cognex.Designer.Sequences.Internal.SequenceLink link in innerInputLinks.Concat(innerOutputLinks))
			{
				subTask.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}

			sequence.AddChild(subTask);

			foreach (Cognex.Designer.Sequences.Internal.SequenceLink link in linksToSubTask)
			{
				sequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}

			foreach (Cognex.Designer.Sequences.Internal.SequenceLink link in linksFromSubTask)
			{
				sequence.AddLink(link.Source, link.SourcePath, link.Destination, link.DestinationPath, false);
			}

			// Lays out the sub-task's contents, including its input and output blocks, after
			// rewiring.
			subTask.ReArrange();
		}

		/// <summary>
		/// A copy of a crossing link's endpoint names and paths, used as the key for finding the
		/// matching InternalSequenceLink.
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
