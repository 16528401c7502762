/*
 * Bundles the per-feature results of one model-feature generation run with the pose result for
 * each part pose. The engine-side constructor keeps the lists it is given, while the copy
 * constructor and both getters build new lists whose elements come from each element type's copy
 * constructor, so callers never hold the stored objects. ToString joins the element strings under
 * feature and part pose headings. Dispose drops both lists, after which every getter and ToString
 * throws ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cognex.VisionPro3D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    [Serializable()]
    public class Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Set by Dispose_ and checked by every getter and ToString; marked NonSerialized.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;


        //=======================================================
        //      START ENGINE MEMBER VARIABLES   
        List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult> mFeatureModel3DResults;

        /// <summary>
        /// Position i holds the pose result for part pose i; ToString allows null entries here.
        /// </summary>
        List<Cog3DPoseEstimatorUsingCrsp2D3DsResult> mPoseResults;




        //********************************
        //      END ENGINE MEMBER VARIABLES 
        //=========================================

        //constructor to copy result to application
        internal Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults(List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult> featureModel3DResults,
                                                                 List<Cog3DPoseEstimatorUsingCrsp2D3DsResult> poseResults)
        {
            mIsDisposed = false;
            // Both lists are stored by reference with no element copied, so the caller must not
            // change them afterwards.
            mFeatureModel3DResults = featureModel3DResults;
            mPoseResults = poseResults;
        }//end Constructor (internal)


        /// <summary>
        /// Does not read info here; both lists start null.
        /// </summary>
        protected Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            mIsDisposed = false;
            mFeatureModel3DResults = null;
            mPoseResults = null;
        }//end serialization constructor

        public Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults(Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults other)
        {
            mIsDisposed = false;
            mFeatureModel3DResults = null;
            mPoseResults = null;
            if (other == null)
                throw new ArgumentNullException("other");
            // A disposed source is refused because Dispose_ has already nulled its lists.
            if (other.mIsDisposed)
                throw new ObjectDisposedException("other");
            if (other.mFeatureModel3DResults != null)
            {
                mFeatureModel3DResults = new List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult>();
                // Each element goes through the copy constructor, so a disposed feature result in
                // the list throws ObjectDisposedException and a null one throws
                // ArgumentNullException.
                for (int i = 0; i < other.mFeatureModel3DResults.Count; ++i)
                {
                    mFeatureModel3DResults.Add(new Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult
                                               (other.mFeatureModel3DResults[i]));
                }
            }
            if (other.mPoseResults != null)
            {
                mPoseResults = new List<Cog3DPoseEstimatorUsingCrsp2D3DsResult>();
                for (int i = 0; i < other.mPoseResults.Count; ++i)
                {
                    // Pose results are copied element by element in the same way.
                    mPoseResults.Add(new Cog3DPoseEstimatorUsingCrsp2D3DsResult(other.mPoseResults[i]));
                }
            }

        }//end Constructor(copy)

        //default
        private Cog3DModelFeatureGeneratorUsingCrsp2D3DsResults() 
        { 
        }


        /// <summary>
        /// The flag argument is ignored; both Dispose branches reach the same cleanup.
        /// </summary>
        private void Dispose_(bool typed)
        {
            Dispose_();
        }
        private void Dispose_()
        {
            // Only the references are dropped; the contained result objects are not disposed here,
            // and repeated calls do nothing more than set the flag again.
            if (!mIsDisposed)
            {
                mFeatureModel3DResults = null;
                mPoseResults = null;
            }
            mIsDisposed = true;
        }

        //copies
        public List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult> GetFeatureModel3DResults()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetFeaturesModel3D");
            // Null stays null; otherwise each call returns a new list of fresh copies, so changes
            // to it or its elements do not reach this object.
            if (mFeatureModel3DResults == null)
                return null;
            List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult> tempFeatureModel3DResults = new List<Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult>();
            for (int i = 0; i < mFeatureModel3DResults.Count; ++i)
            {
                tempFeatureModel3DResults.Add(new Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult(mFeatureModel3DResults[i]));
            }
            return tempFeatureModel3DResults;
        }


        //copies
        public List<Cog3DPoseEstimatorUsingCrsp2D3DsResult> GetPoseResults()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetPoseResults");
            // Pose results follow the same copy-per-call rule.
            if (mPoseResults == null)
                return null;
            List<Cog3DPoseEstimatorUsingCrsp2D3DsResult> tempPoseResults = new List<Cog3DPoseEstimatorUsingCrsp2D3DsResult>();
            for (int i = 0; i < mPoseResults.Count; ++i)
            {
                tempPoseResults.Add(new Cog3DPoseEstimatorUsingCrsp2D3DsResult( mPoseResults[i] ) );
            }
            return tempPoseResults;
        }//end GetPoseResults

        public override string ToString()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("ToString");
            string sRet = " Model feature generation results: " + System.Environment.NewLine;

            //add feature results
            if (mFeatureModel3DResults == null)
            {
                // A null feature list prints this message, but an empty list prints only the
                // header line.
                sRet += "  No features found." + System.Environment.NewLine;
            }
            else
            { 
                for (int i = 0; i < mFeatureModel3DResults.Count; ++i)
                {
                    int featureIdx = i;
                    // Example: two features print "Feature 0 result:" and "Feature 1 result:",
                    // each followed by that result's own text.
                    sRet += "Feature " + featureIdx + " result: " + System.Environment.NewLine;
                    sRet += mFeatureModel3DResults[i].ToString() + System.Environment.NewLine;
                }
            }



            //add pose results    
            if (mPoseResults == null)
            {
                // Null and empty pose lists print the same message.
                sRet += " No Pose results for any part pose. " + System.Environment.NewLine;
            }
            else if (mPoseResults.Count == 0)
            {
                sRet += " No Pose results for any part pose. " + System.Environment.NewLine;
            }
            else
            { 
                for (int i = 0; i < mPoseResults.Count; ++i)
                {
                    int poseIdx = i;
                    sRet += " Part pose " + poseIdx + System.Environment.NewLine;
                    // A null entry means no pose for that part pose and is printed as "No pose"
                    // instead of calling ToString on it.
                    if (mPoseResults[i] == null)
                    {
                        sRet += "  No pose " + System.Environment.NewLine;
                    }
                    else
                    {
                        sRet += mPoseResults[i].ToString() + System.Environment.NewLine;
                    }
                }//end for each
            }//end if results exist

            return sRet;
        }//end tostring

        #region "IDisposable implementation"
        //
        // Note that all setting of fields to null has be be done for proper code integrity.  Do not remove these settings
        // under the mistaken belief that it is not necessary.
        //
        // Do not change this method unless you intend to modify the
        // dispose pattern.  Do not put cleanup code in here, use Dispose_().
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in Dispose_(), so the disposing flag changes nothing.
            if (disposing)
            {
                this.Dispose_(false);
            }// end if
            else
            {
                this.Dispose_();
            }// end else
        }// end Dispose()

        //This is the Dispose you should use if you have custom
        //code to run.  Do not change this method unless you intend to modify the
        //dispose pattern.
        public void Dispose()
        {
            // Repeated calls are allowed; after the first one they only set the disposed flag
            // again.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }//end Dispose

        #endregion		


    }
}
#pragma warning restore 1591
