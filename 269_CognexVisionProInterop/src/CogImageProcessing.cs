/*
 * Declares managed wrappers for COM one-image processing operators: an NxM median, a
 * multiply-by-constant, a 3x3 median, a generic operator and an operator-parameters object, plus
 * enums for their settings and state IDs. Each class is ComImport and each method is an
 * InternalCall extern, so no logic runs in C#; the runtime sends every call to the native object
 * behind the instance. Image data goes in through Execute with an input image, a region mode and
 * an optional region, and a new image comes back. Change notifications come from the
 * ICogChangeEvent source interface and can be held back with SuspendEventDelivery and released
 * with ResumeAndFireEvent. State moves through Persist into a CogArchive or through the
 * IPersistStream Load and Save calls on an IStream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.VisionPro.Interop;
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Because the class is ComImport with a Guid, `new` on it creates the native object by that
    /// class ID. ClassInterface((short)0) is ClassInterfaceType.None, so callers go through the
    /// listed interfaces only. TypeLibType((short)2) is TypeLibTypeFlags.FCanCreate.
    /// ComSourceInterfaces names the event interface behind the ICogChangeEvent_Event members.
    /// </summary>
    [Guid("FE86AE78-AED9-4571-95A2-5BC7FF82DAA3"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ComImport, ClassInterface((short)0), TypeLibType((short)2), SuppressUnmanagedCodeSecurity]
    public class CogIPOneImageMedianNxMClass : ICogIPOneImageMedianNxM, CogIPOneImageMedianNxM, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// The same DispId is used for Execute on every class in this file, so late-bound callers
        /// reach it by one number. A C# caller who leaves out RegionMode gets the pixel-aligned
        /// bounding-box-adjust-mask mode. A caller who leaves out Region passes a null reference.
        /// These methods are not PreserveSig, so a failing HRESULT from the native side is thrown
        /// as an exception instead of being returned.
        /// </summary>
        [DispId(16863518), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        /// <summary>
        /// Arguments go column first, then row. If they are swapped, the call reads a different
        /// mask cell without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16863239)]
        public extern virtual bool GetMaskValue([In] int Col, [In] int Row);

        /// <summary>
        /// Uses the same column-then-row order as GetMaskValue. A value written here is read back
        /// by GetMaskValue at the same coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16863240)]
        public extern virtual void SetMaskValue([In] int Col, [In] int Row, [In] bool NewValue);

        /// <summary>
        /// Calls made through an ICogIPOneImageOperator reference bind to this explicit slot, not
        /// the public Execute. Both slots take the same parameters and defaults, and both are
        /// handled natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        /// <summary>
        /// The native BSTR result is converted into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The copy is returned as ICogObject, so the caller has to cast it to the operator
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The string may be either a ProgID or a class ID. The result is marshaled as a raw
        /// IUnknown, so the caller must cast it or query it for the interface they want.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the tag can hold any
        /// value a VARIANT can carry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        /// <summary>
        /// let_Tag and set_Tag follow the COM property-put versus property-put-by-reference pair.
        /// Both take the tag as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when the caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>
        /// Takes no arguments and returns nothing; any failure appears only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// The single bool argument is passed through to the native side without change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>
        /// Read together with set_HasChanged; the flag crosses the boundary as a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        /// <summary>
        /// Implements the IPersistStream copy of GetClassID. The separate IPersist copy further
        /// down fills the same out Guid through its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        /// <summary>
        /// The declared return is void, so only a failing HRESULT shows up, as an exception. A
        /// successful status code does not reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Reads the object's state from the COM stream that is passed in; the stream's position is
        /// set by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL passed as int. Zero leaves the dirty state alone, and any
        /// nonzero value asks for it to be cleared after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// _ULARGE_INTEGER carries a 64-bit unsigned byte count that callers can use to size a
        /// stream before calling Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Calls through an IPersist reference reach this explicit slot instead of the public
        /// GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// Call this before a batch of parameter changes so listeners are not notified after each
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Ends the hold started by SuspendEventDelivery and raises a change event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Returned as int, not bool, so compare it with zero rather than treating it as a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// This class implements only the generic operator interface and events, so it offers Execute
    /// with no persistence, tag or cloning members. It also has no TypeLibType attribute.
    /// </summary>
    [Guid("55363646-C43B-4362-B7E6-B13466BBB161"), SuppressUnmanagedCodeSecurity, ComImport, ClassInterface((short)0), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogIPOneImageOperatorClass : ICogIPOneImageOperator, CogIPOneImageOperator, ICogChangeEvent_Event
    {
        [DispId(16863518), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
    }

    /// <summary>
    /// The member set is the same as the NxM median class except that there is no GetMaskValue or
    /// SetMaskValue. Its constant, overflow mode and output format are identified by
    /// CogIPOneImageMultiplyConstantStateIDs.
    /// </summary>
    [ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface((short)0), TypeLibType((short)2), SuppressUnmanagedCodeSecurity, Guid("50AE11C4-4123-4DF3-982F-590EA7F52140")]
    public class CogIPOneImageMultiplyConstantClass : ICogIPOneImageMultiplyConstant, CogIPOneImageMultiplyConstant, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [DispId(16863518), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Writes the object's state into the given CogArchive. The options value selects what is
        /// included.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// No operator-specific interface is listed here, so ICogIPOneImageOperator comes first. The
    /// public Execute implements it directly, without a separate explicit slot.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ComImport, Guid("94463732-C305-4657-8A3D-39D961F44634"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType((short)2), ClassInterface((short)0)]
    public class CogIPOneImageMedian3x3Class : ICogIPOneImageOperator, CogIPOneImageMedian3x3, ICogChangeEvent_Event, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16863518)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Exposes only event-delivery control and change events. There is no Execute on this class.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, Guid("159CD9E3-D5F3-4DE4-93EC-5E27112A5A64"), ComImport, ClassInterface((short)0), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogIPOneImageOperatorParamsClass : ICogIPOneImageOperatorParams, CogIPOneImageOperatorParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Each position uses its own bit, so positions can be combined with bitwise OR. For example, N
    /// | S = 0x2 | 0x20 = 0x22, and all nine positions together give 0x1FF. The enum has no [Flags]
    /// attribute, so ToString on a combination prints the number rather than the names.
    /// </summary>
    public enum CogIPOneImageMorphologyPositionConstants
    {
        cogIPOneImageMorphologyPositionNE = 0x1,
        cogIPOneImageMorphologyPositionN = 0x2,
        cogIPOneImageMorphologyPositionNW = 0x4,
        cogIPOneImageMorphologyPositionW = 0x8,
        cogIPOneImageMorphologyPositionSW = 0x10,
        cogIPOneImageMorphologyPositionS = 0x20,
        cogIPOneImageMorphologyPositionSE = 0x40,
        cogIPOneImageMorphologyPositionE = 0x80,
        cogIPOneImageMorphologyPositionCenter = 0x100
    }

    /// <summary>
    /// Defined values run from 1 to 7, and zero is not a member. Custom is the last value, 7, after
    /// the six fixed shapes.
    /// </summary>
    public enum CogIPOneImageMorphology3x3ElementTypeConstants
    {
        cogIPOneImageMorphology3x3ElementType3x3Square = 1,
        cogIPOneImageMorphology3x3ElementType3x3Diamond = 2,
        cogIPOneImageMorphology3x3ElementType1x3Line0Deg = 3,
        cogIPOneImageMorphology3x3ElementType1x3Line45Deg = 4,
        cogIPOneImageMorphology3x3ElementType1x3Line90Deg = 5,
        cogIPOneImageMorphology3x3ElementType1x3Line135Deg = 6,
        cogIPOneImageMorphology3x3ElementTypeCustom = 7
    }

    /// <summary>
    /// Values 1 to 4 are single or paired operations. Values 5 to 7 are differences between two
    /// results, as their names list them.
    /// </summary>
    public enum CogIPOneImageMorphologyOperationConstants
    {
        cogIPOneImageMorphologyOperationErode = 1,
        cogIPOneImageMorphologyOperationDilate = 2,
        cogIPOneImageMorphologyOperationOpen = 3,
        cogIPOneImageMorphologyOperationClose = 4,
        cogIPOneImageMorphologyOperationDilateMinusErode = 5,
        cogIPOneImageMorphologyOperationCloseMinusOriginal = 6,
        cogIPOneImageMorphologyOperationOriginalMinusOpen = 7
    }

    /// <summary>
    /// SameAsInputImage gets 0 implicitly and 8Grey is set to 1, so a zero-initialized field means
    /// same as input.
    /// </summary>
    public enum CogIPOneImageMultiplyConstantImageFormatConstants
    {
        cogIPOneImageMultiplyConstantImageFormatSameAsInputImage,
        cogIPOneImageMultiplyConstantImageFormat8Grey = 1
    }

    /// <summary>
    /// With no explicit values, Bounded is 0 and Wrap is 1, so default(T) selects Bounded.
    /// </summary>
    public enum CogIPOneImageMultiplyConstantOverflowModeConstants
    {
        cogIPOneImageMultiplyConstantOverflowModeBounded,
        cogIPOneImageMultiplyConstantOverflowModeWrap
    }

    /// <summary>
    /// Only the first ID is explicit; the rest count up from it. So ConstantValue = 16863994,
    /// OverflowMode = 16863995 and OutputImageFormat = 16863996.
    /// </summary>
    public enum CogIPOneImageMultiplyConstantStateIDs
    {
        cogIPOneImageMultiplyConstant_ConstantValue = 16863994,
        cogIPOneImageMultiplyConstant_OverflowMode,
        cogIPOneImageMultiplyConstant_OutputImageFormat
    }

    /// <summary>
    /// OperatorName follows Enabled implicitly as 16863582. ControlProgID jumps to its own explicit
    /// value instead of continuing the sequence.
    /// </summary>
    public enum CogIPOneImageOperatorStateIDs
    {
        cogIPOneImageOperator_Enabled = 16863581,
        cogIPOneImageOperator_OperatorName,
        cogIPOneImageOperator_ControlProgID = 16863634
    }

    /// <summary>
    /// The first three members repeat the values in CogIPOneImageOperatorStateIDs, so IDs from
    /// either enum compare equal as integers. Counting up from the explicit values gives
    /// KernelWidth 16863235, KernelHeight 16863236, GetMaskValue 16863237, InputImageMask 16863269,
    /// OffsetX 16863270 and OffsetY 16863271. Because the members are not listed in numeric order,
    /// reordering them would change the implicit values.
    /// </summary>
    public enum CogIPOneImageMedianNxMStateIDs
    {
        cogIPOneImageMedianNxM_Enabled = 16863581,
        cogIPOneImageMedianNxM_OperatorName,
        cogIPOneImageMedianNxM_ControlProgID = 16863634,
        cogIPOneImageMedianNxM_KernelWidth = 16863235,
        cogIPOneImageMedianNxM_KernelHeight,
        cogIPOneImageMedianNxM_GetMaskValue,
        cogIPOneImageMedianNxM_InputImageMask = 16863269,
        cogIPOneImageMedianNxM_InputImageMaskOffsetX,
        cogIPOneImageMedianNxM_InputImageMaskOffsetY
    }

}
