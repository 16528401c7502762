/*
 * Exposes two COM calibration objects to .NET as ComImport classes, along with the int-backed
 * constant sets their callers use: state IDs, computation modes, error and message codes, and
 * adjustment spaces. Every method on both classes is an extern InternalCall with no managed body.
 * The runtime forwards each call to the underlying COM object, and a failing HRESULT comes back as
 * an exception. Both classes follow one flow: provide or read point data, call Calibrate, read the
 * computed transforms back, and persist state through either a CogArchive or a COM IStream. Change
 * notifications reach managed handlers through the ICogChangeEvent source interface, and the
 * ICogChangeEventConfiguration members at the end of each class control their delivery.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Int-backed identifiers for pieces of checkerboard tool state, so any member converts to and
    /// from int with a plain cast and can be compared with an int state ID received from COM.
    /// </summary>
    public enum CogCalibCheckerboardToolStateIDs : int
    {
        /// <summary>
        /// Values ascend through the list but are not evenly spaced: the first five skip some
        /// numbers, and there is a large jump before InputImage. Code that works with these should
        /// use the member names and never compute one ID by adding an offset to another.
        /// </summary>
        cogCalibCheckerboardTool_RunStatus = 16896000,
        cogCalibCheckerboardTool_ToolName = 16896002,
        cogCalibCheckerboardTool_LastRunRecordEnable = 16896004,
        cogCalibCheckerboardTool_LastRunRecordDiagEnable = 16896005,
        cogCalibCheckerboardTool_CurrentRecordEnable = 16896006,
        /// <summary>
        /// InputImage, Calibration, RunParams and OutputImage are consecutive, one apart, which is
        /// the only stretch of this enum where neighbouring members differ by exactly one.
        /// </summary>
        cogCalibCheckerboardTool_InputImage = 17018919,
        cogCalibCheckerboardTool_Calibration = 17018920,
        cogCalibCheckerboardTool_RunParams = 17018921,
        cogCalibCheckerboardTool_OutputImage = 17018922,
    }

    /// <summary>
    /// ComImport with ClassInterfaceType.None means that new on this class creates the COM object
    /// whose CLSID is the Guid below, and no automatic class interface is generated, so members are
    /// reached through the listed interfaces or the extern methods declared here.
    /// ComSourceInterfaces names ICogChangeEvent as the outgoing event interface, which is what
    /// lets the ICogChangeEvent_Event implementation hook managed delegates to COM events.
    /// SuppressUnmanagedCodeSecurity skips the per-call stack walk for unmanaged code permission
    /// under code access security.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A8A2E0EB-AFCC-4CDE-8EA7-777866999723")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=4" +
        "7.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogCalibCheckerboardWarpParamsClass : ICogCalibCheckerboardWarpParams, CogCalibCheckerboardWarpParams, Cognex.VisionPro.Interop.ICogChangeEvent_Event, ICogCalibCheckerboardParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// DispId 17018897 is the same number as OutputImageRootFromCalibratedTransform in
        /// CogCalibCheckerboardWarpParamsStateIDs, so one value identifies this transform for
        /// late-bound calls and in that enum. Keep the two in step if either is edited. The result
        /// is typed as the linear transform class, not the general ICogTransform2D that the other
        /// getters return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17018897)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear GetOutputImageRootFromCalibratedTransform();
        
        /// <summary>
        /// Takes the image the warp applies to, passed [In] as a COM interface pointer, and returns
        /// a general ICogTransform2D. Callers that need linear-only operations must check the
        /// runtime type rather than assume CogTransform2DLinear as in the method above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17018898)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetInputPixelFromOutputPixelTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage);
        
        /// <summary>
        /// SpecialName marks this as an accessor-style method, but C# code calls it directly as a
        /// method with the point index. Each call returns one coordinate, so reading a whole point
        /// this way costs two calls into the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_UncalibratedPointY([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Returns a single double per call. GetRawCalibratedPoint returns X and Y together in one
        /// call when both are needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_RawCalibratedPointX([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_RawCalibratedPointY([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Both coordinates come back through out parameters, so C# requires no initial value for X
        /// or Y, and they are definitely assigned once the call returns without an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        /// <summary>
        /// The transform direction, as the name puts it, is from calibrated to uncalibrated space.
        /// The companion method that follows maps from raw calibrated space instead, so pick the
        /// one whose source space matches the coordinates you hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogStringCollection GetInfoStrings();
        
        /// <summary>
        /// Calibrate and Uncalibrate take no arguments, so they work only from the point data and
        /// parameters already held by this COM object. Any input must be in place before Calibrate
        /// is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Calibrate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Uncalibrate();
        
        /// <summary>
        /// BStr marshaling converts the returned COM BSTR into a managed string, so the caller gets
        /// an ordinary string and handles no BSTR itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The copy is returned typed only as ICogObject, so callers cast it back to this class or
        /// to the interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string may be either a ProgID or a class ID, as the parameter name says. The new
        /// object arrives as a raw IUnknown wrapped in object, and casting it to an interface
        /// performs a QueryInterface that throws InvalidCastException if the object does not
        /// support that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Struct marshaling converts between a managed object and a COM VARIANT, so Tag can hold
        /// any value a VARIANT can carry, such as a number, a string or an interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag both write Tag and take it as a VARIANT. The let_ and set_ prefixes
        /// mirror the COM split between a propput and a propputref setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// The default persist option is cogPersistOptionAll. Callers who omit Options get that behavior.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// By name, PreLoad and PostLoad bracket a load. PostLoad's flag tells the object whether
        /// this instance was created during that load or already existed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged has both a getter and a setter, so a caller can reset it, for example to
        /// false after storing the object, and later test whether anything changed since then.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.In()] bool pVal);
        
        /// <summary>
        /// Writes the COM class ID into pClassID through an out parameter. This public method is
        /// what calls bind to when made on a class-typed reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads state from a COM IStream. Together with Save and GetSizeMax, it forms the standard
        /// IPersistStream path, an alternative to the CogArchive-based Persist above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int. By the IPersistStream contract, a nonzero
        /// value clears the dirty state once the write succeeds, and zero leaves it unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);
        
        /// <summary>
        /// By the IPersistStream contract, this reports the largest number of bytes Save may write,
        /// so a caller can size a buffer or stream before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit implementation: C# reaches it only through an IPersist-typed reference.
        /// IPersist and IPersistStream each declare GetClassID as a separate slot, so both need an
        /// implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are named as a pair. Match every suspend
        /// with a resume, including on exception paths, for example by resuming in a finally block,
        /// so change events are not left held back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns an int rather than a bool, so test it against zero instead of comparing it with
        /// one or converting it with an assumed 0/1 meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Values ascend from WarpMaxErrorInPixels and skip one number between WarpRotation and
    /// UndistortedCalibrationImage, so the IDs cannot be produced by counting from the first
    /// member.
    /// </summary>
    public enum CogCalibCheckerboardWarpParamsStateIDs : int
    {
        cogCalibCheckerboardWarpParams_WarpMaxErrorInPixels = 17018889,
        cogCalibCheckerboardWarpParams_WarpDestinationRectangle = 17018890,
        cogCalibCheckerboardWarpParams_WarpScaling = 17018891,
        cogCalibCheckerboardWarpParams_WarpRotation = 17018892,
        cogCalibCheckerboardWarpParams_UndistortedCalibrationImage = 17018894,
        cogCalibCheckerboardWarpParams_UndistortedCalibrationImageMask = 17018895,
        cogCalibCheckerboardWarpParams_OutputImageMask = 17018896,
        cogCalibCheckerboardWarpParams_OutputImageRootFromCalibratedTransform = 17018897,
    }
    
    /// <summary>
    /// Members start at 1, so default(CogCalibFixComputationModeConstants), an unassigned field of
    /// this type, or a cast from 0 gives a value that matches no named mode. Always assign a mode
    /// explicitly; Enum.IsDefined returns false for such a value.
    /// </summary>
    public enum CogCalibFixComputationModeConstants : int
    {
        cogCalibFixComputationModeLinear = 1,
        cogCalibFixComputationModePerspectiveAndRadialWarp = 2,
        cogCalibFixComputationModeLinescanWarp = 3,
        cogCalibFixComputationModeLinescan2DWarp = 4,
    }
    
    /// <summary>
    /// Nine consecutive values, one apart, from NPointTooFew up to CheckerboardMathUnstable. With
    /// the int backing, an int code can be cast to this enum, and Enum.IsDefined reports whether it
    /// is one of these nine.
    /// </summary>
    public enum CogCalibFixErrConstants : int
    {
        e_CogCalibFix_NPointTooFew = -2147205120,
        e_CogCalibFix_NPointUnstable = -2147205119,
        e_CogCalibFix_NotCalibrated = -2147205118,
        e_CogCalibFix_CannotWarp = -2147205117,
        e_CogCalibFix_BadDestRect = -2147205116,
        e_CogCalibFix_NoCalibrationImage = -2147205115,
        e_CogCalibFix_NoFiducial = -2147205114,
        e_CogCalibFix_TooFewVertices = -2147205113,
        e_CogCalibFix_CheckerboardMathUnstable = -2147205112,
    }
    
    /// <summary>
    /// Values fall in three separate runs of consecutive numbers: six from CalNoOperator to
    /// NotWholePixelShift, eight Info entries from InfoBigRMSError, and ten TipText entries from
    /// TipTextUncalPt. Offsetting from a neighbour across the gaps between runs gives a value that
    /// is not a member.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(16)]
    public enum CogCalibFixMsgConstants : int
    {
        ids_CogCalibFix_CalNoOperator = -2147220992,
        ids_CogCalibFix_FixNoOperator = -2147220991,
        ids_CogCalibFix_NotCalibrated = -2147220990,
        ids_CogCalibFix_InvalidArgPerspRadXform_1 = -2147220989,
        ids_CogCalibFix_InvalidArgBadSSNInRect_2 = -2147220988,
        ids_CogCalibFix_NotWholePixelShift = -2147220987,
        ids_CogCalibFix_InfoBigRMSError = -2147220976,
        ids_CogCalibFix_InfoSmallRMSError = -2147220975,
        ids_CogCalibFix_InfoBigFixtureScale = -2147220974,
        ids_CogCalibFix_InfoSmallFixtureScale = -2147220973,
        ids_CogCalibFix_InfoCheckerBigRMSErrorNonlin = -2147220972,
        ids_CogCalibFix_InfoCheckerBigRMSErrorLin = -2147220971,
        ids_CogCalibFix_InfoCheckerSmallRMSErrorNonlin = -2147220970,
        ids_CogCalibFix_InfoCheckerSmallRMSErrorLin = -2147220969,
        ids_CogCalibFix_TipTextUncalPt = -2147220960,
        ids_CogCalibFix_TipTextRawCalPt = -2147220959,
        ids_CogCalibFix_TipTextUnfixPt = -2147220958,
        ids_CogCalibFix_TipTextRawFixPt = -2147220957,
        ids_CogCalibFix_TipTextUncalSpace = -2147220956,
        ids_CogCalibFix_TipTextRawCalSpace = -2147220955,
        ids_CogCalibFix_TipTextCalSpace = -2147220954,
        ids_CogCalibFix_TipTextUnfixSpace = -2147220953,
        ids_CogCalibFix_TipTextRawFixSpace = -2147220952,
        ids_CogCalibFix_TipTextFixSpace = -2147220951,
    }
    
    /// <summary>
    /// RawCalibrated is 0, so it is what default(CogCalibNPointAdjustmentSpaceConstants) and any
    /// unassigned field of this type hold. Uncalibrated is used only when code sets it explicitly.
    /// </summary>
    public enum CogCalibNPointAdjustmentSpaceConstants : int
    {
        cogCalibNPointAdjustmentSpaceRawCalibrated = 0,
        cogCalibNPointAdjustmentSpaceUncalibrated = 1,
    }
    
    /// <summary>
    /// Wrapped in the same way as the checkerboard warp class, with its own CLSID. Unlike that
    /// class, it declares setters and point-pair editing, so managed code builds up its point data
    /// before calling Calibrate.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(2)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=4" +
        "7.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.Guid("95E5DF15-CA6A-11D5-BD41-00104B1CAA62")]
    public class CogCalibNPointToNPointClass : ICogCalibNPointToNPoint, CogCalibNPointToNPoint, Cognex.VisionPro.Interop.ICogChangeEvent_Event, ICogCalibNPointToNPointParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// The getter and setter share one DispId, as the get and put accessors of a COM property
        /// do. A late-bound caller reaches both through the same ID and chooses between them by
        /// invoke kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937028)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_UncalibratedPointY([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Changes only the Y coordinate of the entry at Index and leaves its X unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937028)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_UncalibratedPointY([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double pVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937025)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_RawCalibratedPointX([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937025)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_RawCalibratedPointX([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double pVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937026)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_RawCalibratedPointY([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937026)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_RawCalibratedPointY([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double pVal);
        
        /// <summary>
        /// Writes both coordinates of the uncalibrated point at Index in one call, where
        /// set_UncalibratedPointY touches only Y.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937041)]
        public virtual extern void SetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937042)]
        public virtual extern void SetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937043)]
        public virtual extern void GetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937044)]
        public virtual extern void GetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        /// <summary>
        /// All four coordinates go in one call, so an uncalibrated point and its raw calibrated
        /// partner are always added together. The per-coordinate and per-point setters only edit
        /// entries already present, addressed by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937045)]
        public virtual extern void AddPointPair([System.Runtime.InteropServices.In()] double UncalibratedX, [System.Runtime.InteropServices.In()] double UncalibratedY, [System.Runtime.InteropServices.In()] double RawCalibratedX, [System.Runtime.InteropServices.In()] double RawCalibratedY);
        
        /// <summary>
        /// Removes a pair by index. After a deletion, the indices of later pairs may shift, so
        /// indices saved before the call should be looked up again rather than reused.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937046)]
        public virtual extern void DeletePointPair([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937037)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937038)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937097)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogStringCollection GetInfoStrings();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937047)]
        public virtual extern void Calibrate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937048)]
        public virtual extern void Uncalibrate();
        
        /// <summary>
        /// Takes the input image and a separate CogCalibNPointToNPointRunParams object, and returns
        /// the result as an ICogImage interface pointer. Because the run parameters are passed per
        /// call, one calibrated object can be run with different parameter sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16937050)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogCalibNPointToNPointRunParams RunParams);
        
        /// <summary>
        /// These explicit implementations duplicate the public methods above for calls made through
        /// an ICogCalibNPointToNPointParams reference. C# picks one or the other by the static type
        /// of the reference, and since both are extern, each is dispatched to the COM object
        /// through its own interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.SetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.SetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.GetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.GetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.AddPointPair([System.Runtime.InteropServices.In()] double UncalibratedX, [System.Runtime.InteropServices.In()] double UncalibratedY, [System.Runtime.InteropServices.In()] double RawCalibratedX, [System.Runtime.InteropServices.In()] double RawCalibratedY);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.DeletePointPair([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogTransform2D ICogCalibNPointToNPointParams.GetComputedUncalibratedFromCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogTransform2D ICogCalibNPointToNPointParams.GetComputedUncalibratedFromRawCalibratedTransform();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern CogStringCollection ICogCalibNPointToNPointParams.GetInfoStrings();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.Calibrate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogCalibNPointToNPointParams.Uncalibrate();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// As in the checkerboard class, omitting Options persists with cogPersistOptionAll.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.In()] bool pVal);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads from the stream's current seek position. A stream just written by Save must be
        /// rewound, for example with Seek to offset 0 from the start, before it is handed to Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// By the IStream contract, writing starts at the stream's current seek position and leaves
        /// the pointer just past the written data. That is why a reload from the same stream needs
        /// a rewind first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);
        
        /// <summary>
        /// The reported size is an upper bound, so the bytes Save actually writes can be fewer.
        /// Read the stream's position after saving to learn the exact length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit implementation: as in the checkerboard class, it is reachable only through an
        /// IPersist-typed reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns an int, not a bool, so test it against zero before deciding whether to call
        /// ResumeAndFireEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
