using System.Collections.Generic;
using System.Xml.Serialization;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.ComponentModel.Implementation
{

    /// <summary>
    /// A system settings class containing all of the items relevent to the UI manager
    /// </summary>
    public class TelvarenVisionSystemSettings
    {
        /// <summary>
        /// Unique key for this system in the database
        /// </summary>
        public string Key;

        /// <summary>
        /// Is this system's image flipped on export
        /// </summary>
        public bool Flip;

        /// <summary>
        /// Rotate angle of this system's image on export
        /// </summary>
        public int RotateAngle;

        /// <summary>
        /// this system's ROI size
        /// </summary>
        [XmlIgnore]
        public TelvarenVector2F ZoomPanROISize = TelvarenVector2F.Empty;

        /// <summary>
        /// This system's ROI offset
        /// </summary>
        [XmlIgnore]
        public TelvarenVector2F ZoomPanOffset = (TelvarenVector2F)TelvarenVector2.Empty;

        /// <summary>
        /// This system's zoom and pan mode
        /// </summary>
        public TelvarenZoomMode ZoomPanMode = TelvarenZoomMode.Fit;

        /// <summary>
        /// Null constructor
        /// </summary>
        public TelvarenVisionSystemSettings() { }


        /// <summary>
        /// Constructor with key as parameter
        /// </summary>
        /// <param name="key">Name to correlate setting with for saving and retrieving</param>
        public TelvarenVisionSystemSettings(string key)
        {
            // Other fields keep their defaults: no flip, zero rotation, Fit mode and empty
            // zoom/pan vectors.
            Key = key;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">Item to copy from</param>
        public TelvarenVisionSystemSettings(TelvarenVisionSystemSettings other)
        {
            Key = other.Key;
            // These copies are independent only if TelvarenVector2F is a value type, which the
            // setters below that assign .X directly rely on.
            ZoomPanROISize = other.ZoomPanROISize;
            ZoomPanOffset = other.ZoomPanOffset;
            ZoomPanMode = other.ZoomPanMode;
            Flip = other.Flip;
            RotateAngle = other.RotateAngle;
        }

        /// <summary>
        ///wrapper around ZoomPanROISize.X
        /// </summary>
        public float ZoomPanROIWidth
        {
            get { return ZoomPanROISize.X; }
            // Separate float wrappers let the ROI size and offset be saved through XML
            // serialization, since the vector fields are marked XmlIgnore.
            set { ZoomPanROISize.X = value; }
        }

        /// <summary>
        /// wrapper around ZoomPanROISize.Y
        /// </summary>
        public float ZoomPanROIHeight
        {
            get { return ZoomPanROISize.Y; }
            set { ZoomPanROISize.Y = value; }
        }

        /// <summary>
        /// wrapper around ZoomPanOffset.X
        /// </summary>
        public float ZoomPanOffsetX
        {
            get { return ZoomPanOffset.X; }
            set { ZoomPanOffset.X = value; }
        }

        /// <summary>
        /// wrapper around ZoomPanOffset.Y
        /// </summary>
        public float ZoomPanOffsetY
        {
            get { return ZoomPanOffset.Y; }
            set { ZoomPanOffset.Y = value; }
        }
    }

    /// <summary>
    /// Type to store vision system settings in the database
    /// Stored in the root user settings as VisionSystemSettings
    /// </summary>
    [ Services.TelvarenSettingsStorageName("VisionSystemSettings")]
    public class TelvarenVisionAllSystemsSettings
    {
       /// <summary>
       /// Entries are kept unique by Key only through SetSettings; a list assigned through
       /// VisionSystems may hold duplicates, and the first match wins.
       /// </summary>
       private List<TelvarenVisionSystemSettings> _visionSystems = new List<TelvarenVisionSystemSettings>(); 

        /// <summary>
        /// Default Constructor for serialization
        /// </summary>
        public TelvarenVisionAllSystemsSettings()
        {}

        /// <summary>
        ///    Collection to store vision system settings in for serialization
        /// </summary>
        public List<TelvarenVisionSystemSettings>  VisionSystems
        {
           get { return _visionSystems; }
           // A null from deserialization or a caller becomes an empty list, so lookups never meet
           // null.
           set { _visionSystems = value ?? new List<TelvarenVisionSystemSettings>(); }
        }

        /// <summary>
        /// Retrieves a vision system setting from the settings file given a key
        /// If none are found, it returns a new CnxvisionSystemSettings
        /// </summary>
        /// <param name="key">Key to faind setting under</param>
        /// <returns></returns>
        public TelvarenVisionSystemSettings GetSettings(string key)
        {
            // Linear search; with duplicate keys the first entry is returned.
            foreach (var entry in _visionSystems)
            {
                if (entry.Key == key)
                {
                    return entry;
                }
            }
            // A missing key returns a fresh default that is not added to the list; call
            // SetSettings to keep changes.
            return new TelvarenVisionSystemSettings(key);
        }

        /// <summary>
        /// Sets a vision system setting in the setting file given
        /// an existing one with the same key in the file is located.
        /// If no existing item is not found, a new one is added
        /// </summary>
        /// <param name="settings">setting to update to</param>
        public void SetSettings(TelvarenVisionSystemSettings settings)
        {
            // Replaces the stored object for the matching key, so earlier references from
            // GetSettings no longer point into the list.
            for (var i = 0; i < _visionSystems.Count; i++)
            {
                if (_visionSystems[i].Key == settings.Key)
                {
                    _visionSystems[i] = settings;
                    return;
                }
            }
            _visionSystems.Add(settings);
        }
    }
}
