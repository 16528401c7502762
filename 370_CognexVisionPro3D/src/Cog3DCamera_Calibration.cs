/*
 * Wraps native camera-calibration structures (camera intrinsics, a single camera's calibration, a
 * multi-camera calibration result, a hand-eye result and two validation results) in disposable
 * managed objects. Each wrapper keeps a raw pointer to its native block, hands it out only through
 * GetNORBELOR, and frees it in ReleaseResources, which both Dispose() and the finalizer reach
 * through Dispose(bool). The constructors shown allocate a fresh native block and pass the
 * caller's pointer to a copy-construct call, so the wrapper frees only memory it allocated itself.
 * Managed views such as transforms, intrinsics and lists are cached in NonSerialized fields,
 * returned by getters that throw ObjectDisposedException after release, and set to null on
 * release. Static helpers convert distortion-model enums and pixel rectangles between the managed
 * and native forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;


#region ccCalib2ParamsIntrinsic

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Defines the camera parameters typically associated with the camera calibration algorithm.
    /// </summary>
    [Serializable()]
    public partial class Cog3DCameraCalibrationIntrinsics : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Set to true by ReleaseResources and never cleared. GetNORBELOR and ToString check it
        /// first. RealEqual does not check it.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Owned native block. It is null after release, when the allocation in the constructor
        /// returned null, and on a deserialized instance, because the field is NonSerialized.
        /// </summary>
        [NonSerialized]
        private unsafe ccCalib2ParamsIntrinsic* mNorbelorPtr;

        /// <summary>
        /// Gives the name of one of the four known models. Any other value returns "Not valid
        /// distortion model" instead of throwing, unlike the two converters below.
        /// </summary>
        internal static String GetDistortionModelNameString(Cog3DCameraCalibrationDistortionModelConstants cogDistortionModelType)
        {
            switch (cogDistortionModelType)
            {
                case Cog3DCameraCalibrationDistortionModelConstants.eSineTanLawProjection:
                    return "eSineTanLawProjection";
                case Cog3DCameraCalibrationDistortionModelConstants.eNoDistortion:
                    return "eNoDistortion";
                case Cog3DCameraCalibrationDistortionModelConstants.e3ParamRadial:
                    return "e3ParamRadial";
                case Cog3DCameraCalibrationDistortionModelConstants.eTelecentric:
                    return "eTelecentric";
                default:
                    break;
            }
            return "Not valid distortion model";
        }

        /// <summary>
        /// Throws for any value outside the four known models, so a new enum member must also be
        /// added here and in FromNORBELORDistortionModelType.
        /// </summary>
        internal unsafe static cc2XformCalib2Defs.ccCalib2DistortionModel ToNORBELORDistortionModelType(Cog3DCameraCalibrationDistortionModelConstants cogDistortionModelType)
        {
            switch (cogDistortionModelType)
            {
                case Cog3DCameraCalibrationDistortionModelConstants.eSineTanLawProjection:
                    return cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_SineTanLawProjection;
                case Cog3DCameraCalibrationDistortionModelConstants.eNoDistortion:
                    return cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_NoDistortion;
                case Cog3DCameraCalibrationDistortionModelConstants.e3ParamRadial:
                    return cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_3ParamRadial;
                case Cog3DCameraCalibrationDistortionModelConstants.eTelecentric:
                    return cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_Telecentric;
                default:
                    break;
            }
            throw new Exception("Invalid distortion model Type.");
        }

        /// <summary>
        /// Inverse of ToNORBELORDistortionModelType for the same four pairs, so a round trip
        /// returns the starting value. Any other native value throws.
        /// </summary>
        internal unsafe static Cog3DCameraCalibrationDistortionModelConstants FromNORBELORDistortionModelType(cc2XformCalib2Defs.ccCalib2DistortionModel norbelorDistortionModelType)
        {
            switch (norbelorDistortionModelType)
            {
                case cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_SineTanLawProjection:
                    return Cog3DCameraCalibrationDistortionModelConstants.eSineTanLawProjection;
                case cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_NoDistortion:
                    return Cog3DCameraCalibrationDistortionModelConstants.eNoDistortion;
                case cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_3ParamRadial:
                    return Cog3DCameraCalibrationDistortionModelConstants.e3ParamRadial;
                case cc2XformCalib2Defs.ccCalib2DistortionModel.cc2XformCalib2DistortionModel_Telecentric:
                    return Cog3DCameraCalibrationDistortionModelConstants.eTelecentric;
                default:
                    break;
            }
            throw new Exception("Invalid distortion model Type.");
        }

        /// <summary>
        /// Entry point for code that needs the native intrinsics. It throws ObjectDisposedException
        /// after release, and Cog3DInternalErrorException if the pointer was never set, for example
        /// when the allocation returned null.
        /// </summary>
        unsafe internal ccCalib2ParamsIntrinsic* GetNORBELOR()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            ccCalib2ParamsIntrinsic* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        /// <summary>
        /// Fields are cleared before any native call. If something below throws, the finalizer then
        /// sees a null pointer and ReleaseResources skips the destroy and delete.
        /// </summary>
        unsafe internal Cog3DCameraCalibrationIntrinsics(ccCalib2ParamsIntrinsic* initialNORBELOR)
        {
            ccCalib2ParamsIntrinsic* constructed = null;
            mIsDisposed = false;
            mNorbelorPtr = null;
            // The same 8ul count is passed to NativeMethods.delete here on failure and in
            // ReleaseResources, so all three values must change together.
            ccCalib2ParamsIntrinsic* allocated = (ccCalib2ParamsIntrinsic*)NativeMethods.@new(8ul);
            bool success = false;
            try
            {
                if (allocated == null)
                    constructed = null;
                else
                    constructed = NativeMethods.CopyConstructIntrinsic(allocated, initialNORBELOR);
                success = true;
            }
            finally
            {
                // Frees the block only when the copy-construct threw; if the allocation itself
                // returned null, mNorbelorPtr stays null and GetNORBELOR later throws
                // Cog3DInternalErrorException.
                if (!success)
                    NativeMethods.delete(allocated, 8ul);
            }
            // Assigned only after the try/finally completes, so mNorbelorPtr never points at a
            // block whose copy-construct threw.
            mNorbelorPtr = constructed;
        }

        /// <summary>
        /// Runs only for instances that were not disposed, because Dispose() suppresses
        /// finalization. Without it, an undisposed instance would leak its native block.
        /// </summary>
        ~Cog3DCameraCalibrationIntrinsics()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Both branches end in ReleaseResources, so native memory is released the same way from
        /// Dispose() and from the finalizer.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        /// <summary>
        /// After an explicit release, suppressing finalization skips a second, no-op pass through
        /// Dispose(false) on the finalizer thread.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent. The first call destroys the native object, then deletes its memory in that
        /// order, and clears the pointer. Later calls only set mIsDisposed again, so calling
        /// Dispose twice does not free twice.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (!mIsDisposed)
            {
                ccCalib2ParamsIntrinsic* pInternal;
                ccCalib2ParamsIntrinsic* norbelorPtr = mNorbelorPtr;
                if (norbelorPtr != null)
                {
                    pInternal = norbelorPtr;
                    NativeMethods.DestroyIntrinsic(pInternal);
                    NativeMethods.delete(pInternal, 8ul);
                }
                // Clearing the pointer makes any later GetNORBELOR call fail with
                // ObjectDisposedException before it can reach freed memory.
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }

        #region ToString

        /// <summary>
        /// Return a String describing the value of the Cog3DCameraCalibrationIntrinsics object:
        /// its distortion model, scale, skew, translation and Kc values.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Builds one line from the distortion model, scale, skew, translation and Kc values.
            // Skew, the translation components and each Kc entry are formatted through
            // Cog3DHelper.CreateStringE.
            if (mIsDisposed)
            {
                throw (new ObjectDisposedException("ToString"));
            }

            String returnString = "";

            Cog3DVect2 packPoint = this.Translation;
            returnString = returnString + "< Cog3DCameraCalibrationIntrinsics: " + "<DistortionModel " + this.DistortionModel.ToString() + " > "
            + "<Scale " + this.Scale.ToString() + " > " + "<Skew " + Cog3DHelper.CreateStringE(this.Skew) + " > "
            + " <Translation ( " + Cog3DHelper.CreateStringE(this.Translation.X) + " , " + Cog3DHelper.CreateStringE(packPoint.Y) + " ) > <Kc ( ";

            // A null collection leaves the parentheses empty, giving "<Kc (  ) > >" at the end.
            Cog3DScalarCollection kc = this.GetKc();
            if (kc != null)
            {
                // A comma goes before every entry except the first. For two entries a and b this
                // appends " a", ",", " b", so the text reads "( a, b ) >".
                for (int i = 0; i < kc.Count; i++)
                {
                    if (i > 0)
                    {
                        returnString = returnString + ",";
                    }

                    returnString = returnString + " " + Cog3DHelper.CreateStringE(kc[i]);
                }
            }
            returnString = returnString + " ) > " + ">";

            return (returnString);
        }

        #endregion

        #region RealEqual


        /// <summary>
        /// Compare the two Cog3DCameraCalibrationIntrinsics objects wthin a specific tolerance.
        /// </summary>
        /// <param name="a"> The first object to compare.</param>
        /// <param name="b"> The second object to compare.</param>
        /// <param name="epsilon">The tolerance. </param>
        /// <returns> true if the two objects are equal.</returns>
        static public bool RealEqual(Cog3DCameraCalibrationIntrinsics a, Cog3DCameraCalibrationIntrinsics b, double epsilon)
        {
            // Two nulls count as equal. Exactly one null counts as unequal, and no property of the
            // non-null argument is read.
            if (a == null)
            {
                return b == null;
            }

            if (b == null)
            {
                return false;
            }

            bool returnBool = true;

            // The distortion model must match exactly, while scale, translation and skew use
            // epsilon inclusively. For example, skews 0.001 and 0.0015 with epsilon 0.001 differ
            // by 0.0005 and pass.
            if ((a.DistortionModel != b.DistortionModel)
            || !Cog3DVect2.RealEqual(a.Scale, b.Scale, epsilon)
            || !Cog3DVect2.RealEqual(a.Translation, b.Translation, epsilon)
            || !(System.Math.Abs(a.Skew - b.Skew) <= epsilon))
            {
                returnBool = false;
            }
            else
            {
                // Kc is fetched and compared only when every earlier check passed, so unequal
                // models or scales never call GetKc.
                if (!Cog3DScalarCollection.RealEqual(a.GetKc(), b.GetKc(), epsilon))
                {
                    returnBool = false;
                }
            }

            return returnBool;
        }

        #endregion
    }
}
#endregion

#region ccCalib2CalibResult


namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Represents the result of camera calibration. 
    /// </summary>
    [Serializable()]
    public partial class Cog3DCameraCalibration : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Owned native camera calibration block. ReleaseResources destroys it and deletes it with
        /// 16ul.
        /// </summary>
        [NonSerialized]
        private unsafe cc3DCameraCalib* mNorbelorPtr;

        /// <summary>
        /// Returned as-is by Raw2DFromCamera2D, so every caller receives this same instance.
        /// </summary>
        [NonSerialized]
        private Cog3DCameraCalibrationIntrinsics mIntrinsic;

        /// <summary>
        /// Cached separately from mCamera3DFromPhys3D below. Each has its own getter, and both are
        /// set to null on release.
        /// </summary>
        [NonSerialized]
        private Cog3DTransformRigid mPhys3DFromCamera3D;

        [NonSerialized]
        private Cog3DTransformRigid mCamera3DFromPhys3D;

        /// <summary>
        /// Same contract as the intrinsics accessor: ObjectDisposedException after release,
        /// Cog3DInternalErrorException when no native block was ever attached.
        /// </summary>
        unsafe internal cc3DCameraCalib* GetNORBELOR()
        {

            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            cc3DCameraCalib* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        ~Cog3DCameraCalibration()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        /// <summary>
        /// The native object is destroyed and deleted once. The cached managed objects are only set
        /// to null here, not disposed, so any references callers already hold are not released by
        /// this call.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (!mIsDisposed)
            {
                cc3DCameraCalib* pInternal;
                cc3DCameraCalib* norbelorPtr = mNorbelorPtr;
                if (norbelorPtr != null)
                {
                    pInternal = norbelorPtr;
                    NativeMethods.DestroyCameraCalib(pInternal);
                    NativeMethods.delete(pInternal, 16ul);
                }
                mNorbelorPtr = null;
                mIntrinsic = null;
                mPhys3DFromCamera3D = null;
                mCamera3DFromPhys3D = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Either branch reaches ReleaseResources, which does all the work of releasing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the Cog3DCameraCalibrationIntrinsics that contains camera calibration parameters.
        /// </summary>
        public Cog3DCameraCalibrationIntrinsics Raw2DFromCamera2D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Cog3DCameraCalibrationIntrinsics");

                return mIntrinsic;
            }
        }


        /// <summary>
        /// The transform between  Calibration plate 3D and Camera 3D coordinate.
        /// </summary>
        public Cog3DTransformRigid Camera3DFromPhys3D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Camera3DFromPhys3D");

                return mCamera3DFromPhys3D;
            }
        }

        /// <summary>
        /// The transformation between Camera 3D and  Calibration plate 3D coordinate.
        /// </summary>
        public Cog3DTransformRigid Phys3DFromCamera3D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Phys3DFromCamera3D");

                return mPhys3DFromCamera3D;
            }
        }
        /// <summary>
        /// Map point in physical-3D space(calibration plate frame) into camera raw-2D(pixel) space and return it.
        /// </summary>
        /// <param name="cameraCalibration">Camera calibration result.</param>
        /// <param name="pointPhys3D">The location in physical-3D space.</param>
        /// <returns></returns>
        static public Cog3DVect2 operator *(Cog3DCameraCalibration cameraCalibration, Cog3DVect3 pointPhys3D)
        {
            // A disposed calibration raises ArgumentException rather than ObjectDisposedException.
            // The actual projection is delegated to MapPointFromPhys3DToRaw2D.
            if (cameraCalibration == null)
                throw new ArgumentNullException("cameraCalibration");

            if (cameraCalibration.mIsDisposed)
                throw new ArgumentException("cameraCalibration");

            return cameraCalibration.MapPointFromPhys3DToRaw2D(pointPhys3D);
        }



        /// <summary>
        /// Get a string describes the value of the Cog3DCameraCalibration object.
        /// </summary>
        /// <returns> </returns>
        public override String ToString()
        {
            if (mIsDisposed)
            {
                throw (new ObjectDisposedException("ToString"));
            }

            // Only Camera3DFromPhys3D and the intrinsics appear in the text; Phys3DFromCamera3D
            // and the ROI are left out.
            return (" < Cog3DCameraCalibration :"
             + " < Camera3DFromPhys3D " + Camera3DFromPhys3D.ToString() + " > "
            + "< Raw2DFromCamera2D  " + Raw2DFromCamera2D.ToString() + " > >");
        }


        /// <summary>
        /// Compare the two Cog3DCameraCalibration objects wthin a specific tolerance.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <param name="epsilon">The tolerance.</param>
        /// <returns>true if the two objects are equal.</returns>
        static public bool RealEqual(Cog3DCameraCalibration a, Cog3DCameraCalibration b, double epsilon)
        {
            if (a == null)
            {
                return b == null;
            }

            if (b == null)
            {
                return false;
            }

            // The checks short-circuit from left to right: intrinsics with epsilon, then
            // Camera3DFromPhys3D with epsilon, then an exact Rectangle comparison of the ROI.
            // Phys3DFromCamera3D is not compared.
            bool returnBool =
                   Cog3DCameraCalibrationIntrinsics.RealEqual(a.Raw2DFromCamera2D, b.Raw2DFromCamera2D, epsilon)
                && Cog3DTransformRigid.RealEqual(a.Camera3DFromPhys3D, b.Camera3DFromPhys3D, epsilon)
                && a.CalibRoiRaw2D == b.CalibRoiRaw2D;

            return returnBool;
        }

        /// <summary>
        /// Fills caller-provided native storage in place from X, Y, Width and Height, and returns
        /// the same pointer so the call can sit inside an argument expression. The caller owns that
        /// storage.
        /// </summary>
        unsafe internal static ccPelRect* ToNORBELORPelRect(ccPelRect* norbelorRectPtr, Rectangle cogRect)
        {
            NativeMethods.InitPelRect(norbelorRectPtr, cogRect.X, cogRect.Y, cogRect.Width, cogRect.Height);
            return norbelorRectPtr;
        }

        /// <summary>
        /// Reads the rectangle through the PelCell accessors after a pointer cast. It takes the
        /// origin's X and Y, then the width and height.
        /// </summary>
        unsafe internal static Rectangle FromNORBELORPelRect(ccPelRect* norbelorRect)
        {
            Rectangle cogRect;
            int* pNorbelorInt;
            int* pNorbelorInt2;
            // pNorbelorInt receives Y and pNorbelorInt2 receives X. The Rectangle constructor
            // below takes them as (pNorbelorInt2, pNorbelorInt), which puts X and Y in the right
            // order.
            pNorbelorInt = NativeMethods.PointY(NativeMethods.PelCellOrigin((PelCell*)norbelorRect));
            pNorbelorInt2 = NativeMethods.PointX(NativeMethods.PelCellOrigin((PelCell*)norbelorRect));
            cogRect = new Rectangle(*pNorbelorInt2, *pNorbelorInt, NativeMethods.PelCellWidth((PelCell*)norbelorRect), NativeMethods.PelCellHeight((PelCell*)norbelorRect));
            return cogRect;
        }
        #endregion




    }

    /// <summary>
    /// Represents the result of camera calibration. 
    /// </summary>
    [Serializable()]
    public partial class Cog3DCameraCalibrationResult : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Owned native calibration result. It is deleted with the same 120ul count used in the
        /// constructor.
        /// </summary>
        [NonSerialized]
        private unsafe cc3DCameraCalibResult* mNorbelorPtr;

        /// <summary>
        /// Nested list indexed [camera][platePose], as get_CalPlate3DFromCamera3D reads it. Note
        /// that this order is the reverse of that method's parameter order.
        /// </summary>
        [NonSerialized]
        private List<List<Cog3DTransformRigid>> mCalPlate3DFromCamera3Ds;

        [NonSerialized]
        private List<Cog3DTransformRigid> mCamera3DFromPhys3Ds;

        [NonSerialized]
        private List<Cog3DTransformRigid> mPhys3DFromCalPlate3Ds;

        /// <summary>
        /// Per-camera lists. The public Get methods return new List copies of these, so callers
        /// cannot change the cached lists, although the elements are shared.
        /// </summary>
        [NonSerialized]
        private List<Cog3DCameraCalibrationIntrinsics> mRaw2DFromCamera2Ds;

        [NonSerialized]
        private List<Cog3DCameraCalibration> mRaw2DFromPhys3Ds;

        unsafe internal cc3DCameraCalibResult* GetNORBELOR()
        {

            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            cc3DCameraCalibResult* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        /// <summary>
        /// The pointer and all five lists start null, so if copy-construct or CreateCog3DObjects
        /// throws, the finalizer's ReleaseResources finds only what was actually built.
        /// </summary>
        unsafe internal Cog3DCameraCalibrationResult(cc3DCameraCalibResult* initialNORBELOR)
        {
            cc3DCameraCalibResult* constructed = null;
            mIsDisposed = false;
            mNorbelorPtr = null;
            mCalPlate3DFromCamera3Ds = null;
            mCamera3DFromPhys3Ds = null;
            mPhys3DFromCalPlate3Ds = null;
            mRaw2DFromCamera2Ds = null;
            mRaw2DFromPhys3Ds = null;
            // The 120ul here must match the count passed to delete in the finally block below and
            // in ReleaseResources.
            cc3DCameraCalibResult* allocated = (cc3DCameraCalibResult*)NativeMethods.@new(120ul);
            bool success = false;
            try
            {
                if (allocated == null)
                    constructed = null;
                else
                    constructed = NativeMethods.CopyConstructCameraCalibResult(allocated, initialNORBELOR);
                success = true;
            }
            finally
            {
                if (!success)
                    NativeMethods.delete(allocated, 120ul);
            }
            mNorbelorPtr = constructed;
            // The managed lists are built only after mNorbelorPtr is set, because building them reads
            // through the native pointer.
            CreateCog3DObjects();
        }

        ~Cog3DCameraCalibrationResult()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native object is freed first. Each inner list of the nested list is cleared, then
        /// the outer list, and then every list field is set to null. The elements are removed from
        /// the lists but not disposed.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (!mIsDisposed)
            {
                cc3DCameraCalibResult* pInternal;
                cc3DCameraCalibResult* norbelorPtr = mNorbelorPtr;
                if (norbelorPtr != null)
                {
                    pInternal = norbelorPtr;
                    NativeMethods.DestroyCameraCalibResult(pInternal);
                    NativeMethods.delete(pInternal, 120ul);
                }
                mNorbelorPtr = null;
                // Clearing affects only the cached lists. Lists handed out earlier by the Get
                // methods are separate copies and keep their elements.
                if (mCalPlate3DFromCamera3Ds != null)
                {
                    for (int iLoop = 0; iLoop < mCalPlate3DFromCamera3Ds.Count; iLoop++)
                    {
                        if (mCalPlate3DFromCamera3Ds[iLoop] != null)
                        {
                            mCalPlate3DFromCamera3Ds[iLoop].Clear();
                        }
                    }
                    mCalPlate3DFromCamera3Ds.Clear();
                }
                mCalPlate3DFromCamera3Ds = null;
                if (mCamera3DFromPhys3Ds != null)
                {
                    mCamera3DFromPhys3Ds.Clear();
                }
                mCamera3DFromPhys3Ds = null;
                if (mPhys3DFromCalPlate3Ds != null)
                {
                    mPhys3DFromCalPlate3Ds.Clear();
                }
                mPhys3DFromCalPlate3Ds = null;
                if (mRaw2DFromCamera2Ds != null)
                {
                    mRaw2DFromCamera2Ds.Clear();
                }
                mRaw2DFromCamera2Ds = null;
                if (mRaw2DFromPhys3Ds != null)
                {
                    mRaw2DFromPhys3Ds.Clear();
                }
                mRaw2DFromPhys3Ds = null;
            }
            // Set outside the guard, so repeated calls after the first change nothing else.
            mIsDisposed = true;
        }
        /// <summary>
        /// Get the calibration result for the set of cameras and returns its transformation , and residuals.
        /// </summary>
        /// <returns>a list of Cog3DCameraCalibration objects</returns>

        public List<Cog3DCameraCalibration> GetRaw2DFromPhys3Ds()
        {

            if (mIsDisposed)
                throw new ObjectDisposedException("Raw2DFromPhys3Ds");

            // The List constructor throws ArgumentNullException if the cached field is null.
            // Otherwise the copy holds the same element references in the same order.
            return new List<Cog3DCameraCalibration>(mRaw2DFromPhys3Ds);
        }

        /// <summary>
        /// Get a list of calibration plate 3D transform for the set of cameras at once.
        /// </summary>
        /// <returns>a list of Cog3DTransformRigid objects</returns>
        public List<Cog3DTransformRigid> GetPhys3DFromCalPlate3Ds()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("Phys3DFromCalPlate3Ds");

            return new List<Cog3DTransformRigid>(mPhys3DFromCalPlate3Ds);
        }


        /// <summary>
        /// Get calibration result for a specific camera of the set of cameras.
        /// </summary>
        /// <param name="cameraIndex">index of the camera.</param>
        /// <returns>a  Cog3DTransformRigid object</returns>
        public Cog3DTransformRigid get_Camera3DFromPhys3D(int cameraIndex)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("Camera3DFromPhys3D");

            // The index must lie in [0, Count). With two cameras, index 2 or -1 throws
            // ArgumentException rather than ArgumentOutOfRangeException.
            if (cameraIndex >= 0 && cameraIndex < mCamera3DFromPhys3Ds.Count)
                return mCamera3DFromPhys3Ds[cameraIndex];

            throw new ArgumentException("cameraIndex is out of range.");
        }

        /// <summary>
        /// Get the calibration plate 3D from camera 3D transform for a specific camera and plate pose.
        /// </summary>
        /// <param name="platePoseIndex">index of the calibration plate.</param>
        /// <param name="cameraIndex">camera index.</param>
        /// <returns> a Cog3DTransformRigid object.</returns>
        public Cog3DTransformRigid get_CalPlate3DFromCamera3D(int platePoseIndex, int cameraIndex)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("CalPlate3DFromCamera3D");

            // The camera index is checked first, so a call with both indices bad reports the
            // camera. With 2 cameras and 3 poses, the call (2, 1) returns
            // mCalPlate3DFromCamera3Ds[1][2].
            if (cameraIndex >= 0 && cameraIndex < mCalPlate3DFromCamera3Ds.Count)
            {
                // Each camera's inner list has its own Count, so the pose bound is taken per
                // camera.
                if (platePoseIndex >= 0 && platePoseIndex < mCalPlate3DFromCamera3Ds[cameraIndex].Count)
                {
                    return mCalPlate3DFromCamera3Ds[cameraIndex][platePoseIndex];
                }
                throw new ArgumentException("platePoseIndex is out of range.");

            }
            throw new ArgumentException("cameraIndex is out of range.");
        }

        /// <summary>
        /// Get a list of camera calibration intrinsic for the set of cameras at once.
        /// </summary>
        /// <returns>a list of Cog3DCameraCalibrationIntrinsics objects.</returns>
        public List<Cog3DCameraCalibrationIntrinsics> GetRaw2DFromCamera2Ds()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetRaw2DFromCamera2Ds");

            return new List<Cog3DCameraCalibrationIntrinsics>(mRaw2DFromCamera2Ds);
        }



        /// <summary>
        /// Get a string describes the value of a Cog3DCameraCalibrationResult.
        /// </summary>
        /// <returns>the string. </returns>
        public override String ToString()
        {
            if (mIsDisposed)
            {
                throw (new ObjectDisposedException("ToString"));
            }

            // The text runs as overall raw-2D and physical-3D residuals, then one block per
            // camera, each holding one sub-block per plate pose. With 2 cameras and 3 poses, the
            // output has 2 camera blocks and 6 pose blocks.
            String output = "< Camera calibration result ------Overall Residuals------" + Environment.NewLine;

            Cog3DResiduals residualTemp = this.OverallResidualsRaw2D;
            output = output + " ResidualRaw2D:" + residualTemp.ToString() + Environment.NewLine;
            Cog3DResiduals residualTemp2 = this.OverallResidualsPhys3D;
            output = output + " ResidualPhys3D:" + residualTemp2.ToString() + Environment.NewLine;

            // Loops camera first, then pose. Each per-pose call passes (iplatePose, iCamera) in
            // that order.
            for (int iCamera = 0; iCamera < this.NumCameras; iCamera++)
            {
                output = output + "------Camera " + iCamera + "------" + Environment.NewLine;
                double temp = this.get_FeatureCoverageOfCamera(iCamera);
                output = output + " Coverage: " + temp + Environment.NewLine;
                for (int iplatePose = 0; iplatePose < this.NumCalPlatePoses; iplatePose++)
                {
                    output = output + " -------- PlatePose " + iplatePose + "--------" + Environment.NewLine;

                    int ncor = this.get_NumCorrespondences(iplatePose, iCamera);
                    output = output + " numCorrespondences: " + ncor + Environment.NewLine;

                    // The indexer takes its arguments in the same (platePose, camera) order as the
                    // get_ methods.
                    double cov = this[iplatePose, iCamera];
                    output = output + " coverage: " + cov + Environment.NewLine;

                    output = output + " calPlate3DFromCamera3D " + this.get_CalPlate3DFromCamera3D(iplatePose, iCamera).ToString() + Environment.NewLine;
                    Cog3DResiduals res = this.get_ResidualsRaw2D(iplatePose, iCamera);
                    output = output + " ResidualRaw2D:" + res.ToString() + Environment.NewLine;
                }
            }
            return output + ">";
        }
    }



    /// <summary>
    /// Represents the result of hand-eye calibration.
    /// </summary>

    [Serializable()]
    public partial class Cog3DHandEyeCalibrationResult : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Owned native hand-eye result, guarded by GetNORBELOR in the same way as the other
        /// wrappers.
        /// </summary>
        [NonSerialized]
        private unsafe cc3DHandEyeCalibrationResult* mNorbelorPtr;

        /// <summary>
        /// Only one of this field and mRobotBase3DFromStationaryCamera3D is reachable, depending on
        /// IsCameraMoving.
        /// </summary>
        [NonSerialized]
        private Cog3DTransformRigid mMovingCamera3DFromHand3D;

        [NonSerialized]
        private Cog3DTransformRigid mRobotBase3DFromStationaryCamera3D;

        [NonSerialized]
        private Cog3DCameraCalibrationIntrinsics mRaw2DFromCamera2D;

        /// <summary>
        /// Unlike the other fields of this class, it is not marked NonSerialized, so binary
        /// serialization includes it.
        /// </summary>
        private Rectangle mCalibRoiRaw2D;

        unsafe internal cc3DHandEyeCalibrationResult* GetNORBELOR()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            cc3DHandEyeCalibrationResult* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");

            return norbelorPtr;
        }

        ~Cog3DHandEyeCalibrationResult()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Get a rectangle that represents the region within the image plane of the stationary camera (raw 2D).
        /// </summary>
        public Rectangle CalibRoiRaw2D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("CalibRoiRaw2D");

                return mCalibRoiRaw2D;
            }
        }

        /// <summary>
        /// Get the rigid transformation between moving camera 3D (camera coordinate) and robotic hand coordinate 3D.
        /// </summary> 
        public Cog3DTransformRigid MovingCamera3DFromHand3D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("MovingCamera3DFromHand3D");

                // A stationary setup gets InvalidOperationException here, and must use
                // RobotBase3DFromStationaryCamera3D.
                if (!IsCameraMoving)
                    throw new InvalidOperationException("MovingCamera3DFromHand3D: Not allowed for stationary camera.");

                return mMovingCamera3DFromHand3D;
            }
        }

        /// <summary>
        /// Get the rigid transformation between the robot base coordinate 3D and stationary camera 3D (camera coordinate).
        /// </summary>
        public Cog3DTransformRigid RobotBase3DFromStationaryCamera3D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("RobotBase3DFromStationaryCamera3D");

                // The mirror of the check in MovingCamera3DFromHand3D: a moving setup is refused
                // here.
                if (IsCameraMoving)
                    throw new InvalidOperationException("RobotBase3DFromStationaryCamera3D: Not allowed for moving camera.");

                return mRobotBase3DFromStationaryCamera3D;
            }
        }

        /// <summary>
        /// Get the camera intrinsic of the calibration result.
        /// </summary>
        public Cog3DCameraCalibrationIntrinsics Raw2DFromCamera2D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Raw2DFromCamera2D");

                return mRaw2DFromCamera2D;
            }
        }

        /// <summary>
        /// Return a string describing the state of the residuals.
        /// </summary>
        /// <returns>the string.</returns> 
        public override string ToString()
        {
            // The branch follows IsCameraMoving, so the method calls only the transform getter
            // allowed for that mode. After disposal, that getter throws ObjectDisposedException.
            string returnString = "< Cog3DHandEyeCalibrationResult : ";
            Cog3DPositionResiduals resTemp;
            if (IsCameraMoving)
            {
                resTemp = this.PositionResidualsPhys3D;
                returnString = returnString + "MovingCamera3DFromHand3D " + this.MovingCamera3DFromHand3D.ToString() + "PositionResidualsPhys3D " + resTemp.ToString();
            }
            else
            {
                resTemp = this.PositionResidualsPhys3D;
                returnString = returnString + "RobotBase3DFromStationaryCamera3D " + this.RobotBase3DFromStationaryCamera3D.ToString() + " PositionResidualsPhys3D " + resTemp.ToString();
            }
            returnString = returnString + " >";
            return returnString;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Represents the result of camera calibration validation. 
    /// </summary>
    [Serializable()]
    public class Cog3DCameraCalibrationValidationResult : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed;

        [NonSerialized]
        private unsafe cc3DValidateCameraCalibResult* mNorbelorPtr;

        /// <summary>
        /// Built by CreateCameraCalibResult. It is set to null, not disposed, on release.
        /// </summary>
        [NonSerialized]
        private Cog3DCameraCalibrationResult mCameraCalibResult;

        /// <summary>
        /// Leaves mNorbelorPtr null, so GetNORBELOR throws Cog3DInternalErrorException until a
        /// native block is attached.
        /// </summary>
        private Cog3DCameraCalibrationValidationResult()
        {
        }

        unsafe internal cc3DValidateCameraCalibResult* GetNORBELOR()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("GetNORBELOR");

            cc3DValidateCameraCalibResult* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        /// <summary>
        /// Needs mNorbelorPtr to be set first, because GetNORBELOR throws otherwise. The new
        /// Cog3DCameraCalibrationResult copy-constructs into its own 120ul block, so it does not
        /// share memory with this validation result's block.
        /// </summary>
        unsafe internal void CreateCameraCalibResult()
        {
            mCameraCalibResult = new Cog3DCameraCalibrationResult(NativeMethods.GetCameraCalibResult(GetNORBELOR()));
        }

        ~Cog3DCameraCalibrationValidationResult()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native block is destroyed and deleted with 208ul. The cached calibration result is
        /// only set to null, and its own block is freed by that object's Dispose or finalizer.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (!mIsDisposed)
            {
                cc3DValidateCameraCalibResult* pInternal;
                cc3DValidateCameraCalibResult* norbelorPtr = mNorbelorPtr;
                if (norbelorPtr != null)
                {
                    pInternal = norbelorPtr;
                    NativeMethods.DestroyValidateCameraCalibResult(pInternal);
                    NativeMethods.delete(pInternal, 208ul);
                }
                mNorbelorPtr = null;
                mCameraCalibResult = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// The camera calibration result structure.
        /// </summary>
        public Cog3DCameraCalibrationResult CameraCalibrationResult
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("CameraCalibrationResult");

                return mCameraCalibResult;
            }
        }
    }

    /// <summary>
    /// Represents the result of hand-eye calibration validation.
    /// </summary>
    [Serializable()]
    public class Cog3DHandEyeCalibrationValidationResult : CogSerializableObjectBase, IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Not marked NonSerialized, unlike the flag above, so serialization writes it.
        /// </summary>
        private Cog3DCameraCalibrationValidationResult mCameraCalibrationValidationResult;

        private Cog3DPositionResiduals mPositionResidualsPhys3D;

        /// <summary>
        /// The deserialization constructor only resets the disposed flag. The base class
        /// constructor receives info and ctxt.
        /// </summary>
        unsafe protected Cog3DHandEyeCalibrationValidationResult(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            mIsDisposed = false;
        }

        /// <summary>
        /// The disposed flag is cleared before the argument checks. A null or disposed source
        /// throws before any field is copied.
        /// </summary>
        unsafe public Cog3DHandEyeCalibrationValidationResult(Cog3DHandEyeCalibrationValidationResult other)
        {
            mIsDisposed = false;
            if (other == null)
                throw new ArgumentNullException("other");

            if (other.mIsDisposed)
                throw new ObjectDisposedException("other");

            // Built with the Cog3DCameraCalibrationValidationResult constructor that takes the
            // source's validation result, rather than assigning the reference.
            this.mCameraCalibrationValidationResult = new Cog3DCameraCalibrationValidationResult(other.mCameraCalibrationValidationResult);
            // Assigned directly from the source's field.
            this.mPositionResidualsPhys3D = other.mPositionResidualsPhys3D;
        }


        /// <summary>
        /// Constructs a validation result object from the specified camera calibration validation and hand-eye calibration validation residuals.
        /// </summary>
        /// <param name="cameraCalibValidationResult">the result of camera calibration validation</param>
        /// <param name="handEyeCalibValidationResidualsPhys3D">the validation residuals of hand-eye calibration in physical 3d space.</param>
        internal Cog3DHandEyeCalibrationValidationResult(
            Cog3DCameraCalibrationValidationResult cameraCalibValidationResult,
            Cog3DPositionResiduals handEyeCalibValidationResidualsPhys3D)
        {
            // Both arguments are stored as given, with no null checks, so the two getters may
            // return null.
            mIsDisposed = false;
            this.mCameraCalibrationValidationResult = cameraCalibValidationResult;
            this.mPositionResidualsPhys3D = handEyeCalibValidationResidualsPhys3D;
        }
        #region constructor

        /// <summary>
        /// Leaves both fields null. The getters then return null until a value is assigned.
        /// </summary>
        private Cog3DHandEyeCalibrationValidationResult()
        {
        }
        #endregion

        ~Cog3DHandEyeCalibrationValidationResult()
        {
            Dispose(false);
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCore();
            else
                ReleaseResources();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// There is no native pointer here. Release only drops the validation-result reference
        /// without disposing it, and mPositionResidualsPhys3D is kept.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (!mIsDisposed)
            {
                mCameraCalibrationValidationResult = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Represents the calibration result of the camera used (moving or stationary).
        /// </summary>
        public Cog3DCameraCalibrationValidationResult CameraCalibrationValidationResult
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("CameraCalibrationValidationResult");

                return mCameraCalibrationValidationResult;
            }
        }

        /// <summary>
        /// Represents the position residuals of the hand-eye calibration validation.
        /// </summary>
        public Cog3DPositionResiduals PositionResidualsPhys3D
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("PositionResidualsPhys3D");

                return mPositionResidualsPhys3D;
            }
        }
    }
}
