namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/*' />
    public enum AcquisitionExceptionCodes : int
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqBadVideoFormatException"]/*' />
        AcqBadVideoFormatException = 0,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqInvalidROIException"]/*' />
        AcqInvalidROIException = 1,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqOverrunException"]/*' />
        AcqOverrunException = 2,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqBadTicketException"]/*' />
        AcqBadTicketException = 3,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqOldTicketException"]/*' />
        AcqOldTicketException = 4,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqNoFrameGrabberException"]/*' />
        AcqNoFrameGrabberException = 5,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqWrongTriggerModelException"]/*' />
        AcqWrongTriggerModelException = 6,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqMissedException"]/*' />
        AcqMissedException = 7,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqAbnormalException"]/*' />
        AcqAbnormalException = 8,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqTimingException"]/*' />
        AcqTimingException = 9,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqUnexpectedException"]/*' />
        AcqUnexpectedException = 10,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqHardwareInUseException"]/*' />
        AcqHardwareInUseException = 11,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqNoCamerasException"]/*' />
        AcqNoCamerasException = 12,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqOtherFifoErrorException"]/*' />
        AcqOtherFifoErrorException = 13,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqNoOutstandingStartsException"]/*' />
        AcqNoOutstandingStartsException = 14,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqEnelbeVexrunException"]/*' />
        AcqEnelbeVexrunException = 15,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqTooManyStartsException"]/*' />
        AcqTooManyStartsException = 16,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqCannotCreateFifoException"]/*' />
        AcqCannotCreateFifoException = 17,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqRegisterAccessException"]/*' />
        AcqRegisterAccessException = 18,
		/// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqNotAllowedInReducedLatencyModeException"]/*' />
        AcqNotAllowedInReducedLatencyModeException = 19,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqPCELoadErrorException"]/*' />
        AcqPCELoadErrorException = 20,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqDuplicateLabelException"]/*' />
        AcqDuplicateLabelException = 21,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqEmptyLabelException"]/*' />
        AcqEmptyLabelException = 22,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqPCEXmlErrorException"]/*' />
        AcqPCEXmlErrorException = 23,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqDuplicateCameraIDException"]/*' />
        AcqDuplicateCameraIDException = 24,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqPCEDisabledException"]/*' />
        AcqPCEDisabledException = 25,
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/enum[@name="AcquisitionExceptionCodes"]/value[@name="AcqPCESaveErrorException"]/*' />
        AcqPCESaveErrorException = 26
    }
}
