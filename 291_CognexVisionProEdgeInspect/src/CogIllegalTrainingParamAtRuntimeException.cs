/*
 * Defines an exception type derived from CogException that adds no fields or behavior. Its four
 * constructors cover deserialization, message with inner exception, message only, and no
 * arguments.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;


#region CogIllegalTrainingParamAtRuntimeException

namespace Cognex.VisionPro.EdgeInspect
{
    public class CogIllegalTrainingParamAtRuntimeException : CogException
    {
        /// <summary>
        /// This serialization constructor is protected, so only deserialization or a subclass can
        /// use it. It restores the base exception state from info.
        /// </summary>
        protected CogIllegalTrainingParamAtRuntimeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public CogIllegalTrainingParamAtRuntimeException(string msg, Exception innerExc)
            : base(msg, innerExc)
        {
        }

        public CogIllegalTrainingParamAtRuntimeException(string msg)
            : base(msg)
        {
        }

        public CogIllegalTrainingParamAtRuntimeException()
        {
        }
    }//end of class CogIllegalTrainingParamAtRuntimeException
}//end of namespace Cognex.VisionPro.EdgeInspect

#endregion//end of CogIllegalTrainingParamAtRuntimeException
