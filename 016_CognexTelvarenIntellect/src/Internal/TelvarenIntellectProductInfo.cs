/*
 * Describes one product's full settings. It holds ID, name and active, saved and modified flags,
 * then acquisition, trigger, line-trigger, exposure, gain, digitizing, illumination, strobe and
 * anti-blooming parameters as uint, and the image window.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;
    using System.Drawing;

    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectProductInfo
    {
        public short ID;
        public string Name;
        public bool Active;
        public bool SavedToFlash;
        public bool Modified;
        public short DigitalID;
        public uint ImageAcquisionType;
        public uint TriggerEventType;
        public uint DelayAfterTrigger;
        public uint CountAfterTrigger;
        public uint LineTriggerType;
        public uint LineTriggerTime;
        public uint LineTriggerCount;
        public uint LinesBeforeTrigger;
        public uint ExposureTime;
        public uint Gain;
        public uint DigitizingRate;
        public uint IlluminationEnabled;
        public uint ActiveStrobes;
        public uint CountinuousIlluminationLevel;
        public uint AntiBloomingEnabled;
        public uint AntiBloomingLevel;
        /// <summary>
        /// Rectangle is a value type, so the window is copied whenever the struct is copied, and a
        /// default instance has an all-zero window.
        /// </summary>
        public Rectangle ImageWindow;
    }
}
