using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    ///<summary>Thrown when an acquisition fifo has no frame grabber; the message names the fifo index where the handler gives it.</summary>
    public class AcqFifoHandlerNoFrameGrabberException : Exception
    {
        public AcqFifoHandlerNoFrameGrabberException() {}
        public AcqFifoHandlerNoFrameGrabberException(string message) : base(message) {}
    }

    ///<summary>Thrown when an operation is asked of a sensor family that does not support it</summary>
    public class AcqFifoHandlerInvalidSensorModelException : Exception
    {
        public AcqFifoHandlerInvalidSensorModelException() {}
    }

    ///<summary>Thrown when an acquisition type cannot be set; the message names the type</summary>
    public class AcqFifoHandlerAcquisitionTypeException : Exception
    {
        public AcqFifoHandlerAcquisitionTypeException(string message) : base(message) {}
    }

    ///<summary>Thrown when a fifo's encoder type is not one the calibration can use; the message names the fifo index</summary>
    public class AcqFifoHandlerInvalidEncoderTypeException : Exception
    {
        public AcqFifoHandlerInvalidEncoderTypeException(string message) : base(message) {}
    }

    ///<summary>Thrown when a fifo has automatic pixel row order correction turned off; the message names the fifo index</summary>
    public class AcqFifoHandlerDisabledAutoCorrectPixelRowOrderException : Exception
    {
        public AcqFifoHandlerDisabledAutoCorrectPixelRowOrderException(string message) : base(message) {}
    }

    ///<summary>Thrown when two fifos hold sensors of different models; the message names both indices</summary>
    public class AcqFifoHandlerMismatchedModelException : Exception
    {
        public AcqFifoHandlerMismatchedModelException(string message) : base(message) {}
    }

    ///<summary>Thrown when two fifos use the same hardware; the message names both indices</summary>
    public class AcqFifoHandlerSameHardwareException : Exception
    {
        public AcqFifoHandlerSameHardwareException(string message) : base(message) {}
    }

    ///<summary>Thrown when fifos that must agree on a parameter do not; the message names the parameter</summary>
    public class AcqFifoHandlerMismatchedParameterException : Exception
    {
        public AcqFifoHandlerMismatchedParameterException(string message) : base(message) {}
    }

    ///<summary>Thrown when a fifo's calibration file is not valid</summary>
    public class AcqFifoHandlerInvalidCalibrationFileException : Exception
    {
        public AcqFifoHandlerInvalidCalibrationFileException() {}
    }

    ///<summary>Thrown when the encoder count read from a sensor is not valid</summary>
    public class AcqFifoHandlerInvalidEncoderCountException : Exception
    {
        public AcqFifoHandlerInvalidEncoderCountException() {}
    }

    ///<summary>Thrown when an encoder resolution constant is not one the handler knows</summary>
    public class AcqFifoHandlerInvalidEncoderResolutionConstantException : Exception
    {
        public AcqFifoHandlerInvalidEncoderResolutionConstantException() {}
    }
}
