using System;
using System.Collections.Generic;
using Cognex.Explorer.Common;
using Cognex.Explorer.XProc;

namespace Cognex.Explorer.XProcess.TargetManagement
{
    /// <summary>
    /// The explorer's side of the target management service of a worker process: passes its target change notices
    /// on (through a remoting sink) and reads targets and runs their actions in the worker.
    /// </summary>
    internal class XProcTargetControllerAdapter : IDisposable
    {
        private readonly ITargetManagementService service;
        private readonly XProcEventHandler<string> targetInfoChangedHandler;

        public XProcTargetControllerAdapter(ITargetManagementService service)
        {
            this.service = service ?? throw new ArgumentNullException(nameof(service));
            targetInfoChangedHandler = new XProcEventHandler<string>(OnTargetInfoChanged);
            service.TargetInfoChanged += targetInfoChangedHandler.Callback;
        }

        /// <summary>Raised with the identifier of a target whose information changed.</summary>
        public event Action<string> TargetChanged;

        /// <summary>The worker's managed target of that identifier (null when it has none).</summary>
        public object GetInfo(string identifier)
        {
            return service.GetTarget(identifier);
        }

        public void ExecuteAction(string actionName, Dictionary<string, object> arguments)
        {
            service.ExecuteAction(actionName, arguments);
        }

        public void Dispose()
        {
            service.TargetInfoChanged -= targetInfoChangedHandler.Callback;
            targetInfoChangedHandler.Dispose();
        }

        private void OnTargetInfoChanged(string identifier)
        {
            TargetChanged?.Invoke(identifier);
        }
    }
}
