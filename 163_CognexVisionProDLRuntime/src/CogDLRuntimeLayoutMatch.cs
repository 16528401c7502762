/*
 * Match type for layout results that adds a pass flag and a collection of matched regions to the
 * fields CogDLRuntimeMatchBase keeps. Clone is the ICloneable entry point that
 * CogDLRuntimeMatchCollection's copy constructor uses. It goes through the copy constructor, which
 * builds a new region collection region by region instead of sharing the old one.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
    public class CogDLRuntimeLayoutMatch : CogDLRuntimeMatchBase, ICloneable
    {
        private bool mAllRegionsPassed;
        private CogDLRuntimeLayoutMatchRegionCollection mRegions;
        
        /// <summary>
        /// base(other) runs before this body, so a null other is first rejected by the base copy
        /// constructor.
        /// </summary>
        public CogDLRuntimeLayoutMatch(CogDLRuntimeLayoutMatch other) : base(other)
        {
            if (other == null) throw new ArgumentNullException("other");
            mAllRegionsPassed = other.mAllRegionsPassed;
            mRegions = (other.mRegions == null) ? null : new CogDLRuntimeLayoutMatchRegionCollection(other.mRegions);
        }

        protected CogDLRuntimeLayoutMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public object Clone()
		{
            return new CogDLRuntimeLayoutMatch(this);
		}


        public bool AllRegionsPassed
		{
			get { return mAllRegionsPassed; }
		}

		public CogDLRuntimeLayoutMatchRegionCollection Regions
		{
			get { return mRegions; }
        }

        /// <summary>
        /// base(vlmm) runs first, and CogDLRuntimeMatchBase already throws ArgumentNullException
        /// for a null match.
        /// </summary>
        internal CogDLRuntimeLayoutMatch(ILayoutModelMatch vlmm)
            : base(vlmm)
        {
            if (vlmm == null)
                throw new ArgumentNullException("vlmm");

            mAllRegionsPassed = vlmm.AllRegionsPassed;
            mRegions = new CogDLRuntimeLayoutMatchRegionCollection(vlmm.Regions);

        }

        /// <summary>
        /// Regions stays null here, so callers must handle a null collection as well as an empty
        /// one.
        /// </summary>
        internal CogDLRuntimeLayoutMatch()
        {
            mAllRegionsPassed = false;
            mRegions = null;
        }
    }
}
