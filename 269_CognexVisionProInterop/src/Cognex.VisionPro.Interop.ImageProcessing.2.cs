/*
 * Declares the .NET side of a COM affine-transform operation: enums name the integer settings and
 * state identifiers, and three ComImport classes let managed code create and call the native
 * parameter, transform and tool objects. No logic runs in managed code; every member is extern
 * with InternalCall, so the runtime forwards each call to the COM object whose class GUID is on
 * the type. All three classes share the change-event configuration members. The transform and tool
 * classes also share the object, tag and persistence members. A failing HRESULT from any call
 * reaches the caller as an exception rather than a return value.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    
    
    /// <summary>
    /// The lowest value is 2, so no member equals 0;
    /// default(CogAffineTransformSamplingModeConstants) is therefore not a named mode. Do not
    /// assume an uninitialised field holds a valid choice.
    /// </summary>
    public enum CogAffineTransformSamplingModeConstants {
        
        cogAffineTransformSamplingModeBilinearInterpolation = 2,
        
        cogAffineTransformSamplingModeHighPrecision = 3,
        
        cogAffineTransformSamplingModeBilinearAccurate = 4,
    }
    
    /// <summary>
    /// Each name labels an integer ID that crosses COM as a plain int. Renumbering a member changes
    /// the value sent to or compared against the COM object, not just the label. ScalingX through
    /// ClipFillValue run consecutively, 17027073 to 17027077.
    /// </summary>
    public enum CogAffineTransformStateIDs {
        
        cogAffineTransform_ScalingX = 17027073,
        
        cogAffineTransform_ScalingY = 17027074,
        
        cogAffineTransform_SamplingMode = 17027075,
        
        cogAffineTransform_ClipMode = 17027076,
        
        cogAffineTransform_ClipFillValue = 17027077,
    }
    
    /// <summary>
    /// Zero is a named member here, so default(CogAffineTransformClipModeConstants) equals
    /// cogAffineTransformClipModeZeroes.
    /// </summary>
    public enum CogAffineTransformClipModeConstants {
        
        cogAffineTransformClipModeZeroes = 0,
        
        cogAffineTransformClipModeFill = 1,
        
        cogAffineTransformClipModeError = 2,
    }
    
    /// <summary>
    /// The values work as bits, although the enum has no Flags attribute. None is 0, InputImage is
    /// 1 and Region is 2. All is -1, which in two's complement has every bit set. So (All &amp;
    /// InputImage) and (All &amp; Region) are both nonzero, and InputImage | Region gives 3.
    /// </summary>
    public enum CogAffineTransformCurrentRecordConstants {
        
        cogAffineTransformCurrentRecordNone = 0,
        
        cogAffineTransformCurrentRecordInputImage = 1,
        
        cogAffineTransformCurrentRecordRegion = 2,
        
        cogAffineTransformCurrentRecordAll = -1,
    }
    
    /// <summary>
    /// This follows the same bit layout as the current-record enum. OutputImage is 1 and
    /// OutputImageMask is 2, so both together give 3. All is -1, which covers every bit, including
    /// any added later.
    /// </summary>
    public enum CogAffineTransformLastRunRecordConstants {
        
        cogAffineTransformLastRunRecordNone = 0,
        
        cogAffineTransformLastRunRecordOutputImage = 1,
        
        cogAffineTransformLastRunRecordOutputImageMask = 2,
        
        cogAffineTransformLastRunRecordAll = -1,
    }
    
    /// <summary>
    /// The bits are 1, 4 and 8, and 2 is unused. ByReference and DeepCopy occupy separate bits, so
    /// the enum itself allows both at once. For example, InputImageByReference | Region gives 9,
    /// and All (-1) includes every bit.
    /// </summary>
    public enum CogAffineTransformLastRunRecordDiagConstants {
        
        cogAffineTransformLastRunRecordDiagNone = 0,
        
        cogAffineTransformLastRunRecordDiagInputImageByReference = 1,
        
        cogAffineTransformLastRunRecordDiagInputImageDeepCopy = 4,
        
        cogAffineTransformLastRunRecordDiagRegion = 8,
        
        cogAffineTransformLastRunRecordDiagAll = -1,
    }
    
    /// <summary>
    /// Declaration order is not numeric order. OutputImage (17027091) is listed after
    /// CreateOutputImageMask (17027110). Only the value crosses COM, so reordering lines is
    /// harmless but changing a number is not.
    /// </summary>
    public enum CogAffineTransformToolStateIDs {
        
        cogAffineTransformTool_RunStatus = 16896000,
        
        cogAffineTransformTool_ToolName = 16896002,
        
        cogAffineTransformTool_LastRunRecordEnable = 16896004,
        
        cogAffineTransformTool_LastRunRecordDiagEnable = 16896005,
        
        cogAffineTransformTool_CurrentRecordEnable = 16896006,
        
        cogAffineTransformTool_InputImage = 17027088,
        
        cogAffineTransformTool_Region = 17027089,
        
        cogAffineTransformTool_RunParams = 17027090,
        
        cogAffineTransformTool_CreateOutputImageMask = 17027110,
        
        cogAffineTransformTool_OutputImage = 17027091,
        
        cogAffineTransformTool_OutputImageMask = 17027111,
    }
    
    /// <summary>
    /// ComImport with this GUID makes `new CogAffineTransformParamsClass()` activate the registered
    /// COM class with that CLSID. Creation fails with a COM exception if that class is not
    /// registered. ClassInterfaceType.None stops the runtime from generating a class interface, so
    /// callers work through the listed interfaces. ComSourceInterfaces names ICogChangeEvent as the
    /// event source that backs the ICogChangeEvent_Event add/remove members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("4798DF5C-7B44-42C4-841B-8BCD4206A27F")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogAffineTransformParamsClass : ICogAffineTransformParams, CogAffineTransformParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        /// <summary>
        /// The class declares only the three event-configuration members, and each one is
        /// dispatched straight to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// As with every extern member here, the work happens in the COM object; a failure HRESULT
        /// surfaces as a COMException on this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// The getter returns int rather than bool, so callers receive the raw COM value. Without
        /// property metadata, C# sees it as a method despite SpecialName.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// The TypeLibType short 2 is TypeLibTypeFlags.FCanCreate, which marks the COM class as
    /// creatable. The other attributes match the parameter class, with a different CLSID, and this
    /// class also lists object and persistence interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("4798DF5E-7B44-42C4-841B-8BCD4206A27F")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogAffineTransformClass : ICogAffineTransform, CogAffineTransform, ICogChangeEvent_Event, ICogAffineTransformParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Execute passes the input image and the affine rectangle region to the COM object and
        /// returns the produced image. The mask comes back through the out parameter;
        /// OptionalAttribute only helps late-bound callers, so C# callers still supply an out
        /// variable. The DispId is the number IDispatch clients use to bind this method by name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        public virtual extern ICogImage Execute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangleAffine Region, [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out ICogImage OutputImageMask);
        
        /// <summary>
        /// The native BSTR is converted to a managed string, and the marshaller frees the native
        /// copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone comes back typed as ICogObject. Casting it to ICogAffineTransform performs a
        /// QueryInterface, and an InvalidCastException follows if that interface is not supported.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The argument is a ProgID or CLSID string. The result is marshalled as a raw IUnknown, so
        /// callers cast the returned object to the interface they need.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// UnmanagedType.Struct marshals the value as a VARIANT, so Tag can hold any value
        /// convertible to a VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag is the COM by-value property put, and set_Tag is the by-reference put. Both
        /// marshal the object as a VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll when the caller omits it, and C# fills in that
        /// value at the call site.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// In COM interop, bool parameters marshal as VARIANT_BOOL by default, so true crosses as
        /// -1 and false as 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged crosses as a VARIANT_BOOL in both the getter and the setter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern bool get_HasChanged();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_HasChanged([global::System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// Calls on the class or through most interfaces bind to this public method. Calls made
        /// through an IPersist reference bind to the explicit IPersist.GetClassID declared further
        /// down.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load reads the object's state from a COM IStream that the caller owns and positions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int, not a bool: a nonzero value asks the object to clear its dirty
        /// state after saving, and 0 leaves it unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// GetSizeMax returns, through the out parameter, the upper bound in bytes that Save may
        /// write, as a 64-bit unsigned ULARGE_INTEGER struct.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This explicit implementation gives the IPersist interface its own binding. It is
        /// reachable only through an IPersist-typed reference, never on the class directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// These are the same event-configuration members as on the parameter class, dispatched to
        /// this transform object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// The tool's event source is ICogToolEvents rather than ICogChangeEvent, so its events come
    /// through ICogToolEvents_Event. The tool also carries the ICogTool members and the same object
    /// and persistence interfaces as the transform.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("4798DF60-7B44-42C4-841B-8BCD4206A27F")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogAffineTransformToolClass : ICogAffineTransformTool, CogAffineTransformTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        
        /// <summary>
        /// The public Run carries DispId 16896010 for late binding. The separate explicit
        /// ICogTool.Run is what calls through an ICogTool reference reach.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16896010)]
        public virtual extern void Run();
        
        /// <summary>
        /// The public Terminate uses DispId 16896011; calls through ICogTool bind to the explicit
        /// ICogTool.Terminate instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16896011)]
        public virtual extern void Terminate();
        
        /// <summary>
        /// RunStatus is declared only as an explicit ICogTool member with a getter, so it is
        /// readable only after casting to ICogTool.
        /// </summary>
        extern CogRunStatus global::Cognex.VisionPro.Interop.ICogTool.RunStatus {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogTool.Run();
        
        /// <summary>
        /// ToolName is also explicit, so it is reachable only through ICogTool. It crosses COM as a
        /// BSTR in both directions.
        /// </summary>
        extern string global::Cognex.VisionPro.Interop.ICogTool.ToolName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogTool.Terminate();
        
        /// <summary>
        /// These Base accessors use the shared CogTool record enums, not the affine-specific ones
        /// above. Moving a value between them needs an explicit cast that keeps the integer: for
        /// example, cogAffineTransformLastRunRecordOutputImage cast this way becomes value 1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_LastRunRecordEnableBase([global::System.Runtime.InteropServices.InAttribute()] CogToolLastRunRecordConstants pVal);
        
        /// <summary>
        /// The diag bits go through the same cast rule, so InputImageByReference | Region crosses
        /// COM as 9.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_LastRunRecordDiagEnableBase([global::System.Runtime.InteropServices.InAttribute()] CogToolLastRunRecordDiagConstants pVal);
        
        /// <summary>
        /// The current-record setting is also typed with the shared tool enum, so the affine values
        /// need a cast to reach it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_CurrentRecordEnableBase([global::System.Runtime.InteropServices.InAttribute()] CogToolCurrentRecordConstants pVal);
        
        /// <summary>
        /// Only getters are declared for the exposed property lists. Callers get a
        /// CogStringCollection interface and change it through that interface rather than by
        /// assignment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        
        /// <summary>
        /// Each call returns a CogRecord created by the COM object. The current-record and
        /// last-run-record methods are separate calls with no shared state visible here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        
        /// <summary>
        /// ControlProgID is read and written as a BSTR, so a managed string crosses COM in both
        /// directions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern string get_ControlProgID();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_ControlProgID([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// These are the event-configuration members again, dispatched to the tool object, whose
        /// events come through ICogToolEvents.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_EventDeliverySuspended();
        
        /// <summary>
        /// From here to the end, the members match the transform class's object and persistence
        /// members in signature and marshalling, and they act on the tool object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag again crosses as a VARIANT, with let_Tag and set_Tag as the by-value and
        /// by-reference puts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern object get_Tag();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// As on the transform, omitting Options passes cogPersistOptionAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern bool get_HasChanged();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void set_HasChanged([global::System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is again an int, where nonzero means clear the dirty state after saving.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This explicit IPersist.GetClassID is reached only through an IPersist-typed reference,
        /// while the public GetClassID serves every other call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
    }
}
