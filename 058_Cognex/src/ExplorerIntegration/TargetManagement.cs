// Stands in for the explorer integration library's target controller bases (namespace Cognex.Explorer.Integration;
// the library is not in these sources and no registry serves it). These two classes stand here, not in
// stubs/Cognex.Explorer.Integration, because they hand out the explorer's target types of part 063, which the
// stand-in assembly cannot see. Only the members part 058's controllers and target locator use.
using System.Collections.Generic;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Targets;

namespace Cognex.Explorer.Integration
{
    /// <summary>
    /// Manages one discovered target: <see cref="Info"/> is what the explorer shows of it (type, icon, attributes,
    /// actions), filled in by the derived controller.
    /// </summary>
    public abstract class SingleTargetController
    {
        protected SingleTargetController()
        {
        }

        protected SingleTargetController(IDiscoveredTarget target)
        {
            Info = new ManagedTarget(target);
        }

        /// <summary>The managed view of the target; null for a controller made without a target.</summary>
        public ManagedTarget Info { get; protected set; }
    }

    /// <summary>
    /// Keeps one controller per attached target: a target this service supports gets a controller when it is
    /// attached, and the controller is released when the target is detached.
    /// </summary>
    public abstract class TargetManagementBase
    {
        private readonly Dictionary<string, SingleTargetController> controllers = new Dictionary<string, SingleTargetController>();

        public abstract bool Supports(IDiscoveredTarget target);

        protected abstract SingleTargetController CreateTargetController(IDiscoveredTarget target);

        protected abstract void ReleaseTargetController(SingleTargetController controller);

        /// <summary>The managed target of an attached target, or null.</summary>
        public IManagedTarget GetTarget(string identifier)
        {
            lock (controllers)
            {
                return controllers.TryGetValue(identifier, out var controller) ? controller.Info : null;
            }
        }

        /// <summary>Creates the controller of a supported target that is not attached yet.</summary>
        public void Attach(IDiscoveredTarget target)
        {
            if (target == null || !Supports(target))
            {
                return;
            }

            lock (controllers)
            {
                if (!controllers.ContainsKey(target.Identifier))
                {
                    controllers.Add(target.Identifier, CreateTargetController(target));
                }
            }
        }

        /// <summary>Releases the controller of an attached target.</summary>
        public void Detach(IDiscoveredTarget target)
        {
            SingleTargetController controller;
            lock (controllers)
            {
                if (target == null || !controllers.TryGetValue(target.Identifier, out controller))
                {
                    return;
                }

                controllers.Remove(target.Identifier);
            }

            ReleaseTargetController(controller);
        }
    }
}
