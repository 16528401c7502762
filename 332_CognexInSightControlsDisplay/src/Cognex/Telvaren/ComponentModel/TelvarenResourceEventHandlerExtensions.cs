using System;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// Removal of a resource event handler that may never have been added (a handler whose
    /// subscription failed, or one already removed): the display controller and the resource
    /// change events detach through it without caring whether the handler is still there.
    /// </summary>
    internal static class TelvarenResourceEventHandlerExtensions
    {
        /// <summary>Removes the handler; false when the resource refused (nothing removed).</summary>
        internal static bool TryRemoveEventHandler(this ITelvarenResource resource, string eventName, TelvarenResourceEventHandler handler)
        {
            try
            {
                resource.RemoveEventHandler(eventName, handler);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
