/*
 * Concrete match for regex model results that holds only what CogDLRuntimeReadMatchBase holds.
 * Clone creates a new instance through the copy constructor, which is what
 * CogDLRuntimeMatchCollection's copy needs.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeRegexMatch : CogDLRuntimeReadMatchBase, ICloneable
	{
		public CogDLRuntimeRegexMatch(CogDLRuntimeRegexMatch other) : base(other)
		{
			if (other == null) throw new ArgumentNullException("other");
		}

        protected CogDLRuntimeRegexMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public object Clone()
		{
            return new CogDLRuntimeRegexMatch(this);
        }

        /// <summary>
        /// The match is passed to the read base constructor, which does the null check and copies
        /// the fields.
        /// </summary>
        internal CogDLRuntimeRegexMatch(IRegexModelMatch vrmm)
            : base(vrmm)
        {
        }

        internal CogDLRuntimeRegexMatch()
        {
        }
    }
}
