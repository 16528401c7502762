/*
 * Wraps a native quad-mesh point-cloud root in a managed type that can be serialized, cloned and
 * disposed. A PointCloudHandle field owns the native pointer. The deserialization and copy
 * constructors allocate raw storage and construct a new native root in it, while the IntPtr
 * constructor wraps a pointer the caller supplies. GetInternal, Clone and GetObjectData first call
 * DisposedCk, then call GC.KeepAlive after using the raw pointer so the wrapper is not collected
 * mid-call. The private helpers check arrays, widths and images before data is moved.
 */
using System; 
using System.Runtime.Serialization; 
using System.Runtime.InteropServices; 
using System.Security; 
using Cognex.VisionPro; 
using Cognex.VisionPro.Implementation; 
using Cognex.VisionPro.Implementation.Internal; 

namespace Cognex.VisionPro3D 
{
    [Serializable]
    public partial class Cog3DPointCloudMeshRoot : CogSerializableObjectBase, ICog3DPointCloudRoot, ICloneable, IDisposable 
    { 
        /// <summary>
        /// Set only by DisposeMTA. It is not serialized, so a deserialized instance starts out
        /// undisposed.
        /// </summary>
        [NonSerialized] private bool mIsDisposed = false; 
        /// <summary>
        /// Owns the native root, and disposing this handle is how the wrapper releases native
        /// memory.
        /// </summary>
        [NonSerialized] private PointCloudHandle mTelvirenRoot = null;
        protected unsafe Cog3DPointCloudMeshRoot(SerializationInfo Info, StreamingContext Ctxt) : 
                base(Info, Ctxt) 
        { 
            mIsDisposed = false;
            mTelvirenRoot = null;
            // Raw storage is allocated first and the native object is constructed in place. The
            // same byte count must be passed to Free.
            Telviren.PointCloud.QuadMeshRoot* memory = (Telviren.PointCloud.QuadMeshRoot*)TelvirenNative.Allocate(360UL);
            Telviren.PointCloud.QuadMeshRoot* root;
            // Stays false if ConstructQuadMeshRoot throws, so the finally block frees the raw
            // storage instead of leaking it. After a successful construction, the pointer is
            // handed to the handle below.
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    root = TelvirenNative.ConstructQuadMeshRoot(memory);
                }
                else
                {
                    root = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    TelvirenNative.Free((void*)memory, 360UL);
                }
            }
            // Fills the new native root from the entry that GetObjectData wrote under this same
            // name, so the two names must match.
            TelvirenNative.DeserializeQuadMeshRoot("TelvirenQuadMeshRoot", root, Info, Ctxt);
            mTelvirenRoot = new PointCloudHandle(root);
            // Keeps this instance reachable until the native deserialization work above has
            // finished.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Wraps an existing native object without copying it. The handle takes the pointer as
        /// given.
        /// </summary>
        public Cog3DPointCloudMeshRoot(IntPtr arg) 
        { 
            mIsDisposed = false;
            unsafe
            {
                NativeObject* nativeObject = (NativeObject*)arg.ToPointer();
                mTelvirenRoot = new PointCloudHandle(nativeObject);
            }
        }

