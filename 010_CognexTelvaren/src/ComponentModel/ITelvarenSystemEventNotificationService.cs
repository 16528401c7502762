/*
 * Holds the current system events. A caller can add one, clear one by its EventID, or clear them
 * all, and an event reports each change.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystemEventNotificationService
    {
        ITelvarenSystemEvent[] CurrentEvents { get; }

        event EventHandler CurrentEventsChange;

        void AddEvent(ITelvarenSystemEvent newEvent);

        void Clear(Guid id);

        void ClearAll();
    }
}
