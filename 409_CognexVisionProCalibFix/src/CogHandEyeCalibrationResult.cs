using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;



namespace Cognex.VisionPro.CalibFix
{
/// <summary>
/// Contains the results of an ICogHandEyeCamera.CalibrateSimultaneous() operation.  
/// This object should not be directly constructed. The only correct way to obtain a 
/// CogHandEyeCalibrationResult object is via a call to 
/// <see cref="CogHandEyeCamera.CalibrateSimultaneous"/>.
/// </summary>
[Serializable()]
public partial class CogHandEyeCalibrationResult : CogSerializableObjectBase,ICogHandEyeCalibrationResult,IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;
    [NonSerialized]
    private unsafe global::ccMultiViewPlanarCalibResult* mNorbelorResult;
    private CogFeatureCrspsMCamerasNPoses mCorrespondences;
    private CogTransform2DRigid[] mPoses;
    private int mCameraIndex;

    internal unsafe CogHandEyeCalibrationResult(global::ccMultiViewPlanarCalibResult* norbelorResult, CogFeatureCrspsMCamerasNPoses correspondences, CogTransform2DRigid[] poses, Int32 cameraIndex)
    {
        if (norbelorResult == null)
        {
            throw new ArgumentNullException("norbelorResult");
        }

        // The native result must pass this check before it is wrapped. Otherwise the graphics
        // methods would later read an uncomputed calibration.
        if (!global::Module1.bhs(norbelorResult))
        {
            throw new ArgumentException("norbelorResult");
        }


        if (correspondences == null)
        {
            throw new ArgumentNullException("correspondences");
        }

        if (poses == null)
        {
            throw new ArgumentNullException("poses");
        }

        // Ownership of the native pointer passes to this object, and Free releases it. The caller
        // must not delete it.
        this.mNorbelorResult = norbelorResult;        
        
        this.mCorrespondences = correspondences;
        this.mPoses = poses;
        this.mCameraIndex = cameraIndex;

    }

    /// <summary>
    /// Initializes a new instance of a CogHandEyeCalibrationResult object.
    /// </summary>
    unsafe private CogHandEyeCalibrationResult()
    {
        global::ccMultiViewPlanarCalibResult* local0;
        // The native result is allocated with a fixed size of 712 bytes. The same size must be
        // passed to delete in every path, both in the catch here and in Free.
        local0 = (global::ccMultiViewPlanarCalibResult*)global::Module1.@new(712UL);
        
        try {
            // If native construction throws, the raw allocation is released before rethrowing, so
            // no memory leaks. A failed allocation leaves mNorbelorResult null.
            this.mNorbelorResult = (local0 != null?global::Module1.ast(local0):null);
        }
        catch (System.Exception) {
            global::Module1.delete(local0, 712UL);
            throw;
        }
    }

