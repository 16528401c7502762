using System;
using System.Collections.Generic;

// IEasyBuilderSnippetMgr is an interface that abstracts the customer-independent parts of snippet manager implementation away from the actual manager classes themselves.
// Implement this interface on the partial snippet mgr class corresponding to your snippet manager.
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Contract shared by snippet managers. The first guid in Guids is the default, and Index must
    /// stay equal to the manager's fixed EasyBuilderSnippetMgrIndex value.
    /// </summary>
    interface IEasyBuilderSnippetMgr
    {
        /// <summary>
        /// List of guids handled by this manager. The first one is the default guid that is created if no guid is specified. (guid -> unique id)
        /// This IEnumerable should be implemented via a backing collection in the snippet mgr. No other function should add guids to it.
        /// </summary>
        IEnumerable<Guid> Guids { get; }     
        /// <summary>
        /// DO NOT CHANGE unless you know what you are doing (Specific values are required by both UI and procedures.) (index -> manager)
        /// </summary>
        EasyBuilderSnippetMgrIndex Index { get; }
        /// <summary>
        /// Whole-manager version. This is a combination of the versions of the procedure and UI version. (To mark that a procedure has changed, but the UI works both before and after, increment only the procedure version. Etc.)
        /// </summary>
        int Version { get; }
    }
}
