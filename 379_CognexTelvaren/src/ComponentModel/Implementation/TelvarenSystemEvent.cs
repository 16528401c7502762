using Cognex.Telvaren.ComponentModel;
using System;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  /// <summary>
  /// One alert held by the notification service; a new event defaults to Critical, gets a fresh ID
  /// and records the current UTC time.
  /// </summary>
  public class TelvarenSystemEvent : ITelvarenSystemEvent
  {
    private bool _acknowledged;
    private TelvarenSystemEventTypes _eventType = TelvarenSystemEventTypes.Critical;
    private Guid _id = Guid.NewGuid();
    private string _title = string.Empty;
    private string _description = string.Empty;
    private DateTime _occurred = DateTime.UtcNow;
    private DateTime _acknowledgedOccurred = DateTime.MinValue;
    private string _acknowledgedText = string.Empty;

    /// <summary>
    /// Creates an empty event. Represents no events.
    /// </summary>
    public TelvarenSystemEvent()
    {
    }

    /// <summary>
    /// Creates a copy of an existing ITelvarenSystemEvent
    /// </summary>
    /// <param name="evt">The event to be copied</param>
    public TelvarenSystemEvent(ITelvarenSystemEvent evt)
    {
      // Copies all fields, including the ID, so the copy matches the source in Clear(Guid)
      // lookups.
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
    /// Constructs a TelvarenSystemEvent
    /// </summary>
    /// <param name="eventType">The event's type</param>
    /// <param name="title">The title of the event</param>
    public TelvarenSystemEvent(TelvarenSystemEventTypes eventType, string title)
    {
      _eventType = eventType;
      _title = title;
    }

    /// <summary>
    /// Returns the event's type
    /// </summary>
    public TelvarenSystemEventTypes EventType
    {
      get { return _eventType; }
      protected set { _eventType = value; }
    }

    /// <summary>
    /// Returns the event's ID
    /// </summary>
    public Guid EventID
    {
      get { return _id; }
      protected set { _id = value; }
    }

    /// <summary>
    /// Returns the event's title
    /// </summary>
    public string EventTitle
    {
      get { return _title; }
      protected set { _title = value; }
    }

    /// <summary>
    /// Returns the event's descritpion
    /// </summary>
    public string EventDescription
    {
      get { return _description; }
      protected set { _description = value; }
    }

    /// <summary>
    /// Returns the time and date the event occured
    /// </summary>
    public DateTime Occurred
    {
      get { return _occurred; }
      set { _occurred = value; }
    }

    /// <summary>
    /// Returns if the system event is acknowledged or not
    /// </summary>
    public bool Acknowledged
    {
      get { return _acknowledged; }
      set 
      {
        _acknowledged = value;
        // Any assignment, including setting false, restamps the acknowledgement time with the
        // current UTC time.
        _acknowledgedOccurred = DateTime.UtcNow;   
      }
    }

    /// <summary>
    /// Returns the text associated with an acknowledgement of the event
    /// </summary>
    public string AcknowledgedText
    {
      get { return _acknowledgedText; }
      set { _acknowledgedText = value; }
    }

    /// <summary>
    /// Returns the time and date the event was acknowledged
    /// </summary>
    public DateTime AcknowledgedOccurred
    {
      get { return _acknowledgedOccurred; }
      set { _acknowledgedOccurred = value; }
    }

    /// <summary>
    /// Gets a Bitmap version of the Icon for the system event.
    /// </summary>
    /// <param name="desiredSize">desired width and height(Currently not used)</param>
    /// <returns>An Icon in the form of a Bitmap</returns>
    public System.Drawing.Bitmap GetBitmap(Cognex.Telvaren.Geometry.TelvarenVector2 desiredSize)
    {
      return null;
    }

    /// <summary>
    /// Returns an image representation of the event (for display in a list).
    /// </summary>
    /// <param name="desiredSize">A vector containing the width and height.</param>
    /// <param name="desiredFormat">The pixel format of the image.</param>
    /// <returns>An image of the event icon.</returns>
    public ITelvarenImage GetIcon(Cognex.Telvaren.Geometry.TelvarenVector2F desiredSize, Cognex.Telvaren.Imaging.TelvarenPixelFormat desiredFormat)
    {
      // Every event type falls through to the same warning bitmap; size and format are not used.
      switch (_eventType)
      {
        case TelvarenSystemEventTypes.Critical:
          break;

        case TelvarenSystemEventTypes.Error:
          break;

        case TelvarenSystemEventTypes.Warning:
          break;

        case TelvarenSystemEventTypes.FYI:
          break;
      }

      return TelvarenImage.CacheBitmap(Resources.warnautosv);
    }
  }
}
