/*
 * Holds only a static list naming the In-Sight system manager type; being abstract, it can't be
 * instantiated directly.
 */
using System;

namespace Cognex.Telvaren.Implementation
{
    internal abstract class TelvarenQuickLoadSystemManager
    {
        internal static Type[] Types
        {
            // Each read builds a new array, so a caller changing it affects no other caller.
            get { return new Type[] { typeof(Cognex.Telvaren.InSight.TelvarenInSightSystemManager) }; }
        }

        protected TelvarenQuickLoadSystemManager()
        {
        }
    }
}
