/*
 * Gives callers the targets held by target management, resets it, and merges attribute values into
 * a single target's attribute dictionary, which is looked up by identifier.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class TargetService : HostServiceBase, ITargetServices
    {
        private readonly ITargetManagement targetManagement;

        public IDiscoveredTarget[] GetTargetList()
        {
            // Builds a new array from the current targets on each call.
            return targetManagement.CurrentTargets.Select(t => t.Target).ToArray();
        }

        public void Reset()
        {
            targetManagement.Reset();
        }

        public void SetUserData(string targetIdentifier, Dictionary<string, object> attributes)
        {
            // The first target with an equal identifier is used. If no target matches, nothing
            // changes.
            IManagedTarget target = targetManagement.CurrentTargets.FirstOrDefault(t => t.Identifier == targetIdentifier);

            if(target == null)
            {
                return;
            }

            var discoveredTarget = target.Target;

            // Keys that already exist are overwritten, new keys are added, and keys not passed in
            // are kept. For example, {a:1, b:2} merged with {b:5, c:3} becomes {a:1, b:5, c:3}.
            foreach(var attribute in attributes)
            {
                if(discoveredTarget.Attributes.ContainsKey(attribute.Key))
                {
                    discoveredTarget.Attributes[attribute.Key] = attribute.Value;
                }
                else
                {
                    discoveredTarget.Attributes.Add(attribute.Key, attribute.Value);
                }
            }
        }
    }
}
