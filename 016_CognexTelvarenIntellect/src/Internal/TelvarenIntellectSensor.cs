namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    /// <summary>
    /// Type is a raw short; TelvarenIntellectSensorType holds only the SmartLink value.
    /// </summary>
    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectSensor
    {
        public short ID;
        public short Type;
        public string Name;
    }
}
