namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
 using System;
 using System.Linq;
 using System.Threading;
 using System.Threading.Tasks;
 using Cognex.Designer.Core;
 using Cognex.Designer.Implementation.Threading;
 using Cognex.Designer.Sequences;
 using Cognex.Designer.Sequences.IDE.Internal.Debugging;
 using Cognex.Designer.Sequences.Internal;
 using Task = System.Threading.Tasks.Task;

 /// <summary>
 /// This type runs a sequence according to a scheduler.
 /// </summary>
 internal class SequenceRunner : ISequenceRunner, IDisposable
 {
  /// <summary>
  /// The sequence task.
  /// </summary>
  private readonly Cognex.Designer.Sequences.Internal.Task sequenceTask;

  /// <summary>
  /// The sequence.
  /// </summary>
  private readonly Sequence sequence;

  /// <summary>
  /// The sequence task scheduler.
  /// </summary>
  private readonly ProcessorLockedDynamicTaskScheduler sequenceTaskScheduler;

  /// <summary>
  /// Initializes a new instance of the <see cref="SequenceRunner"/> class.
  /// </summary>
  /// <param name="sequence">The sequence.</param>
  public SequenceRunner(Sequence sequence)
  {
   this.sequence = sequence;
   // The owning task supplies both the scheduler name and the cores that RunInScheduler uses.
   this.sequenceTask = GetSequenceTask(sequence);
   this.sequenceTaskScheduler = new ProcessorLockedDynamicTaskScheduler("Sequence Task " + this.sequenceTask.Name, System.Threading.ThreadPriority.Normal, isBackground: false,  1);
  }

  /// <summary>
  /// Run sequence in a scheduler.
  /// </summary>
  /// <returns>The task object representing the asynchronous operation.</returns>
  public async Task Run()
  {
   await RunInScheduler(this.sequence.Execute).ConfigureAwait(false);
  }


   /// <summary>
   /// Runs the blocks with the given names, ordered by their offsets.
   /// </summary>
   /// <param name="blockNames">Sets of blocks to run.</param>
   public async Task RunBlocks(string[] blockNames)
   {
       if (blockNames == null)
       {
           throw new ArgumentNullException("blockNames");
       }

        // Execution order follows the layout (OffsetX, then OffsetY), not the order of blockNames.
        // Names matching no block are ignored, so an empty or unmatched list runs no blocks.
        var sequenceBlocks = this.sequence.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).Where(b => blockNames.Any(name => b.Handle.ShortName.Equals(name, StringComparison.OrdinalIgnoreCase))).ToArray();
    
        await RunInScheduler(() => this.sequence.ExecuteBlocks(sequenceBlocks)).ConfigureAwait(false);
   }


   /// <summary>
   /// runs all blocks whose offsets are between startBlockName's offset and endBlockName's offset.
   /// blockName are Supposed to be unique.
   /// </summary>
   /// <param name="blockFrom">Runs from this unique block</param>
   /// <param name="blockTo">Runs until this unique block</param>
   /// <exception cref="ArgumentException">Throw when no such a block is found.</exception>
   public async Task RunBlocksFromTo(string blockFrom, string blockTo)
   {
       IBlock startBlock = null; //from
       IBlock endBlock = null;   //to


       if (blockFrom == null)
       {
           throw new ArgumentNullException("blockFrom");
       }
        // When several blocks share a name, ignoring case, the first one in Blocks order is used.
        startBlock = this.sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockFrom, StringComparison.OrdinalIgnoreCase));
       if (startBlock == null)
       {
           throw new ArgumentException("Cannot find such a block: " + blockFrom, "blockFrom");
       }

        // A null blockTo matches no name, so it surfaces as this ArgumentException rather than an
        // ArgumentNullException.
        endBlock = this.sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockTo, StringComparison.OrdinalIgnoreCase));
       if (endBlock == null)
       {
           throw new ArgumentException("Cannot find such a block: " + blockTo, "blockTo");
       }

        // Only OffsetX bounds the range, and both ends are inclusive. Every block in the start or
        // end column runs, whatever its OffsetY. If the start block lies to the right of the end
        // block, no blocks are selected.
        var sequenceBlocks = this.sequence.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).Where(b => b.OffsetX <= endBlock.OffsetX && b.OffsetX >= startBlock.OffsetX).ToArray();

        await RunInScheduler(() => this.sequence.ExecuteBlocks(sequenceBlocks)).ConfigureAwait(false);
   }


   /// <summary>
   /// runs from the startBlock to the end of all blocks.
   /// blockName are Supposed to be unique.
   /// </summary>
   /// <param name="blockFrom">Runs from this unique block</param>
   /// <exception cref="ArgumentException">Throw when no such a block is found.</exception>
   public async Task RunBlocksToEnd(string blockFrom)
   {
       IBlock startBlock = null; //from

       if (blockFrom == null)
       {
           throw new ArgumentNullException("blockFrom");
       }
        startBlock = this.sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockFrom, StringComparison.OrdinalIgnoreCase));
       if (startBlock == null)
       {
           throw new ArgumentException("Cannot find such a block: " + blockFrom, "blockFrom");
       }

        // Blocks in the start block's column run too, including those above it.
        var sequenceBlocks = this.sequence.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).Where(b => b.OffsetX >= startBlock.OffsetX).ToArray();
        await RunInScheduler(() => this.sequence.ExecuteBlocks(sequenceBlocks)).ConfigureAwait(false);
   }

  /// <summary>
  /// Walks up the Parent chain to the nearest enclosing Task. Returns null if none is found before
  /// the root.
  /// </summary>
  private static Cognex.Designer.Sequences.Internal.Task GetSequenceTask(IProjectComponent sequenceImage)
  {
   if (sequenceImage == null)
   {
    return null;
   }

   if (sequenceImage is Cognex.Designer.Sequences.Internal.Task task)
   {
    return task;
   }

   return GetSequenceTask(sequenceImage.Parent);
  }

  private async Task RunInScheduler(Action action)
  {
   // The affinity change is queued on the same scheduler before the action, so the cores are
   // re-read from the owning task on every run and apply before any block executes.
   await Task.Factory.StartNew(() => sequenceTaskScheduler.ChangeProcessorAffinity(this.sequenceTask.CoresToUse), CancellationToken.None, TaskCreationOptions.None, sequenceTaskScheduler).ConfigureAwait(false);
   await Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, sequenceTaskScheduler).ConfigureAwait(false);
  }

  #region IDisposable Members
  public void Dispose()
  {
   // Releases the scheduler; runs started afterwards cannot be scheduled on it.
   sequenceTaskScheduler.Dispose();
  }
  #endregion
 }
}
