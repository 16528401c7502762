/*
 * Wraps a pointer to a native trained bead path, together with the name of the coordinate space
 * that its graphics are reported in. It exposes the path as a contour, and each caliper as a
 * rectangle or point marker stamped with that space name. Both constructors fill the pointer
 * through CloneCVTObject. Dispose, with either argument, ends in ReleaseCVT, and GC.KeepAlive
 * calls keep the object reachable while its native pointer is in use.
 */
namespace Cognex.VisionPro.EdgeInspect
{
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation;
    using System;
    using System.Security.Permissions;
    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.CalculusFit;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// Contracts for building of CogBeadInspectTrainResult
    /// instances.
    /// </summary>
    [SerializableAttribute()]
    public partial class CogBeadInspectTrainResult : CogSerializableObjectBase, System.IDisposable
    {
        /// <summary>
        /// ThrowIfDisposed checks this flag. Because the flag is not serialized, a deserialized
        /// instance starts with it false.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;

#pragma warning disable 0414
        /// <summary>
        /// This raw native pointer is excluded from serialization, and ReleaseCVT frees it.
        /// </summary>
        [NonSerialized()]
        private unsafe global::ciet_trainedBeadPath* mCVTTrainedBeadPath;
#pragma warning restore 0414

        /// <summary>
        /// Every graphic or contour returned carries this space name, so its coordinates are read
        /// in that space.
        /// </summary>
        private string mSelectedSpaceName;


        #region Contracts

        /// <summary>
        /// Constructs a result using a cvt result path.
        /// </summary>
        internal unsafe CogBeadInspectTrainResult(
                global::ciet_trainedBeadPath* cvtResult,
                string selectedSpaceName)
        {
            this.mIsDisposed = false;
            this.mSelectedSpaceName = selectedSpaceName;
            this.CloneCVTObject(cvtResult);
        }

        /// <summary>
        /// Constructs a result by cloning another result.
        /// </summary>
        public unsafe CogBeadInspectTrainResult(CogBeadInspectTrainResult other)
        {
            this.mIsDisposed = false;
            // The pointer is set to null explicitly, so that it stays null if either argument
            // check below throws.
            this.mCVTTrainedBeadPath = null;
            if (other == null)
            { 
                throw new ArgumentNullException("other");
            }
            else  if (other.mIsDisposed)
            { 
                throw new ObjectDisposedException("CogBeadInspectTrainResult", "other");
            }
            this.CloneCVTObject(other.mCVTTrainedBeadPath);
            this.mSelectedSpaceName = other.mSelectedSpaceName;
            // This keeps the source reachable until its native pointer has been read, so that its
            // finalizer cannot free the pointer during the clone.
            GC.KeepAlive(other);
        }

        private void DisposeManaged(){ReleaseCVT();}


        #endregion

        /// <summary>
        /// Returns the result contour.
        /// </summary>
        public unsafe CogGeneralContour GetTrainedPath()
        {
            ThrowIfDisposed("GetTrainedPath");
            // The trained-path pointer is reinterpreted as a polyline pointer for conversion into
            // a contour in the stored space.
            CogGeneralContour trainedPath = BeadInspectUtilities.GetContourFromCVT(
                    (global::cmath_shapePolyline*)mCVTTrainedBeadPath, mSelectedSpaceName);
            // This keeps this object alive until the conversion has finished with
            // mCVTTrainedBeadPath.
            GC.KeepAlive(this);
            return trainedPath;
        }

        /// <summary>
        /// Returns the caliper RectangleAffine at the specified index.
        /// </summary>
        public CogRectangleAffine GetCaliperRectangleAffine(int index)
        {
            // The out arguments are given in the order length1, length2, rotation, skew, which
            // differs from the order in which they are declared here.
            double centerX, centerY, length1, skew, length2, rotation;
            GetCaliperCenterLengthsRotationSkew(index, out centerX, out centerY,
                                                out length1, out length2,
                                                out rotation, out skew);
            CogRectangleAffine r = new CogRectangleAffine();
            r.SetCenterLengthsRotationSkew(centerX, centerY, length1, length2,
                                           rotation, skew);
            r.SelectedSpaceName = mSelectedSpaceName;
            r.Interactive = true;
            // The graphic is interactive, so it can be selected and show its index as tip text,
            // but with no degrees of freedom it cannot be dragged or resized.
            r.GraphicDOFEnable = CogRectangleAffineDOFConstants.None;
            r.TipText = index.ToString();
            return r;
        }

        /// <summary>
        /// Returns the caliper PointMarker at the specified index.
        /// </summary>
        public CogPointMarker GetCaliperPointMarker(int index)
        {
            double x, y, rot, size;
            // Passing size three times throws away both lengths and the skew. Only the caliper
            // center and rotation are used.
            GetCaliperCenterLengthsRotationSkew(index, out x, out y, out size,
                                                out size, out rot, out size);
            CogPointMarker m = new CogPointMarker();
            // The marker is always drawn at size 15, whatever the caliper's dimensions.
            m.SetCenterRotationSize(x, y, rot, 15);
            m.SelectedSpaceName = mSelectedSpaceName;
            m.Interactive = true;
            m.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
            m.TipText = index.ToString();
            return m;
        }

        #region Internal CVT Routines

        /// <summary>
        /// Returns the stored pointer itself, which is valid only while this object is alive and
        /// not disposed.
        /// </summary>
        internal unsafe global::ciet_trainedBeadPath* GetCVT()
        {
            this.ThrowIfDisposed("GetCVT");
            return this.mCVTTrainedBeadPath;
        }

        private void ThrowIfDisposed(string methodName)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("CogBeadInspectTrainResult", methodName);
            }
        }

        /// <summary>
        /// Both branches release the native path. The disposing branch goes through DisposeManaged,
        /// which calls ReleaseCVT.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseCVT();
            }
        }

        public sealed override void Dispose() //IDisposable
        {
            this.Dispose(true);
            // Finalization is suppressed after an explicit dispose, so the release is not run a
            // second time by the finalizer.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
