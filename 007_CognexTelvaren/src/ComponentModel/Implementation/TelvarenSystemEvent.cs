using System;
using System.Drawing;
using System.IO;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Resources = Cognex.Telvaren.Properties.Resources;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// A basic implementation of <see cref="ITelvarenSystemEvent"/> that merely describes an event in
    /// terms of its basic properties and does not perform any serialization.
    /// </summary>
    /// <seealso cref="ITelvarenSystemEvent"/>
    public class TelvarenSystemEvent : ITelvarenSystemEvent
    {
        /// <summary>
        /// Every field has a non-null starting value, so a blank event still has a fresh ID, a UTC
        /// creation time and empty strings.
        /// </summary>
        bool _acknowledged = false;
        TelvarenSystemEventTypes _eventType = TelvarenSystemEventTypes.None;
        /// <summary>
        /// A new GUID per instance, so two events with the same type and title are still told apart
        /// by EventID.
        /// </summary>
        Guid _id = Guid.NewGuid();
        string _title = string.Empty;
        string _description = string.Empty;
        /// <summary>
        /// Creation time is taken in UTC when the object is built, not when it is added to a list.
        /// </summary>
        DateTime _occurred = DateTime.UtcNow;
        /// <summary>
        /// MinValue stands for "not yet acknowledged" until Acknowledged is assigned.
        /// </summary>
        DateTime _acknowledgedOccurred = DateTime.MinValue;
        string _acknowledgedText = string.Empty;



        /// <summary>
        /// Constract a blank event.
        /// </summary>
        public TelvarenSystemEvent()
        {
        }

        /// <summary>
        /// Construct an event with properties duplicated from <paramref name="evt"/>.
        /// </summary>
        /// <param name="evt">Provides the initial property values.</param>
        public TelvarenSystemEvent(ITelvarenSystemEvent evt)
        {
            // Copies every property, including EventID, so the copy is found and removed under the
            // same key as the source event.
            _eventType = evt.EventType;
            _id = evt.EventID;
            _title = evt.EventTitle;
            _occurred = evt.Occurred;
            _description = evt.EventDescription;
            _acknowledged = evt.Acknowledged;
            _acknowledgedOccurred = evt.AcknowledgedOccurred;
            _acknowledgedText = evt.AcknowledgedText;
        }

        /// <summary>
        /// Construct an event with the specified event type and title.
        /// </summary>
        /// <param name="eventType">The type of event.</param>
        /// <param name="title">The title of the event.</param>
        public TelvarenSystemEvent(TelvarenSystemEventTypes eventType, string title)
        {
            // Only type and title are set; ID, creation time and the empty description come from
            // the field initialisers.
            _eventType = eventType;
            _title = title;
        }

        #region ITelvarenSystemEvent Members

        /// <summary>
        /// The severity level (information, warning, critical, etc) of this
        /// event.
        /// </summary>
        public TelvarenSystemEventTypes EventType
        {
            get { return _eventType; }
            protected set { _eventType = value; }
        }

        /// <summary>
        /// The unique identifier associated with this event.  This ID is the
        /// key that should be used when identifying the event to remove it or
        /// acknowledge it.
        /// </summary>
        public Guid EventID
        {
            get { return _id; }
            protected set { _id = value; }
        }

        /// <summary>
        /// A very short string which identifies this event, such as
        /// "Low memory",
        /// "File Not Found", or
        /// "Camera disconnected"
        /// </summary>
        /// <remarks>
        /// In classes deriving from this base class you should set the title
        /// in your constructor based on the content of the event.  This is what
        /// the user will see to identify this event in a list of events, so the
        /// title should contain enough identifying information to be useful to the
        /// user.
        /// </remarks>
        public string EventTitle
        {
            get { return _title; }
            protected set { _title = value; }
        }

        /// <summary>
        /// A longer description of the issue which case this event, which might contain
        /// important debugging information for the sysadmin.
        /// </summary>
        public string EventDescription
        {
            get { return _description; }
            protected set { _description = value; }
        }


        /// <summary>
        /// The moment this event was created.
        /// </summary>
        public DateTime Occurred
        {
            get { return _occurred; }
            set { _occurred = value; }
        }

        /// <summary>
        /// Whether or not this event has been acknowledged by the user.  If this
        /// value is changed from false to true, AcknowledgedOccurred is automatically
        /// set to the current time, and you should call set AcknowledgedText
        /// with whatever text the user has entered about acknowledging the event.
        /// </summary>
        public bool Acknowledged
        {
            get { return _acknowledged; }
            set
            {
                // The acknowledgement time is stamped with the current UTC time only when the
                // value changes to true, and reset to MinValue when it changes to false.
                if (value != _acknowledged)
                    _acknowledgedOccurred = value ? DateTime.UtcNow : DateTime.MinValue;
                _acknowledged = value;
            }
        }

        /// <summary>
        /// Gets/sets the text the user has entered about acknowledging this event, if
        /// any.  This should be set as soon as any equivalent information is filled out.
        /// </summary>
        public string AcknowledgedText 
        {
            get { return _acknowledgedText; }
            set { _acknowledgedText = value; }
        }

        /// <summary>
        /// The moment when the user acknowledged the event, if any.  Automatically
        /// set when Acknowledged is set to true.
        /// </summary>
        public DateTime AcknowledgedOccurred
        {
            get { return _acknowledgedOccurred; }
            set { _acknowledgedOccurred = value; }
        }

        /// <summary>
        /// Returns a BIG icon for when/if this warning is shown in a list control.  32 x 32
        /// is optimal size.  This is a case where you don't actually want to return bigger
        /// icons if larger sizes are requested.
        /// </summary>
        /// <param name="desiredSize">-</param>
        /// <param name="desiredFormat">-</param>
        public ITelvarenImage GetIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            // The icon is the same cached resource for every event; the requested size and format
            // are not used.
            return TelvarenImage.CacheBitmap(Resources.warnautosv);
        }

        public Bitmap GetBitmap(TelvarenVector2 desiredSize)
        {
            // Always null; callers must handle a missing bitmap.
            return null;
        }


        #endregion // ITelvarenSystemEvent Members

    } // /TelvarenSystemEvent
}
