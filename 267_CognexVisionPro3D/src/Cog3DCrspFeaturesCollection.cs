/*
 * Holds a set of 3D model points, the 2D image points paired with them, and an optional weight per
 * pair. The constructors fill these three collections either from an existing instance, from
 * caller-supplied collections, or with empty ones. The properties guard them against use after
 * disposal. CheckCollectionsMatching reports whether the counts line up. Dispose only drops the
 * references and marks the object disposed, after which every property, GetObjectData and the copy
 * constructor (when given this instance) throw ObjectDisposedException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Collection of corresponding 3D features (points) from model and 2D points from the camera
    /// </summary>
    [Serializable()]
    public class Cog3DCrspFeaturesCollection : Cognex.VisionPro.Implementation.CogSerializableObjectBase, IDisposable
    {
        Cog3DVect3Collection mPointsModel3D;
        Cog3DVect2Collection mPointsRaw2D;
        Cog3DScalarCollection mWeights;

        [NonSerialized]
        private bool mIsDisposed;

        #region Serialization code
        /// <summary>
        /// Serialization constructor
        /// </summary>
        protected Cog3DCrspFeaturesCollection(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // Initialize to null values
            this.mPointsModel3D = null;
            // This constructor leaves both point collections null, so until they are assigned
            // CheckCollectionsMatching reports isNull = true for this instance.
            this.mPointsRaw2D = null;
            this.mWeights = null;

            this.mIsDisposed = false;
        }
        #endregion
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">the instance to copy</param>
        public Cog3DCrspFeaturesCollection(Cog3DCrspFeaturesCollection other)
        {
            // Weights start null and stay null unless the source has weights, so a weightless
            // source yields a weightless copy.
            mWeights = null;
            mIsDisposed = false;

            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Checked before the property reads below, which would otherwise throw with the
            // property's name instead of "other".
            if (other.mIsDisposed)
            {
                throw new ObjectDisposedException("other");
            }

            // New collections are built from the source's contents rather than storing the
            // source's collection objects.
            mPointsModel3D = new Cog3DVect3Collection(other.PointsModel3D);
            mPointsRaw2D = new Cog3DVect2Collection(other.PointsRaw2D);

            if (other.Weights != null)
            {
                mWeights = new Cog3DScalarCollection(other.Weights);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pointsModel3D">3D features</param>
        /// <param name="pointsRaw2D">corresponding 2D points</param>
        /// <param name="weights">weights (optional)</param>
        /// <remarks>throws exception when pointsModel3D or pointsRaw2D are null</remarks>
        public Cog3DCrspFeaturesCollection(Cog3DVect3Collection pointsModel3D, Cog3DVect2Collection pointsRaw2D,
            Cog3DScalarCollection weights)
        {
            // Unlike the copy constructor, the collections passed in are stored as given. Only the
            // two point collections are mandatory; a null weights argument leaves Weights null.
            mWeights = null;
            mIsDisposed = false;

            if (pointsModel3D == null)
            {
                throw new ArgumentNullException("pointsModel3D");
            }

            if (pointsRaw2D == null)
            {
                throw new ArgumentNullException("pointsRaw2D");
            }

            mPointsModel3D = pointsModel3D;
            mPointsRaw2D = pointsRaw2D;

            if (weights != null)
            {
                mWeights = weights;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Cog3DCrspFeaturesCollection()
        {
            mPointsModel3D = null;
            mPointsRaw2D = null;
            mWeights = null;
            mIsDisposed = false;

            // Both point collections start empty and Weights stays null, so a fresh instance
            // already passes CheckCollectionsMatching: 0 model points equals 0 raw points.
            mPointsModel3D = new Cog3DVect3Collection();
            mPointsRaw2D = new Cog3DVect2Collection();
        }

        private void DisposeManagedResources()
        {
            ReleaseResources();
        }

        private void ReleaseResources()
        {
            // The guard makes a second Dispose harmless. The flag is set afterwards on every call,
            // so all later property access throws.
            if (!this.mIsDisposed)
            {
                mPointsModel3D = null;
                mPointsRaw2D = null;
                mWeights = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// 3D model features
        /// </summary>
        public global::Cognex.VisionPro3D.Cog3DVect3Collection PointsModel3D
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("PointsModel3D");
                }

                return mPointsModel3D;
            }

            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("PointsModel3D");
                }

                // A null is refused here, so apart from the serialization constructor and
                // disposal, PointsModel3D cannot become null.
                if (value == null)
                {
                    throw new ArgumentNullException("pointsModel3D");
                }
                mPointsModel3D = value;
            }
        }

        /// <summary>
        /// Corresponding 2D points for the PointsModel3D
        /// </summary>
        public global::Cognex.VisionPro3D.Cog3DVect2Collection PointsRaw2D
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("PointsRaw2D");
                }

                return mPointsRaw2D;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("PointsRaw2D");
                }

                // Same rule as PointsModel3D: the 2D points may be replaced but never cleared to
                // null.
                if (value == null)
                {
                    throw new ArgumentNullException("pointsRaw2D");
                }
                mPointsRaw2D = value;
            }
        }

        /// <summary>
        /// Corresponding weights for each of the model 3D and 2D points; 
        /// nullable
        /// </summary>
        public global::Cognex.VisionPro3D.Cog3DScalarCollection Weights
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Weights");
                }

                return mWeights;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Weights");
                }

                // No null check and no count check here. A weights collection of the wrong length
                // is accepted and only reported later by CheckCollectionsMatching.
                mWeights = value;
            }
        }

        /// <summary>
        /// Internal members: check/update members based on users inputs/updates
        /// </summary>        
        internal void CheckCollectionsMatching(ref bool isMatching,
                                               ref bool isNull,
                                               ref string message)
        {
            // The checks run in a fixed order and the first failure sets message and isMatching.
            // isNull is true only when a point collection is null, so callers can tell a missing
            // collection from a count mismatch.
            isNull = false;
            // 1) check if array is filled out
            if (null == mPointsModel3D)
            {
                message = @"PointsModel3D can not be null.";
                isNull = true;
                isMatching = false;
            }
            else
            {
                Cog3DVect2Collection points2D = mPointsRaw2D;
                if (null == points2D)
                {
                    message = @"PointsRaw2D can not be null.";
                    isNull = true;
                    isMatching = false;
                }
                // 2) check if array is consistent
                else if (mPointsModel3D.Count != points2D.Count)
                {
                    message = @"PointsRaw2D must have the same number of items as PointsModel3D.";
                    isMatching = false;
                }
                else
                {
                    Cog3DScalarCollection weights = mWeights;
                    // Null weights count as matching. For example, 3 model points, 3 raw points
                    // and 2 weights fail here with isMatching = false and isNull = false.
                    if (weights != null && weights.Count != mPointsModel3D.Count)
                    {
                        message = @"Weight must be null or have the same number of items as PointsModel3D.";
                        isMatching = false;
                    }
                    else
                    {
                        // On success message is cleared to null, so callers cannot mistake a
                        // message left over from an earlier call for a current error.
                        message = null;
                        isMatching = true;
                    }
                }
            }
        }

        #region Serialization code

        /// <summary>
        /// Serialize a Cog3DCrspFeaturesCollection object
        /// </summary>
        /// <param name="info">SerializationInfo to use in serialization</param>
        /// <param name="ctxt">StreamingContext to use in serialization</param>
        protected override void GetObjectData(SerializationInfo info,
            StreamingContext ctxt)
        {
            // Only adds the disposed check; the actual writing of data is left to the base class.
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetObjectData");
            }

            base.GetObjectData(info, ctxt);
        }
        #endregion

        /// <summary>
        /// Frees resources used by a Cog3DCrspFeaturesCollection object
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in ReleaseResources, since the object holds nothing beyond managed
            // references.
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Frees resources used by a Cog3DCrspFeaturesCollection object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Tells the runtime not to run a finalizer for this object, since disposal has already
            // released what it holds.
            GC.SuppressFinalize(this);
        }
    }
}
