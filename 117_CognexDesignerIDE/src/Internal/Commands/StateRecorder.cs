/*
 * Holds one saved state object per component name, and the latest store for a name replaces any
 * earlier one.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Internal.Commands
{
    internal sealed class StateRecorder
    {
        private readonly Dictionary<string, object> stateStorage; 
                
        public StateRecorder()
        {
            // Names compare case-insensitively, so "Tool1" and "TOOL1" share one entry.
            this.stateStorage = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns null, rather than throwing, for a name that was never stored.
        /// </summary>
        public object GetState(string name)
        {
            object result = null;
            if (this.stateStorage.ContainsKey(name))
            {
                result = this.stateStorage[name];
            }
            return result;
        }

        public void StoreState(string name, object state)
        {
            if (this.stateStorage.ContainsKey(name))
            {
                this.stateStorage[name] = state;
            }
            else
            {
                this.stateStorage.Add(name, state);
            }
        }
    }
}
