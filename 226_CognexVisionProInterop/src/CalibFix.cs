#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    using System;
    
    
    /// <summary>
    /// CoClass: Cognex.VisionPro.Interop.CogFixtureToolClass
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogToolEvents))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("93C44D12-B9C7-11D5-BD3D-00104B1CAA62")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogFixtureToolClass : ICogFixtureTool, CogFixtureTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {

        /// <summary>
        /// Run() : Sub Run()
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x101E00A)]
        public virtual extern void Run();

        /// <summary>
        /// Terminate() : Sub Terminate()
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x101E00B)]
        public virtual extern void Terminate();

        /// <summary>
        /// Proxy for property RunStatus of the ICogTool interface
        /// </summary>
        extern CogRunStatus ICogTool.RunStatus {
            // The status comes back as a COM interface pointer wrapped in a runtime-callable
            // wrapper, not as a copy of the data. This is an explicit ICogTool member, so callers
            // reach it only through that interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Proxy for function Run of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();

        /// <summary>
        /// Proxy for property ToolName of the ICogTool interface
        /// </summary>
        extern string ICogTool.ToolName {
            // The string is marshaled as a BSTR, and the runtime frees the native copy after
            // converting it to a managed string. This member is explicit, so it can only be
            // reached through ICogTool.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The managed string is converted to a BSTR for the call. The In attribute means no
            // changes made by the callee are copied back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Proxy for function Terminate of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();

        /// <summary>
        /// Proxy for property LastRunRecordEnable of the ICogTool interface
        /// </summary>
        public virtual extern CogToolLastRunRecordConstants LastRunRecordEnableBase {
            // The enum crosses the boundary as its underlying integer. Renumbering
            // CogToolLastRunRecordConstants would change which native flags are set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The enum value is passed as an integer with In-only direction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Proxy for property LastRunRecordDiagEnable of the ICogTool interface
        /// </summary>
        public virtual extern CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            // The enum crosses the boundary as its underlying integer, so its values must match
            // the native constants.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The enum value is passed as an integer with In-only direction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Proxy for property CurrentRecordEnable of the ICogTool interface
        /// </summary>
        public virtual extern CogToolCurrentRecordConstants CurrentRecordEnableBase {
            // The enum crosses the boundary as its underlying integer, so its values must match
            // the native constants.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The enum value is passed as an integer with In-only direction.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Proxy for property ExposedInputProperties of the ICogTool interface
        /// </summary>
        public virtual extern CogStringCollection ExposedInputProperties {
            // The collection is returned as a COM interface. Changes made through it act on the
            // native object, not on a managed copy.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Proxy for property ExposedOutputProperties of the ICogTool interface
        /// </summary>
        public virtual extern CogStringCollection ExposedOutputProperties {
            // The collection is returned as a COM interface, so it refers to the native object
            // rather than holding a snapshot.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Proxy for function CreateCurrentRecord of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();

        /// <summary>
        /// Proxy for function CreateLastRunRecord of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();

        /// <summary>
        /// Proxy for property ControlProgID of the ICogTool interface
        /// </summary>
        public virtual extern string ControlProgID {
            // The string is marshaled as a BSTR and converted to a managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The string is sent in as a BSTR, and the In attribute means it is one-way only.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Proxy for function SuspendEventDelivery of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Proxy for function ResumeAndFireEvent of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Proxy for property EventDeliverySuspended of the ICogTool interface
        /// </summary>
        public virtual extern int EventDeliverySuspended {
            // This is an int, not a bool, so compare it to zero rather than to 1. The native side
            // may report values other than 0 and 1.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Proxy for function GetLocalComputerName of interface ICogTool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// Proxy for function Clone of interface ICogObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Proxy for function CreateObject of interface ICogObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Proxy for property Tag of the ICogObject interface
        /// </summary>
        public virtual extern object Tag {
            // The object is marshaled as a VARIANT, so only values that convert to a VARIANT type
            // can pass through. A .NET object with no VARIANT form fails at the interop boundary.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            // The value is passed in as a VARIANT. A value that cannot convert to a VARIANT throws
            // before the native call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// This is a separate entry from the Tag setter, though both send the value as a VARIANT
        /// (UnmanagedType.Struct). It follows COM's separate property-put entry, so the two may not
        /// behave the same for object values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Proxy for function Persist of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>
        /// Proxy for function PreLoad of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// Proxy for function PostLoad of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);

        /// <summary>
        /// Proxy for property HasChanged of the ICogPersistArchive interface
        /// </summary>
        public virtual extern bool HasChanged {
            // The value is a managed bool that the default marshaling maps to a 4-byte native
            // boolean.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The value is passed In only, and the default bool marshaling applies.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Proxy for function GetClassID of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Proxy for function IsDirty of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Proxy for function Load of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// Proxy for function Save of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);

        /// <summary>
        /// Proxy for function GetSizeMax of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Proxy for function GetClassID of interface IPersist
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
    }
    
    /// <summary>
    /// Enumeration: CogFixtureToolStateIDs
    /// </summary>
    public enum CogFixtureToolStateIDs {
        
        /// <summary>
        /// Value: 16896000
        /// </summary>
        cogFixtureTool_RunStatus = 16896000,
        
        /// <summary>
        /// Value: 16896002
        /// </summary>
        cogFixtureTool_ToolName = 16896002,
        
        /// <summary>
        /// Value: 16896004
        /// </summary>
        cogFixtureTool_LastRunRecordEnable = 16896004,
        
        /// <summary>
        /// Value: 16896005
        /// </summary>
        cogFixtureTool_LastRunRecordDiagEnable = 16896005,
        
        /// <summary>
        /// Value: 16896006
        /// </summary>
        cogFixtureTool_CurrentRecordEnable = 16896006,
        
        /// <summary>
        /// Value: 16801802
        /// </summary>
        cogFixtureTool_InputImage = 16801802,
        
        /// <summary>
        /// Value: 16801803
        /// </summary>
        cogFixtureTool_RunParams = 16801803,
        
        /// <summary>
        /// Value: 16801804
        /// </summary>
        cogFixtureTool_OutputImage = 16801804,
    }
    
    /// <summary>
    /// Enumeration: CogFixturedSpaceNameDuplicateHandlingConstants
    /// </summary>
    public enum CogFixturedSpaceNameDuplicateHandlingConstants {
        
        /// <summary>
        /// Value: 1
        /// </summary>
        cogFixturedSpaceNameDuplicateHandlingCompatibility = 1,
        
        /// <summary>
        /// Value: 2
        /// </summary>
        cogFixturedSpaceNameDuplicateHandlingEnhanced = 2,
    }
    
    /// <summary>
    /// CoClass: Cognex.VisionPro.Interop.CogNPointToNPointClass
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogChangeEvent))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("770734A4-BD16-11D5-BD3D-00104B1CAA62")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogNPointToNPointClass : ICogNPointToNPoint, CogNPointToNPoint, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {

        /// <summary>
        /// GroupAPointY (-Inf<=val<=+Inf): As Double
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027007)]
        public virtual extern double get_GroupAPointY([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// The setter carries the same DispId as get_GroupAPointY because both are halves of one
        /// indexed property, so changing either alone would split them. 0x1027007 is 16936967, the
        /// value of cogNPointToNPoint_GroupAPointY, which ties this property to its state ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027007)]
        public virtual extern void set_GroupAPointY([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] double pVal);

        /// <summary>
        /// GroupBPointX (-Inf<=val<=+Inf): As Double
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027004)]
        public virtual extern double get_GroupBPointX([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// The setter shares DispId 0x1027004 with get_GroupBPointX. 0x1027004 is 16936964, the
        /// value of cogNPointToNPoint_GroupBPointX, so the dispatch ID and the state ID must stay
        /// equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027004)]
        public virtual extern void set_GroupBPointX([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] double pVal);

        /// <summary>
        /// GroupBPointY (-Inf<=val<=+Inf): As Double
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027005)]
        public virtual extern double get_GroupBPointY([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// The setter shares DispId 0x1027005 with get_GroupBPointY. 0x1027005 is 16936965, the
        /// value of cogNPointToNPoint_GroupBPointY, so changing one without the other breaks that
        /// match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1027005)]
        public virtual extern void set_GroupBPointY([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] double pVal);

        /// <summary>
        /// SetGroupAPoint(GroupA index As Long, X As Double, Y As Double) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700A)]
        public virtual extern void SetGroupAPoint([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

        /// <summary>
        /// SetGroupBPoint(GroupB index As Long, X As Double, Y As Double) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700B)]
        public virtual extern void SetGroupBPoint([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

        /// <summary>
        /// GetGroupAPoint(GroupA index As Long, X As Double, Y As Double) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700C)]
        public virtual extern void GetGroupAPoint([System.Runtime.InteropServices.In] int Index, out double X, out double Y);

        /// <summary>
        /// GetGroupBPoint(GroupB index As Long, X As Double, Y As Double) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700D)]
        public virtual extern void GetGroupBPoint([System.Runtime.InteropServices.In] int Index, out double X, out double Y);

        /// <summary>
        /// AddPointPair(GroupA X As Double, GroupA Y As Double, GroupB X As Double, GroupB Y As Double) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700E)]
        public virtual extern void AddPointPair([System.Runtime.InteropServices.In] double GroupAX, [System.Runtime.InteropServices.In] double GroupAY, [System.Runtime.InteropServices.In] double GroupBX, [System.Runtime.InteropServices.In] double GroupBY);

        /// <summary>
        /// DeletePointPair(index As Long) [Sub]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x102700F)]
        public virtual extern void DeletePointPair([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// ComputeGroupAFromGroupBTransform(ByRef RMSError As Double = Nothing) [ICogTransform2D]
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1027010)]
        public virtual extern ICogTransform2D ComputeGroupAFromGroupBTransform([System.Runtime.InteropServices.Optional] out double RMSError);

        /// <summary>
        /// Proxy for function GetLocalComputerName
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// Proxy for function Clone of interface ICogObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Proxy for function CreateObject of interface ICogObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Proxy for property Tag of the ICogObject interface
        /// </summary>
        public virtual extern object Tag {
            // The object is marshaled as a VARIANT, so the value that comes back is whatever the
            // VARIANT converts to on the managed side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            // The value is passed in as a VARIANT. A value that cannot convert to a VARIANT throws
            // before the native call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// This is a separate entry from the Tag setter, and both send the value as a VARIANT. It
        /// is the COM property-put form, distinct from the property setter above it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Proxy for function Persist of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>
        /// Proxy for function PreLoad of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// Proxy for function PostLoad of interface ICogPersistArchive
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);

        /// <summary>
        /// Proxy for property HasChanged of the ICogPersistArchive interface
        /// </summary>
        public virtual extern bool HasChanged {
            // The value is a managed bool that the default marshaling maps to a 4-byte native
            // boolean.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The value is passed In only, and the default bool marshaling applies.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Proxy for function GetClassID of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Proxy for function IsDirty of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Proxy for function Load of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// Proxy for function Save of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);

        /// <summary>
        /// Proxy for function GetSizeMax of interface IPersistStream
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Proxy for function GetClassID of interface IPersist
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Proxy for function SuspendEventDelivery of interface ICogChangeEventConfiguration
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Proxy for function ResumeAndFireEvent of interface ICogChangeEventConfiguration
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Proxy for property EventDeliverySuspended of the ICogChangeEventConfiguration interface
        /// </summary>
        public virtual extern int EventDeliverySuspended {
            // This is an int, not a bool, so test it for zero or nonzero. Other nonzero values may
            // appear.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Enumeration: CogNPointToNPointDOFConstants
    /// </summary>
    public enum CogNPointToNPointDOFConstants {
        
        /// <summary>
        /// Value: 0
        /// </summary>
        cogNPointToNPointDOFNone = 0,
        
        /// <summary>
        /// Value: 1
        /// </summary>
        cogNPointToNPointDOFTranslationX = 1,
        
        /// <summary>
        /// Value: 2
        /// </summary>
        cogNPointToNPointDOFTranslationY = 2,
        
        /// <summary>
        /// Value: 3
        /// </summary>
        cogNPointToNPointDOFTranslation = 3,
        
        /// <summary>
        /// Value: 4
        /// </summary>
        cogNPointToNPointDOFRotationAndTranslation = 4,
        
        /// <summary>
        /// Value: 5
        /// </summary>
        cogNPointToNPointDOFScalingRotationAndTranslation = 5,
        
        /// <summary>
        /// Value: 6
        /// </summary>
        cogNPointToNPointDOFScalingAspectRotationAndTranslation = 6,
        
        /// <summary>
        /// Value: 7
        /// </summary>
        cogNPointToNPointDOFScalingAspectRotationSkewAndTranslation = 7,
    }
    
    /// <summary>
    /// Enumeration: CogNPointToNPointStateIDs
    /// </summary>
    public enum CogNPointToNPointStateIDs {
        
        /// <summary>
        /// Value: 16936963
        /// </summary>
        cogNPointToNPoint_NumPoints = 16936963,
        
        /// <summary>
        /// Value: 16936964
        /// </summary>
        cogNPointToNPoint_GroupBPointX = 16936964,
        
        /// <summary>
        /// Value: 16936965
        /// </summary>
        cogNPointToNPoint_GroupBPointY = 16936965,
        
        /// <summary>
        /// Value: 16936966
        /// </summary>
        cogNPointToNPoint_GroupAPointX = 16936966,
        
        /// <summary>
        /// Value: 16936967
        /// </summary>
        cogNPointToNPoint_GroupAPointY = 16936967,
        
        /// <summary>
        /// Value: 16936968
        /// </summary>
        cogNPointToNPoint_DOFsToCompute = 16936968,
        
        /// <summary>
        /// Value: 16937098
        /// </summary>
        cogNPointToNPoint_ComputationMode = 16937098,
    }
    
    /// <summary>
    /// Dual Interface: ICogCalibCheckerboard
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), System.Runtime.InteropServices.Guid("DCBFA9AF-4B3E-42CB-A582-FF0769017AB6"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogCalibCheckerboard : ICogCalibCheckerboardParams {
        
        /// <summary>
        /// UncalibratedPointY (-Inf<=val<=+Inf) [r--, Double, get-only]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B036)]
        double get_UncalibratedPointY([System.Runtime.InteropServices.In] int Index);
        
        /// <summary>
        /// RawCalibratedPointX (-Inf<=val<=+Inf) [r--, Double, get-only]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B033)]
        double get_RawCalibratedPointX([System.Runtime.InteropServices.In] int Index);
        
        /// <summary>
        /// RawCalibratedPointY (-Inf<=val<=+Inf) [r--, Double, get-only]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B034)]
        double get_RawCalibratedPointY([System.Runtime.InteropServices.In] int Index);
        
        /// <summary>
        /// GetUncalibratedPoint(index As Long, ByRef X As Double, ByRef Y As Double) [Sub]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B01F)]
        void GetUncalibratedPoint([System.Runtime.InteropServices.In] int Index, out double X, out double Y);
        
        /// <summary>
        /// GetRawCalibratedPoint(index As Long, ByRef X As Double, ByRef Y As Double) [Sub]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B020)]
        void GetRawCalibratedPoint([System.Runtime.InteropServices.In] int Index, out double X, out double Y);
        
        /// <summary>
        /// GetComputedUncalibratedFromCalibratedTransform() [ICogTransform2D]
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x103B03F)]
        ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();
        
        /// <summary>
        /// GetComputedUncalibratedFromRawCalibratedTransform() [ICogTransform2D]
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x103B040)]
        ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();
        
        /// <summary>
        /// GetInfoStrings [CogStringCollection, r--, get-only]
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x103B01C)]
        CogStringCollection GetInfoStrings();
        
        /// <summary>
        /// Calibrate() [Sub]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B021)]
        void Calibrate();
        
        /// <summary>
        /// Uncalibrate() [Sub]
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103B022)]
        void Uncalibrate();
        
        /// <summary>
        /// Execute(InputImage As ICogImage = Nothing, RunParams As CogCalibCheckerboardRunParams = Nothing) [ICogImage]
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x103B024)]
        ICogImage Execute([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogCalibCheckerboardRunParams RunParams);
    }
}
#pragma warning restore 1591
