/*
 * Holds native structures behind pointers, plus two purely managed helpers, as serializable and
 * disposable .NET classes. Native-backed classes allocate a block through Module1.@new and build
 * it through a Module1 routine inside a try/finally that deletes the block if that routine throws.
 * The resulting pointer is kept in mNorbelorPtr, and GetNORBELOR hands it out only while the
 * object is undisposed and the pointer is non-null. Deserialization goes through a protected
 * constructor that builds a fresh block and passes it with the SerializationInfo to a Module1
 * routine under the native type name, and GetObjectData passes the same name to a second routine.
 * Dispose(true) and Dispose(false) both end in DisposeStep3, which sets mIsDisposed so that the
 * guarded members throw ObjectDisposedException afterwards.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
    #region Cog3DPoseEstimatorUsing3DPoints class
    /// <summary>
    /// Keeps a managed Cog3DVect3Collection of model points and owns no native memory, so disposal
    /// only drops the collection reference and marks the object disposed.
    /// </summary>
    [Serializable()]
    public class Cog3DPoseEstimatorUsing3DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        /// <summary>
        /// NonSerialized keeps the flag out of the serialized data; once set to true it stays true
        /// and makes both PointsModel3D accessors throw.
        /// </summary>
        [System.NonSerialized()]
        private bool mIsDisposed = false;

        /// <summary>
        /// Assigned by both public constructors and by the setter, which refuses null; the
        /// deserialization constructor body does not assign it.
        /// </summary>
        private Cog3DVect3Collection mModelPoints = null;

        /// <summary>
        /// The body assigns nothing, so any state beyond what base(info, ctxt) handles keeps its
        /// field initializer values.
        /// </summary>
        protected Cog3DPoseEstimatorUsing3DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Checks other explicitly, so a null or disposed source fails with the parameter name
        /// "other" rather than later inside the PointsModel3D getter.
        /// </summary>
        public Cog3DPoseEstimatorUsing3DPoints(Cog3DPoseEstimatorUsing3DPoints other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }
            if (other.mIsDisposed) throw new System.ObjectDisposedException("other");
            // A new collection instance is built from other's points, so the two estimators do not
            // share the same collection object.
            mModelPoints = new Cog3DVect3Collection(other.PointsModel3D);
        }

        public Cog3DPoseEstimatorUsing3DPoints()
        {
            // Starts with a fresh collection so the getter returns a non-null value before any
            // set.
            this.mModelPoints = new Cog3DVect3Collection();
        }

        /// <summary>
        /// Path taken by Dispose(true); it only forwards to DisposeStep3, so explicit disposal and
        /// the disposing == false branch do the same work.
        /// </summary>
        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        private void DisposeStep3()
        {
            // The guard makes repeated disposal harmless: a second call skips the body and only
            // sets the flag again.
            if (!this.mIsDisposed)
            {
                // Dropping the reference is the whole cleanup; the collection itself is neither
                // cleared nor disposed, so a caller holding it from the getter still has the same
                // object.
                this.mModelPoints = null;
            }
            this.mIsDisposed = true;
        }

        /// <summary>
        /// The getter returns the stored instance itself, so changes a caller makes to it change
        /// the estimator's model points, and the setter stores the given reference without copying.
        /// </summary>
        public Cog3DVect3Collection PointsModel3D
        {
            get
            {
                if (this.mIsDisposed) throw new ObjectDisposedException("PointsModel3D");
                return this.mModelPoints;
            }

            set
            {
                if (this.mIsDisposed) throw new ObjectDisposedException("PointsModel3D");
                // Null is rejected so the property stays non-null while the object lives; a
                // disposed object fails first, before the value is checked.
                if (value == null) throw new ArgumentNullException("PointsModel3D");
                this.mModelPoints = value;
            }
        }


        /// <summary>
        /// disposing is true when called from Dispose() and false in the standard finalizer
        /// pattern; both branches end in DisposeStep3, and the only difference is the hop through
        /// DisposeStep2.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to finalize this object after an explicit Dispose, since
            // DisposeStep3 has already run.
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DLineFitterUsing2DPointsResult class
    [Serializable()]
    public partial class Cog3DLineFitterUsing2DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        /// <summary>
        /// The flag and the native pointer are NonSerialized; the native content is handed to
        /// Module1.dvi and Module1.dvh together with the SerializationInfo instead.
        /// </summary>
        [System.NonSerialized()]
        private bool mIsDisposed = false;

        [System.NonSerialized()]
        private unsafe cc3DLineFit2DResult* mNorbelorPtr = null;

        /// <summary>
        /// Builds a fresh block through Module1.dqo and then passes it with info and ctxt to
        /// Module1.dvh, under the same type name string that GetObjectData passes to Module1.dvi.
        /// </summary>
        protected unsafe Cog3DLineFitterUsing2DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            cc3DLineFit2DResult* norbelor;
            // The same size constant is given to @new here and to delete in the finally block, so
            // the two must change together.
            cc3DLineFit2DResult* memory = (cc3DLineFit2DResult*)global::Module1.@new(272uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    // Memory that is null is not an error here; mNorbelorPtr then stays null and the
                    // first GetNORBELOR call throws Cog3DInternalErrorException instead.
                    norbelor = global::Module1.dqo(memory);
                }
                else
                {
                    norbelor = null;
                }
                // success is set only after dqo returns, so if dqo throws, the finally block
                // deletes the allocation before the exception propagates; on normal completion
                // ownership passes to mNorbelorPtr.
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 272uL);
                }

            }
            mNorbelorPtr = norbelor;
            global::Module1.dvh("cc3DLineFit2DResult", mNorbelorPtr, info, ctxt);
            // Keeps this object reachable until the native restore call has returned, so a
            // finalizer cannot run while mNorbelorPtr is still in use.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds a separate native copy from InitialNORBELOR, so the caller keeps ownership of the
        /// pointer it passed in.
        /// </summary>
        internal unsafe Cog3DLineFitterUsing2DPointsResult(cc3DLineFit2DResult* InitialNORBELOR)
        {
            cc3DLineFit2DResult* norbelor;
            // Follows the same allocate-then-construct pattern as the deserialization constructor,
            // but no Module1 serialization call follows.
            cc3DLineFit2DResult* memory = (cc3DLineFit2DResult*)global::Module1.@new(272uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    // The two-argument form copies from InitialNORBELOR into the freshly allocated
                    // block.
                    norbelor = global::Module1.dqo(memory, InitialNORBELOR);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 272uL);
                }

            }
            mNorbelorPtr = norbelor;
        }

        /// <summary>
        /// Leaves mNorbelorPtr null, so GetNORBELOR throws Cog3DInternalErrorException on any
        /// instance built through this constructor.
        /// </summary>
        private Cog3DLineFitterUsing2DPointsResult()
        {
        }

        /// <summary>
        /// Every native access goes through this check: ObjectDisposedException after disposal,
        /// Cog3DInternalErrorException when no block was created, and otherwise the pointer, which
        /// stays owned by this object.
        /// </summary>
        internal unsafe cc3DLineFit2DResult* GetNORBELOR()
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetNORBELOR");
            var returnValue = mNorbelorPtr;

            if (returnValue == null)
            {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return returnValue;
        }

        /// <summary>
        /// Explicit disposal forwards to DisposeStep3, the same step that the disposing == false
        /// branch of Dispose(bool) calls directly.
        /// </summary>
        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        public Cog3DResiduals MaxDeltaResidualsRaw2D
        {
            get { return MinDeltaResidualsRaw2D; }
        }

        public Cog3DResiduals MaxDeltaResidualsPhys3D
        {
            get { return MinDeltaResidualsPhys3D; }
        }

        /// <summary>
        /// Disposal is checked before any property is read; the text lists the line segment, then
        /// the 3D, 2D and both minimum-delta residuals, each followed by a newline.
        /// </summary>
        public override string ToString()
        {
            if (mIsDisposed) throw new ObjectDisposedException("ToString");
            return "LineSegPhys3D: " + GetLineSegmentPhys3D().ToString() + System.Environment.NewLine + "ResidualsPhys3D: " + this.ResidualsPhys3D.ToString() + System.Environment.NewLine + "ResidualsRaw2D " + this.ResidualsRaw2D.ToString() + System.Environment.NewLine + "MinDeltaResidualsPhys3D: " + this.MinDeltaResidualsPhys3D.ToString() + System.Environment.NewLine + "MinDeltaResidualsRaw2D " + this.MinDeltaResidualsRaw2D.ToString() + System.Environment.NewLine;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. For two results, differing IsFound gives false,
        /// two not-found results are equal without comparing anything else, and two found results
        /// must match within epsilon in all four residual sets and in the line segment. Example:
        /// both IsFound false with different residuals returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RealEqual(Cog3DLineFitterUsing2DPointsResult a, Cog3DLineFitterUsing2DPointsResult b, double epsilon)
        {
            if (a == null)
            {
                return b == null;
            }
            if (b != null)
            {
                if (a.IsFound != b.IsFound)
                {
                    return false;
                }
                else if (a.IsFound)
                {
                    // The && chain stops at the first mismatch, so the later getters, including
                    // GetLineSegmentPhys3D, are only called while everything before them matched.
                    if (Cog3DResiduals.RealEqual(a.ResidualsRaw2D, b.ResidualsRaw2D, epsilon) && Cog3DResiduals.RealEqual(a.ResidualsPhys3D, b.ResidualsPhys3D, epsilon) && Cog3DResiduals.RealEqual(a.MinDeltaResidualsRaw2D, b.MinDeltaResidualsRaw2D, epsilon) && Cog3DResiduals.RealEqual(a.MinDeltaResidualsPhys3D, b.MinDeltaResidualsPhys3D, epsilon) && Cog3DLineSeg.RealEqual(a.GetLineSegmentPhys3D(), b.GetLineSegmentPhys3D(), epsilon))
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the base data first, then passes mNorbelorPtr with info to Module1.dvi; KeepAlive
        /// keeps this object reachable until that native call returns.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");
            base.GetObjectData(info, ctxt);
            global::Module1.dvi("cc3DLineFit2DResult", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Same shape as the other Dispose(bool) methods: the disposing == true branch goes through
        /// DisposeStep2, and the other branch calls DisposeStep3 directly.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        /// <summary>
        /// Runs the disposing branch and then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DLineFitterUsing2DPoints class
    /// <summary>
    /// Owns one native parameter block that is created through Module1.euu and deleted in
    /// DisposeStep3 with the same size it was allocated with.
    /// </summary>
    [Serializable()]
    public class Cog3DLineFitterUsing2DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        [System.NonSerialized()]
        private bool mIsDisposed = false;

        [System.NonSerialized()]
        private unsafe cc3DLineFit2DParams* mNorbelorPtr = null;

        /// <summary>
        /// Hands out the owned parameter block and throws if the object is disposed or the block
        /// was never created, so callers never receive null.
        /// </summary>
        internal unsafe cc3DLineFit2DParams* GetNORBELOR()
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetNORBELOR");
            var returnValue = mNorbelorPtr;

            if (returnValue == null)
            {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a default block with Module1.euu and 0.0, exactly as the public constructor does,
        /// and only then passes it with info to Module1.dvj.
        /// </summary>
        protected unsafe Cog3DLineFitterUsing2DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            cc3DLineFit2DParams* norbelor;
            cc3DLineFit2DParams* memory = (cc3DLineFit2DParams*)global::Module1.@new(8uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.euu(memory, 0.0);
                }
                else
                {
                    norbelor = null;
                }
                // Ownership moves from memory to norbelor only once success is true; an exception
                // from euu reaches the finally block, which deletes the allocation.
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 8uL);
                }

            }
            mNorbelorPtr = norbelor;
            global::Module1.dvj("cc3DLineFit2DParams", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds the same default block as the deserialization constructor, without reading any
        /// serialized data.
        /// </summary>
        public unsafe Cog3DLineFitterUsing2DPoints()
        {
            cc3DLineFit2DParams* norbelor;
            cc3DLineFit2DParams* memory = (cc3DLineFit2DParams*)global::Module1.@new(8uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.euu(memory, 0.0);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 8uL);
                }

            }
            mNorbelorPtr = norbelor;
        }

        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        /// <summary>
        /// Releases the block once: the copy is deleted with the size used at allocation, and the
        /// mIsDisposed guard stops a second call from deleting it again.
        /// </summary>
        private unsafe void DisposeStep3()
        {
            if (!this.mIsDisposed)
            {
                var copyOfNorbelorPtr = this.mNorbelorPtr;
                if (copyOfNorbelorPtr != null)
                {
                    global::Module1.delete(copyOfNorbelorPtr, 8uL);
                }

                // Cleared so that GetNORBELOR reports an internal error instead of handing out freed
                // memory.
                this.mNorbelorPtr = null;
            }
            this.mIsDisposed = true;
        }

        /// <summary>
        /// Serializes through Module1.dvk under the name cc3DLineFit2DParams, the same string that
        /// the deserialization constructor passes to dvj.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");
            base.GetObjectData(info, ctxt);
            global::Module1.dvk("cc3DLineFit2DParams", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Both branches reach DisposeStep3, so the native block is released whether or not
        /// disposing is true.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DCircleFitterUsing2DPointsResult class
    [Serializable()]
    public partial class Cog3DCircleFitterUsing2DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        /// <summary>
        /// Only the deserialization constructor here allocates a block; the internal parameterless
        /// constructor leaves mNorbelorPtr null.
        /// </summary>
        [System.NonSerialized()]
        private bool mIsDisposed = false;

        [System.NonSerialized()]
        private unsafe cc3DCircleFit2DResult* mNorbelorPtr = null;

        /// <summary>
        /// Checks disposal first and then a null pointer, which is the state an instance from the
        /// internal constructor starts in.
        /// </summary>
        internal unsafe cc3DCircleFit2DResult* GetNORBELOR()
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetNORBELOR");
            var returnValue = mNorbelorPtr;

            if (returnValue == null)
            {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return returnValue;
        }

        /// <summary>
        /// Allocates and constructs the native result with Module1.dqq, then hands it with info to
        /// Module1.dvl; the finally block deletes the allocation only if dqq throws.
        /// </summary>
        protected unsafe Cog3DCircleFitterUsing2DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            cc3DCircleFit2DResult* norbelor;
            cc3DCircleFit2DResult* memory = (cc3DCircleFit2DResult*)global::Module1.@new(784uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.dqq(memory);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 784uL);
                }

            }
            mNorbelorPtr = norbelor;
            global::Module1.dvl("cc3DCircleFit2DResult", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// While mNorbelorPtr stays null, GetNORBELOR throws Cog3DInternalErrorException for this
        /// instance.
        /// </summary>
        internal Cog3DCircleFitterUsing2DPointsResult()
        {
        }

        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        /// <summary>
        /// Disposal is checked before GetCirclePhys3D or the residual properties are read; the
        /// output lists the circle and then the 3D and 2D residuals, one per line.
        /// </summary>
        public override string ToString()
        {
            if (mIsDisposed) throw new ObjectDisposedException("ToString");
            return "CirclePhys3D: " + GetCirclePhys3D().ToString() + System.Environment.NewLine + "ResidualsPhys3D: " + this.ResidualsPhys3D.ToString() + System.Environment.NewLine + "ResidualsRaw2D " + this.ResidualsRaw2D.ToString() + System.Environment.NewLine;
        }

        /// <summary>
        /// Null handling matches the line result, but there is no IsFound check: two results are
        /// equal only when both residual sets and the circles agree within epsilon, and evaluation
        /// stops at the first mismatch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RealEqual(Cog3DCircleFitterUsing2DPointsResult a, Cog3DCircleFitterUsing2DPointsResult b, double epsilon)
        {
            if (a == null)
            {
                return b == null;
            }
            if (b != null)
            {
                if (Cog3DResiduals.RealEqual(a.ResidualsRaw2D, b.ResidualsRaw2D, epsilon) && Cog3DResiduals.RealEqual(a.ResidualsPhys3D, b.ResidualsPhys3D, epsilon) && Cog3DCircle.RealEqual(a.GetCirclePhys3D(), b.GetCirclePhys3D(), epsilon))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Writes the base data, then passes mNorbelorPtr to Module1.dvm under the name that the
        /// deserialization constructor gives to dvl.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");
            base.GetObjectData(info, ctxt);
            global::Module1.dvm("cc3DCircleFit2DResult", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DCircleFitterUsing2DPoints class
    /// <summary>
    /// Owns one native parameter block that starts in LeastSquaresUseSpecifiedRadius mode; FitMode
    /// passes a new mode to that block through Module1.euo.
    /// </summary>
    [Serializable()]
    public class Cog3DCircleFitterUsing2DPoints : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        [System.NonSerialized()]
        private bool mIsDisposed = false;

        [System.NonSerialized()]
        private unsafe cc3DCircleFit2DParams* mNorbelorPtr = null;

        internal unsafe cc3DCircleFit2DParams* GetNORBELOR()
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetNORBELOR");
            var returnValue = mNorbelorPtr;

            if (returnValue == null)
            {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return returnValue;
        }

        /// <summary>
        /// Both constructors pass 0.0 and LeastSquaresUseSpecifiedRadius to Module1.eum, so a
        /// deserialized object starts from the same defaults before its block goes to Module1.dvn
        /// with info.
        /// </summary>
        protected unsafe Cog3DCircleFitterUsing2DPoints(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            cc3DCircleFit2DParams* norbelor;
            cc3DCircleFit2DParams* memory = (cc3DCircleFit2DParams*)global::Module1.@new(16uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.eum(memory, 0.0, cc3DCircleFit2DDefs.FitMode.LeastSquaresUseSpecifiedRadius);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 16uL);
                }

            }
            mNorbelorPtr = norbelor;
            global::Module1.dvn("cc3DCircleFit2DParams", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Same defaults as the deserialization constructor, without any serialized data.
        /// </summary>
        public unsafe Cog3DCircleFitterUsing2DPoints()
        {
            cc3DCircleFit2DParams* norbelor;
            cc3DCircleFit2DParams* memory = (cc3DCircleFit2DParams*)global::Module1.@new(16uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.eum(memory, 0.0, cc3DCircleFit2DDefs.FitMode.LeastSquaresUseSpecifiedRadius);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 16uL);
                }

            }
            mNorbelorPtr = norbelor;
        }

        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        private unsafe void DisposeStep3()
        {
            if (!this.mIsDisposed)
            {
                var copyOfNorbelorPtr = this.mNorbelorPtr;
                if (copyOfNorbelorPtr != null)
                {
                    global::Module1.delete(copyOfNorbelorPtr, 16uL);
                }

                this.mNorbelorPtr = null;
            }
            this.mIsDisposed = true;
        }

        /// <summary>
        /// The property has only a setter. The public enum is mapped case by case to the native
        /// FitMode, and any other value, for example an integer cast to the enum type, throws
        /// ArgumentException before the native block is touched.
        /// </summary>
        public virtual unsafe Cog3DCircleFitterUsing2DPointsFitModeConstants FitMode
        {
            set
            {
                if (mIsDisposed) throw new ObjectDisposedException("FitMode");
                cc3DCircleFit2DDefs.FitMode value2;
                switch (value)
                {
                    case Cog3DCircleFitterUsing2DPointsFitModeConstants.LeastSquaresComputeRadius:
                        {
                            value2 = cc3DCircleFit2DDefs.FitMode.LeastSquaresComputeRadius;
                            break;
                        }
                    case Cog3DCircleFitterUsing2DPointsFitModeConstants.LeastSquaresUseSpecifiedRadius:
                        {
                            value2 = cc3DCircleFit2DDefs.FitMode.LeastSquaresUseSpecifiedRadius;
                            break;
                        }
                    default:
                        {
                            throw new ArgumentException("Invalid fit mode.");
                        }
                }
                // GetNORBELOR repeats the disposal check and also throws if the block was never
                // allocated.
                global::Module1.euo(GetNORBELOR(), value2);
                // Keeps this object alive until the native setter has finished with the pointer
                // returned by GetNORBELOR.
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Serializes through Module1.dvo with the same name string that the deserialization
        /// constructor uses with dvn.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");
            base.GetObjectData(info, ctxt);
            global::Module1.dvo("cc3DCircleFit2DParams", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Both branches reach DisposeStep3, which deletes the parameter block.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DLensDistortionCorrector class
    [Serializable()]
    public partial class Cog3DLensDistortionCorrector : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        /// <summary>
        /// Pairs a native warp block with a managed calibration reference; DisposeStep3 drops both,
        /// but only the native block goes through Module1.
        /// </summary>
        [System.NonSerialized()]
        private bool mIsDisposed = false;

        [System.NonSerialized()]
        private unsafe ccImageWarp* mNorbelorPtr = null;

        /// <summary>
        /// Returned by Raw2DFromPhys3DUsingCorrectedImage only when IsTrained is true; unlike the
        /// flag and the pointer, it is not marked NonSerialized.
        /// </summary>
        private Cog3DCameraCalibration mRaw2DFromPhys3DUsingCorrectedImage = null;

        /// <summary>
        /// Throws after disposal or when no warp block exists, otherwise returns the pointer still
        /// owned by this object.
        /// </summary>
        internal unsafe ccImageWarp* GetNORBELOR()
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetNORBELOR");
            var returnValue = mNorbelorPtr;

            if (returnValue == null)
            {
                throw new Cog3DInternalErrorException("Internal error");
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a warp with Module1.fkq(memory), then passes it to Module1.dvp with info under
        /// the name ccImageWarp.
        /// </summary>
        protected unsafe Cog3DLensDistortionCorrector(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            ccImageWarp* norbelor;
            ccImageWarp* memory = (ccImageWarp*)global::Module1.@new(400uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.fkq(memory);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 400uL);
                }

            }
            mNorbelorPtr = norbelor;
            global::Module1.dvp("ccImageWarp", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds the warp the same way as the deserialization constructor, without serialized
        /// data.
        /// </summary>
        public unsafe Cog3DLensDistortionCorrector()
        {
            ccImageWarp* norbelor;
            ccImageWarp* memory = (ccImageWarp*)global::Module1.@new(400uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.fkq(memory);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 400uL);
                }

            }
            mNorbelorPtr = norbelor;
        }

        /// <summary>
        /// Copies the given warp into a new native block, so the caller still owns initialNORBELOR.
        /// </summary>
        internal unsafe Cog3DLensDistortionCorrector(ccImageWarp* initialNORBELOR)
        {
            // Only the source argument to fkq differs; the allocation size and the cleanup on
            // failure match the other two constructors.
            ccImageWarp* norbelor;
            ccImageWarp* memory = (ccImageWarp*)global::Module1.@new(400uL);
            bool success = false;
            try
            {
                if (memory != null)
                {
                    norbelor = global::Module1.fkq(memory, initialNORBELOR);
                }
                else
                {
                    norbelor = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    global::Module1.delete(memory, 400uL);
                }

            }
            mNorbelorPtr = norbelor;
        }

        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        private unsafe void DisposeStep3()
        {
            if (!this.mIsDisposed)
            {
                var unsafeCopyOfNativePtr = this.mNorbelorPtr;
                if (unsafeCopyOfNativePtr != null)
                {
                    var originalValue = unsafeCopyOfNativePtr;
                    global::Module1.fkr(originalValue);
                    global::Module1.delete(originalValue, 400uL);
                }

                this.mNorbelorPtr = null;
                this.mRaw2DFromPhys3DUsingCorrectedImage = null;
            }
            this.mIsDisposed = true;
        }

        /// <summary>
        /// Disposal is checked before IsTrained, so a disposed corrector reports
        /// ObjectDisposedException, and an untrained one throws Cog3DException with "Not Trained"
        /// instead of returning a value.
        /// </summary>
        public virtual Cog3DCameraCalibration Raw2DFromPhys3DUsingCorrectedImage
        {
            get
            {
                if (mIsDisposed) throw new ObjectDisposedException("Raw2DFromPhys3DUsingCorrectedImage");
                if (IsTrained == false) throw new Cog3DException("Not Trained");
                return this.mRaw2DFromPhys3DUsingCorrectedImage;
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is not; differing IsTrained gives false, and two
        /// untrained correctors are equal without further checks. For two trained ones, the
        /// calibrations must match within epsilon and Module1.fku must accept the two native warps,
        /// a comparison that takes no epsilon; GetNORBELOR throws if either block is missing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool RealEqual(Cog3DLensDistortionCorrector a, Cog3DLensDistortionCorrector b, double epsilon)
        {
            if (a == null)
            {
                return b == null;
            }
            if (b != null)
            {
                if (a.IsTrained != b.IsTrained)
                {
                    return false;
                }
                else if (a.IsTrained == false && a.IsTrained == false)
                {
                    return true;
                }
                else if (Cog3DCameraCalibration.RealEqual(a.Raw2DFromPhys3DUsingCorrectedImage, b.Raw2DFromPhys3DUsingCorrectedImage, epsilon) && global::Module1.fku(a.GetNORBELOR(), b.GetNORBELOR()))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Writes the base data, then passes mNorbelorPtr to Module1.dvq under the name that the
        /// deserialization constructor gives to dvp.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");
            base.GetObjectData(info, ctxt);
            global::Module1.dvq("ccImageWarp", mNorbelorPtr, info, ctxt);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Both branches reach DisposeStep3, which releases the warp and clears the calibration
        /// reference.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        /// <summary>
        /// Runs the disposing branch and then suppresses finalization, so DisposeStep3 is not
        /// reached a second time by the runtime.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
    #region Cog3DHandEyeCalibrationValidator class
    /// <summary>
    /// Holds no data beyond the disposal flag; construction and disposal do no native work, and the
    /// copy constructor only validates its argument.
    /// </summary>
    [Serializable()]
    public class Cog3DHandEyeCalibrationValidator : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
    {

        [System.NonSerialized()]
        private bool mIsDisposed = false;

        protected Cog3DHandEyeCalibrationValidator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Rejects a null or disposed source; since there is no state to copy, the new object is
        /// the same as a default-constructed one.
        /// </summary>
        public Cog3DHandEyeCalibrationValidator(Cog3DHandEyeCalibrationValidator other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }
            if (other.mIsDisposed) throw new System.ObjectDisposedException("other");
        }

        public Cog3DHandEyeCalibrationValidator()
        {
        }

        private void DisposeStep2()
        {
            this.DisposeStep3();
        }

        /// <summary>
        /// Only records disposal; apart from this method, the only shown code that reads
        /// mIsDisposed is the copy constructor, on its source.
        /// </summary>
        private void DisposeStep3()
        {
            this.mIsDisposed = true;
        }

        /// <summary>
        /// Both branches end in DisposeStep3, so either path only sets the flag.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeStep2();
            }
            else
            {
                this.DisposeStep3();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
