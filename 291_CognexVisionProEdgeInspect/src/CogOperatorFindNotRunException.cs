/*
 * Declares an exception type derived from CogException with four pass-through constructors and no
 * additional state or behavior.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

#region CogOperatorFindNotRunException

namespace Cognex.VisionPro.EdgeInspect
{
    public class CogOperatorFindNotRunException : CogException
    {
        /// <summary>
        /// This constructor supports deserialization. It is protected, so ordinary callers use the
        /// public constructors instead.
        /// </summary>
        protected CogOperatorFindNotRunException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        public CogOperatorFindNotRunException(string msg, Exception innerExc)
            : base(msg, innerExc)
        {
        }

        public CogOperatorFindNotRunException(string msg)
            : base(msg)
        {
        }

        public CogOperatorFindNotRunException()
        {
        }
    }//end of class CogOperatorFindNotRunException
}//end of namespace Cognex.VisionPro.EdgeInspect

#endregion//end of CogOperatorFindNotRunException
