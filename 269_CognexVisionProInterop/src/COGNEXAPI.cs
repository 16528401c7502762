/*
 * Declares managed wrappers for three COM classes (an image-average tool, an image-sharpness
 * measure and its parameter object) and the enums of record flags, modes and state IDs used with
 * them. Each class is marked ComImport, so constructing it creates the COM object named by its
 * Guid. Every member is extern with a runtime-supplied body that forwards the call through the COM
 * interface that declares it. Tool and measure objects raise events from the source interface
 * named in ComSourceInterfaces, and they persist through both CogArchive and the standard
 * IPersistStream calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComSourceInterfaces names the event source interface by assembly-qualified string, and the
    /// runtime resolves it to expose those COM events as .NET events through ICogToolEvents_Event.
    /// ClassInterface None means no extra class interface is generated, so callers reach the object
    /// only through the listed interfaces. SuppressUnmanagedCodeSecurity skips the unmanaged-code
    /// permission stack walk on each call.
    /// </summary>
    [ComImport, Guid("E014F456-6AB0-4517-A327-BB7C264A6DA3"), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CogImageAverageToolClass : ICogImageAverageTool, CogImageAverageTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Public Run and the explicit ICogTool.Run below both forward to COM: a reference typed as
        /// ICogTool reaches the explicit one, and a class-typed reference reaches this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16896010)]
        public virtual extern void Run();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16896011)]
        public virtual extern void Terminate();
        /// <summary>
        /// The status object comes back as a COM interface pointer wrapped in a runtime callable
        /// wrapper, not as a copied value.
        /// </summary>
        extern CogRunStatus ICogTool.RunStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void ICogTool.Run();
        /// <summary>
        /// The tool name crosses the boundary as a BSTR in both directions.
        /// </summary>
        extern string ICogTool.ToolName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void ICogTool.Terminate();
        /// <summary>
        /// SpecialName get_/set_ pairs are COM property accessors shown as plain methods, so the
        /// getter and setter are called separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);
        /// <summary>
        /// The three *EnableBase accessors take bit-flag enums, so a value may combine several
        /// flags with a bitwise OR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);
        /// <summary>
        /// Exposed input and output property names come back as a CogStringCollection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a CogRecord interface built on
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_ControlProgID([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent come from ICogChangeEventConfiguration.
        /// get_EventDeliverySuspended reports the suspended state as an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// Clone returns ICogObject, so callers must cast the result back to the tool interface
        /// they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The argument is passed as a BSTR, and the created object is returned as a raw IUnknown
        /// wrapped as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is a VARIANT property (MarshalAs Struct), so any value that marshals to a VARIANT
        /// can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag is the COM property-put form and set_Tag the property-putref form, both on the
        /// same VARIANT Tag property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// When Options is omitted, the default cogPersistOptionAll is applied on the managed side
        /// before the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        /// <summary>
        /// PreLoad and PostLoad belong to ICogPersistArchive, alongside Persist. The
        /// CreatedDuringLoad flag is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// HasChanged is a readable and writable bool flag exposed by COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        /// <summary>
        /// IPersistStream inherits IPersist, so GetClassID occupies two slots: this public one and
        /// the explicit IPersist.GetClassID at the end of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save take a COM IStream, for example one obtained from
        /// System.Runtime.InteropServices.ComTypes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream contract, a nonzero fClearDirty asks the object to clear its
        /// dirty state after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// Under IPersistStream, GetSizeMax reports through _ULARGE_INTEGER the largest number of
        /// bytes a Save may need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// Each member carries an explicit value, so reordering or inserting members leaves existing
    /// values unchanged.
    /// </summary>
    public enum CogImageAverageToolStateIDs
    {
        cogImageAverageTool_RunStatus = 16896000,
        cogImageAverageTool_ToolName = 16896002,
        cogImageAverageTool_LastRunRecordEnable = 16896004,
        cogImageAverageTool_LastRunRecordDiagEnable = 16896005,
        cogImageAverageTool_CurrentRecordEnable = 16896006,
        cogImageAverageTool_InputImage = 17047566,
        cogImageAverageTool_Region = 17047567,
        cogImageAverageTool_RunParams = 17047568,
        cogImageAverageTool_AverageImage = 17047569,
        cogImageAverageTool_StandardDeviationImage = 17047570
    }

    /// <summary>
    /// It exposes change events through ICogChangeEvent_Event and implements
    /// ICogImageSharpnessParams, so one object both carries the sharpness settings and computes the
    /// measure.
    /// </summary>
    [ComImport, Guid("8102DC70-AE23-46C9-B506-9429AAB554E2"), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CogImageSharpnessClass : ICogImageSharpness, CogImageSharpness, ICogChangeEvent_Event, ICogImageSharpnessParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Takes an 8-bit grey image and an optional region and returns the result as a double.
        /// Region is marked Optional, so callers may omit it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(17022986)]
        public virtual extern double Execute([In, MarshalAs(UnmanagedType.Interface)] CogImage8Grey InputImage, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag, Persist and the IPersistStream members behave as in CogImageAverageToolClass above,
        /// going through the same marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// This is the IPersist slot for GetClassID, matching the public GetClassID that serves
        /// IPersistStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// The change-event configuration members appear again here because
        /// ICogChangeEventConfiguration is listed last among this class's interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Members are single bits except All. At -1 every bit is set in two's complement, so All
    /// contains every flag, including any added later.
    /// </summary>
    public enum CogImageSharpnessCurrentRecordConstants
    {
        cogImageSharpnessCurrentRecordNone = 0,
        /// <summary>
        /// Bit 2 and bit 4 can be OR-ed together to select both the input image and the region at
        /// once, giving 6.
        /// </summary>
        cogImageSharpnessCurrentRecordInputImage = 2,
        cogImageSharpnessCurrentRecordRegion = 4,
        cogImageSharpnessCurrentRecordAll = -1
    }

    public enum CogImageSharpnessLastRunRecordConstants
    {
        /// <summary>
        /// None has no explicit value, so it takes 0, the first member's default value.
        /// </summary>
        cogImageSharpnessLastRunRecordNone,
        cogImageSharpnessLastRunRecordAll = -1
    }

    public enum CogImageSharpnessLastRunRecordDiagConstants
    {
        cogImageSharpnessLastRunRecordDiagNone = 0,
        /// <summary>
        /// ByReference is 1 and DeepCopy is 4, separate bits, so a mask can hold either one, both
        /// or neither.
        /// </summary>
        cogImageSharpnessLastRunRecordDiagInputImageByReference = 1,
        cogImageSharpnessLastRunRecordDiagInputImageDeepCopy = 4,
        cogImageSharpnessLastRunRecordDiagRegion = 8,
        /// <summary>
        /// At -1 All sets every bit, including the ByReference, DeepCopy and Region flags above.
        /// </summary>
        cogImageSharpnessLastRunRecordDiagAll = -1
    }

    /// <summary>
    /// Each mode is a distinct single bit, and no member has the value 0, so
    /// default(CogImageSharpnessModeConstants) matches no named mode.
    /// </summary>
    public enum CogImageSharpnessModeConstants
    {
        cogImageSharpnessModeAutoCorrelation = 1,
        cogImageSharpnessModeAbsDiff = 2,
        cogImageSharpnessModeBandPass = 4,
        cogImageSharpnessModeGradientEnergy = 8
    }

    /// <summary>
    /// It carries no FCanCreate type-library flag, unlike the two classes above. Its only members
    /// are event-delivery control, and the settings themselves come through
    /// ICogImageSharpnessParams.
    /// </summary>
    [ComImport, Guid("409776D0-872E-44D9-9790-03989892D257"), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class CogImageSharpnessParamsClass : ICogImageSharpnessParams, CogImageSharpnessParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Declared as int instead of bool, so callers compare it with zero rather than with true.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// These IDs cover the sharpness mode and the parameter for each mode (absolute difference
    /// distances, band-pass frequency limits, the auto-correlation noise level and gradient-energy
    /// smoothing). Values are explicit, so reordering members leaves them unchanged.
    /// </summary>
    public enum CogImageSharpnessStateIDs
    {
        cogImageSharpness_Mode = 17022977,
        cogImageSharpness_AbsDiffDistanceX = 17022978,
        cogImageSharpness_AbsDiffDistanceY = 17022979,
        cogImageSharpness_BandPassMinFrequency = 17022980,
        cogImageSharpness_BandPassMaxFrequency = 17022981,
        cogImageSharpness_AutoCorrelationNoiseLevel = 17023014,
        cogImageSharpness_GradientEnergyLowPassSmoothing = 17023015
    }
}
