/*
 * Reports a single fixed target to the explorer host, claims targets whose Identifier matches
 * lookup entry 0, and builds a PluginTargetController for each claimed target. The TargetsChanged
 * event uses lock-free add and remove.
 */
namespace TargetManagement
{
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.Targets;

    internal class TargetLocator : Cognex.Explorer.Integration.TargetManagementBase, ITargetLocatorService
    {
        private readonly DiscoveredTarget discoveredTarget;

        private TargetsChangedDelegate targetsChanged;

        private bool active;

        public override bool Supports(IDiscoveredTarget o)
        {
            // String == is ordinal and case-sensitive; entry 0 is the same string the controller
            // uses as its DisplayType.
            return o.Identifier == Strings.StringLookup.nlV5E23d9(0);
        }

        protected override Cognex.Explorer.Integration.SingleTargetController CreateTargetController(IDiscoveredTarget o)
        {
            return new TargetActions.PluginTargetController(o);
        }

        protected virtual void OnTargetsChanged()
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call can't cause a NullReferenceException.
            TargetsChangedDelegate handler = targetsChanged;

            if (handler != null)
                handler();

        }

        protected override void ReleaseTargetController(Cognex.Explorer.Integration.SingleTargetController controller)
        {
        }

        public event TargetsChangedDelegate TargetsChanged
        {
            add
            {
                // Compare-and-swap loop: combine onto a snapshot and publish it only if the field
                // still holds that snapshot; if another thread changed it in between,
                // CompareExchange returns the newer value and the loop retries from there, so no
                // subscription is lost.
                TargetsChangedDelegate initial, prev, next;
                initial = targetsChanged;
                do
                {
                    prev = initial;
                    next = (TargetsChangedDelegate)System.Delegate.Combine(prev, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref targetsChanged, next, prev);
                } while (initial != prev);

            }

            remove
            {
                TargetsChangedDelegate initial, prev, next;
                initial = targetsChanged;
                do
                {
                    prev = initial;
                    // Delegate.Remove drops the last matching occurrence; removing the only
                    // handler leaves null, which OnTargetsChanged checks for.
                    next = (TargetsChangedDelegate)System.Delegate.Remove(prev, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref targetsChanged, next, prev);
                } while (initial != prev);

            }
        }

        public bool Active
        {
            get
            {
                return active;
            }

            set
            {
                active = value;
            }
        }
        public System.Collections.Generic.IEnumerable<IDiscoveredTarget> DetectedTargets
        {
            get
            {
                return new[] { discoveredTarget };
            }
        }

        public void Search()
        {
        }
    }
}
