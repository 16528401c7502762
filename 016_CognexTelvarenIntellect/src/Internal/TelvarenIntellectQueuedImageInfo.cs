/*
 * Records the settings that went with one queued image: the product's ID, result, lock count and
 * name, plus exposure, gain, anti-blooming, illumination, strobes, delay after sync and the image
 * window.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;
    using System.Drawing;

    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectQueuedImageInfo
    {
        public short ProductId;
        public sbyte ProductResult;
        public short LockCount;
        public uint ExposureTime;
        public bool Antiblooming;
        public bool Illumination;
        public Rectangle Window;
        public uint DelayAfterSync;
        public short AntibloomingLevel;
        public short GainLevel;
        public uint ActiveStrobes;
        public string Name;
    }
}
