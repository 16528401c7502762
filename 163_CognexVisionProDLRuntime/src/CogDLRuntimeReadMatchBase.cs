/*
 * Shared base for the read, string, regex and node matches, adding a feature string, its
 * prettified form and a position to CogDLRuntimeMatchBase. Constructors chain to the base first,
 * so the match fields are filled before these. The copy constructor builds a new position point.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeReadMatchBase : CogDLRuntimeMatchBase
    {
        private string mFeatureString;
        private CogDLRuntimePoint mPosition;
        private string mPrettifiedString;
        
        public CogDLRuntimeReadMatchBase(CogDLRuntimeReadMatchBase other) : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mFeatureString = other.mFeatureString;
            mPosition = (other.mPosition == null) ? null : new CogDLRuntimePoint(other.mPosition);
            mPrettifiedString = other.mPrettifiedString;
        }

        protected CogDLRuntimeReadMatchBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

        public string FeatureString
        {
            get { return mFeatureString; }
		}

		public CogDLRuntimePoint Position
		{
			get { return mPosition; }
		}

        public string PrettifiedString
        {
            get { return mPrettifiedString; }
		}

        /// <summary>
        /// The string, regex and node subclasses also pass their source matches here as
        /// IReadModelMatch.
        /// </summary>
        internal CogDLRuntimeReadMatchBase(IReadModelMatch vmatch)
            : base(vmatch)
        {
            if (vmatch == null)
                throw new ArgumentNullException("vmatch");

            mFeatureString = vmatch.FeatureString;
            // Position is always converted from the source here, while the default constructor
            // leaves it null.
            mPosition = new CogDLRuntimePoint(vmatch.Position);
            mPrettifiedString = vmatch.PrettifiedString;
        }

        internal CogDLRuntimeReadMatchBase()
        {
            // The default strings are empty, not null.
            mFeatureString = "";
            mPosition = null;
            mPrettifiedString = "";
        }
    }
}
