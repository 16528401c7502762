/*
 * A notification raised by a system: its type, ID, title and description, and when it occurred. It
 * also holds acknowledgement details and can render its own icon.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystemEvent
    {
        TelvarenSystemEventTypes EventType { get; }

        /// <summary>
        /// The key ITelvarenSystemEventNotificationService.Clear takes to remove this event.
        /// </summary>
        Guid EventID { get; }

        string EventTitle { get; }

        string EventDescription { get; }

        DateTime Occurred { get; set; }

        /// <summary>
        /// The acknowledged flag, its text and its time are all settable, so a consumer can record
        /// the acknowledgement on the event itself.
        /// </summary>
        bool Acknowledged { get; set; }

        string AcknowledgedText { get; set; }

        DateTime AcknowledgedOccurred { get; set; }

        ITelvarenImage GetIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat);
    }
}
