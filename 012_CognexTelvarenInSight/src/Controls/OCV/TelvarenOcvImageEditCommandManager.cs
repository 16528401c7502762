using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Helper class for tracking, saving, undoing, and redoing a collection of <see cref="ITelvarenOcvImageEditCommand"/>.
    /// Can be used with any class that implements <see cref="ITelvarenOcvImageEditCommand"/>.
    /// </summary>
    public class TelvarenOcvImageEditCommandManager
    {
        /// <summary>
        /// Indicates whether commands have been executed, undone or redone since the last call to <see cref="Save()"/>.
        /// </summary>
        public bool Modified
        {
            get
            {
                // Both indexes move together on Save; any Undo, Redo or Add after Save makes them
                // differ until the next Save.
                return _lastSaved != _lastExecuted;
            }
        }

        /// <summary>
        /// Indicates whether the commands added to the stack have exceeded the maximum tracked within
        /// the class, so that stale commands were removed.  This is reset with a call to <see cref="Clear()"/>.
        /// </summary>
        public bool ExceededCommandLimit
        {
            get
            {
                return _exceedCommandLimit;
            }
        }

        /// <summary>
        /// Converts a non-zero and non-negative command limit to be the value set for <see cref="CommandLimit"/>.  Otherwise,
        /// <code>Int32.Max</code> is used as the command limit.
        /// </summary>
        /// <param name="commandLimit">Number of command to allow the class to track before removing stale commnads.</param>
        public TelvarenOcvImageEditCommandManager(int commandLimit)
        {
            // Zero or negative leaves the limit at Int32.MaxValue, so history is then never
            // trimmed.
            if (commandLimit > 0)
            {
                _commandLimit = commandLimit;
            }
        }

        /// <summary>
        /// Clears the command history and resets saved state.
        /// </summary>
        public void Clear()
        {
            _commands.Clear();
            _lastExecuted = -1;
            _lastSaved = -1;
            _exceedCommandLimit = false;
        }

        /// <summary>
        /// Notes that all currently tracked commands are to be preserved (generally, when the commands are committed with a model change).
        /// </summary>
        public void Save()
        {
            _lastSaved = _lastExecuted;
        }

        /// <summary>
        /// Adds a command to be tracked, optionally executing the command (depneding on whether the command has already been executed).
        /// </summary>
        public void Add(ITelvarenOcvImageEditCommand command, bool execute)
        {
            // True only when some commands have been undone; adding a new command discards that
            // redo branch.
            if (_lastExecuted + 1 < _commands.Count)
            {
                // Clear out any commands that have been undone.
                for (int i = _commands.Count - (_lastExecuted + 1), j = 0; j < i; ++j)
                {
                    // Each removal shifts the next undone command down to this same index, so the
                    // index stays fixed.
                    _commands.RemoveAt(_lastExecuted + 1);
                }

                // Just in case - if we had saved a command in the undone state, that command is now destroyed.
                if (_lastSaved > _lastExecuted)
                {
                    _lastSaved = -2;
                }
            }

            if (execute)
            {
                command.Do();
            }

            _commands.Add(command);
            // The new command counts as executed even when execute is false, so the caller must
            // have already applied it.
            _lastExecuted = _commands.Count - 1;

            // Trimming happens after the add, so the list briefly holds one more than the limit.
            TrimStaleCommands();
        }

        /// <summary>
        /// Calls <see cref="ITelvarenOcvImageEditCommand.Undo"/> on the last executed command.
        /// </summary>
        public void Undo()
        {
            if (CanUndo)
            {
                // Undo is applied before the index moves, so a throwing command leaves the index
                // unchanged.
                _commands[_lastExecuted].Undo();
                --_lastExecuted;
            }
        }

        /// <summary>
        /// Calls <see cref="ITelvarenOcvImageEditCommand.Do"/> on the last undone command.
        /// </summary>
        public void Redo()
        {
            if (CanRedo)
            {
                _commands[_lastExecuted + 1].Do();
                ++_lastExecuted;
            }
        }

        /// <summary>
        /// Indicates whether or not the command manager is currently in a state where a call to <see cref="Undo()"/> will succeed.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return _lastExecuted >= 0 && _commands.Count > 0;
            }
        }

        /// <summary>
        /// Indicates whether or no the command manager is currentl in a state where a call to <see cref="Redo()"/> will succeed.
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return _lastExecuted + 1 < _commands.Count;
            }
        }

        /// <summary>
        /// Number of tracked commands.
        /// </summary>
        public int Count
        {
            get
            {
                return _commands.Count;
            }
        }

        /// <summary>
        /// Number of commands tracked by the class before stale commands are removed.
        /// </summary>
        public int CommandLimit
        {
            get
            {
                return _commandLimit;
            }
        }

        /// <summary>
        /// Drops the oldest commands and shifts both indexes down by one per removal to keep them
        /// pointing at the same commands. With limit 3, four commands and _lastSaved 0, one removal
        /// sets _lastSaved to -1, which then matches the state of no commands applied.
        /// </summary>
        private void TrimStaleCommands()
        {
            if (_commands.Count > _commandLimit)
            {
                do
                {
                    _commands.RemoveAt(0);
                    _exceedCommandLimit = true;

                    // Kept from falling below -1, the value meaning no command is applied.
                    if (_lastExecuted >= 0)
                    {
                        --_lastExecuted;
                    }

                    if (_lastSaved >= -1)
                    {
                        --_lastSaved;
                    }
                } while (_commands.Count > _commandLimit);
            }
        }

        private readonly List<ITelvarenOcvImageEditCommand> _commands = new List<ITelvarenOcvImageEditCommand>();
        private int _lastExecuted = -1;
        private int _lastSaved = -1;
        private readonly int _commandLimit = Int32.MaxValue;
        private bool _exceedCommandLimit;
    }
}
