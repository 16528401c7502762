/*
 * Holds the read-only outcome of a center-points-to-lines run: the mode, a linear transform, two
 * arrays of signed distances and two statistics objects. Nothing in this type sets those fields
 * except the copy constructor, which builds independent copies of each non-null member and keeps
 * nulls as null. Every property getter first checks for disposal and throws
 * ObjectDisposedException once Dispose or the finalizer has run. Disposal drops the references to
 * the transform, arrays and statistics, then marks the object disposed.
 */
using System;
using System.Linq;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
    #region CogCenterPointsToLinesResult
    #region Class Declarations
    [Serializable()]
    public class CogCenterPointsToLinesResult : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Not serialized, so deserialization always yields a live result. The serialization
        /// constructor resets it to false.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        private CogCenterPointsToLinesModeConstants mMode;
        private CogTransform2DLinear mLinesFromPointsTransform;
        private double[] mSignedDistancesA;
        private double[] mSignedDistancesB;
        private CogStatisticsSimple mSignedDistanceStatistics;
        private CogStatisticsSimple mSignedDistanceAbsoluteDifferenceStatistics;
        // Copy Constructor
        public CogCenterPointsToLinesResult(CogCenterPointsToLinesResult Other)
        {
            #region Require


            // A null source throws ArgumentNullException before any field of the new object is
            // set.
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            #endregion

            mIsDisposed = false;

            // Every field is first set to its empty default. This way a member that Other holds as
            // null stays null in the copy.
            mMode = CogCenterPointsToLinesModeConstants.Single;
            mLinesFromPointsTransform = null;
            mSignedDistancesA = null;
            mSignedDistancesB = null;
            mSignedDistanceStatistics = null;
            mSignedDistanceAbsoluteDifferenceStatistics = null;

            mMode = Other.mMode;

            // The transform is duplicated with Copy() instead of being shared, so changing the
            // copy's transform leaves Other's alone.
            CogTransform2DLinear linesFromPointsTransform = Other.mLinesFromPointsTransform;
            if (linesFromPointsTransform != null)
            {
                mLinesFromPointsTransform = linesFromPointsTransform.Copy();
            }

            double[] signedDistancesA = Other.mSignedDistancesA;
            if (signedDistancesA != null)
            {
                // A new array of the same length is filled element by element. An empty source
                // array gives an empty array, not null.
                int n = signedDistancesA.Length;
                mSignedDistancesA = new double[n];
                for (int i = 0; i < n; i++)
                {
                    // This reads through Other's field, which is the same array as the local
                    // signedDistancesA, so the copy matches it exactly.
                    mSignedDistancesA[i] = Other.mSignedDistancesA[i];
                }
            }

            double[] signedDistancesB = Other.mSignedDistancesB;
            if (signedDistancesB != null)
            {
                int n = signedDistancesB.Length;
                mSignedDistancesB = new double[n];
                for (int i = 0; i < n; i++)
                {
                    mSignedDistancesB[i] = Other.mSignedDistancesB[i];
                }
            }

            // Both statistics objects are rebuilt through the CogStatisticsSimple copy constructor
            // instead of sharing Other's instances.
            CogStatisticsSimple signedDistanceStatistics = Other.mSignedDistanceStatistics;
            if (signedDistanceStatistics != null)
            {
                mSignedDistanceStatistics = new CogStatisticsSimple(signedDistanceStatistics);
            }

            CogStatisticsSimple signedDistanceAbsoluteDifferenceStatistics = Other.mSignedDistanceAbsoluteDifferenceStatistics;
            if (signedDistanceAbsoluteDifferenceStatistics != null)
            {
                mSignedDistanceAbsoluteDifferenceStatistics = new CogStatisticsSimple(signedDistanceAbsoluteDifferenceStatistics);
            }
        }
        // Serialization handler - called when an existing instance of this type needs to be read from a stream.
        protected CogCenterPointsToLinesResult(SerializationInfo Info, StreamingContext Ctxt)
        : base(Info, Ctxt)
        {
            // No result data is assigned in this constructor, only the disposal flag.
            mIsDisposed = false;
        }
        // Finalizer - called by the garbage collector when 'Dispose' was not called.
        ~CogCenterPointsToLinesResult()
        {
            // Force disposal, with argument indicating that we are not disposing explicitly ('Dispose' is not called in your code)
            Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                OnDisposing();
            }
            else
            {
                // finalizer called
                OnFinalizing();
            }
        }
        /// <summary>
        /// Explicit disposal and finalization both end in InnerDispose, and the finalizer is
        /// suppressed once this has run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void OnDisposing()
        {
            InnerDispose();
        }
        private void OnFinalizing()
        {
            // destruction algorithms are identical
            InnerDispose();
        }
        private void InnerDispose()
        {
            // The references are cleared only on the first disposal. Later calls just set the flag
            // again.
            if (!mIsDisposed)
            {
                {
                    mLinesFromPointsTransform = null;
                    mSignedDistancesA = null;
                    mSignedDistancesB = null;
                    mSignedDistanceStatistics = null;
                    mSignedDistanceAbsoluteDifferenceStatistics = null;
                }
            }
            // This flag is set after the references are cleared, and from then on every getter
            // throws.
            mIsDisposed = true;
        }
        #region Methods
        // Properties:
        public CogCenterPointsToLinesModeConstants Mode
        {
            get
            {
                DisposedCk("Mode");

                return mMode;
            }
        }

        /// <summary>
        /// Returns the stored transform itself, not a copy. It is null if the source of the copy
        /// held none.
        /// </summary>
        public CogTransform2DLinear LinesFromPointsTransform
        {
            get
            {
                DisposedCk("LinesFromPointsTransform");
                return mLinesFromPointsTransform;
            }
        }

        /// <summary>
        /// The stored array itself is returned, so writing into it changes this result's data. The
        /// value may be null.
        /// </summary>
        public double[] SignedDistancesA
        {
            get
            {
                DisposedCk("SignedDistancesA");
                return mSignedDistancesA;
            }
        }

        public double[] SignedDistancesB
        {
            get
            {
                DisposedCk("SignedDistancesB");
                return mSignedDistancesB;
            }
        }

        public CogStatisticsSimple SignedDistanceStatistics
        {
            get
            {
                DisposedCk("SignedDistanceStatistics");

                return mSignedDistanceStatistics;
            }
        }

        public CogStatisticsSimple SignedDistanceAbsoluteDifferenceStatistics
        {
            get
            {
                DisposedCk("SignedDistanceAbsoluteDifferenceStatistics");

                return mSignedDistanceAbsoluteDifferenceStatistics;
            }
        }

        #endregion
        // Implementation
        private void DisposedCk(string sMsg)
        {
            // The property name supplied by the getter becomes the exception's object name.
            if (mIsDisposed)
                throw (new ObjectDisposedException(sMsg));
        }
    }
    #endregion
    #endregion
}
