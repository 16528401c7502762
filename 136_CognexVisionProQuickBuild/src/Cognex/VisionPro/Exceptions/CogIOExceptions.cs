using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
        //CogIOUnmatchedIndexException:
        /// <summary>
        /// Application can give the same Name to more than one device.
        //  For Example, Application can have two digital channels with DeviceIndex 0 and
        //  DeviceType 8501 or 8511 or 8511e. Then generally, VPRO can't decide which board
        //  must be used for the writing. So CogIOUnmatchedIndexException will be thrown by
        //  CogIODeviceListDiscrete.WriteData and  CogIODeviceListDiscrete.WriteDatum.

        //  That's why it is strongly recommended Application assign unique Name for each
        //  Decrete device.
        /// </summary>
        [Serializable]
        public class CogIOUnmatchedIndexException : CogException
        {
            /// <summary>
            /// The parameterless, message and inner-exception constructors follow the usual
            /// exception pattern, so callers can raise this with or without a cause.
            /// </summary>
            public CogIOUnmatchedIndexException() : base() { }
            public CogIOUnmatchedIndexException(String msg) : base(msg) { }
            public CogIOUnmatchedIndexException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Needed so that a serialized instance of this [Serializable] exception can be
            /// rebuilt. Without it, deserialization fails for this derived type.
            /// </summary>
            protected CogIOUnmatchedIndexException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }
        }

        /// <summary>
        //  CogIOIllegalChangeException can be thrown when only 1 MCB (or POD) is supported
        //  on the host and I/O Module tries to add/ remove another MCB (or POD). NextGen I/O
        //  Module can physically support multiple MCBs (or PODs). So, NextGen I/O can throw
        //  only when another MCB (or POD) will be addded/ removed.

        //  Logically, driver for MCB physically supports only one MCB. Then it chacks whether
        //  the MCB matches with the present one. If this MCB not matches with this then driver
        //  throws error. Same goes with POD.
        /// </summary>        
        [Serializable]
        public class CogIOIllegalChangeException : CogException
        {
            /// <summary>
            /// The constructors forward straight to CogException and add no state of their own.
            /// </summary>
            public CogIOIllegalChangeException() : base() { }
            public CogIOIllegalChangeException(String msg) : base(msg) { }
            public CogIOIllegalChangeException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor. It keeps the exception able to cross serialization
            /// boundaries together with its base data.
            /// </summary>
            protected CogIOIllegalChangeException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }
        }

        /// <summary>
        /// I/O device is not sufficiently configured, i.e., no more device can be added.
        /// </summary>
        [Serializable]
        public class CogIOUndefinedIOConfigurationException : CogException
        {
            /// <summary>
            /// The constructors add no fields, so the base class carries the message and any inner
            /// exception unchanged.
            /// </summary>
            public CogIOUndefinedIOConfigurationException() : base() { }
            public CogIOUndefinedIOConfigurationException(String msg) : base(msg) { }
            public CogIOUndefinedIOConfigurationException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Required for deserialization of this [Serializable] type. Removing it breaks
            /// rebuilding a serialized instance.
            /// </summary>
            protected CogIOUndefinedIOConfigurationException(SerializationInfo info,
                    StreamingContext ctxt) : base(info, ctxt) { }
        }

        /// <summary>
        /// Unexpected error ocurred while initializing I/O device.
        /// </summary>
        [Serializable]
        public class CogIOOpenFailureException : CogException
        {
            /// <summary>
            /// The inner-exception overload lets the original cause of an open error travel with
            /// this exception.
            /// </summary>
            public CogIOOpenFailureException() : base() { }
            public CogIOOpenFailureException(String msg) : base(msg) { }
            public CogIOOpenFailureException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, kept for the same reason as on the other I/O exceptions.
            /// </summary>
            protected CogIOOpenFailureException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }

        }

        /// <summary>
        /// Unexpected error occurred while closing I/O device.
        /// </summary>
        [Serializable]
        public class CogIOCloseFailureException : CogException
        {
            /// <summary>
            /// The inner-exception overload lets the original cause of a close error travel with
            /// this exception.
            /// </summary>
            public CogIOCloseFailureException() : base() { }
            public CogIOCloseFailureException(String msg) : base(msg) { }
            public CogIOCloseFailureException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor. Every [Serializable] exception here defines one so that
            /// all of them round-trip alike.
            /// </summary>
            protected CogIOCloseFailureException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }

        }

        /// <summary>
        /// Cognex 85xx series device is detected but frame grabber system is not cofigured,
        /// e.g., IID file is not found.
        /// </summary>
        [Serializable]
        public class CogIOMissingFrameGrabberException : CogException
        {
            /// <summary>
            /// The constructors only forward to the base class.
            /// </summary>
            public CogIOMissingFrameGrabberException() : base() { }
            public CogIOMissingFrameGrabberException(String msg) : base(msg) { }
            public CogIOMissingFrameGrabberException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, needed for deserialization.
            /// </summary>
            protected CogIOMissingFrameGrabberException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }

        }

        /// <summary>
        /// Cognex 85xx series device is detected but frame grabber tye is not recognized.
        /// This is the error applied to Application and similar to CogIOMissingFrameGrabberException.
        /// </summary>
        [Serializable]
        public class CogIOInvalidFrameGrabberTypeException : CogException
        {
            /// <summary>
            /// The constructors only forward to the base class.
            /// </summary>
            public CogIOInvalidFrameGrabberTypeException() : base() { }
            public CogIOInvalidFrameGrabberTypeException(String msg) : base(msg) { }
            public CogIOInvalidFrameGrabberTypeException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, needed for deserialization.
            /// </summary>
            protected CogIOInvalidFrameGrabberTypeException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }
        }

        /// <summary>
        /// Line type is incorrect.
        /// </summary>
        [Serializable]
        public class CogIOInvalidLineTypeException : CogException
        {
            /// <summary>
            /// The constructors only forward to the base class.
            /// </summary>
            public CogIOInvalidLineTypeException() : base() { }
            public CogIOInvalidLineTypeException(String msg) : base(msg) { }
            public CogIOInvalidLineTypeException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, needed for deserialization.
            /// </summary>
            protected CogIOInvalidLineTypeException(SerializationInfo info, StreamingContext ctxt)
                : base(info, ctxt) { }
        }
        /// <summary>
        /// Unexpected error occurred while writing data to I/O device.
        /// </summary>
        [Serializable]
        public class CogIOWriteFailureException : CogException
        {
            /// <summary>
            /// The inner-exception overload lets the underlying write error travel with this
            /// exception.
            /// </summary>
            public CogIOWriteFailureException() : base() { }
            public CogIOWriteFailureException(String msg) : base(msg) { }
            public CogIOWriteFailureException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, needed for deserialization.
            /// </summary>
            protected CogIOWriteFailureException(SerializationInfo info,
                                                StreamingContext ctxt) : base(info, ctxt) { }
        }

        /// <summary>
        /// API can be used only in stopped state.
        /// </summary>
        [Serializable]
        public class CogIOHeartbeatAlreadyRunningException : CogException
        {
            /// <summary>
            /// The constructors only forward to the base class.
            /// </summary>
            public CogIOHeartbeatAlreadyRunningException() : base() { }
            public CogIOHeartbeatAlreadyRunningException(String msg) : base(msg) { }
            public CogIOHeartbeatAlreadyRunningException(String msg, Exception innerException) :
                base(msg, innerException) { }
            /// <summary>
            /// Serialization constructor, needed for deserialization.
            /// </summary>
            protected CogIOHeartbeatAlreadyRunningException(SerializationInfo info,
                                                StreamingContext ctxt)
                : base(info, ctxt) { }
        }

}

namespace Cognex.VisionPro.QuickBuild
{
        //CogIOStreamMessageEventArgs:

        /// <summary>
        /// Class that contains the strings of the several available messages
        /// to be send as an event arg when we reset a stream of TCP/IP Communication.
        /// </summary>
        public class CogIOStreamMessageEventArgs : System.EventArgs
        {
            /// <summary>
            /// Starts as an empty string, but the constructor overwrites it with whatever is passed
            /// in, null included.
            /// </summary>
            private string _decodedMessage = "";

            /// <summary>
            /// The message is fixed at construction. The class exposes no setter.
            /// </summary>
            public CogIOStreamMessageEventArgs(string decodedMessage)
            {
                _decodedMessage = decodedMessage;
            }

            public string DecodedMessage
            {
                get
                {
                    return _decodedMessage;
                }
            }

        }
}
