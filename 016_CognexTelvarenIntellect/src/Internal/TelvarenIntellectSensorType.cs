namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectSensorType : short
    {
        /// <summary>
        /// Must match the short value held in TelvarenIntellectSensor.Type.
        /// </summary>
        SmartLink = 15
    }

}
