using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystem : IDisposable, ITelvarenComponent, ITelvarenNamedItem, ITelvarenServiceProvider, ITelvarenConnectable
    {
        ITelvarenSystemInformation SystemInformation { get; }

        /// <summary>
        /// A flags value: test bits such as Online or Frozen with a mask, since combined states
        /// like FrozenOnline never equal Online.
        /// </summary>
        TelvarenSystemState SystemState { get; }

        /// <summary>
        /// Get/Set display name that will be shown in GUI representations (like the System Connection Detail Item in the Connection Info panel)
        /// of the many ITelvarenSystem based objects (e.g MVision, SLS, VI) that exist in the Fixed, Host, and Remote Adapter configurations.
        /// </summary>
        /// <remarks>
        /// The string value set will not be used to make an actual connection and thus recognized by the Host Adapter Plugin layer.
        /// This would be done via the ConnectionString (set through calling BeginConnect on the ITelvarenSystemManager from which the ITelvarenSystem object was created).
        /// </remarks>
        string SystemDisplayName { get; set; }

        /// <summary>
        /// EventHandler carries no state, so read SystemState again in the handler.
        /// </summary>
        event System.EventHandler SystemStateChanged;
    }
}
