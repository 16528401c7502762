/*
 * Holds one correspondence as twelve coordinates: the x and y of points A and B, and the start and
 * end x and y of line segments A and B. Each setter first checks for disposal. It then ignores a
 * value equal to the stored one, or stores the value and calls OnChanged with that coordinate's
 * own bit flag. Dispose, whether called directly or run from the finalizer, only marks the object
 * disposed. After that, every get or set throws ObjectDisposedException naming the property. The
 * copy constructor reads the source's fields directly, so it works even on a disposed source and
 * always yields a live object.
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
    #region CogCenterPointsToLinesCorrespondence
    #region Class Declarations
    [Serializable()]
    public class CogCenterPointsToLinesCorrespondence : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// Because this flag is not serialized, a deserialized instance never arrives disposed. The
        /// serialization constructor sets it to false explicitly.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        private double mAX;
        private double mAY;
        private double mBX;
        private double mBY;
        private double mAStartX;
        private double mAStartY;
        private double mAEndX;
        private double mAEndY;
        private double mBStartX;
        private double mBStartY;
        private double mBEndX;
        private double mBEndY;
        /// <summary>
        /// There is one bit per coordinate, from 1 up to 2048, so a listener can tell exactly which
        /// coordinate changed. SfNextSf (4096) is the first bit free for derived types. Sf0 has the
        /// same value as SfPointAX.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfPointAX = 1L;
        public const long SfPointAY = 2L;
        public const long SfPointBX = 4L;
        public const long SfPointBY = 8L;
        public const long SfLineSegmentAStartX = 16L;
        public const long SfLineSegmentAStartY = 32L;
        public const long SfLineSegmentAEndX = 64L;
        public const long SfLineSegmentAEndY = 128L;
        public const long SfLineSegmentBStartX = 256L;
        public const long SfLineSegmentBStartY = 512L;
        public const long SfLineSegmentBEndX = 1024L;
        public const long SfLineSegmentBEndY = 2048L;
        protected const long SfNextSf = 4096L;
        // Copy Constructor
        public CogCenterPointsToLinesCorrespondence(CogCenterPointsToLinesCorrespondence Other)
        {
            // The copy starts live whatever the disposal state of Other, because the flag is set
            // here and never copied.
            mIsDisposed = false;
            #region Require
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            #endregion
            // The fields are read directly rather than through the properties, so this copy skips
            // DisposedCk and raises no OnChanged notifications.
            mAX = Other.mAX;
            mAY = Other.mAY;
            mBX = Other.mBX;
            mBY = Other.mBY;

            mAStartX = Other.mAStartX;
            mAStartY = Other.mAStartY;
            mAEndX = Other.mAEndX;
            mAEndY = Other.mAEndY;
            mBStartX = Other.mBStartX;
            mBStartY = Other.mBStartY;
            mBEndX = Other.mBEndX;
            mBEndY = Other.mBEndY;
        }
        /// <summary>
        /// Every coordinate starts at 0.0, so a new correspondence describes two points and two
        /// zero-length segments at the origin.
        /// </summary>
        public CogCenterPointsToLinesCorrespondence()
        {
            mIsDisposed = false;
            mAX = 0.0;
            mAY = 0.0;
            mBX = 0.0;
            mBY = 0.0;
            mAStartX = 0.0;
            mAStartY = 0.0;
            mAEndX = 0.0;
            mAEndY = 0.0;
            mBStartX = 0.0;
            mBStartY = 0.0;
            mBEndX = 0.0;
            mBEndY = 0.0;
        }
        // Serialization handler - called when an existing instance of this type needs to be read from a stream.
        protected CogCenterPointsToLinesCorrespondence(SerializationInfo Info, StreamingContext Ctxt)
        : base(Info, Ctxt)
        {
            // Only the disposal flag is set here. The coordinates are not assigned in this
            // constructor.
            mIsDisposed = false;
        }
        // Finalizer - called by the garbage collector when 'Dispose' was not called.
        ~CogCenterPointsToLinesCorrespondence()
        {
            // Force disposal, with argument indicating that we are not disposing explicitly ('Dispose' is not called in your code)
            Dispose(false);
        }
        /// <summary>
        /// Both paths end in InnerDispose, so explicit disposal and finalization leave the object
        /// in the same state. The flag only records which route was taken.
        /// </summary>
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
        /// Calling Dispose more than once is harmless: each call only sets the flag again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once disposed there is nothing left for the finalizer to do, so it is suppressed and
            // the object is not kept for a finalization pass.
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
        /// <summary>
        /// No other resources are released. Disposal only blocks further access through the
        /// properties.
        /// </summary>
        private void InnerDispose()
        {
            mIsDisposed = true;
        }
        #region Accessors
        /// <summary>
        /// This accessor and the eleven below it share one pattern: a disposal check, then a read,
        /// or a write that happens only if the value differs.
        /// </summary>
        public double PointAX
        {
            get
            {
                // The check runs before the field is read, so a disposed object throws rather than
                // returning the last stored value.
                DisposedCk("PointAX");
                return mAX;
            }
            set
            {
                DisposedCk("PointAX");
                // Exact double comparison decides whether anything changed. Assigning the same
                // value again raises no OnChanged.
                if (value != mAX)
                {
                    mAX = value;
                    OnChanged(SfPointAX);
                }
            }
        }

        public double PointAY
        {
            get
            {
                DisposedCk("PointAY");
                return mAY;
            }
            set
            {
                DisposedCk("PointAY");
                if (value != mAY)
                {
                    mAY = value;
                    OnChanged(SfPointAY);
                }
            }
        }

        public double PointBX
        {
            get
            {
                DisposedCk("PointBX");
                return mBX;
            }
            set
            {
                DisposedCk("PointBX");
                if (value != mBX)
                {
                    mBX = value;
                    OnChanged(SfPointBX);
                }
            }
        }

        public double PointBY
        {
            get
            {
                DisposedCk("PointBY");
                return mBY;
            }
            set
            {
                DisposedCk("PointBY");
                if (value != mBY)
                {
                    mBY = value;
                    OnChanged(SfPointBY);
                }
            }
        }

        public double LineSegmentAStartX
        {
            get
            {
                DisposedCk("LineSegmentAStartX");
                return mAStartX;
            }
            set
            {
                DisposedCk("LineSegmentAStartX");
                if (value != mAStartX)
                {
                    mAStartX = value;
                    OnChanged(SfLineSegmentAStartX);
                }
            }
        }

        public double LineSegmentAStartY
        {
            get
            {
                DisposedCk("LineSegmentAStartY");
                return mAStartY;
            }
            set
            {
                DisposedCk("LineSegmentAStartY");
                if (value != mAStartY)
                {
                    mAStartY = value;
                    OnChanged(SfLineSegmentAStartY);
                }
            }
        }

        public double LineSegmentAEndX
        {
            get
            {
                DisposedCk("LineSegmentAEndX");
                return mAEndX;
            }
            set
            {
                DisposedCk("LineSegmentAEndX");
                if (value != mAEndX)
                {
                    mAEndX = value;
                    OnChanged(SfLineSegmentAEndX);
                }
            }
        }

        public double LineSegmentAEndY
        {
            get
            {
                DisposedCk("LineSegmentAEndY");
                return mAEndY;
            }
            set
            {
                DisposedCk("LineSegmentAEndY");
                if (value != mAEndY)
                {
                    mAEndY = value;
                    OnChanged(SfLineSegmentAEndY);
                }
            }
        }

        public double LineSegmentBStartX
        {
            get
            {
                DisposedCk("LineSegmentBStartX");
                return mBStartX;
            }
            set
            {
                DisposedCk("LineSegmentBStartX");
                if (value != mBStartX)
                {
                    mBStartX = value;
                    OnChanged(SfLineSegmentBStartX);
                }
            }
        }

        public double LineSegmentBStartY
        {
            get
            {
                DisposedCk("LineSegmentBStartY");
                return mBStartY;
            }
            set
            {
                DisposedCk("LineSegmentBStartY");
                if (value != mBStartY)
                {
                    mBStartY = value;
                    OnChanged(SfLineSegmentBStartY);
                }
            }
        }

        public double LineSegmentBEndX
        {
            get
            {
                DisposedCk("LineSegmentBEndX");
                return mBEndX;
            }
            set
            {
                DisposedCk("LineSegmentBEndX");
                if (value != mBEndX)
                {
                    mBEndX = value;
                    OnChanged(SfLineSegmentBEndX);
                }
            }
        }

        public double LineSegmentBEndY
        {
            get
            {
                DisposedCk("LineSegmentBEndY");
                return mBEndY;
            }
            set
            {
                DisposedCk("LineSegmentBEndY");
                if (value != mBEndY)
                {
                    mBEndY = value;
                    OnChanged(SfLineSegmentBEndY);
                }
            }
        }

        #endregion
        // Implementation
        private void DisposedCk(string sMsg)
        {
            // The caller's property name is passed as the exception's object name, so the message
            // shows which accessor was used after disposal.
            if (mIsDisposed)
                throw (new ObjectDisposedException(sMsg));
        }
    }
    #endregion
    #endregion
}
