using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    // The errors AcqFifoHandler raises while checking and configuring acquisition FIFOs. Where the
    // handler passes a text (a FIFO index, the two indices compared, a parameter or acquisition
    // type name) it becomes the message.

    public class AcqFifoHandlerNoFrameGrabberException : Exception
    {
        public AcqFifoHandlerNoFrameGrabberException() { }
        public AcqFifoHandlerNoFrameGrabberException(string message) : base(message) { }
    }

    public class AcqFifoHandlerInvalidSensorModelException : Exception
    {
        public AcqFifoHandlerInvalidSensorModelException() { }
    }

    public class AcqFifoHandlerAcquisitionTypeException : Exception
    {
        public AcqFifoHandlerAcquisitionTypeException(string message) : base(message) { }
    }

    public class AcqFifoHandlerInvalidEncoderTypeException : Exception
    {
        public AcqFifoHandlerInvalidEncoderTypeException(string message) : base(message) { }
    }

    public class AcqFifoHandlerDisabledAutoCorrectPixelRowOrderException : Exception
    {
        public AcqFifoHandlerDisabledAutoCorrectPixelRowOrderException(string message) : base(message) { }
    }

    public class AcqFifoHandlerMismatchedModelException : Exception
    {
        public AcqFifoHandlerMismatchedModelException(string message) : base(message) { }
    }

    public class AcqFifoHandlerSameHardwareException : Exception
    {
        public AcqFifoHandlerSameHardwareException(string message) : base(message) { }
    }

    public class AcqFifoHandlerMismatchedParameterException : Exception
    {
        public AcqFifoHandlerMismatchedParameterException(string message) : base(message) { }
    }

    public class AcqFifoHandlerInvalidCalibrationFileException : Exception
    {
        public AcqFifoHandlerInvalidCalibrationFileException() { }
    }

    public class AcqFifoHandlerInvalidEncoderCountException : Exception
    {
        public AcqFifoHandlerInvalidEncoderCountException() { }
    }

    public class AcqFifoHandlerInvalidEncoderResolutionConstantException : Exception
    {
        public AcqFifoHandlerInvalidEncoderResolutionConstantException() { }
    }
}
