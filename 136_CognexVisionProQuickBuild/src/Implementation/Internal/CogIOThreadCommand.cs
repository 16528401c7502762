/*
 * Holds the single command that a controlling thread posts for a state machine to read. Every read
 * and write takes a private lock, so the reading thread always sees a whole value.
 */
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    #region Command object between main thread and the state machine
    /// <summary>
    /// The commands that are sent to the state machine.
    /// </summary>
    internal class CogIOThreadCommand
    {
        internal enum Commands
        {
            Uninitialize,
            Run, 
            Stop,
            Terminate
        };

        /// <summary>
        /// A new instance starts at Stop, not Uninitialize. Only the latest command is kept, so a
        /// write that comes before the state machine reads replaces the earlier command.
        /// </summary>
        private Commands _currentCommand = Commands.Stop;
        private readonly object _currentCommandLock = new object();

        internal Commands Command
        {
            get
            {
                lock(_currentCommandLock)
                {
                    return _currentCommand;
                }
            }

            set
            {
                lock(_currentCommandLock)
                {
                    _currentCommand = value;
                }
            }
        }
    } 
    #endregion
}
