// Stands in for the explorer integration library's document page base (namespace Cognex.Explorer.Integration; the
// library is not in these sources and no registry serves it). It stands here, not in stubs/Cognex.Explorer.Integration,
// because it hands out part 063's host service, which the stand-in assembly cannot see. Only the members the pages use.
using System.Collections.Generic;
using System.Windows.Controls;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.Integration
{
    /// <summary>
    /// A page that the explorer opens for a target action: <see cref="Start"/> hands it the host's services and the
    /// action's arguments and starts it, <see cref="SaveChanges"/> saves it when the host asks, <see cref="Stop"/>
    /// stops it. Derived pages put their work in the On… hooks.
    /// </summary>
    public abstract class DocumentBase : UserControl, IEntryPoint
    {
        /// <summary>The host's services, set when the page starts.</summary>
        public IAppService AppHost { get; private set; }

        /// <summary>The arguments of the action that opened the page (empty when it had none).</summary>
        public Dictionary<string, object> ExecutingArguments { get; private set; } = new Dictionary<string, object>();

        /// <summary>The title the host shows for the page.</summary>
        public string Title { get; set; }

        /// <summary>Whether the page holds changes that the host must save before it closes.</summary>
        public virtual bool HasChanges => false;

        public void Start(IAppService service, string actionName, Dictionary<string, object> arguments)
        {
            AppHost = service;
            ExecutingArguments = arguments ?? new Dictionary<string, object>();
            OnStarted();
        }

        public void Stop()
        {
            OnStopped();
        }

        public void SaveChanges()
        {
            OnSaveChanges();
        }

        protected virtual void OnStarted()
        {
        }

        protected virtual void OnStopped()
        {
        }

        protected virtual void OnSaveChanges()
        {
        }
    }
}