        /// <summary> 
        /// Create a new copy of a Cog3DPointCloudMeshRoot. 
        /// </summary> 
        /// <exception cref="ArgumentNullException">If other is null.</exception> 
        /// <exception cref="ObjectDisposedException">If other has been disposed.</exception> 
        public Cog3DPointCloudMeshRoot(Cog3DPointCloudMeshRoot other)
        {
            mIsDisposed = false;
            mTelvirenRoot = null;
            if ((object)other == null)
            {
                throw new ArgumentNullException("other");
            }
            if (other.mIsDisposed)
            {
                throw new ObjectDisposedException("other");
            }
            // The handle is read once, so the null check and the copy below use the same object.
            PointCloudHandle otherRoot = other.mTelvirenRoot;
            if (otherRoot == null)
            {
                throw new ArgumentException("other");
            }
            unsafe
            {
                // Builds a deep copy with the native copy constructor in fresh storage. It uses
                // the same allocate, construct and free-on-failure steps as the deserialization
                // constructor.
                Telviren.PointCloud.QuadMeshRoot* source = TelvirenNative.ToQuadMeshRoot(otherRoot.GetPointer());
                Telviren.PointCloud.QuadMeshRoot* memory = (Telviren.PointCloud.QuadMeshRoot*)TelvirenNative.Allocate(360UL);
                Telviren.PointCloud.QuadMeshRoot* copy;
                bool constructed = false;
                try
                {
                    if (memory != null)
                    {
                        copy = TelvirenNative.ConstructQuadMeshRoot(memory, source);
                    }
                    else
                    {
                        copy = null;
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        TelvirenNative.Free((void*)memory, 360UL);
                    }
                }
                mTelvirenRoot = new PointCloudHandle(copy);
            }
            // Only the source's raw pointer was used, so this keeps the source alive until its
            // native root has been copied.
            GC.KeepAlive(other);
            TelvirenNative.CompleteCopy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases anything. With disposing false, nothing is released
        /// here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeMTA();
            }
        }

        private void DisposeMTA()
        {
            // This guard makes repeated Dispose calls harmless, because the handle is disposed at
            // most once.
            if (!mIsDisposed)
            {
                // Dispose of sub-class resources.
                IDisposable tmpTelvirenRoot = (IDisposable)mTelvirenRoot;
                if (tmpTelvirenRoot != null)
                {
                    tmpTelvirenRoot.Dispose();
                }
                mIsDisposed = true;
            }
        }

        /// <summary>
        /// Returns the raw native pointer. Nothing here transfers ownership, so it stays with this
        /// object's handle.
        /// </summary>
        public virtual unsafe IntPtr GetInternal()
        {
            DisposedCk();
            IntPtr gch = new IntPtr((void*)mTelvirenRoot.GetPointer());
            GC.KeepAlive(this);
            return gch;
        }

        /// <summary> 
        /// Clone(...) Returns a copy of this  Cog3DPointCloudMeshRoot. 
        /// </summary> 
        public virtual object Clone()
        {
            DisposedCk();
            // The copy constructor allocates separate native storage, so the clone and this object
            // do not share a native root.
            Cog3DPointCloudMeshRoot cTmp = new Cog3DPointCloudMeshRoot(this);
            GC.KeepAlive(this);
            return cTmp;
        }

        protected override unsafe void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
        {
            // Check for disposed.
            DisposedCk();
            // Call base class serialization.
            base.GetObjectData(Info, Ctxt);
            // Include sub-class serialization.
            Telviren.PointCloud.QuadMeshRoot* root = TelvirenNative.ToQuadMeshRoot(mTelvirenRoot.GetPointer());
            // Writes under the same name that the deserialization constructor reads back.
            TelvirenNative.SerializeQuadMeshRoot("TelvirenQuadMeshRoot", root, Info, Ctxt);
            GC.KeepAlive(this);
        }

        private void DisposedCk()
        {
            if (mIsDisposed)
            {
                throw (new ObjectDisposedException("Cog3DPointCloudMeshRoot"));
            }
        }

        private void CopyArgsCk(Array dest, int destStartIndex)
        {
            this.CopyArgsCk(dest, destStartIndex, 1);
        }
        /// <summary>
        /// Checks that dest is a zero-based one-dimensional array that can hold NumPoints entries
        /// of indexMultiplier slots each, starting at destStartIndex. For example, with NumPoints 4
        /// and multiplier 3, a start of 3 needs a length of at least 15. A start of 4 is rejected
        /// because it is not a multiple of 3.
        /// </summary>
        private void CopyArgsCk(Array dest, int destStartIndex, int indexMultiplier)
        {
            if (dest == null)
            {
                throw new ArgumentNullException("dest");
            }
            if (dest.Rank != 1)
            {
                throw new ArgumentException("dest");
            }
            if (dest.GetLowerBound(0) != 0)
            {
                throw new ArgumentException("dest");
            }
            if (destStartIndex < 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            if ((destStartIndex % indexMultiplier) != 0)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
            if (((this.NumPoints * indexMultiplier) + destStartIndex) > dest.Length)
            {
                throw new ArgumentOutOfRangeException("destStartIndex");
            }
        }

        /// <summary>
        /// Ceiling division of the count by the width. For width 4 and count 10, 10/4 gives 2 with
        /// remainder 2, so the height becomes 3. A width below 1 is rejected before any division by
        /// zero can happen.
        /// </summary>
        private int HeightFromWidthAndCount(int width, int cnt)
        {
            if (width < 1)
            {
                throw new ArgumentOutOfRangeException("width");
            }
            int height = cnt / width;
            if ((cnt % width) != 0)
            {
                height++;
            }
            return height;
        }

        /// <summary>
        /// Requires a non-empty src whose length is an exact multiple of width. For example, 12
        /// elements with width 4 pass, but 12 elements with width 5 throw. The null error names the
        /// caller's parameter through sName.
        /// </summary>
        private void ValidateCopyToNativeArgs(string sName, int width, Array src)
        {
            if (width < 1)
            {
                throw new ArgumentOutOfRangeException("width");
            }

            if (src == null) 
            {
                throw new ArgumentNullException(sName);
            }

            int count = src.Length;
            if (count < 1)
            {
                throw new ArgumentException(sName);
            }

            if (((count % width) != 0))
            {
                throw new ArgumentOutOfRangeException("width");
            }
        }

        /// <summary>
        /// A mask is accepted only together with a grey image. Both must be allocated and the same
        /// width and height. Passing null for both images is accepted.
        /// </summary>
        private void ValidateGreyImageArgs(ICogImage greyImg, CogImage8Grey maskImg)
        {
            if (greyImg == null)
            {
                if (maskImg != null)
                {
                    throw new ArgumentNullException("greyImg");
                }
            }
            else
            {
                if (!greyImg.Allocated)
                {
                    throw new ArgumentException("greyImg");
                }
                if (maskImg != null)
                {
                    if (!maskImg.Allocated)
                    {
                        throw new ArgumentException("maskImg");
                    }
                    if (maskImg.Width != greyImg.Width)
                    {
                        throw new ArgumentException("maskImg");
                    }
                    if (maskImg.Height != greyImg.Height)
                    {
                        throw new ArgumentException("maskImg");
                    }
                }
            }
        }
    }
}
