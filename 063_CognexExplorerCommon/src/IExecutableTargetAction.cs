using System;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Used with an Executable Action to allow the parameters to be supplied to Cognex.Explorer rather than hardcode it in 
    /// SDKT.MOI.  This was added to allow runtime name updates when required.
    /// </summary>
    public interface IExecutableTargetAction : ITargetAction

    {
        /// <summary>
        /// Format strings filled in at run time, so the executable name can change without
        /// rebuilding the action.
        /// </summary>
        string ExecutablePathFormat { get;}
        String ArgumentFormat { get;} 
    }
}
