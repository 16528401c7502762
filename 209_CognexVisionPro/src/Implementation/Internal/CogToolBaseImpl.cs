using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// The tool base as a tool of its own: its name, run status, user data, data bindings and
    /// events, for a class that is a tool without deriving from CogToolBase (it holds one and
    /// forwards to it). Running it does no work and accepts.
    /// </summary>
    [Serializable]
    public class CogToolBaseImpl : CogToolBase
    {
        public CogToolBaseImpl()
        {
        }

        protected CogToolBaseImpl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return CogToolResultConstants.Accept;
        }
    }
}
