using Cognex.Explorer.Common.AppServices;
using System.Collections.Generic;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// The application will be operating out-of-process for cross-framework compatibility, so any action implementation assemblies will need to host an out-of-process interface layer.
    /// When configured in an action, the out-of-process layer will use reflection to construct an object implementing the interface:
    /// IEntryPoint, 
    /// using the default empty/void constructor.
    /// 
    /// See UserGuide for sample code and extensive notes on features and implementation.
    /// </summary>
    public interface IEntryPoint
    {
        /// <summary>
        /// Once the entry point has been constructed, this will be called to obtain the host service and perform custom 
        /// operations specific to the action. The framework owns the constructed IEntryPoint and may terminate it at any time.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="actionName"></param>
        /// <param name="arguments"></param>
        void Start(IAppService service, string actionName, Dictionary<string, object> arguments);

        /// <summary>
        /// Called to stop before freeing all memory and terminating the AppSpace instance from which this implementation is hosted. If the action throws an
        /// exception or takes too long to terminate, the AppSpace process may be forcibly terminated.
        /// </summary>
        void Stop();
    }
}
