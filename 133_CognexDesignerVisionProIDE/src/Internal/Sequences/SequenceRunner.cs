/*
 * Runs a sequence, or chosen blocks of it, on its own scheduler whose processor affinity comes
 * from the task that owns the sequence. Each public run method first selects and orders blocks,
 * then passes a delegate to LockAffinityRun, which reapplies the task's CoresToUse and starts the
 * work on that scheduler. Blocks are matched by short name, ignoring case.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SequenceTask = Cognex.Designer.Sequences.Internal.Task;
using Task = System.Threading.Tasks.Task;

namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
	internal class SequenceRunner : ISequenceRunner, IDisposable
	{
		private readonly SequenceTask task;

		private readonly Sequence sequence;

		private readonly ProcessorLockedDynamicTaskScheduler scheduler;

		public SequenceRunner(Sequence sequence)
		{
			this.sequence = sequence;
			// The owning task is found once; its name labels the scheduler, and its CoresToUse is
			// read again on every run.
			this.task = FindTask(sequence);
			scheduler = new ProcessorLockedDynamicTaskScheduler("Designer.VisionPro Sequence " + this.task.Name, ThreadPriority.Normal, autoAddThreads: false, 1);
		}

		public void Dispose()
		{
			scheduler.Dispose();
		}

		public async Task Run()
		{
			await LockAffinityRun(delegate
			{
				this.sequence.Execute();
			});
		}

		public async Task RunBlocks(string[] blockNames)
		{
			if (blockNames == null)
			{
				throw new ArgumentNullException("blockNames");
			}
			// The order of blockNames is ignored: matches run by OffsetX, then OffsetY. Unmatched
			// names are skipped and repeated names add nothing, so an unmatched list passes an
			// empty array.
			IBlock[] blocks = (from b in this.sequence.Blocks
				where blockNames.Any((string name) => ((IApplicationComponent)b).Handle.ShortName.Equals(name, StringComparison.OrdinalIgnoreCase))
				orderby ((ITaskPoint)b).OffsetX, ((ITaskPoint)b).OffsetY
				select b).ToArray();
			await LockAffinityRun(delegate
			{
				this.sequence.ExecuteBlocks(blocks);
			});
		}

		public async Task RunBlocksFromTo(string blockFrom, string blockTo)
		{
			if (blockFrom == null)
			{
				throw new ArgumentNullException("blockFrom");
			}
			IBlock fromBlock = this.sequence.Blocks.FirstOrDefault((IBlock b) => ((IApplicationComponent)b).Handle.ShortName.Equals(blockFrom, StringComparison.OrdinalIgnoreCase));
			// A null blockTo matches no block, so it ends in the ArgumentException below.
			IBlock toBlock = this.sequence.Blocks.FirstOrDefault((IBlock b) => ((IApplicationComponent)b).Handle.ShortName.Equals(blockTo, StringComparison.OrdinalIgnoreCase));
			if (fromBlock == null)
			{
				throw new ArgumentException("Could not find block: " + blockFrom, "blockFrom");
			}
			if (toBlock == null)
			{
				throw new ArgumentException("Could not find block: " + blockTo, "blockTo");
			}
			// Selection is by column: with fromBlock at OffsetX 2 and toBlock at 5, every block
			// with OffsetX 2 through 5 runs. If toBlock lies left of fromBlock, the array is
			// empty.
			IBlock[] blocks = (from b in this.sequence.Blocks
				where b.OffsetX >= fromBlock.OffsetX && b.OffsetX <= toBlock.OffsetX
				orderby b.OffsetX, b.OffsetY
				select b).ToArray();
			await LockAffinityRun(delegate
			{
				this.sequence.ExecuteBlocks(blocks);
			});
		}

		public async Task RunBlocksToEnd(string blockFrom)
		{
			if (blockFrom == null)
			{
				throw new ArgumentNullException("blockFrom");
			}
			IBlock fromBlock = this.sequence.Blocks.FirstOrDefault((IBlock b) => ((IApplicationComponent)b).Handle.ShortName.Equals(blockFrom, StringComparison.OrdinalIgnoreCase));
			if (fromBlock == null)
			{
				throw new ArgumentException("Could not find block: " + blockFrom, "blockFrom");
			}
			// Takes every block in fromBlock's column and in any column to its right.
			IBlock[] blocks = (from b in this.sequence.Blocks
				where b.OffsetX >= fromBlock.OffsetX
				orderby b.OffsetX, b.OffsetY
				select b).ToArray();
			await LockAffinityRun(delegate
			{
				this.sequence.ExecuteBlocks(blocks);
			});
		}

		/// <summary>
		/// Climbs the Parent chain until a SequenceTask is found, returning null if none is found.
		/// </summary>
		private SequenceTask FindTask(IProjectComponent item)
		{
			while (item != null)
			{
				SequenceTask task = item as SequenceTask;
				if (task != null)
				{
					return task;
				}
				item = item.Parent;
			}
			return null;
		}

		private async Task LockAffinityRun(Action action)
		{
			// Reapplied before each run so that a changed CoresToUse takes effect on the next run.
			scheduler.ChangeProcessorAffinity(this.task.CoresToUse);
			await Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);
		}
	}
}
