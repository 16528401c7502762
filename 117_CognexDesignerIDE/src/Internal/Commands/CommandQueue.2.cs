namespace Cognex.Designer.IDE.Internal.Commands
{
  using System;
  using System.Collections.Generic;

  using Cognex.Diagnostics.Logging;

  /// <summary>
  /// CommandQueue implements stack-based queueing of commands and
  /// limited undo-redo capabilities.
  /// </summary>
  public sealed class CommandQueue
  {
    /// <summary>
    /// The list of current commands.
    /// </summary>
    /// <remarks>
    /// Any command in this collection after CommandIndex can be executed via Redo().
    /// </remarks>
    private readonly List<ICommand> mCommands;

    /// <summary>
    /// The index of the current command.
    /// </summary>
    private int mCommandIndex = 0;

    private static readonly ILogger mTraceLog = LogManager.GetLogger(typeof(CommandQueue));

    /// <summary>
    /// Internal event handler.  In case of a non-trivial implementation of hooking up named observers
    /// it is good to take control over the event handler.
    /// </summary>
    private EventHandler mCommandQueueChangedHandler = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="CommandQueue"/> class.
    /// </summary>
    public CommandQueue()
    {
      // Setup the collection of commands
      mCommands = new List<ICommand>();
    }

    /// <summary>
    /// Event that is raised when the queue is changed.
    /// </summary>
    public event EventHandler CommandQueueChanged
    {
      // Lock-free subscribe: combine into a new delegate and publish it only if no other thread
      // swapped the field meanwhile; on a lost race, retry from the fresh value.
      add
      {
        EventHandler prevHandler;
        EventHandler curHandler;
        do
        {
          prevHandler = mCommandQueueChangedHandler;
          curHandler = (EventHandler) Delegate.Combine(prevHandler, value);
        }
        while ( System.Threading.Interlocked.CompareExchange(ref mCommandQueueChangedHandler, curHandler, prevHandler) != prevHandler );
      }
      // Same compare-and-swap loop as add; removing a handler that was never added leaves the
      // chain unchanged.
      remove
      {
        EventHandler prevHandler;
        EventHandler curHandler;
        do
        {
          prevHandler = mCommandQueueChangedHandler;
          curHandler = (EventHandler) Delegate.Remove(prevHandler, value);
        }
        while ( System.Threading.Interlocked.CompareExchange(ref mCommandQueueChangedHandler, curHandler, prevHandler) != prevHandler );
      }
    }

    /// <summary>
    /// Gets the index of the current command.
    /// </summary>
    public int CommandIndex { get { return mCommandIndex; } }

    /// <summary>
    /// Gets an array of the current list of commands.
    /// </summary>
    public ICommand[] Commands
    {
      // Returns a copy, so callers can't change the queue's list through it.
      get { return mCommands.ToArray(); }
    }

    /// <summary>
    /// Appends the command onto the command queue.
    /// </summary>
    /// <param name="command">Command to add to the queue.</param>
    public void AppendNewCommand(ICommand command)
    {
      // Any exception from logging, Execute or a listener is logged and swallowed, so callers
      // never see a failure. If Execute throws, the forward commands are already gone, but the
      // failed command is not added.
      try
      {
        mTraceLog.Trace("Appending command of type {0} to command queue", command.CommandType);

        // this implements a purge-as-you-go
        // the forward commands left in the queue are removed as new commands are applied
        // the command index is not reset
        if ( mCommandIndex < mCommands.Count )
        {
          // Appending after an undo drops every redone-able command from the index onward. For
          // example, with 5 commands and index 3, entries 3 and 4 are removed before the new one
          // is added.
          mCommands.RemoveRange(mCommandIndex, mCommands.Count - mCommandIndex);
        }

        // run the new command
        command.Execute();

        mCommands.Add(command);
        // The index always points one past the last executed command, so it equals Count after an
        // append.
        mCommandIndex = mCommands.Count;

        if ( mCommandQueueChangedHandler != null )
        {
          // Listeners run synchronously on the calling thread after the state is updated.
          mCommandQueueChangedHandler(this, new EventArgs());
        }
      }
      catch ( Exception ex )
      {
        mTraceLog.ErrorException("Command queue exception while appending command of type " + command.CommandType, ex);
      }
    }

    /// <summary>
    /// Clears the command queue.
    /// </summary>
    public void Clear()
    {
      // release the commands
      mTraceLog.Trace("Clearing command queue");
      mCommands.Clear();

      // An index of 0 means nothing can be undone; this keeps the index within 0..Count.
      mCommandIndex = 0;

      if ( mCommandQueueChangedHandler != null )
      {
        mCommandQueueChangedHandler(this, new EventArgs());
      }
    }

    /// <summary>
    /// Moves the command queue state/command index position to the indicated
    /// index.
    /// </summary>
    /// <param name="index">Index for index to assign.</param>
    public void MoveToIndex(int index)
    {
      // Steps one command at a time so each Execute/Undo runs and listeners are notified per step.
      // An index past Count is clamped in effect, because Redo returns without moving at the end.
      while ( index > mCommandIndex )
      {
        int previousIndex = mCommandIndex;
        Redo();
        if ( mCommandIndex == previousIndex )
        {
          break;
        }
      }

      // If Undo throws, the index has already been decremented, so the loop still ends. For index
      // below 0, Undo stops at 0.
      while ( index < mCommandIndex )
      {
        int previousIndex = mCommandIndex;
        Undo();
        if ( mCommandIndex == previousIndex )
        {
          break;
        }
      }
    }

    /// <summary>
    /// Undoes the last command that has been run (e.g. commands from here
    /// back to the front of the queue, will not undone - rather, a 'redone'
    /// operation, even from the end of the queue, would bring the command
    /// state back to where it was).
    /// </summary>
    public void Undo()
    {
      // Nothing has been executed, so there is nothing to undo.
      if ( mCommandIndex <= 0 )
      {
        return;
      }

      try
      {
        // Decremented before Undo runs, so a failing Undo still leaves the command counted as
        // undone.
        mCommandIndex--;

        mTraceLog.Trace("Undoing command, command index: {0}, command type: {1}", mCommandIndex, mCommands[mCommandIndex].CommandType);
        mCommands[mCommandIndex].Undo();

        if ( mCommandQueueChangedHandler != null )
        {
          mCommandQueueChangedHandler(this, new EventArgs());
        }
      }
      catch ( Exception ex )
      {
        mTraceLog.InfoException("Queued command exception while undoing command at index: ", ex);
      }
    }

    /// <summary>
    /// Redoes the current commands that have been 'undone' (e.g. commands were
    /// undone previously, but they have not yet been replaced with a new command).
    /// </summary>
    public void Redo()
    {
      // There are no undone commands ahead of the index to redo.
      if ( mCommandIndex >= mCommands.Count )
      {
        return;
      }

      try
      {
        mTraceLog.Trace("Redoing command, command index: {0}", mCommandIndex);
        // The index advances only after Execute returns, so a throwing Execute leaves the command
        // still redoable.
        mCommands[mCommandIndex].Execute();

        mCommandIndex++;

        if ( mCommandQueueChangedHandler != null )
        {
          mCommandQueueChangedHandler(this, new EventArgs());
        }
      }
      catch ( Exception ex )
      {
        mTraceLog.InfoException("Queued command exception while redoing command at index: ", ex);
      }
    }

    /// <summary>
    /// Retrieves the command being indexed by this queue.
    /// </summary>
    /// <returns>
    /// <see cref="ICommand"/> being indexed by this queue.
    /// </returns>
    public ICommand GetCurrentCommand()
    {
      // Null when nothing has been executed, including after undoing everything.
      if ( mCommands.Count == 0 || mCommandIndex < 1 )
      {
        return null;
      }

      // The current command is the last one executed, which sits just before the index.
      return mCommands[mCommandIndex - 1];
    }
  }
}
