using System.Linq;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// This defines the execution mode.
    /// Default indicates that it can run while another non-exclusive action is running (say get job results while Configure is running)
    /// Exclusive indicates that the action cannot be run when any other action on that target is running (say connect while Configure is running. Configure is exclusive)
    /// Diagnostic indicates that the action operates on the device regardless of core process control mode(say get hardware status and troubleshooting
    /// tool on a DigitalI/O from a Vision Controller that is normally ControlMode::Remote).See the section Diagnostic Access.
    /// </summary>
    public enum TargetAccessMode
    {
        /// <summary>
        /// May overlap other non-exclusive actions on the same target.
        /// </summary>
        Default,
        /// <summary>
        /// Refused while any other action on the target runs, and blocks others while it runs.
        /// </summary>
        Exclusive,
        /// <summary>
        /// Reaches the device whatever its control mode, so it can run when normal access is
        /// blocked.
        /// </summary>
        Diagnostic,
        /// <summary>
        /// The names the explorer's target reservations use: shared access is the default,
        /// exclusive access the exclusive one; write access blocks other writers and exclusive
        /// requests but not shared ones.
        /// </summary>
        WithSharedAccess = Default,
        WithExclusiveAccess = Exclusive,
        WithWriteAccess = 3,
        /// <summary>
        /// The names the designer's plug-in actions use: read-write access is write access; any and all
        /// access are the next free values.
        /// </summary>
        ReadWrite = WithWriteAccess,
        Any = 4,
        All = 5
    }
}
