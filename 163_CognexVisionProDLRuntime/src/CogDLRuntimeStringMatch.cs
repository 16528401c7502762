/*
 * Concrete match for string model results that holds only what CogDLRuntimeReadMatchBase holds.
 * Clone creates a new instance through the copy constructor, as CogDLRuntimeMatchCollection's copy
 * requires.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeStringMatch : CogDLRuntimeReadMatchBase, ICloneable
	{
		public CogDLRuntimeStringMatch(CogDLRuntimeStringMatch other) : base(other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
		}

        protected CogDLRuntimeStringMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public object Clone()
		{
            return new CogDLRuntimeStringMatch(this);
		}

        /// <summary>
        /// The string match goes to the read base constructor, which checks it for null and copies
        /// the fields.
        /// </summary>
        internal CogDLRuntimeStringMatch(IStringModelMatch vrmm)
            : base(vrmm)
        {
        }

        internal CogDLRuntimeStringMatch()
        {
        }
    }
}
