using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro3D;

namespace Cognex.OmniViewSDK
{
    /// <summary>
    /// Record object for passing camera calibration data
    /// </summary>
    [Serializable()]
    public partial class CogOmniViewCameraCalibrations : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized()]
        private bool mIsDisposed = false;
        [NonSerialized()]
        unsafe private NativeBufferH* mCalib;
        [NonSerialized()]
        private List<Cog3DCameraCalibration> mCameraCalibs;

        /// <summary>
        /// private
        /// </summary>
        /// <param name="cvlobj"></param>
        unsafe private void SetNORBELOR(NativeBufferH* cvlobj)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("SetNORBELOR");
            // The field gets the empty list before the native call, so it holds an empty list
            // rather than the previous cameras if that call throws.
            List<Cog3DCameraCalibration> tmpCameraCalibs = new List<Cog3DCameraCalibration>();
            mCameraCalibs = tmpCameraCalibs;
            // The list is passed by ref, so the call may hand back a different list; the next line
            // stores whichever one came back.
            OmniViewSDK_CLMap.OmniViewSDK_eventCreateCameraCalibToData(cvlobj, ref tmpCameraCalibs);
            mCameraCalibs = tmpCameraCalibs;
            // The calibration list is rebuilt before the native assignment, so if the rebuild
            // throws, mCalib keeps its previous contents. mCalib itself is not repointed; cvlobj
            // is assigned into the buffer it already holds.
            OmniViewSDK_CLMap.OmniViewSDK_NativeBufferHAssignment(mCalib, cvlobj);
        }

        /// <summary>
        /// internal
        /// </summary>
        /// <returns></returns>
        internal unsafe NativeBufferH* GetNORBELOR()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            // Both the buffer and the model it holds must be non-null. A missing model is treated
            // as an internal fault, not as a disposed object.
            NativeBufferH* norbelorPtr = mCalib;
            if (norbelorPtr == null)
            {
                throw new Exception("Internal error");
            }
            ccOmniViewModel* VM = OmniViewSDK_CLMap.OmniViewSDK_NativeBufferHGetccOmniViewModel(norbelorPtr);
            if (VM == null)
                throw new Exception("Internal error");
            return mCalib;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogOmniViewCameraCalibrations"/> class.
        /// </summary>
        /// <param name="calib"></param>
        unsafe internal CogOmniViewCameraCalibrations(NativeBufferH* calib)
        {
            mIsDisposed = false;
            bool compositeStrFlag = false;
            NativeBufferH* compositeStrRet;
            // This allocates a raw 24-byte block that the next step constructs in place. If the
            // allocation returns null, mCalib stays null and every later GetNORBELOR call throws.
            NativeBufferH* tmp = (NativeBufferH*)OmniViewSDK_CLMap.OmniViewSDK_newobj(24);

            try
            {
                if (tmp != null)
                {
                    compositeStrRet = OmniViewSDK_CLMap.OmniViewSDK_DefaultConstructNativeBufferH(tmp, null, true);
                    // The flag is set only after construction returns. If construction throws, the
                    // finally block frees the raw block instead of leaking it.
                    compositeStrFlag = true;
                }
                else
                    compositeStrRet = (NativeBufferH*)0;
            }
            finally
            {
                if (!compositeStrFlag)
                    OmniViewSDK_CLMap.OmniViewSDK_deleteobj(tmp);
            }
            mCalib = compositeStrRet;
            // The list exists before SetNORBELOR runs, so mCameraCalibs is never null once construction
            // finishes.
            mCameraCalibs = new List<Cog3DCameraCalibration>();
            SetNORBELOR(calib);
        }

        private void _Dispose()
        {
            ReleaseNativeResources();
        }

        /// <summary>
        /// Gets number of cameras
        /// </summary>
        unsafe public int NumOfCameras
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("NumOfCameras::get");

                // The count comes from the native training data, not from mCameraCalibs.Count. The
                // two are filled from the same buffer in SetNORBELOR.
                return OmniViewSDK_CLMap.OmniViewSDK_OmniViewTrainDataGetScopeCount(OmniViewSDK_CLMap.OmniViewSDK_NativeBufferHGetOmniViewTrainData(GetNORBELOR()));
            }
        }

        /// <summary>
        /// Get an array of camera calibration data.
        /// </summary>
        /// <returns>OmniViewCameraCalibration array</returns>
        /// <remarks>
        /// You should use this method only after the Calibrate method of the CogOmniViewTask object
        /// tells you that a new calibration is complete
        /// </remarks>
        public List<Cog3DCameraCalibration> GetCameraCalibrations()
        {
            // This is a shallow copy. Callers may add to or remove from the returned list without
            // touching this object, but the calibration elements are shared.
            return new List<Cog3DCameraCalibration>(mCameraCalibs);
        }  
  
        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("ToString");

            // Each camera gets one line, for example "Camera 0: ...\n" then "Camera 1: ...\n".
            // With no cameras the result is an empty string.
            string ret = "";
            for (int i = 0; i < mCameraCalibs.Count; i++)
            {
                ret += "Camera " + i + ": " + mCameraCalibs[i].ToString() + "\n";
            }
            return ret;
        }

        /// <summary>
        /// Determines whether the specified <see cref="CogOmniViewCameraCalibrations"/> instances are considered equal.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="epsilon"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RealEqual(CogOmniViewCameraCalibrations a, CogOmniViewCameraCalibrations b, double epsilon)
        {
            // Two nulls compare equal, and exactly one null compares unequal.
            if (a == null)
            {
                if (b == null)
                    return true;
                else
                    return false;
            }
            else if (b != null)
            {
                List<Cog3DCameraCalibration> Camerasa = a.GetCameraCalibrations();
                List<Cog3DCameraCalibration> Camerasb = b.GetCameraCalibrations();
                // A different camera count fails before any calibration is compared.
                if (Camerasa.Count != Camerasb.Count)
                    return false;
                // The comparison is by position, so the same two cameras listed in swapped order
                // compare unequal. Epsilon is passed unchanged to each per-camera comparison.
                for (int i = 0; i < Camerasa.Count; i++)
                {
                    if (Cog3DCameraCalibration.RealEqual(Camerasa[i], Camerasb[i], epsilon) == false)
                        return false;
                }
                return true;
            }
            else
                return false;
        }

        #region Disposable Members
        /// <summary>
        /// Releases the unmanaged resources used by the CogOmniViewCameraCalibrations and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in ReleaseNativeResources. No managed state needs separate release
            // here.
            if (disposing)
            {
                _Dispose();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by CogOmniViewCameraCalibrations and optionally releases the managed resources.
        /// </summary>
        /// <remarks>
        /// This method calls <see cref="Dispose(bool disposing)">Dispose</see> with disposing set to true.
        /// It then tells the Common Language Runtime (CLR) not to call the finalizer on the CLR garbage collector
        /// for CogOmniViewCameraCalibrations. Since Dispose has already done the necessary clean up that the finalizer would do,
        /// this instance of CogOmniViewCameraCalibrations does not need to be finalized.  For more information on when to override Finalize
        /// and how to properly implement the Dispose see "Garbage Collection" in the Microsoft .NET Framework documentation.
        /// </remarks>
        /// <seealso cref="Dispose(bool disposing)">Dispose(bool)</seealso>
        public sealed override void Dispose()
        {
            Dispose(true);
            // This runs after the native release, so the finalizer cannot release the same
            // resources a second time.
            System.GC.SuppressFinalize(this);
        }
        #endregion

    }

    [Serializable()]
    public partial class CogOmniViewShape : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized()]
        private bool mIsDisposed = false;
        [NonSerialized()]
        unsafe private NativeBufferF* mNORBELORShape;

        /// <summary>
        /// Copy constructor of CogOmniViewShape class
        /// </summary>
        unsafe public CogOmniViewShape(CogOmniViewShape other)
        {
            mIsDisposed = false;
            bool compositeStrFlag = false;
            NativeBufferF* compositeStrRet;
            NativeBufferF* tmp = (NativeBufferF*)OmniViewSDK_CLMap.OmniViewSDK_newobj(24);
            try
            {
                if (tmp != null)
                {
                    // A 256-byte block is constructed in place as the revolved-surface model and
                    // then handed to the buffer built on the next steps. If either allocation
                    // returns null, a null pointer is passed on instead.
                    ccOmniViewModelSurfaceOfRevolution* tmpSurfaceOfRevolution = (ccOmniViewModelSurfaceOfRevolution*)OmniViewSDK_CLMap.OmniViewSDK_newobj(256);
                    bool compositeStrFlagSurfaceOfRevolution = false;
                    ccOmniViewModelSurfaceOfRevolution* retValueSurfaceOfRevolution;
                    try
                    {
                        if (tmpSurfaceOfRevolution != null)
                        {
                            retValueSurfaceOfRevolution = OmniViewSDK_CLMap.OmniViewSDK_DefaultConstructccOmniViewModelSurfaceOfRevolution(tmpSurfaceOfRevolution, true);
                            // As with the outer buffer, the model block is freed in the finally
                            // block only when its constructor did not complete.
                            compositeStrFlagSurfaceOfRevolution = true;
                        }
                        else
                            retValueSurfaceOfRevolution = (ccOmniViewModelSurfaceOfRevolution*)0;
                    }
                    finally
                    {
                        if (!compositeStrFlagSurfaceOfRevolution)
                            OmniViewSDK_CLMap.OmniViewSDK_deleteobj(tmpSurfaceOfRevolution);
                    }
                    // The model is built first because this buffer constructor takes it as an
                    // argument.
                    compositeStrRet = OmniViewSDK_CLMap.OmniViewSDK_DefaultConstructccOmniViewModelSurfaceOfRevolutionNativeBufferF(tmp, (ccOmniViewModel*)retValueSurfaceOfRevolution, true);
                    compositeStrFlag = true;
                }
                else
                    compositeStrRet = (NativeBufferF*)0;
            }
            finally
            {
                if (!compositeStrFlag)
                    OmniViewSDK_CLMap.OmniViewSDK_deleteobj(tmp);
            }
            mNORBELORShape = compositeStrRet;

            // The argument check comes after this instance's own buffer has been built.
            if (other == null)
                throw new ArgumentNullException("other");
            SetNORBELOR(other.GetNORBELOR());
        }

        /// <summary>
        /// internal CogOmniViewShape constructor.
        /// </summary>
        /// <param name="norbelorShape">
        /// The object that recieves the original NativeBufferF* object from unmanaged code.
        /// The ownership of the object will be managed by CogOmniViewShape class.
        /// </param>
        unsafe internal CogOmniViewShape(NativeBufferF* norbelorShape)
        {
            mIsDisposed = false;
            bool compositeStrFlag = false;
            NativeBufferF* compositeStrRet;
            NativeBufferF* tmp = (NativeBufferF*)OmniViewSDK_CLMap.OmniViewSDK_newobj(24);
            try
            {
                if (tmp != null)
                {
                    ccOmniViewModelSurfaceOfRevolution* tmpSurfaceOfRevolution = (ccOmniViewModelSurfaceOfRevolution*)OmniViewSDK_CLMap.OmniViewSDK_newobj(256);
                    bool compositeStrFlagSurfaceOfRevolution = false;
                    ccOmniViewModelSurfaceOfRevolution* retValueSurfaceOfRevolution;
                    try
                    {
                        if (tmpSurfaceOfRevolution != null)
                        {
                            retValueSurfaceOfRevolution = OmniViewSDK_CLMap.OmniViewSDK_DefaultConstructccOmniViewModelSurfaceOfRevolution(tmpSurfaceOfRevolution, true);
                            compositeStrFlagSurfaceOfRevolution = true;
                        }
                        else
                            retValueSurfaceOfRevolution = (ccOmniViewModelSurfaceOfRevolution*)0;
                    }
                    finally
                    {
                        if (!compositeStrFlagSurfaceOfRevolution)
                            OmniViewSDK_CLMap.OmniViewSDK_deleteobj(tmpSurfaceOfRevolution);
                    }
                    compositeStrRet = OmniViewSDK_CLMap.OmniViewSDK_DefaultConstructccOmniViewModelSurfaceOfRevolutionNativeBufferF(tmp, (ccOmniViewModel*)retValueSurfaceOfRevolution, true);
                    compositeStrFlag = true;
                }
                else
                    compositeStrRet = (NativeBufferF*)0;
            }
            finally
            {
                if (!compositeStrFlag)
                    OmniViewSDK_CLMap.OmniViewSDK_deleteobj(tmp);
            }
            mNORBELORShape = compositeStrRet;

            // The buffer this instance builds must exist before SetNORBELOR runs, because SetNORBELOR
            // receives the native shape from unmanaged code.
            SetNORBELOR(norbelorShape);
        }

        /// <summary>
        /// inter use only
        /// </summary>
        /// <returns></returns>
        internal unsafe NativeBufferF* GetNORBELOR()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            NativeBufferF* norbelorPtr = mNORBELORShape;
            if (norbelorPtr == null)
            {
                throw new Exception("Internal error");
            }
            // GetNORBELOR succeeds only when the buffer holds a revolved-surface model. A null model is
            // treated as an internal fault.
            ccOmniViewModelSurfaceOfRevolution* VM = OmniViewSDK_CLMap.OmniViewSDK_NativeBufferFccOmniViewModelSurfaceOfRevolution(norbelorPtr);
            if (VM == null)
                throw new Exception("Internal error");
            return mNORBELORShape;
        }

        private void _Dispose()
        {
            ReleaseNativeResources();
        }

        #region Disposable Members
        /// <summary>
        /// Releases the unmanaged resources used by the CogOmniViewShape and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // As in the calibration class, both paths release only the native buffer.
            if (disposing)
            {
                _Dispose();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by CogOmniViewShape and optionally releases the managed resources.
        /// </summary>
        /// <remarks>
        /// This method calls <see cref="Dispose(bool disposing)">Dispose</see> with disposing set to true.
        /// It then tells the Common Language Runtime (CLR) not to call the finalizer on the CLR garbage collector
        /// for CogOmniViewShape. Since Dispose has already done the necessary clean up that the finalizer would do,
        /// this instance of CogOmniViewShape does not need to be finalized.  For more information on when to override Finalize
        /// and how to properly implement the Dispose see "Garbage Collection" in the Microsoft .NET Framework documentation.
        /// </remarks>
        /// <seealso cref="Dispose(bool disposing)">Dispose(bool)</seealso>
        public sealed override void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
