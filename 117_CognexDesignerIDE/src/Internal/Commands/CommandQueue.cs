namespace Cognex.Designer.IDE.Internal.Commands
{
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A class for managing a queue of commands
    /// </summary>
    public sealed class CommandQueue
    {
        private readonly List<ICommand> commands;
        /// <summary>
        /// The range is 0..Count. Commands below index are applied, and those at or above it can be
        /// redone.
        /// </summary>
        private int index; // point to next command to be the current command.
        private static readonly ILogger logger = LogManager.GetLogger(typeof(CommandQueue));

        /// <summary>
        /// Used to signal that commands have changed.
        /// </summary>
        public event EventHandler CommandQueueChanged;

        /// <summary>
        /// Initializes a new instance of the command queue class .
        /// </summary>
        public CommandQueue()
        {
            this.commands = new List<ICommand>();
        }

        /// <summary>
        /// Gets the command index
        /// </summary>
        public int CommandIndex
        {
            get { return this.index; }
        }

        /// <summary>
        /// Gets the command collection
        /// </summary>
        public ICommand[] Commands
        {
            // Returns a copy, so changing the array does not touch the queue.
            get { return this.commands.ToArray(); }
        }

        /// <summary>
        /// Adds a new command to the queue, removing commands past the current index.
        /// </summary>
        /// <param name="command">The new command.</param>
        public void AppendNewCommand(ICommand command)
        {
            try
            {
                logger.Trace("Append new command \"{0}\"", command.CommandType);
                
                // current index is 1 point to the next command , below two line will remove the next command 
                // so after executing this command , the next command will remove .
                if (this.index < this.commands.Count)
                {
                    // A new command drops every redoable entry. With 5 commands and index 3,
                    // entries 3 and 4 are removed.
                    this.commands.RemoveRange(this.index, this.commands.Count - this.index);
                }

            // Execute command before adding to list because execute can throw exceptions.
             command.Execute();
            // The command is recorded only after Execute returns. If Execute throws, the command
            // is not added, no event is raised, and the entries removed above stay gone.
            this.commands.Add(command);
                // increment the current index by one.
                this.index = this.commands.Count;

                // Listeners are told only after a successful append.
                if (this.CommandQueueChanged != null)
                {
                    this.CommandQueueChanged(this, new EventArgs());
                }
            }

            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so callers cannot tell whether the command
                // was added.
                logger.ErrorException("Generic: exception while appending command " + command.CommandType, e);
            }
        }

        /// <summary>
        /// Clears all commands and resets the current index.
        /// </summary>
        public void Clear()
        {
            logger.Trace("Clearing all commands");
            this.commands.Clear();
            this.index = 0;
            if (this.CommandQueueChanged != null)
            {
                this.CommandQueueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Moves commands backward or forwards to index.
        /// </summary>
        /// <param name="index">The index to move to.</param>
        public void MoveToIndex(int index)
        {
            // backward undo
            while (index < this.index)
            {
                // Undo leaves the index unchanged only at 0. The break stops a negative target
                // from looping forever.
                int previous = this.index;
                this.Undo();
                if (this.index == previous)
                {
                    break;
                }
            }
                
            // forward redo
            while (index > this.index)
            {
                // Redo leaves the index unchanged at the end of the list or when Execute throws,
                // so a target past Count or a failing command ends the walk. From index 2 toward
                // 5, a throw from the command at index 3 stops at 3.
                int previous = this.index;
                this.Redo();
                if (this.index == previous)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Undoes the current command if any.
        /// </summary>
        public void Undo()
        {
            // can't undo if not commands were executed.
            if (this.index <= 0)
            {
                return;
            }
            try
            {
                // undo command at current index.
                this.index--;
                // The index has already moved, so a throwing Undo still counts as undone and no
                // event is raised.
                logger.Trace("Undoing UI command at index {0}: \"{1}\"", this.index, this.commands[this.index].CommandType);
                this.commands[this.index].Undo();

                if (this.CommandQueueChanged != null)
                {
                    this.CommandQueueChanged(this, new EventArgs());
                }
            }
            catch (Exception e)
            {
                logger.InfoException("Exception while undoing command", e);
            }
        }

        /// <summary>
        /// Re-executes the current command if there is one under the current command.
        /// </summary>
        public void Redo()
        {
            // can't redo if current index is at the end of list.
            if (this.index >= this.commands.Count)
            {
                return;
            }
            try
            {
                logger.Trace("Redoing UI command at index {0}", this.index);
                // Execute runs before the index moves, so a throwing command stays redoable at the
                // same index.
                this.commands[this.index].Execute();
                this.index++;   // redo the command that just executed - add to the commands executed
                if (this.CommandQueueChanged != null)
                {
                    this.CommandQueueChanged(this, new EventArgs());
                }
            }
            catch (Exception e)
            {
                logger.InfoException("Exception while redoing command", e);
            }
        }

        /// <summary>
        /// Gets the command at the current index if there is one 
        /// </summary>
        /// <returns></returns>
        public ICommand GetCurrentCommand()
        {
            // We need to return one step lower.
            if (this.commands.Count != 0)
            {
                // Returns the last applied command, or null at index 0 even while redo entries
                // remain.
                if (this.index >= 1)
                {
                    return this.commands[this.index - 1];
                }
            }
            return null;
        }
    }
}
