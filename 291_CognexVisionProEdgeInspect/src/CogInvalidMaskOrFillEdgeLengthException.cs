/*
 * Provides an exception type derived from CogException. It has deserialization,
 * message-with-inner, message-only and parameterless constructors, and adds nothing else.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

#region CogInvalidMaskOrFillEdgeLengthException

namespace Cognex.VisionPro.EdgeInspect
{
    public class CogInvalidMaskOrFillEdgeLengthException : CogException
    {
        /// <summary>
        /// This protected constructor rebuilds the exception from serialized state in info, so that
        /// the type can cross serialization boundaries.
        /// </summary>
        protected CogInvalidMaskOrFillEdgeLengthException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public CogInvalidMaskOrFillEdgeLengthException(string msg, Exception innerExc)
            : base(msg, innerExc)
        {
        }

        public CogInvalidMaskOrFillEdgeLengthException(string msg)
            : base(msg)
        {
        }

        public CogInvalidMaskOrFillEdgeLengthException()
        {
        }
    }//end of class CogInvalidMaskOrFillEdgeLengthException
}//end of namespace Cognex.VisionPro.EdgeInspect

#endregion//end of CogInvalidMaskOrFillEdgeLengthException
