/*
 * Holds the outcome of generating one 3D model feature from 2D-3D correspondences: a found flag,
 * the feature object, its index, and per-part-pose residual lists with a parallel list of validity
 * flags. The engine-side constructor stores its arguments as given, while the copy constructor and
 * the list getters hand out new lists, so callers cannot add to or remove from the stored ones.
 * Every getter and ToString first checks the disposed flag, and the feature and residual getters
 * also require IsFound, so callers read IsFound before them. RealEqual compares two results within
 * a tolerance, and Dispose drops all references and makes the object unusable.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    [Serializable()]
    public partial class Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Set only by Dispose_; once true, every getter and ToString throws
        /// ObjectDisposedException. Marked NonSerialized, so it is not part of the serialized
        /// state.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;


        //=======================================================
        //      START ENGINE MEMBER VARIABLES   
        object mFeatureModel3D; //from cshp_Interactive3DMatchedShapeTeachAndRun_CS7

        /// <summary>
        /// When false, the feature and residual getters throw Cog3DException, and ToString and
        /// RealEqual ignore every other engine field.
        /// </summary>
        bool mIsFound;//from cshp_Interactive3DMatchedShapeTeachAndRun_CS7

        /// <summary>
        /// Entry i belongs to part pose i; ToString and RealEqual index it with the same i as
        /// mAreResidualsValid, so the lists are expected to have matching lengths.
        /// </summary>
        List<Cog3DResiduals> mResidualsRaw2D;//from cshp_Interactive3DMatchedShapeTeachAndRun_CS7

        /// <summary>
        /// Indexed per part pose in the same way as mResidualsRaw2D.
        /// </summary>
        List<Cog3DResiduals> mResidualsPhys3D;//from cshp_Interactive3DMatchedShapeTeachAndRun_CS7

        /// <summary>
        /// Flag i says whether part pose i was used for this feature; residual entries are read
        /// only where the flag is true, and a null list means no part pose was used.
        /// </summary>
        List<bool> mAreResidualsValid;//from cshp_Interactive3DMatchedShapeTeachAndRun_CS7

        int mFeatureModel3DIndex;//from cshp_Interactive3DMatchedShapeTeachAndRun_CS7


        //********************************
        //      END ENGINE MEMBER VARIABLES 
        //=========================================

        //constructor to copy result to application
        internal Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult(
                                                                object featureModel3D,
                                                                [MarshalAs(UnmanagedType.U1)] bool isFound,
                                                                int featureModel3DIndex,
                                                                List<Cog3DResiduals> residualsRaw2D,
                                                                List<Cog3DResiduals> residualsPhys3D,
                                                                List<bool> areResidualsValid)
        {
            mIsDisposed = false;
            mFeatureModel3D = featureModel3D;
            mIsFound = isFound;
            // The lists are stored by reference, not copied, so the caller must not modify them
            // after handing them over; the copy constructor and getters are what isolate outside
            // callers.
            mResidualsRaw2D = residualsRaw2D;
            mResidualsPhys3D = residualsPhys3D;
            mAreResidualsValid = areResidualsValid;
            mFeatureModel3DIndex = featureModel3DIndex;
        }//end Constructor (internal)


        /// <summary>
        /// Does not read info here; all engine fields start at their not-found defaults.
        /// </summary>
        protected Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            mIsDisposed = false;
            mFeatureModel3D = null;
            mIsFound = false;
            mResidualsRaw2D = null;
            mResidualsPhys3D = null;
            mAreResidualsValid = null;
            mFeatureModel3DIndex = 0;
        }

        public Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult(Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult other)
        {
            mIsDisposed = false;
            mFeatureModel3D = null;
            mIsFound = false;
            mResidualsRaw2D = null;
            mResidualsPhys3D = null;
            mAreResidualsValid = null;
            mFeatureModel3DIndex = 0;
            // A disposed source is refused because Dispose_ has already nulled its fields, so
            // there would be nothing valid to copy.
            if (other == null)
                throw new ArgumentNullException("other");
            if (other.mIsDisposed)
                throw new ObjectDisposedException("other");
            mIsFound = other.mIsFound;
            mFeatureModel3DIndex = other.mFeatureModel3DIndex;
            // Each list is copied into a new list, so adding or removing entries in either object
            // does not affect the other; a null list stays null.
            if (other.mResidualsRaw2D != null)
                mResidualsRaw2D = new List<Cog3DResiduals>(other.mResidualsRaw2D);
            if (other.mResidualsPhys3D != null)
                mResidualsPhys3D = new List<Cog3DResiduals>(other.mResidualsPhys3D);

            object localFeature3D = other.mFeatureModel3D;
            if (localFeature3D != null)
            {
                // The feature object goes through CloneShapeFeature instead of sharing the
                // reference with the source.
                mFeatureModel3D = CloneShapeFeature(localFeature3D);
            }
            List<bool> areValid = other.mAreResidualsValid;
            if (areValid != null)
                mAreResidualsValid = new List<bool>(areValid);

        }//end Constructor(copy)


        /// <summary>
        /// Leaves every field at its default: not disposed, not found, index 0 and null lists.
        /// </summary>
        private Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult()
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
            // Guarding on the flag makes repeated calls do nothing more; mFeatureModel3DIndex is
            // not reset, which has no effect because every getter throws once disposed.
            if (!mIsDisposed)
            {
                mIsFound = false;
                mFeatureModel3D = null;
                mResidualsRaw2D = null;
                mResidualsPhys3D = null;
                mAreResidualsValid = null;
            }
            mIsDisposed = true;
        }
        //Accessor Methods
        public bool IsFound
        {
            // IsFound and FeatureModel3DIndex are readable whether or not a feature was found;
            // only the disposed check applies to them.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("IsFound");
                return mIsFound;
            }
        }

        public int FeatureModel3DIndex
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("FeatureModel3DIndex");
                return mFeatureModel3DIndex;
            }
        }

        public object GetFeatureModel3D()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetFeatureModel3D");
            // Unlike IsFound, this throws Cog3DException when nothing was found, so callers must
            // test IsFound first.
            if (!mIsFound)
                throw new Cog3DException("3D model feature not found");
            //must do a copy since need to keep the managed version
            return CloneShapeFeature(mFeatureModel3D);
        }

        //copy
        public List<bool> GetResidualsValid()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetResidualsValid");
            if (!mIsFound)
                throw new Cog3DException("3D model feature not found");
            // A null list is returned as null, not as an empty list; otherwise the caller gets a
            // new list holding the same entries.
            List<bool> result = mAreResidualsValid;
            if (result == null)
                return null;
            return new List<bool>(result);
        }

        //copies
        public List<Cog3DResiduals> GetResidualsRaw2D()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetResidualsRaw2D");
            if (!mIsFound)
                throw new Cog3DException("3D model feature not found");
            // Same pattern as GetResidualsValid: null passes through, anything else comes back as
            // a new list.
            List<Cog3DResiduals> result = mResidualsRaw2D;
            if (result == null)
                return null;
            return new List<Cog3DResiduals>(result);
        }
        //copies
        public List<Cog3DResiduals> GetResidualsPhys3D()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetResidualsPhys3D");
            if (!mIsFound)
                throw new Cog3DException("3D model feature not found");

            List<Cog3DResiduals> result = mResidualsPhys3D;
            if (result == null)
                return null;
            return new List<Cog3DResiduals>(result);
        }


        public override string ToString()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("ToString");
            // When nothing was found, only this line is produced.
            string sRet = "IsFound: " + mIsFound + System.Environment.NewLine;
            if (mIsFound)
            {
                sRet += "FeatureModel3DIndex : " + mFeatureModel3DIndex + System.Environment.NewLine;
                sRet += FeatureToString(mFeatureModel3D);
                sRet += System.Environment.NewLine;
                if (mAreResidualsValid == null)
                {
                    sRet += "No part pose used for generation of this feature. " + System.Environment.NewLine;
                }
                // The null test in the loop condition skips the loop after the message above.
                // Example: flags [true, false] print "Part Pose 0" with its Phys3D and Raw2D
                // residual lines, then "Part Pose 1" with the not-used line.
                for (int i = 0; mAreResidualsValid != null && i < mAreResidualsValid.Count; i++)
                {
                    sRet += "Part Pose " + i + "  ";
                    if (mAreResidualsValid[i])
                    {
                        // Indexes both residual lists with i, which relies on them being at least
                        // as long as the flag list.
                        Cog3DResiduals residuals2D = mResidualsRaw2D[i];
                        Cog3DResiduals residuals3D = mResidualsPhys3D[i];
                        sRet += System.Environment.NewLine + "ResidualsPhys3D: " + residuals3D.ToString();
                        sRet += System.Environment.NewLine + "ResidualsRaw2D " + residuals2D.ToString();
                        sRet += System.Environment.NewLine;

                    }
                    else
                    {
                        sRet += " is not used for generation of this feature. " + System.Environment.NewLine;
                    }
                }//end for
            }//end if mIsFound
            return sRet;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RealEqual(Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult a, Cog3DModelFeatureGeneratorUsingCrsp2D3DsResult b, double epsilon)
        {
            // Two null results are equal; exactly one null makes them unequal.
            if (a == null)
            {
                if (b == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }//end if a==null
            else if (b == null)
            {
                return false;
            }

            // Reads the fields directly, so the found comparison happens before any disposed
            // check; IsFound and GetFeatureModel3D below throw ObjectDisposedException if a or b
            // was disposed.
            if (a.mIsFound != b.mIsFound)
                return false;

            if (a.IsFound)
            {
                if (a.mFeatureModel3DIndex != b.mFeatureModel3DIndex)
                    return false;

                // GetFeatureModel3D returns clones, so the tolerance comparison works on copies of
                // both features.
                if (!Feature3DRealEqual(a.GetFeatureModel3D(), b.GetFeatureModel3D(), epsilon))
                    return false;

                //compare lists.
                List<Cog3DResiduals> residualsRaw2Da = a.mResidualsRaw2D;
                List<Cog3DResiduals> residualsRaw2Db = b.mResidualsRaw2D;
                // After these checks the two Raw2D lists are either both null or both non-null
                // with equal counts; the code further down relies on this when it reads b's list
                // without its own null test.
                if (residualsRaw2Da == null && residualsRaw2Db != null)
                {
                    return false;
                }
                else if (residualsRaw2Da != null && residualsRaw2Db == null)
                {
                    return false;
                }
                else if (residualsRaw2Da != null)
                {
                    if (residualsRaw2Da.Count != residualsRaw2Db.Count)
                    {
                        return false;
                    }
                }

                // Enforces the same null and count agreement for the Phys3D lists.
                List<Cog3DResiduals> residualsPhys3Da = a.mResidualsPhys3D;
                List<Cog3DResiduals> residualsPhys3Db = b.mResidualsPhys3D;
                if (residualsPhys3Da == null && residualsPhys3Db != null)
                {
                    return false;
                }
                else if (residualsPhys3Da != null && residualsPhys3Db == null)
                {
                    return false;
                }
                else if (residualsPhys3Da != null)
                {
                    if (residualsPhys3Da.Count != residualsPhys3Db.Count)
                    {
                        return false;
                    }
                }

                //compare residuals
                List<bool> validListA = a.mAreResidualsValid;
                List<bool> validListB = b.mAreResidualsValid;

                // Two null flag lists count as equal, and the method falls through to return true.
                if (validListA == null)
                {
                    if (validListB == null)
                    {//ok
                    }
                    else
                        return false;
                }
                else    //A is good
                {
                    if (validListB == null)
                    {
                        return false;   //A != B
                    }
                    else
                    {   //both are good (not null) check count 
                        if (validListA.Count != validListB.Count)
                            return false;
                        else if (validListA.Count == 0)
                            return true;    //nothing to do

                        //both the same count
                        List<Cog3DResiduals> listResidualsRaw2Da = a.mResidualsRaw2D;
                        // From here on, a flag list whose length differs from its residual lists
                        // is treated as malformed and raises Cog3DException instead of returning
                        // false.
                        if (listResidualsRaw2Da == null)
                            throw new Cog3DException("ResidualsRaw2D Count is not correct!");

                        if ((listResidualsRaw2Da.Count == validListA.Count)
                             && (b.mResidualsRaw2D.Count == validListB.Count))
                        {
                            List<Cog3DResiduals> listResidualsPhys3Da = a.mResidualsPhys3D;
                            if (listResidualsPhys3Da == null)
                                throw new Cog3DException("ResidualsPhys3D Count is not correct!");

                            if ((listResidualsPhys3Da.Count == validListA.Count)
                                 && (b.mResidualsPhys3D.Count == validListB.Count))
                            {
                                // compare each part pose
                                for (int i = 0; i < validListA.Count; i++)
                                {
                                    // A part pose used by one result but not the other makes the
                                    // results unequal.
                                    if (validListA[i] != validListB[i])
                                    {
                                        return false;   //A != B
                                    }
                                    else
                                    {   //both valid.  check each residual
                                        // Residuals of unused part poses are never compared, so
                                        // they may differ freely. Example: flags [true, false] on
                                        // both sides compare only entry 0 of each residual list.
                                        if (validListA[i])
                                        {

                                            Cog3DResiduals residualRaw2Dfrom = b.mResidualsRaw2D[i];
                                            if (!Cog3DResiduals.RealEqual(a.mResidualsRaw2D[i], residualRaw2Dfrom, epsilon))
                                                return false;

                                            Cog3DResiduals residualPhys3Dfrom = b.mResidualsPhys3D[i];

                                            if (!Cog3DResiduals.RealEqual(a.mResidualsPhys3D[i], residualPhys3Dfrom, epsilon))
                                                return false;
                                        }
                                    }
                                }//end for each residual
                            }
                            else
                                throw new Cog3DException("ResidualsPhys3D Count is not correct!");
                        }//end if residuals counts are good
                        else
                            throw new Cog3DException("ResidualsRaw2D Count is not correct!");
                    }//end if B is good
                }
            }//end if found
            // Reached when the found flags match and, for found results, every compared part
            // matches; two not-found results always end here as equal.
            return true;
        }//end Realequal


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
            // Both branches run the same cleanup, since Dispose_(bool) only forwards to
            // Dispose_().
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
            // Calling Dispose again is allowed; Dispose_ clears the fields only the first time.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }//end Dispose

        #endregion		


    }
}
#pragma warning restore 1591
