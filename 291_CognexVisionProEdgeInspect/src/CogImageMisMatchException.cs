/*
 * Declares an exception type derived from CogException with the usual four constructors and no
 * members of its own.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

#region CogImageMisMatchException

namespace Cognex.VisionPro.EdgeInspect
{
    public class CogImageMisMatchException : CogException
    {
        /// <summary>
        /// This constructor is used for deserialization. Being protected limits it to subclasses
        /// and to the serialization infrastructure.
        /// </summary>
        protected CogImageMisMatchException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public CogImageMisMatchException(string msg, Exception innerExc)
            : base(msg, innerExc)
        {
        }

        public CogImageMisMatchException(string msg)
            : base(msg)
        {
        }

        public CogImageMisMatchException()
        {
        }
    }//end of class CogImageMisMatchException
}//end of namespace Cognex.VisionPro.EdgeInspect

#endregion//end of CogImageMisMatchException
