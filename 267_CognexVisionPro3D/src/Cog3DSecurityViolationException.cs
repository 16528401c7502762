/*
 * A serializable exception type under Cog3DException that adds no members; each constructor hands
 * its arguments to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    [Serializable]
    public class Cog3DSecurityViolationException : Cog3DException
    {

        /// <summary>
        /// The runtime calls this constructor when it deserializes an instance from serialized
        /// data.
        /// </summary>
        protected Cog3DSecurityViolationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        public Cog3DSecurityViolationException(string message, Exception innerException) : base(message, innerException) { }

        public Cog3DSecurityViolationException(string message) : base(message) { }

        public Cog3DSecurityViolationException() : base() { }
    }
}
