/*
 * Declares the COM interface for a line and ellipse intersection tool, a contract whose members
 * the runtime implements by forwarding each call to the wrapped native object. The caller supplies
 * InputImage, Line and Ellipse, and reads NumPoints, two coordinate pairs and Intersects through
 * getter-only properties. Inherited members are redeclared with new because a ComImport
 * interface's vtable comes from its own declarations only. That declaration order must match the
 * native slots, and any insertion, removal or reordering shifts every later slot. BSTR carries
 * strings, COM interface pointers carry objects, and a VARIANT carries Tag.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ComImport()]
    [TypeLibType(4112)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("083B45C6-2FE7-46E6-ADBA-30CB83845FE2")]
    public interface ICogIntersectLineEllipseTool_Disp : Cognex.VisionPro.Interop.ICogIntersectLineEllipseTool {
        
        /// <summary>
        /// Read-only here: the status comes back as a wrapped COM interface pointer, and no setter
        /// slot is declared.
        /// </summary>
        [DispId(16896000)]
        new Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from Run is raised as an exception, and a
        /// successful call returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Run();
        
        /// <summary>
        /// Both accessors marshal the name as BSTR, and the setter's parameter is In only.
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
        /// This and the next two enums pass as plain integers with no MarshalAs, so the managed
        /// side does not check that a value is one of the enum's defined members.
        /// </summary>
        [DispId(16896004)]
        new Cognex.VisionPro.Interop.CogIntersectLineEllipseLastRunRecordConstants LastRunRecordEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896005)]
        new Cognex.VisionPro.Interop.CogIntersectLineEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16896006)]
        new Cognex.VisionPro.Interop.CogIntersectLineEllipseCurrentRecordConstants CurrentRecordEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Its DispId differs from the line and circle tool's InputImage, so dispatch-based callers
        /// cannot reuse that identifier across the two tools.
        /// </summary>
        [DispId(16966215)]
        new Cognex.VisionPro.Interop.ICogImage InputImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(16966443)]
        new Cognex.VisionPro.Interop.CogLine Line {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// A null reference passed to the setter reaches native code as a null interface pointer.
        /// </summary>
        [DispId(16966444)]
        new Cognex.VisionPro.Interop.CogEllipse Ellipse {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// No setter slot exists for NumPoints, X0, Y0, X1, Y1 or Intersects, so only their values
        /// can be read.
        /// </summary>
        [DispId(16966445)]
        new int NumPoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966446)]
        new double X0 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966447)]
        new double Y0 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966448)]
        new double X1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16966449)]
        new double Y1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The default marshaling for bool on COM interfaces is VARIANT_BOOL, so no MarshalAs
        /// attribute is needed.
        /// </summary>
        [DispId(16966450)]
        new bool Intersects {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// These three use the general tool enums and sit in slots and DispIds of their own,
        /// distinct from the ellipse-specific record properties.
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
        /// Returned as an interface pointer, and neither exposed-property collection declares a
        /// setter.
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
        /// The runtime wraps the returned CogRecord pointer, and that reference lives until the
        /// wrapper is released or collected.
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
        /// An int rather than a bool, so test it against zero instead of assuming only 0 or 1.
        /// </summary>
        [DispId(16789511)]
        new int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The result is typed object over a raw IUnknown, so casting it to an interface performs a
        /// QueryInterface that throws if the object lacks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Marshaled as a VARIANT in both directions, and declared without a DispId attribute,
        /// unlike its neighbours.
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
        /// SpecialName marks a by-value put accessor exposed as a method, with its own slot
        /// following the Tag accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        new void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Marshaled as VARIANT_BOOL, and the final slot, so members added after it must follow it
        /// natively too.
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
