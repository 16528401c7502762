/*
 * Declares managed COM bindings for three image operators and the enums their callers pass or
 * read. Each of the three classes is a ComImport coclass whose members are all extern, so
 * constructing one has COM create the object named by its Guid, and every call is marshaled into
 * native code with no managed logic in between. A caller hands Execute an input image, with an
 * optional region mode and region, and gets an ICogImage back. The three StateIDs enums give
 * Enabled, OperatorName and ControlProgID the same values, so those shared entries compare equal
 * across operators. State can be saved through Persist with an archive or through the
 * IPersistStream Load and Save pair, and change notifications come through the ICogChangeEvent
 * source interface.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Security.Permissions;
    
    
    
    /// <summary>
    /// Identifiers for the settings of the NxM grey morphology operator, with an explicit int base.
    /// The first three members have the same values as the matching members of the other two
    /// StateIDs enums. Casting cogIPOneImageGreyMorphologyNxM_Enabled and
    /// cogIPOneImageHighPassFilter_Enabled to int gives 16863581 for both, so a raw integer alone
    /// does not tell which operator it came from.
    /// </summary>
    public enum CogIPOneImageGreyMorphologyNxMStateIDs : int
    {
        
        cogIPOneImageGreyMorphologyNxM_Enabled = 16863581,
        
        cogIPOneImageGreyMorphologyNxM_OperatorName = 16863582,
        
        cogIPOneImageGreyMorphologyNxM_ControlProgID = 16863634,
        
        /// <summary>
        /// Operation, the kernel size IDs and the mask IDs here have different numbers from the
        /// similarly named members of CogIPOneImageGreyMorphologyStateIDs, so the two morphology
        /// enums cannot be converted into each other by value.
        /// </summary>
        cogIPOneImageGreyMorphologyNxM_Operation = 16863262,
        
        cogIPOneImageGreyMorphologyNxM_KernelWidth = 16863263,
        
        cogIPOneImageGreyMorphologyNxM_KernelHeight = 16863264,
        
        /// <summary>
        /// The GetMaskValue and GetKernelValue entries (16863265 and 16863266) are not the DispIds
        /// of the class methods with the same names (16863253 and 16863255), so the two sets of
        /// numbers must not be mixed.
        /// </summary>
        cogIPOneImageGreyMorphologyNxM_GetMaskValue = 16863265,
        
        cogIPOneImageGreyMorphologyNxM_GetKernelValue = 16863266,
        
        cogIPOneImageGreyMorphologyNxM_InputImageMask = 16863272,
        
        cogIPOneImageGreyMorphologyNxM_InputImageMaskOffsetX = 16863273,
        
        cogIPOneImageGreyMorphologyNxM_InputImageMaskOffsetY = 16863274,
        
        cogIPOneImageGreyMorphologyNxM_KernelEnabled = 16863275,
    }
    
    /// <summary>
    /// Identifiers for the settings of the other grey morphology operator. After the three shared
    /// leading members, its own IDs run consecutively from 16863617 for Elements to 16863622 for
    /// OriginY.
    /// </summary>
    public enum CogIPOneImageGreyMorphologyStateIDs : int
    {
        
        cogIPOneImageGreyMorphology_Enabled = 16863581,
        
        cogIPOneImageGreyMorphology_OperatorName = 16863582,
        
        cogIPOneImageGreyMorphology_ControlProgID = 16863634,
        
        cogIPOneImageGreyMorphology_Elements = 16863617,
        
        cogIPOneImageGreyMorphology_Operation = 16863618,
        
        cogIPOneImageGreyMorphology_Width = 16863619,
        
        cogIPOneImageGreyMorphology_Height = 16863620,
        
        cogIPOneImageGreyMorphology_OriginX = 16863621,
        
        cogIPOneImageGreyMorphology_OriginY = 16863622,
    }
    
    /// <summary>
    /// Runtime-callable binding for the high-pass filter coclass. ComImport together with the Guid
    /// makes new CogIPOneImageHighPassFilterClass() ask COM to create that class.
    /// ClassInterfaceType.None exposes it only through the listed interfaces, and TypeLibType 2 is
    /// TypeLibTypeFlags.FCanCreate. ComSourceInterfaces names ICogChangeEvent as the event source
    /// that ICogChangeEvent_Event wraps for managed handlers. SuppressUnmanagedCodeSecurity drops
    /// the code access security demand on each transition into native code.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8BD754DB-4E92-409A-B9E0-0500F70EBA31")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=" +
        "47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageHighPassFilterClass : object, Cognex.VisionPro.Interop.ICogIPOneImageHighPassFilter, Cognex.VisionPro.Interop.CogIPOneImageHighPassFilter, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Runs the filter on InputImage and returns a new image from native code. RegionMode
        /// defaults to cogRegionModePixelAlignedBoundingBoxAdjustMask when omitted, and Region is optional. The DispId is the
        /// same in all three operator classes, so late-bound callers reach Execute identically on
        /// each.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863518)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);

        /// <summary>
        /// Explicit implementation used by callers that hold an ICogIPOneImageOperator reference.
        /// It has the same signature and defaults as the public Execute. InternalCall with
        /// MethodCodeType.Runtime means the runtime, not managed code, supplies the body.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern Cognex.VisionPro.Interop.ICogImage Cognex.VisionPro.Interop.ICogIPOneImageOperator.Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);

        /// <summary>
        /// The result comes back as a BSTR, which the marshaler converts to a managed string and
        /// frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is typed as ICogObject, so callers must cast it back to the operator interface
        /// to reach the operator's own members.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// Takes a ProgID or a class ID string and returns the created object marshaled as
        /// IUnknown, so the caller casts it to the interface it expects. A failing HRESULT is
        /// thrown as a managed exception.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is marshaled as a VARIANT (UnmanagedType.Struct), so any value the marshaler can
        /// turn into a VARIANT can be stored, and it comes back as object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are the COM property-put and property-putref setters for Tag. Both
        /// marshal the value as a VARIANT. They are called as ordinary methods because no C#
        /// property binds them here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Writes or reads this operator through the archive. When Options is left out,
        /// cogPersistOptionAll is used.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged is a getter and setter pair rather than a C# property, so code reads it with
        /// get_HasChanged() and can reset it with set_HasChanged(false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// Writes this coclass's CLSID into pClassID. This public method serves callers holding the
        /// class type, while calls through an IPersist reference reach the explicit implementation
        /// further down.
        /// </summary>
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load and Save follow the IPersistStream contract: Save writes the object's state to
        /// pstm, and Load reads back a stream in that same format.
        /// </summary>
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Reports, through the out ULARGE_INTEGER, the largest number of bytes Save may write,
        /// which lets a caller size a stream before saving.
        /// </summary>
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit IPersist.GetClassID, declared separately because IPersist is listed as its own
        /// interface. Only an IPersist-typed reference reaches it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// get_EventDeliverySuspended returns an int rather than a bool, so callers receive the raw
        /// integer from native code.
        /// </summary>
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Output image format choices for the high-pass filter: 0 keeps the input image's format and 1
    /// selects the 8Grey format.
    /// </summary>
    public enum CogIPOneImageHighPassFilterImageFormatConstants
    {
        
        cogIPOneImageHighPassFilterImageFormatSameAsInputImage = 0,
        
        cogIPOneImageHighPassFilterImageFormat8Grey = 1,
    }
    
    /// <summary>
    /// Setting IDs for the high-pass filter, starting with the same three shared values.
    /// SmoothnessX and SmoothnessY are adjacent, as are SigmaX and SigmaY, and 16863642 between the
    /// two pairs is not a member of this enum.
    /// </summary>
    public enum CogIPOneImageHighPassFilterStateIDs
    {
        
        cogIPOneImageHighPassFilter_Enabled = 16863581,
        
        cogIPOneImageHighPassFilter_OperatorName = 16863582,
        
        cogIPOneImageHighPassFilter_ControlProgID = 16863634,
        
        cogIPOneImageHighPassFilter_SmoothnessX = 16863640,
        
        cogIPOneImageHighPassFilter_SmoothnessY = 16863641,
        
        cogIPOneImageHighPassFilter_SigmaX = 16863643,
        
        cogIPOneImageHighPassFilter_SigmaY = 16863644,
        
        cogIPOneImageHighPassFilter_OutputImageFormat = 16863661,
    }
    
    /// <summary>
    /// Selects what the last run record keeps. The values are 0, 2 and -1. Because -1 has every bit
    /// set, a test such as (value &amp; cogIPOneImageLastRunRecordOutputImage) != 0 is true for All
    /// as well as for OutputImage (-1 &amp; 2 = 2).
    /// </summary>
    public enum CogIPOneImageLastRunRecordConstants
    {
        
        cogIPOneImageLastRunRecordNone = 0,
        
        cogIPOneImageLastRunRecordOutputImage = 2,
        
        cogIPOneImageLastRunRecordAll = -1,
    }
    
    /// <summary>
    /// Diagnostic options for the last run record. Every value other than None and All is a
    /// distinct single bit (1, 4, 16, 32, 256), so they can be combined with |. For example,
    /// InputImageByReference | Region gives 257, and -1 (All) contains every bit. The enum has no
    /// [Flags] attribute, so ToString on a combined value prints the number instead of member
    /// names.
    /// </summary>
    public enum CogIPOneImageLastRunRecordDiagConstants
    {
        
        cogIPOneImageLastRunRecordDiagNone = 0,
        
        /// <summary>
        /// ByReference (1) and DeepCopy (4) are separate bits, so nothing in the values themselves
        /// prevents both from being set in one combination.
        /// </summary>
        cogIPOneImageLastRunRecordDiagInputImageByReference = 1,
        
        cogIPOneImageLastRunRecordDiagInputImageDeepCopy = 4,
        
        cogIPOneImageLastRunRecordDiagIntermediateImages = 16,
        
        cogIPOneImageLastRunRecordDiagTransformedRegionImage = 32,
        
        cogIPOneImageLastRunRecordDiagRegion = 256,
        
        cogIPOneImageLastRunRecordDiagAll = -1,
    }
    
    /// <summary>
    /// Binding for the NxM grey morphology coclass. It has the same COM attributes and the same
    /// operator, persistence and event members as the high-pass class, plus four accessors for
    /// individual mask and kernel cells. Its own Guid is what selects this operator when the class
    /// is constructed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6D997AA8-EC72-4D35-832C-888292E387A3")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=" +
        "47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageGreyMorphologyNxMClass : object, Cognex.VisionPro.Interop.ICogIPOneImageGreyMorphologyNxM, Cognex.VisionPro.Interop.CogIPOneImageGreyMorphologyNxM, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Uses the same Execute entry and DispId as the other classes. A failing HRESULT from the
        /// native run is thrown as a managed exception rather than returned, so errors reach
        /// callers through try/catch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863518)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);
        
        /// <summary>
        /// Reads one mask cell, addressed column first and then row. No range check happens in
        /// managed code, so whatever check exists is made by the native object, and a failing
        /// HRESULT is thrown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863253)]
        public virtual extern bool GetMaskValue([System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Row);
        
        /// <summary>
        /// Writes NewValue into the mask cell at (Col, Row). The DispIds of the four cell accessors
        /// run consecutively from 16863253 to 16863256.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863254)]
        public virtual extern void SetMaskValue([System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] bool NewValue);
        
        /// <summary>
        /// Reads the kernel value at (Col, Row). Kernel cells are int rather than bool like the
        /// mask cells, so they hold a number rather than only on or off.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863255)]
        public virtual extern int GetKernelValue([System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Row);
        
        /// <summary>
        /// Sets the kernel value at (Col, Row), using the same column-then-row order as the mask
        /// accessors. Swapping the arguments addresses the transposed cell, or a cell outside a
        /// non-square kernel, with no managed-side warning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863256)]
        public virtual extern void SetKernelValue([System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] int NewValue);
        
        /// <summary>
        /// Calls made through an ICogIPOneImageOperator reference land on this explicit Execute
        /// rather than on the public method.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern Cognex.VisionPro.Interop.ICogImage Cognex.VisionPro.Interop.ICogIPOneImageOperator.Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);

        /// <summary>
        /// From here on, the helper members match the high-pass class: computer name, clone, object
        /// creation and the VARIANT Tag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern object get_Tag();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Persist works through a CogArchive and is separate from the IPersistStream Load and Save
        /// that follow, which take a raw IStream.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int flag in the IPersistStream style: a nonzero value clears the dirty
        /// state after writing, and 0 leaves it as it was.
        /// </summary>
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Binding for the other grey morphology coclass. It lists the same interfaces as the NxM class
    /// apart from its own operator interface, and it declares no cell accessors here. Its settings
    /// are identified by CogIPOneImageGreyMorphologyStateIDs.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4FB93584-BD92-4757-B655-4DDB3D343A0D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=" +
        "47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageGreyMorphologyClass : object, Cognex.VisionPro.Interop.ICogIPOneImageGreyMorphology, Cognex.VisionPro.Interop.CogIPOneImageGreyMorphology, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Late-bound callers reach this Execute through DispId 16863518, the same ID as on the
        /// other two classes, so script code can call Execute on any of the three without knowing
        /// which one it holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16863518)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);

        /// <summary>
        /// Explicit ICogIPOneImageOperator.Execute, reached when this operator is held through that
        /// interface, for example alongside the other operators in one collection.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern Cognex.VisionPro.Interop.ICogImage Cognex.VisionPro.Interop.ICogIPOneImageOperator.Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(Cognex.VisionPro.Interop.CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion Region);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern object get_Tag();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Persist and the stream members below mirror those of the other two classes. GetClassID
        /// reports this class's own CLSID.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// As in the other classes, this explicit IPersist.GetClassID is separate from the public
        /// one and answers only IPersist-typed callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// These three members are the ICogChangeEventConfiguration part that all three classes
        /// declare. The events themselves arrive through ICogChangeEvent_Event handlers.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
}
