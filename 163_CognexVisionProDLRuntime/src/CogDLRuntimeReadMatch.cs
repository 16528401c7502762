/*
 * Concrete match for plain read results. All of its data lives in CogDLRuntimeReadMatchBase; this
 * class adds only ICloneable, whose Clone goes through the copy constructor.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeReadMatch : CogDLRuntimeReadMatchBase, ICloneable
	{
        public CogDLRuntimeReadMatch(CogDLRuntimeReadMatch other) : base(other)
		{
			if (other == null) throw new ArgumentNullException("other");
		}

        protected CogDLRuntimeReadMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public object Clone()
		{
			return new CogDLRuntimeReadMatch(this);
        }

        /// <summary>
        /// The read base constructor checks vrmm for null and copies the feature string, position
        /// and prettified string.
        /// </summary>
        internal CogDLRuntimeReadMatch(IReadModelMatch vrmm)
            : base(vrmm)
        {
        }

        internal CogDLRuntimeReadMatch()
        {
        }
    }
}
