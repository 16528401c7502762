/*
 * Declares the COM interface for a line and circle intersection tool, where every accessor and
 * method is an InternalCall that the runtime forwards to the wrapped native object. Inputs are set
 * through InputImage, Line and InputCircle, while NumPoints, the two coordinate pairs and
 * Intersects have getters only. The runtime builds a ComImport interface's vtable from its own
 * declarations alone, so each inherited member is redeclared with new. Their order must match the
 * native slot order: inserting, removing or reordering a member shifts every later slot and
 * misroutes calls. Strings cross as BSTR, object references as COM interface pointers, and Tag as
 * a VARIANT.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ComImport()]
    [Guid("5B5ACD75-D8F7-477C-9AB2-C291EDD8B310")]
    [TypeLibType(4112)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogIntersectLineCircleTool_Disp : Cognex.VisionPro.Interop.ICogIntersectLineCircleTool {
        
        /// <summary>
        /// The status object comes back as a COM interface pointer wrapped by the runtime, and no
        /// setter slot is declared, so it cannot be assigned here.
        /// </summary>
        [DispId(16896000)]
        new Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// No PreserveSig is applied, so a failing HRESULT from the native call is thrown as an
        /// exception rather than returned as a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Run();
        
        /// <summary>
        /// Marshaled as BSTR in both directions, with the setter's argument passed In only, so
        /// nothing flows back through it.
        /// </summary>
        [DispId(16896002)]
        new string ToolName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Terminate();
        
        /// <summary>
        /// The enum crosses as its underlying integer with no MarshalAs, so a value outside the
        /// enum's defined members is not rejected on the managed side.
        /// </summary>
        [DispId(16896004)]
        new Cognex.VisionPro.Interop.CogIntersectLineCircleLastRunRecordConstants LastRunRecordEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896005)]
        new Cognex.VisionPro.Interop.CogIntersectLineCircleLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896006)]
        new Cognex.VisionPro.Interop.CogIntersectLineCircleCurrentRecordConstants CurrentRecordEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The setter passes the COM pointer behind the managed wrapper as an In interface, and a
        /// null reference crosses as a null pointer.
        /// </summary>
        [DispId(16966077)]
        new Cognex.VisionPro.Interop.ICogImage InputImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(16966427)]
        new Cognex.VisionPro.Interop.CogLine Line {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(16966428)]
        new Cognex.VisionPro.Interop.CogCircle InputCircle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// NumPoints, X0, Y0, X1, Y1 and Intersects all lack setter slots, so they can only be read
        /// through this interface.
        /// </summary>
        [DispId(16966429)]
        new int NumPoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966430)]
        new double X0 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966431)]
        new double Y0 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966432)]
        new double X1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966433)]
        new double Y1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// On a COM interface a bool marshals as VARIANT_BOOL by default, which is why no MarshalAs
        /// appears here or on HasChanged.
        /// </summary>
        [DispId(16966434)]
        new bool Intersects {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This and the two following properties use the general tool enums, and each occupies its
        /// own slot and DispId, separate from the tool-specific record properties above.
        /// </summary>
        [DispId(16896012)]
        new Cognex.VisionPro.Interop.CogToolLastRunRecordConstants LastRunRecordEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896013)]
        new Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896014)]
        new Cognex.VisionPro.Interop.CogToolCurrentRecordConstants CurrentRecordEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The collection is returned as an interface pointer, and no setter slot exists for either
        /// exposed-property collection.
        /// </summary>
        [DispId(16896018)]
        new Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(16896019)]
        new Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The record arrives as a COM interface pointer that the runtime wraps, and the caller
        /// holds that reference until the wrapper is released or collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
        
        [DispId(16896022)]
        new string ControlProgID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        
        /// <summary>
        /// Typed as int, not bool, so compare it against zero instead of assuming only 0 or 1.
        /// </summary>
        [DispId(16789511)]
        new int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaler frees the native
        /// BSTR afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The argument goes out as an In BSTR, and the result comes back as a raw IUnknown typed
        /// object, so a cast to a specific interface triggers a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag crosses as a VARIANT both ways, and unlike the surrounding properties its accessors
        /// carry no DispId attribute.
        /// </summary>
        new object Tag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// SpecialName marks this as an accessor-style method that passes a VARIANT by value
        /// through its own slot, placed right after the Tag setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        new void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// A settable flag marshaled as VARIANT_BOOL, and the last slot, so any member added after
        /// it must also follow it natively.
        /// </summary>
        [DispId(16822289)]
        new bool HasChanged {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
