namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Describes an IDocument implementation that is running out-of-process and communicates with the rest of
    /// Vision Studio via TCP messages. The action will launch an instance of the desired host application, and then the
    /// action will invoke the EntryPoint object in order to communicate with that application or bootstrap it in some 
    /// way. Subsequently the result of the action will be an IDocument implementation that controls the user
    /// interface.
    /// </summary>
    public interface IXProcDocumentAction : ITargetAction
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
