/*
 * A project component container service, placed in the extension worker layer, that takes its
 * service name from the resource entry "ServiceName" and leaves child registration to its base
 * class.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Data.SQLite;
using NLog;

namespace Cognex.Designer.Database.Internal
{
    [Layer(ApplicationLayer.ExtensionWorker, -500000d)]
    [TypeName("DatabaseManagerService")]
    public class DatabaseManagerService : ProjectComponentContainerService
    {
        protected override String GetServiceName()
        {
            // The cast yields null if the entry is absent and throws if the entry is not a string.
            return (string)Strings.ResourceManager.GetObject("ServiceName");
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            // Only delegates to the base, so registration behaves exactly as in the base class.
            base.OnRegisterChild(component);
        }
        static readonly Logger log = SystemLog.GetCurrentClassLogger();
    }
}