    /// <summary>
    /// Initializes a CogHandEyeCalibrationResult object using serialization
    /// </summary>
    /// <param name="Info">SerializationInfo object</param>
    /// <param name="Ctxt">StreamingContext object</param>
    unsafe protected CogHandEyeCalibrationResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
    {
        // Correspondences and poses are not restored from the stream, and only the native result
        // is. A deserialized object therefore holds null mPoses, and the graphics methods would
        // throw on it.
        this.mCorrespondences = null;
        this.mPoses = null;
        this.mCameraIndex = 0;
        
        global::ccMultiViewPlanarCalibResult* local0;
        local0 = (global::ccMultiViewPlanarCalibResult*)global::Module1.@new(712UL);
        
        try {
            local0 = (local0 != null?global::Module1.ast(local0):null);
        }
        catch (System.Exception) {
            global::Module1.delete(local0, 712UL);
            throw;
        }
        this.mNorbelorResult = local0;
        // A null pointer at this point means the allocation failed. This is reported as out of
        // memory before any deserialization into the native result.
        if (this.mNorbelorResult == null)
        {
            throw new OutOfMemoryException();
        }

        global::Module1.atx("mNorbelorResult",this.mNorbelorResult,Info,Ctxt);
        // Keeps this object reachable until the native call returns, so a finalizer cannot free
        // mNorbelorResult while the call is still in use.
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Initializes a new instance of a CogHandEyeCalibrationResult object that 
    /// is a copy of the input.  Copy constructors perform a "deep copy" of 
    /// the input object.
    /// </summary>
    /// <param name="Other">The input object, which will be copied.</param>
    unsafe public CogHandEyeCalibrationResult(CogHandEyeCalibrationResult Other)
    {
        global::ccMultiViewPlanarCalibResult* result0;
        int num4;

        CogFeatureCrspsMCamerasNPoses srcPtr0;
        CogTransform2DRigid[] srcPtr1;
        
        if (Other == null)
        {
            throw new ArgumentNullException("Other");
        }

        // When the source has no native result, the copy's mNorbelorResult stays null instead of being
        // allocated empty.
        if (Other.mNorbelorResult != null)
        {
            global::ccMultiViewPlanarCalibResult* local1;
            local1 = (global::ccMultiViewPlanarCalibResult*)global::Module1.@new(712UL);
            
            try {
                result0 = (local1 != null?global::Module1.ast(local1,Other.mNorbelorResult):null);
            }
            catch (System.Exception) {
                global::Module1.delete(local1, 712UL);
                throw;
            }
            
            this.mNorbelorResult = result0;
        }

        
        srcPtr0 = Other.mCorrespondences;
        if (srcPtr0 != null)
        {
            this.mCorrespondences = new CogFeatureCrspsMCamerasNPoses(srcPtr0);
        }

        srcPtr1 = Other.mPoses;
        if (srcPtr1 != null)
        {
            // The new array has the same length as the source, and each pose is copied so that the
            // two objects share no transforms.
            num4 = srcPtr1.Length - 1;
            this.mPoses = new CogTransform2DRigid[num4 + 1];
            for (int i = 0, len = num4; i <= len; ++i)
            {
                this.mPoses[i] = new CogTransform2DRigid(Other.mPoses[i]);
            }
        }

        this.mCameraIndex = Other.mCameraIndex;

    }

    private void Destroy()
    {
        Free();
    }

    /// <summary>
    /// Free is guarded by mIsDisposed, so the native result is released only once. Repeated calls
    /// do nothing, and it is safe to call from both Dispose paths.
    /// </summary>
    unsafe private void Free()
    {
        if (this.mIsDisposed == false)
        {
            global::ccMultiViewPlanarCalibResult* local0 = this.mNorbelorResult;
            if (local0 != null)
            {
                // The native destructor runs before the 712-byte block is deleted. Reversing these
                // two steps would destroy an object whose memory is already gone.
                global::Module1.asv(local0);
                global::Module1.delete(local0, 712UL);
                this.mNorbelorResult = null;
            }

            if (this.mCorrespondences != null)
            {
                this.mCorrespondences.Dispose();
            }

            this.mCorrespondences = null;            

            this.mPoses = null;
        }

        this.mIsDisposed = true;
    }

    /// <summary>
    /// Serializes the object
    /// </summary>
    /// <param name="Info">SerializationInfo object</param>
    /// <param name="Ctxt">StreamingContext object</param>
    unsafe protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
    {
        if (this.mIsDisposed)
        {
                throw (new ObjectDisposedException("GetObjectData"));
        }
        base.GetObjectData(Info, Ctxt);
        // Only the native result is written to the stream, which matches the deserializing
        // constructor.
        global::Module1.aty("mNorbelorResult",this.mNorbelorResult,Info,Ctxt);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the results correspondences.
    /// </summary>
    public CogFeatureCrspsMCamerasNPoses Correspondences()
    {
        return mCorrespondences;
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals for given pose.
    /// </summary>
    /// <remarks>
    /// The pose index must be valid, or an ArgumentOutOfRangeException will be thrown.
    /// </remarks>
    /// <param name="stagePoseIndex">The index of the stage pose.</param>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    public CogCompositeShape CreateResidualVectorGraphics(int stagePoseIndex, Double scaleFactor)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateResidualVectorGraphics");
        }
        CogLineSegment exampleLineSeg = new CogLineSegment();
        exampleLineSeg.Color = CogColorConstants.Yellow;
        exampleLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.Arrow;
        return CreateResidualVectorGraphics(stagePoseIndex, scaleFactor, exampleLineSeg);
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals for given pose.
    /// </summary>
    /// <remarks>
    /// The result <see cref="CogHandEyeCalibrationResult.CreateResidualVectorGraphics(int,double)" /> 
    /// uses a line segment consisting of a yellow line beginning at the image data point  
    /// and terminating with an arrow at the computed point in image space.<para />
    /// The pose index must be valid, or an ArgumentOutOfRangeException will be thrown.
    /// </remarks>
    /// <param name="stagePoseIndex">The index of the stage pose.</param>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    /// <param name="exampleLineSeg">Specify the line segment representing each residual.</param>
    public CogCompositeShape CreateResidualVectorGraphics(int stagePoseIndex, Double scaleFactor, CogLineSegment exampleLineSeg)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateResidualVectorGraphics");
        }
        // The pose index is checked against mPoses, not against the correspondences. The lookup
        // into mCorrespondences below therefore assumes it holds at least as many poses as mPoses.
        // An index out of range falls through to the throw at the end of the method.
        if (stagePoseIndex >= 0 && stagePoseIndex < this.mPoses.Length)
        {
            // A scale of zero or less would collapse or invert the vectors, so it is rejected.
            if (scaleFactor <= 0.0)
            {
                throw new ArgumentOutOfRangeException("scaleFactor");
            }
            
            if (exampleLineSeg == null)
            {
                throw new ArgumentNullException("exampleLineSeg");
            }

            CogTransform2DRigid stage2DFromImage2D = this.mPoses[stagePoseIndex];
            
            ICogTransform2D rawTransformA = GetRaw2DFromHome2D(stage2DFromImage2D);            
             
            CogTransform2DLinear transformB;
            // A moving camera uses the stationary plate's fixed home transform. Otherwise the
            // plate moves with the stage, so the home-from-plate transform is built from this
            // pose's stage transform composed with the stage-from-plate transform.
            if (MovingCamera)
            {                
                CogTransform2DLinear home2DFromStationaryPlate2D = GetHome2DFromStationaryPlate2D();
                transformB = home2DFromStationaryPlate2D;
            }
            else
            {
                CogTransform2DLinear stage2DFromMovingPlate2D = GetStage2DFromMovingPlate2D();
                CogTransform2DLinear home2DFromStage2D = global::Module1.asd(ConvertUncorrectedHome2DFromStage2DToHome2DFromStage2D(stage2DFromImage2D));
                CogTransform2DLinear home2DFromMovingPlate2D = home2DFromStage2D.Compose(stage2DFromMovingPlate2D);
                transformB = home2DFromMovingPlate2D;
            }

            CogCompositeShape residualVectors = new CogCompositeShape();

            residualVectors.CompositionMode = CogCompositeShapeCompositionModeConstants.Off;
            residualVectors.Color = exampleLineSeg.Color;
            // The ID puts the pose index in the hundreds and the camera index in the units, offset
            // by 101. For example, camera 2 at pose 3 gives 2 + 300 + 101 = 403. This keeps IDs
            // distinct only while the camera index stays below 100.
            residualVectors.ID = mCameraIndex + 100 * stagePoseIndex + 101;
            residualVectors.SelectedSpaceName = "#";

            CogGraphicChildren shapes = residualVectors.Shapes;

            CogFeatureCrspsMCameras c = ((CogSerializableCollectionBase<CogFeatureCrspsMCameras>)this.mCorrespondences)[stagePoseIndex];
            CogFeatureCrsps crsps = ((CogSerializableCollectionBase<CogFeatureCrsps>)c)[mCameraIndex];
            double[,] imagePoints = crsps.GetImagePoints();
            double[,] physicalPoints = crsps.GetPhysicalPoints();
            // Physical points are first mapped through transformB, the plate-to-home transform,
            // and then through rawTransformA back to image space. The drawn vector runs from the
            // measured image point to this predicted image point.
            double[,] transfBImageData = transformB.MapPoints(physicalPoints);  // transform the positions in physical space               
            double[,] transformedData = rawTransformA.MapPoints(transfBImageData); // transform the result to image space again, the difference (length of the line, is the residual) 
             
            int focusposes = crsps.Count;

            if (0 < focusposes)
            {
                for (int i = 0;  i < focusposes; ++i)
                {                
                    double num3 = imagePoints[i,0];
                     
                    double num5 = imagePoints[i,1];
                    double num2 = transformedData[i,0];
                    
                    double num1 = transformedData[i,1];

                    // Each segment is copied from exampleLineSeg so that it takes the caller's
                    // styling. The example itself is never added to the graphic.
                    CogLineSegment linesegment = new CogLineSegment(exampleLineSeg);
                    
                    linesegment.SetStartEnd(num3, num5, num2, num1);
                    // The direction is read from the true start and end points, and then only the
                    // length is scaled. This keeps the vector anchored at the image point and
                    // pointing the same way while it grows by scaleFactor. For example, a
                    // 0.2-pixel residual with scaleFactor 50 is drawn 10 pixels long.
                    double num6 = linesegment.Rotation;
                    double num7 = linesegment.Length;
                    
                    num7 *= scaleFactor;
                    linesegment.SetStartLengthRotation(num3, num5, num7, num6);
                    // The composite is placed in "#" while each child segment is placed in "$".
                    // These space names are kept exactly as used here.
                    linesegment.SelectedSpaceName = "$";
                    shapes.Add(linesegment);
                }
            }

            return residualVectors;
        }
        throw new System.ArgumentOutOfRangeException("stagePoseIndex");
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals for given pose
    /// of the affine fit of the correspondences.
    /// </summary>
    /// <remarks>
    /// The pose index must be valid, or an ArgumentOutOfRangeException will be thrown.
    /// </remarks>
    /// <param name="stagePoseIndex">The index of the stage pose.</param>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    public CogCompositeShape CreateLensDistortionVectorGraphics(int stagePoseIndex, Double scaleFactor)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateLensDistortionVectorGraphics");
        }
        CogLineSegment exampleLineSeg = new CogLineSegment();
        exampleLineSeg.Color = CogColorConstants.Yellow;
        exampleLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.None;
        return CreateLensDistortionVectorGraphics(stagePoseIndex, scaleFactor, exampleLineSeg);
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals for given pose
    /// of the affine fit of the correspondences.
    /// </summary>
    /// <remarks>
    /// The pose index must be valid, or an ArgumentOutOfRangeException will be thrown.
    /// </remarks>
    /// <param name="stagePoseIndex">The index of the stage pose.</param>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    /// <param name="exampleLineSeg">Specify the line segment representing each residual.</param>
    public CogCompositeShape CreateLensDistortionVectorGraphics(int stagePoseIndex, Double scaleFactor, CogLineSegment exampleLineSeg)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateLensDistortionVectorGraphics");
        }
        // The index is bounded by mPoses, so the correspondences are assumed to hold an entry for
        // every pose.
        if (stagePoseIndex >= 0 && stagePoseIndex < this.mPoses.Length)
        {
            if (scaleFactor <= 0.0)
            {
                throw new ArgumentOutOfRangeException("scaleFactor");
            }
            
            if (exampleLineSeg == null)
            {
                throw new ArgumentNullException("exampleLineSeg");
            }

            CogFeatureCrspsMCameras c = ((CogSerializableCollectionBase<CogFeatureCrspsMCameras>)this.mCorrespondences)[stagePoseIndex];
            CogFeatureCrsps crsps = ((CogSerializableCollectionBase<CogFeatureCrsps>)c)[mCameraIndex];

            // A linear (affine) fit of image points from physical points is made for this one
            // camera and pose. The distance from each measured point to its affine prediction is
            // then drawn. The RMS error from the fit is not used.
            CogNPointToNPoint computeLensDist = new CogNPointToNPoint();
            computeLensDist.ComputationMode = CogCalibFixComputationModeConstants.Linear;
            int num = crsps.Count;
            for (int i = 0; i < num; ++i)
            {
                CogFeatureCrsp crsp = ((CogSerializableCollectionBase<CogFeatureCrsp>)crsps)[i];
                double num3 = crsp.ImageY;
                double num5 = crsp.ImageX;
                double yPhysical = crsp.PhysicalY;
                double xPhysical = crsp.PhysicalX;
                // AddPointPair takes the image point first, so the fitted transform maps physical
                // coordinates to image coordinates. The swapped read order of Y and X above does
                // not change the pairing.
                computeLensDist.AddPointPair(num5, num3, xPhysical, yPhysical);
            }

            double affine2DRMSError = 0.0;
            CogTransform2DLinear cogTransform2DLin = (CogTransform2DLinear) computeLensDist.ComputeGroupAFromGroupBTransform(out affine2DRMSError);
            // If the fit yields no transform, the method throws rather than draw vectors from a
            // null mapping.
            if (cogTransform2DLin == null)
            {
                throw new InvalidOperationException();
            }
            double[,] physicalPoints = crsps.GetPhysicalPoints();
            // The mapped rows follow the same order as crsps, so row i pairs with correspondence i
            // in the loop below.
            double[,] transAffineResultData = cogTransform2DLin.MapPoints(physicalPoints);  // transform the positions in physical space               
             
            CogCompositeShape lensDistortionVectors = new CogCompositeShape();

            lensDistortionVectors.CompositionMode = CogCompositeShapeCompositionModeConstants.Off;
            lensDistortionVectors.Color = exampleLineSeg.Color;
            // Uses the same ID scheme as the residual graphic, so the residual and lens-distortion
            // graphics for one camera and pose share an ID. For example, camera 0 at pose 1 gives
            // 0 + 100 + 101 = 201 in both.
            lensDistortionVectors.ID = mCameraIndex + 100 * stagePoseIndex + 101;
            lensDistortionVectors.SelectedSpaceName = "#";

            CogGraphicChildren shapes = lensDistortionVectors.Shapes;
             
            if (0 < num)
            {
                for (int i = 0;  i < num; ++i)
                {                
                    CogFeatureCrsp crsp = ((CogSerializableCollectionBase<CogFeatureCrsp>)crsps)[i];
                    double numFit = crsp.ImageX;
                     
                    double num3 = crsp.ImageY;                    
             
                    double num2 = transAffineResultData[i,0];
                    
                    double num1 = transAffineResultData[i,1];

                    CogLineSegment linesegment = new CogLineSegment(exampleLineSeg);
                    
                    linesegment.SetStartEnd(numFit, num3, num2, num1);
                    double num6 = linesegment.Rotation;
                    double num7 = linesegment.Length;
                    
                    num7 *= scaleFactor;
                    linesegment.SetStartLengthRotation(numFit, num3, num7, num6);
                    linesegment.SelectedSpaceName = "$";
                    shapes.Add(linesegment);
                }
            }

            return lensDistortionVectors;
        }
        throw new System.ArgumentOutOfRangeException("stagePoseIndex");
    }

    #region "Internal Only"

    /// <summary>
    /// GetNORBELOR is a routine only called from the VisionPro DLL. It is
    /// declared to be internal so that it is not available to
    /// the external customers.
    /// This function is used by VisionPro to get the C V L pointer from the VisionPro program.
    /// </summary>
    /// <returns>returns a C V L pointer of the CogHandEyeCalibrationResult</returns>
    unsafe internal global::ccMultiViewPlanarCalibResult* GetNORBELOR()
    {
        // After disposal the native pointer is already null or freed, so it is never handed out.
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("GetNORBELOR");
        }
        return this.mNorbelorResult;
    }
    #endregion

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    /// <param name="disposing">True when called from Dispose().</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Free();
        }
    }

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    public sealed override void Dispose()
    {
        Dispose(true);
        // The finalizer is suppressed because Free has already released the native memory.
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Contains the results of an ICogHandEyeCamera.CalibrateSimultaneous() operation for a remote camera.  
/// This object should not be directly constructed. The only correct way to obtain a 
/// CogHandEyeCalibrationRemoteCameraResult object is via a call to 
/// <see cref="CogHandEyeCamera.CalibrateSimultaneous"/>.
/// </summary>
[Serializable()]
public partial class CogHandEyeCalibrationRemoteCameraResult : CogSerializableObjectBase,ICogHandEyeCalibrationResult,IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;
    [NonSerialized]
    private unsafe global::ccMultiViewPlanarCalibRemoteCameraResult* mNorbelorResult;
    private CogFeatureCrsps mCorrespondences;
    private int mCameraIndex;

    internal unsafe CogHandEyeCalibrationRemoteCameraResult(global::ccMultiViewPlanarCalibRemoteCameraResult* norbelorResult, CogFeatureCrsps correspondences, Int32 cameraIndex)
    {
        // The camera index is set before validation, so it is assigned even when the constructor
        // then throws.
        this.mCameraIndex = cameraIndex;

        if (norbelorResult == null)
        {
            throw new ArgumentNullException("norbelorResult");
        }

        if (!global::Module1.bhv(norbelorResult))
        {
            throw new ArgumentException("norbelorResult.isComputed() is false");
        }


        if (correspondences == null)
        {
            throw new ArgumentNullException("correspondences");
        }

        this.mNorbelorResult = norbelorResult;        
        
        this.mCorrespondences = correspondences;
    }

    /// <summary>
    /// Initializes a new instance of a CogHandEyeCalibrationRemoteCameraResult object.
    /// </summary>
    unsafe private CogHandEyeCalibrationRemoteCameraResult()
    {
        global::ccMultiViewPlanarCalibRemoteCameraResult* local0;
        // The remote-camera native result uses a 160-byte block. New and delete must agree on this
        // size.
        local0 = (global::ccMultiViewPlanarCalibRemoteCameraResult*)global::Module1.@new(160UL);
        try {
            this.mNorbelorResult = (local0 != null?global::Module1.asx(local0):null);
        }
        catch (System.Exception) {
            global::Module1.delete(local0, 160UL);
            throw;
        }
    }

    /// <summary>
    /// Initializes a CogHandEyeCalibrationRemoteCameraResult object using serialization
    /// </summary>
    /// <param name="Info">SerializationInfo object</param>
    /// <param name="Ctxt">StreamingContext object</param>
    unsafe protected CogHandEyeCalibrationRemoteCameraResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
    {
        this.mCorrespondences = null;
        this.mCameraIndex = 0;
        
        global::ccMultiViewPlanarCalibRemoteCameraResult* local0;
        local0 = (global::ccMultiViewPlanarCalibRemoteCameraResult*)global::Module1.@new(160UL);
        
        try {
            local0 = (local0 != null?global::Module1.asx(local0):null);
        }
        catch (System.Exception) {
            global::Module1.delete(local0, 160UL);
            throw;
        }
        this.mNorbelorResult = local0;
        if (mNorbelorResult == null)
        {
            throw new OutOfMemoryException();
        }

        global::Module1.atz("mNorbelorResult",this.mNorbelorResult,Info,Ctxt);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Initializes a new instance of a CogHandEyeCalibrationRemoteCameraResult object that 
    /// is a copy of the input.  Copy constructors perform a "deep copy" of 
    /// the input object.
    /// </summary>
    /// <param name="Other">The input object, which will be copied.</param>
    unsafe public CogHandEyeCalibrationRemoteCameraResult(CogHandEyeCalibrationRemoteCameraResult Other)
    {
        global::ccMultiViewPlanarCalibRemoteCameraResult* result0;

        CogFeatureCrsps srcPtr0;
        
        if (Other == null)
        {
            throw new ArgumentNullException("Other");
        }

        if (Other.mNorbelorResult != null)
        {
            global::ccMultiViewPlanarCalibRemoteCameraResult* local0;
            local0 = (global::ccMultiViewPlanarCalibRemoteCameraResult*)global::Module1.@new(160UL);
            try {
                result0 = (local0 != null?global::Module1.asx(local0,Other.mNorbelorResult):null);
            }
            catch (System.Exception) {
                global::Module1.delete(local0, 160UL);
                throw;
            }
            
            this.mNorbelorResult = result0;
        }

        srcPtr0 = Other.mCorrespondences;
        if (srcPtr0 != null)
        {
            this.mCorrespondences = new CogFeatureCrsps(srcPtr0);
        }

        this.mCameraIndex = Other.mCameraIndex;
    }

    /// <summary>
    /// This class defines no Free. Destroy calls a Free defined in another part of the partial
    /// class.
    /// </summary>
    private void Destroy()
    {
        Free();
    }

    /// <summary>
    /// Serializes the object
    /// </summary>
    /// <param name="Info">SerializationInfo object</param>
    /// <param name="Ctxt">StreamingContext object</param>
    unsafe protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
    {
        if (this.mIsDisposed)
        {
                throw (new ObjectDisposedException("GetObjectData"));
        }
        base.GetObjectData(Info, Ctxt);
        global::Module1.aua("mNorbelorResult",this.mNorbelorResult,Info,Ctxt);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the offset from the Raw 2D coordinates to the Home 2D coordinates associated with one acquired image.
    /// </summary>
    /// <param name="uncorrectedHome2DFromStage2D">The supplied 2D transform from the hand stage at the time of the origin trigger.</param>
    /// <returns>The merged transform from the Raw 2D to Home 2D coordinates for the specified hand stage position.</returns>
    public virtual Cognex.VisionPro.ICogTransform2D GetRaw2DFromHome2D(Cognex.VisionPro.CogTransform2DRigid uncorrectedHome2DFromStage2D)
    {                
        // The stage transform is ignored, because the remote camera's raw-from-home mapping does
        // not depend on the hand pose.
        return GetRaw2DFromHome2D();
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals.
    /// </summary>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    public CogCompositeShape CreateResidualVectorGraphics(Double scaleFactor)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateResidualVectorGraphics");
        }
        CogLineSegment exampleLineSeg = new CogLineSegment();
        exampleLineSeg.Color = CogColorConstants.Yellow;
        exampleLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.Arrow;
        return CreateResidualVectorGraphics(scaleFactor, exampleLineSeg);
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals.
    /// </summary>
    /// <remarks>
    /// The result <see cref="CogHandEyeCalibrationRemoteCameraResult.CreateResidualVectorGraphics(double)" /> 
    /// uses a line segment consisting of a yellow line beginning at the image data point  
    /// and terminating with an arrow at the computed point in image space.<para />
    /// </remarks>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    /// <param name="exampleLineSeg">Specify the line segment representing each residual.</param>
    public CogCompositeShape CreateResidualVectorGraphics(Double scaleFactor, CogLineSegment exampleLineSeg)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateResidualVectorGraphics");
        }
        if (scaleFactor <= 0.0)
        {
            throw new ArgumentOutOfRangeException("scaleFactor");
        }
        
        if (exampleLineSeg == null)
        {
            throw new ArgumentNullException("exampleLineSeg");
        }

        ICogTransform2D rawTransformA = GetRaw2DFromHome2D();
        double num;
        double num2;
        CogCompositeShape residualVectors = new CogCompositeShape();

        residualVectors.CompositionMode = CogCompositeShapeCompositionModeConstants.Off;
        residualVectors.Color = exampleLineSeg.Color;
        // The remote-camera ID is only the camera index plus one, so camera 0 gives 1. It carries
        // no pose part, because the correspondences here are not grouped by pose.
        residualVectors.ID = mCameraIndex + 1;
        residualVectors.SelectedSpaceName = "#";

        CogGraphicChildren shapes = residualVectors.Shapes;

        CogFeatureCrsps crsps = (this.mCorrespondences);

        int focusposes = crsps.Count;
        if (0 < focusposes)
        {
            for(int i = 0; i < focusposes; ++i)
            {
                double returnfirst = crsps[i].ImageX;                 
                double paramxi3 = crsps[i].ImageY;
                // Each physical point is mapped straight to image space. The remote camera has no
                // plate transform to apply first.
                rawTransformA.MapPoint(crsps[i].PhysicalX, crsps[i].PhysicalY, out num, out num2);
                
                CogLineSegment linesegment = new CogLineSegment(exampleLineSeg);                    
                linesegment.SetStartEnd(returnfirst, paramxi3, num, num2);
                double num3 = linesegment.Rotation;
                double num4 = linesegment.Length;
                
                num4 *= scaleFactor;
                linesegment.SetStartLengthRotation(returnfirst, paramxi3, num4, num3);
                linesegment.SelectedSpaceName = "$";
                shapes.Add(linesegment);
            }
        }

        return residualVectors;
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals
    /// of the affine fit of the correspondences.
    /// </summary>        
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    public CogCompositeShape CreateLensDistortionVectorGraphics(Double scaleFactor)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateLensDistortionVectorGraphics");
        }
        CogLineSegment exampleLineSeg = new CogLineSegment();
        exampleLineSeg.Color = CogColorConstants.Yellow;
        exampleLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.None;
        return CreateLensDistortionVectorGraphics(scaleFactor, exampleLineSeg);
    }

    /// <summary>
    /// Creates a graphic with vectors indicating the 2-dimensional residuals
    /// of the affine fit of the correspondences.
    /// </summary>
    /// <param name="scaleFactor">A scaling factor that can be applied to the size and shape of the residuals
    /// because the residuals may be very small and relatively unreadable.</param>
    /// <param name="exampleLineSeg">Specify the line segment representing each residual.</param>
    public CogCompositeShape CreateLensDistortionVectorGraphics(Double scaleFactor, CogLineSegment exampleLineSeg)
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("CreateLensDistortionVectorGraphics");
        }
        if (scaleFactor <= 0.0)
        {
            throw new ArgumentOutOfRangeException("scaleFactor");
        }
        
        if (exampleLineSeg == null)
        {
            throw new ArgumentNullException("exampleLineSeg");
        }

        CogFeatureCrsps crsps = mCorrespondences;

        CogNPointToNPoint computeLensDist = new CogNPointToNPoint();
        computeLensDist.ComputationMode = CogCalibFixComputationModeConstants.Linear;
        // An empty correspondence set adds no pairs, so the fit is expected to fail and throw
        // below.
        int num = crsps.Count;
        for (int i = 0; i < num; ++i)
        {
            CogFeatureCrsp crsp = ((CogSerializableCollectionBase<CogFeatureCrsp>)crsps)[i];
            double imageY = crsp.ImageY;
            double imageX = crsp.ImageX;
            double physicalY = crsp.PhysicalY;
            double physicalX = crsp.PhysicalX;
            computeLensDist.AddPointPair(imageX, imageY, physicalX, physicalY);
        }

        double affine2DRMSError = 0.0;
        CogTransform2DLinear cogTransform2DLin = (CogTransform2DLinear) computeLensDist.ComputeGroupAFromGroupBTransform(out affine2DRMSError);
        if (cogTransform2DLin == null)
        {
            throw new InvalidOperationException();
        }
        CogCompositeShape lensDistortionVectors = new CogCompositeShape();

        lensDistortionVectors.CompositionMode = CogCompositeShapeCompositionModeConstants.Off;
        lensDistortionVectors.Color = exampleLineSeg.Color;
        lensDistortionVectors.ID = mCameraIndex + 1;
        lensDistortionVectors.SelectedSpaceName = "#";

        CogGraphicChildren shapes = lensDistortionVectors.Shapes;

        if (0 < num)
        {
            for (int i = 0;  i < num; ++i)
            {                
                CogFeatureCrsp crsp = ((CogSerializableCollectionBase<CogFeatureCrsp>)crsps)[i];
                double numFit = crsp.ImageX;                    
                double num3 = crsp.ImageY;                                      
                double xPhysical = crsp.PhysicalX;
                double yPhysical = crsp.PhysicalY;
                double numAffIX;
                double numAffIY;
                cogTransform2DLin.MapPoint(xPhysical, yPhysical, out numAffIX, out numAffIY);

                CogLineSegment linesegment = new CogLineSegment(exampleLineSeg);
                
                linesegment.SetStartEnd(numFit, num3, numAffIX, numAffIY);
                double num6 = linesegment.Rotation;
                double num7 = linesegment.Length;
                
                num7 *= scaleFactor;
                linesegment.SetStartLengthRotation(numFit, num3, num7, num6);
                linesegment.SelectedSpaceName = "$";
                shapes.Add(linesegment);
            }
        }

        return lensDistortionVectors;
    }

    #region "Internal Only"

    /// <summary>
    /// GetNORBELOR is a routine only called from the VisionPro DLL. It is
    /// declared to be internal so that it is not available to
    /// the external customers.
    /// This function is used by VisionPro to get the C V L pointer from the VisionPro program.
    /// </summary>
    /// <returns>returns a C V L pointer of the CogHandEyeCalibrationRemoteCameraResult</returns>
    unsafe internal global::ccMultiViewPlanarCalibRemoteCameraResult* GetNORBELOR()
    {
        if (mIsDisposed)
        {
           throw new ObjectDisposedException("GetNORBELOR");
        }
        return this.mNorbelorResult;
    }
    #endregion

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    /// <param name="disposing">True when called from Dispose().</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Free();
        }
    }

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Contains the remote camera fits of a CogHandEyeCalibrationResult object.
/// </summary>
[Serializable()]
[System.Reflection.DefaultMember("Item")]
public class CogHandEyeCalibrationRemoteCameraResults : CogSerializableCollectionBase<CogHandEyeCalibrationRemoteCameraResult>,IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    #region "Internal Only"
    /// <summary>
    /// Constructs a Results object from the specified native remote camera results.
    /// 
    /// This routine is only called from the VisionPro DLL. It is declared to be internal so that it is not available to
    /// the external customers.
    /// </summary>
    /// <param name="norbelorResults">The native remote camera results.</param>
    /// <param name="remoteCameraCrsps">The correspondences of each remote camera.</param>
    unsafe internal CogHandEyeCalibrationRemoteCameraResults(std.ep* norbelorResults, CogFeatureCrspsMCameras remoteCameraCrsps)
    {
        if (remoteCameraCrsps == null)
        {
                throw new ArgumentNullException();
        }

        // Results are wrapped in native order, and the i-th result is paired with the i-th remote
        // camera's correspondences. The correspondences must therefore cover every native result.
        int num = (int)global::Module1.bix(norbelorResults);
        if (0 < num)
        {
            ulong num2 = 0;
            int i = 0;
            do
            {
                global::ccMultiViewPlanarCalibRemoteCameraResult* local0;
                local0 = (global::ccMultiViewPlanarCalibRemoteCameraResult*)global::Module1.@new(160UL);
                
                global::ccMultiViewPlanarCalibRemoteCameraResult* local1;
                try {
                    // Each native result is copied into a newly allocated block, so the wrapper
                    // owns its copy and not the caller's data. If the copy throws, the block is
                    // freed.
                    local1 = (local0 != null?global::Module1.asx(local0,global::Module1.biw(norbelorResults,num2)):null);
                }
                catch (System.Exception) {
                    global::Module1.delete(local0, 160UL);
                    throw;
                }
                CogHandEyeCalibrationRemoteCameraResult value2 = new CogHandEyeCalibrationRemoteCameraResult(local1, ((CogSerializableCollectionBase<CogFeatureCrsps>)remoteCameraCrsps)[i], i);

                Add(value2);
                i = i + 1;
                num2 = num2 + 1;
            }
            while (i < num);
        }

    }

    internal CogHandEyeCalibrationRemoteCameraResults() 
    {
    }

    #endregion
    #region "Serialization"
    /// <summary>
    /// Initializes a CogHandEyeCalibrationRemoteCameraResults object using serialization
    /// </summary>
    /// <param name="Info">SerializationInfo object</param>
    /// <param name="Ctxt">StreamingContext object</param>
    protected CogHandEyeCalibrationRemoteCameraResults(SerializationInfo Info, StreamingContext Ctxt) :
            base(Info, Ctxt)
    {
    }
    #endregion
    /// <summary>
    /// Initializes a new instance of a CogHandEyeCalibrationRemoteCameraResults object that 
    /// is a copy of the input.  Copy constructors perform a "deep copy" of 
    /// the input object.
    /// </summary>
    /// <param name="Other">The input object, which will be copied.</param>
    public CogHandEyeCalibrationRemoteCameraResults(CogHandEyeCalibrationRemoteCameraResults Other)
    {
        if (Other == null)
        {
                throw new ArgumentNullException("Other");
        }

        int num = Other.Count;
        if (0 < num)
        {
            int i = 0;
            do
            {
                // Each element is deep-copied through the result's copy constructor, so the two
                // collections own separate native results.
                CogHandEyeCalibrationRemoteCameraResult value = new CogHandEyeCalibrationRemoteCameraResult(Other[i]);

                Add(value);
                i = i + 1;
            }
            while (i < num);
        }

    }

    private void Destroy()
    {
        Free();
    }

    /// <summary>
    /// Marks the collection as disposed
    /// </summary>
    private void Free()
    {
        // Disposing the collection only sets the flag. The contained results are not disposed
        // here.
        mIsDisposed = true;
    }

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    /// <param name="disposing">True when called from Dispose().</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Free();
        }
    }

    /// <summary>
    /// Releases the resources held by this object.
    /// </summary>
    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

}
