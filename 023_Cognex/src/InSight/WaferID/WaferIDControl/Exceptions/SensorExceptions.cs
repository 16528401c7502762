using System;
using System.Runtime.Serialization;

namespace Cognex.InSight.WaferID.WaferIDControl.Exceptions
{
    //
    // Summary:
    //     Exception class signifying that the sensor connection is not open
    [Serializable]
    public class SensorNotConnectedException : WaferIDException
    {
        /// <summary>
        /// Constructs a class instance with the standard message.
        /// </summary>
        public SensorNotConnectedException() :
            base(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.SensorNotConnectedMessage())
        { }

        protected SensorNotConnectedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying that a connection to the sensor is already being made
    [Serializable]
    public class SensorAlreadyConnectingException : WaferIDException
    {
        /// <summary>
        /// Constructs a class instance with the standard message.
        /// </summary>
        public SensorAlreadyConnectingException() :
            base(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.SensorAlreadyConnecting())
        { }

        protected SensorAlreadyConnectingException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying that the connected sensor cannot serve as a wafer reader
    [Serializable]
    public class InvalidWaferSensorException : WaferIDException
    {
        public InvalidWaferSensorException(string message) : base(message)
        { }

        protected InvalidWaferSensorException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying that the native mode connection could not be opened
    [Serializable]
    public class NativeModeConnectionFailure : WaferIDException
    {
        public NativeModeConnectionFailure(string message, Exception innerException) : base(message, innerException)
        { }

        protected NativeModeConnectionFailure(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying that a native mode command did not succeed
    [Serializable]
    public class NativeModeCommandFailedException : WaferIDException
    {
        /// <summary>
        /// Constructs class instance and formats the error message from the command and the
        /// status the sensor returned for it.
        /// </summary>
        public NativeModeCommandFailedException(string command, int status) :
            base(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.UnsuccessfulNativeModeCommandMessage(command, status))
        { }

        public NativeModeCommandFailedException(string message, Exception innerException) : base(message, innerException)
        { }

        protected NativeModeCommandFailedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }
}
