/*
 * Defines the managed face of a COM pattern-inspection component: several int-based enums for
 * flags, modes, error codes and state IDs, and a class whose members are all extern calls that the
 * runtime routes to the underlying COM object. A caller trains a pattern, either directly or by
 * feeding images with poses to statistical training and then ending it. It then reads the trained
 * images back, and passes an input image, a pose and run parameters to Execute to get a result.
 * The bit-valued enums are OR-combined masks. The class also carries persistence, cloning, tagging
 * and change-event controls.
 */
namespace Cognex.VisionPro.Interop
{

}
namespace Cognex.VisionPro.Interop
{

}

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Each value is a distinct bit, so several can be OR-ed into one mask. For example, TrainImage
    /// | TrainRegion gives 2 | 8 = 10. The values 1 and 128 are not used by any name here.
    /// </summary>
    public enum CogFAs_PatInspectPattern : int
    {
        cogFA_PatInspectPattern_TrainImage = 2,
        cogFA_PatInspectPattern_TrainImageMask = 4,
        cogFA_PatInspectPattern_TrainRegion = 8,
        cogFA_PatInspectPattern_Origin = 16,
        cogFA_PatInspectPattern_SobelCoefficients = 32,
        cogFA_PatInspectPattern_ThresholdCoefficients = 64,
        cogFA_PatInspectPattern_TrainResults = 256,
        cogFA_PatInspectPattern_StatisticalTrainResults = 512,
        cogFA_PatInspectPattern_ThresholdResults = 1024,
        cogFA_PatInspectPattern_Interpolation = 2048,
        cogFA_PatInspectPattern_StatisticalTrainingEnded = 4096,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Has only one flag, bit value 2, so a mask of this type is either 0 or 2 unless unnamed bits
    /// are set.
    /// </summary>
    public enum CogFAs_PatInspectRunParams : int
    {
        cogFA_PatInspectRunParams_Tails = 2,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Bit mask of what to record from the current state. The listed order is not numeric:
    /// TrainRegion (128) comes before TrainImageMask (64), so go by the values, not the positions.
    /// All = -1 sets every bit of the int, unnamed ones included, and None = 0 sets none.
    /// </summary>
    public enum CogPatInspectCurrentRecordConstants : int
    {
        cogPatInspectCurrentRecordNone = 0,
        cogPatInspectCurrentRecordInputImage = 1,
        cogPatInspectCurrentRecordPose = 2,
        cogPatInspectCurrentRecordRegion = 4,
        cogPatInspectCurrentRecordTrainImage = 16,
        cogPatInspectCurrentRecordPatternOrigin = 32,
        cogPatInspectCurrentRecordTrainRegion = 128,
        cogPatInspectCurrentRecordTrainImageMask = 64,
        cogPatInspectCurrentRecordTrainedPatternImage = 256,
        cogPatInspectCurrentRecordTrainedThresholdImage = 512,
        cogPatInspectCurrentRecordTrainedPatternRegion = 4096,
        cogPatInspectCurrentRecordTrainedPatternOrigin = 8192,
        cogPatInspectCurrentRecordTrainedPatternImageMask = 16384,
        cogPatInspectCurrentRecordAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Absolute | Brighter | Darker gives 1 | 2 | 4 = 7. All is -1, so it also covers every bit
    /// above those three.
    /// </summary>
    public enum CogPatInspectDifferenceImageConstants : int
    {
        cogPatInspectDifferenceImageNone = 0,
        cogPatInspectDifferenceImageAbsolute = 1,
        cogPatInspectDifferenceImageBrighter = 2,
        cogPatInspectDifferenceImageDarker = 4,
        cogPatInspectDifferenceImageAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// These are negative, consecutive codes. A caller matching a caught error code must compare
    /// against these exact int values.
    /// </summary>
    public enum CogPatInspectErrConstants : int
    {
        e_CogPatInspect_CorrelationScoreNotComputed = ((int)(-2147205120)),
        e_CogPatInspect_NormalizationFailed = ((int)(-2147205119)),
        e_CogPatInspect_ImageTooSmall = ((int)(-2147205118)),
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Not a bit mask: the two values 0 and 1 pick one interpolation method.
    /// </summary>
    public enum CogPatInspectInterpolationModeConstants : int
    {
        cogPatInspectInterpolationModeCompatibility = 0,
        cogPatInspectInterpolationModeBilinear = 1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// As with the other record masks, the order is not numeric. MatchImages | DifferenceImages
    /// gives 2 | 8 = 10, and the raw and graphic variants are separate bits that can be requested
    /// alongside them.
    /// </summary>
    public enum CogPatInspectLastRunRecordConstants : int
    {
        cogPatInspectLastRunRecordNone = 0,
        cogPatInspectLastRunRecordMatchImages = 2,
        cogPatInspectLastRunRecordDifferenceImagesAsGraphic = 4,
        cogPatInspectLastRunRecordDifferenceImagesRawAsGraphic = 32,
        cogPatInspectLastRunRecordDifferenceImages = 8,
        cogPatInspectLastRunRecordDifferenceImagesRaw = 16,
        cogPatInspectLastRunRecordClippedMask = 64,
        cogPatInspectLastRunRecordAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// InputImageByReference (1) and InputImageDeepCopy (4) are distinct bits, so a mask can carry
    /// both. The train-side flags start at 4096 and the trained-pattern flags at 1048576, which
    /// leaves wide unused gaps between the groups.
    /// </summary>
    public enum CogPatInspectLastRunRecordDiagConstants : int
    {
        cogPatInspectLastRunRecordDiagNone = 0,
        cogPatInspectLastRunRecordDiagInputImageByReference = 1,
        cogPatInspectLastRunRecordDiagInputImageDeepCopy = 4,
        cogPatInspectLastRunRecordDiagRegion = 16,
        cogPatInspectLastRunRecordDiagPose = 32,
        cogPatInspectLastRunRecordDiagMask = 64,
        cogPatInspectLastRunRecordDiagTrainImageDeepCopy = 4096,
        cogPatInspectLastRunRecordDiagPatternOrigin = 8192,
        cogPatInspectLastRunRecordDiagTrainRegion = 16384,
        cogPatInspectLastRunRecordDiagTrainImageMask = 32768,
        cogPatInspectLastRunRecordDiagTrainedPatternImage = 65536,
        cogPatInspectLastRunRecordDiagTrainedThresholdImage = 131072,
        cogPatInspectLastRunRecordDiagTrainedPatternOrigin = 1048576,
        cogPatInspectLastRunRecordDiagTrainedPatternRegion = 2097152,
        cogPatInspectLastRunRecordDiagTrainedPatternImageMask = 4194304,
        cogPatInspectLastRunRecordDiagAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// All = -1 includes both the plain match image (1) and the normalized one (2), as well as
    /// every unnamed bit.
    /// </summary>
    public enum CogPatInspectMatchImageConstants : int
    {
        cogPatInspectMatchImageNone = 0,
        cogPatInspectMatchImage = 1,
        cogPatInspectMatchImageNormalized = 2,
        cogPatInspectMatchImageAll = -1,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// FHidden keeps this enum out of type-library browsers. Its three message codes are negative
    /// and consecutive.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CogPatInspectMsgConstants : int
    {
        ids_CogPatInspect_InvalidTrainRegionMode = ((int)(-2147220992)),
        ids_CogPatInspect_InvalidDifferenceImage = ((int)(-2147220991)),
        ids_CogPatInspect_StatisticalTrainClipped = ((int)(-2147220990)),
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The values run 0 to 6 in sequence and are not bits, so OR-ing them gives another member
    /// rather than a combination. For example, HistogramEqualization | MeanAndStdDev = 1 | 2 = 3,
    /// which is MatchTails.
    /// </summary>
    public enum CogPatInspectNormalizationModeConstants : int
    {
        cogPatInspectNormalizationModeIdentity = 0,
        cogPatInspectNormalizationModeHistogramEqualization = 1,
        cogPatInspectNormalizationModeMeanAndStdDev = 2,
        cogPatInspectNormalizationModeMatchTails = 3,
        cogPatInspectNormalizationModeRobustLineFit = 4,
        cogPatInspectNormalizationModeLocalCorrection = 5,
        cogPatInspectNormalizationModeLocalCorrectionEnhanced = 6,
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with this Guid makes "new" create the object through COM under that class ID.
    /// ClassInterfaceType.None exposes no class interface, so COM clients reach members only
    /// through the listed interfaces. ComSourceInterfaces names ICogChangeEvent as the event
    /// source, which is what ICogChangeEvent_Event surfaces as .NET events.
    /// </summary>
    [System.Runtime.InteropServices.Guid("409C1C0D-F185-4E2E-A230-F0F39CC3F369")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0." +
        "0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.ComImport()]
    public class CogPatInspectPatternClass : ICogPatInspectPattern, CogPatInspectPattern, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// The DispId equals cogPatInspectPattern_TrainedPatternImage in
        /// CogPatInspectPatternStateIDs, so one number serves as both the dispatch ID and the state
        /// ID. The image comes back as an interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039402)]
        public virtual extern CogImage8Grey GetTrainedPatternImage();
        /// <summary>
        /// The DispId 17039404 matches cogPatInspectPattern_TrainedPatternImageMask among the state
        /// IDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039404)]
        public virtual extern CogImage8Grey GetTrainedPatternImageMask();
        /// <summary>
        /// The DispId 17039403 matches cogPatInspectPattern_TrainedThresholdImage among the state
        /// IDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039403)]
        public virtual extern CogImage8Grey GetTrainedThresholdImage();
        /// <summary>
        /// Train, Untrain and StatisticalTrain use DispIds 17039415 to 17039417, and
        /// EndStatisticalTraining uses 17039440. None of these coincides with any value in
        /// CogPatInspectPatternStateIDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039415)]
        public virtual extern void Train();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039416)]
        public virtual extern void Untrain();
        /// <summary>
        /// CogPatInspectPatternStateIDs has StatisticalTrainingEnded and CogFAs_PatInspectPattern
        /// has a StatisticalTrainingEnded bit (4096), so whether statistical training has ended is
        /// part of the pattern's observable state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039440)]
        public virtual extern void EndStatisticalTraining();
        /// <summary>
        /// Takes one image and one pose per call. Both are marked In only and are marshalled as COM
        /// interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17039417)]
        public virtual extern void StatisticalTrain([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey StatisticalTrainImage, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Pose);
        /// <summary>
        /// Hidden from type-library browsers by FHidden but still callable from managed code. The
        /// image, pose and run parameters are In-only interface arguments, and the result comes
        /// back as a CogPatInspectResult interface reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17039418)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern CogPatInspectResult Execute([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey InputImage, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Pose, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogPatInspectRunParams RunParams);
        /// <summary>
        /// The native BSTR is marshalled into a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// Returns the copy typed as ICogObject, so the caller casts it to reach the pattern
        /// interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The single string argument may be either a ProgID or a class ID. The created object is
        /// returned as an IUnknown wrapped in a managed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag has a getter and two put forms, let_Tag and set_Tag. Each passes the value as
        /// UnmanagedType.Struct, meaning a COM VARIANT, so any type that marshals to a VARIANT can
        /// be stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern object get_Tag();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// If the caller omits Options, the default given here is passed to the native Persist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In()] CogPersistOptionConstants Options = ((CogPersistOptionConstants)(16777215)));
        /// <summary>
        /// PreLoad and PostLoad take no archive argument. PostLoad only receives a flag saying
        /// whether the object was created during the load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        /// <summary>
        /// Read and write accessors for HasChanged. The setter lets a caller clear the flag after
        /// acting on a change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HasChanged();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.In()] bool pVal);
        /// <summary>
        /// The public GetClassID and the explicit IPersist.GetClassID below are separate members.
        /// IPersist callers reach the explicit one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty is an int used as a boolean, as the IPersistStream signature requires.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);
        /// <summary>
        /// The maximum size comes back through an out _ULARGE_INTEGER struct rather than a return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// The explicit implementation gives the IPersist interface its own slot, separate from the
        /// public method of the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        /// <summary>
        /// SuspendEventDelivery pairs with ResumeAndFireEvent. Both come from
        /// ICogChangeEventConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returns an int rather than a bool, so callers should test it against zero instead of
        /// comparing it to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The IDs run consecutively from 17039390 to 17039404, then jump to 17039407, 17039436 and
    /// 17039439. The three TrainedPattern image IDs match the DispIds of the getter methods above.
    /// </summary>
    public enum CogPatInspectPatternStateIDs : int
    {
        cogPatInspectPattern_TrainImage = 17039390,
        cogPatInspectPattern_TrainRegion = 17039391,
        cogPatInspectPattern_TrainRegionMode = 17039392,
        cogPatInspectPattern_TrainImageMask = 17039393,
        cogPatInspectPattern_TrainImageMaskOffsetX = 17039394,
        cogPatInspectPattern_TrainImageMaskOffsetY = 17039395,
        cogPatInspectPattern_Origin = 17039396,
        cogPatInspectPattern_SobelScale = 17039397,
        cogPatInspectPattern_SobelOffset = 17039398,
        cogPatInspectPattern_ThresholdScale = 17039399,
        cogPatInspectPattern_ThresholdOffset = 17039400,
        cogPatInspectPattern_Trained = 17039401,
        cogPatInspectPattern_TrainedPatternImage = 17039402,
        cogPatInspectPattern_TrainedThresholdImage = 17039403,
        cogPatInspectPattern_TrainedPatternImageMask = 17039404,
        cogPatInspectPattern_TrainedCount = 17039407,
        cogPatInspectPattern_InterpolationMode = 17039436,
        cogPatInspectPattern_StatisticalTrainingEnded = 17039439,
    }
}
