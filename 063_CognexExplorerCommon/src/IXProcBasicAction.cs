namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Defines an operation to be executed out-of-process operating completely independently of the
    /// rest of the Vision Explorer. A Basic action may not display any UI.
    /// </summary>
    public interface IXProcBasicAction : ITargetAction
    {
        /// <summary>
        /// An implementation of IEntryPoint
        /// </summary>
        string EntryPoint { get;  }

        /// <summary>
        /// True if this action should be launched in a 32 bit process.
        /// </summary>
        bool Is32Bit { get;  }
    }
}
