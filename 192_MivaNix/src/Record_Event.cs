/*
 * Exposes the Changed event by passing add and remove to EventManager, together with this record's
 * handle and subscriber id 0. InteropSupport.ChangedEvent supplies the native subscribe and
 * unsubscribe calls. Both accessors throw ObjectDisposedException when no handle is set.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    #region Record class
    public sealed partial class Record : ChangedEventShareableBase
    {
        /// <summary>Changed event. Occurs when the Record changes.</summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
    }
    #endregion
}
