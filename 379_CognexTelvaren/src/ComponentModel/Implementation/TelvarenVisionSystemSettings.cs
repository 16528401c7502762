/*
 * Holds view settings for vision systems: a key, flip, rotation, and a zoom/pan region, offset and
 * mode, with nested settings for sub-systems. The settings are gathered in a keyed collection
 * stored under the name in its attribute. Callers read one entry with GetSettings, change it, then
 * store it back with SetSettings. XML serialization skips the two vector fields and carries their
 * values through the four float properties instead.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Cognex.Telvaren.View;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public class TelvarenVisionSystemSettings
    {
        private List<TelvarenVisionSystemSettings> _subSystemsSettings;

        public string Key;
        public bool Flip;
        public int RotateAngle;

        /// <summary>
        /// The setter turns null into an empty list, but the field starts as null. So after either
        /// of the first two constructors this returns null until something is assigned.
        /// </summary>
        public List<TelvarenVisionSystemSettings> SubSystemsSettings
        {
            get
            {
                return _subSystemsSettings;
            }

            set
            {
                _subSystemsSettings = value != null ? value : new List<TelvarenVisionSystemSettings>();
            }
        }

        [XmlIgnore]
        public TelvarenVector2F ZoomPanROISize = TelvarenVector2F.Empty;

        [XmlIgnore]
        public TelvarenVector2F ZoomPanOffset = (TelvarenVector2F)TelvarenVector2.Empty;

        /// <summary>
        /// The mode of the layout controls
        /// </summary>
        public TelvarenZoomMode ZoomPanMode = TelvarenZoomMode.Fit;

        public TelvarenVisionSystemSettings()
        {
        }

        public TelvarenVisionSystemSettings(string key)
        {
            this.Key = key;
        }

        /// <summary>
        /// Copies deeply: each sub-setting is copied by recursion, so changing the copy's children
        /// leaves the source unchanged. A null source list becomes an empty list.
        /// </summary>
        public TelvarenVisionSystemSettings(TelvarenVisionSystemSettings other)
        {
            this.Key = other.Key;
            this.ZoomPanROISize = other.ZoomPanROISize;
            this.ZoomPanOffset = other.ZoomPanOffset;
            this.ZoomPanMode = other.ZoomPanMode;
            this.Flip = other.Flip;
            this.RotateAngle = other.RotateAngle;

            this.SubSystemsSettings = new List<TelvarenVisionSystemSettings>();

            if (other.SubSystemsSettings != null)
            {
                foreach (TelvarenVisionSystemSettings subSetting in other.SubSystemsSettings)
                {
                    SubSystemsSettings.Add(new TelvarenVisionSystemSettings(subSetting));
                }
            }
        }

        /// <summary>
        /// Reads and writes the X part of ZoomPanROISize. This float is what the XML holds, since
        /// the vector field itself is ignored.
        /// </summary>
        public float ZoomPanROIWidth
        {
            get { return ZoomPanROISize.X; }
            set { ZoomPanROISize.X = value; }
        }

        public float ZoomPanROIHeight
        {
            get { return ZoomPanROISize.Y; }
            set { ZoomPanROISize.Y = value; }
        }

        public float ZoomPanOffsetX
        {
            get { return ZoomPanOffset.X; }
            set { ZoomPanOffset.X = value; }
        }

        public float ZoomPanOffsetY
        {
            get { return ZoomPanOffset.Y; }
            set { ZoomPanOffset.Y = value; }
        }
    }

    /// <summary>
    /// TelvarenSettingsStorageName gives the name under which this collection is stored.
    /// </summary>
    [TelvarenSettingsStorageName("VisionSystemSettings")]
    public class TelvarenVisionAllSystemsSettings
    {
        private List<TelvarenVisionSystemSettings> _visionSystems = new List<TelvarenVisionSystemSettings>();


        public TelvarenVisionAllSystemsSettings()
        {
        }

        public List<TelvarenVisionSystemSettings> VisionSystems
        {
            get
            {
                return _visionSystems;
            }

            set
            {
                _visionSystems = value != null ? value : new List<TelvarenVisionSystemSettings>();
            }
        }

        /// <summary>
        /// Returns the stored instance itself, with the first match winning if keys repeat. An
        /// unknown key gets a new default object that is not added to the list; call SetSettings to
        /// keep it.
        /// </summary>
        public TelvarenVisionSystemSettings GetSettings(string key)
        {
            foreach (TelvarenVisionSystemSettings vss in _visionSystems)
            {
                if (vss.Key == key)
                {
                    return vss;
                }
            }

            return new TelvarenVisionSystemSettings(key);
        }

        /// <summary>
        /// Replaces the first entry with an equal key, or appends when none matches. Repeated calls
        /// with one key therefore keep a single entry.
        /// </summary>
        public void SetSettings(TelvarenVisionSystemSettings settings)
        {
            for (int index = 0; index < _visionSystems.Count; ++index)
            {
                if (_visionSystems[index].Key == settings.Key)
                {
                    _visionSystems[index] = settings;
                    return;
                }
            }

            _visionSystems.Add(settings);
        }
    }
}
