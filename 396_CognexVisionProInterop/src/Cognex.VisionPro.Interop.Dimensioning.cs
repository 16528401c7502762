/*
 * Declares managed views of COM tool interfaces so .NET code can drive a segment-creation tool and
 * distance-measurement tools by calling the native objects directly. Each plain interface exposes
 * only Run and Terminate, while each _Disp interface inherits one and redeclares every member with
 * new, adding properties for inputs, outputs, record settings and event control. Every member is
 * an InternalCall stub whose body the runtime supplies by forwarding the call through the COM
 * pointer. Declaration order and the marshaling attributes therefore form the whole contract with
 * the native side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport plus Guid binds this interface to the COM interface with that IID, so casting a
    /// runtime-callable wrapper to it issues a QueryInterface for that IID. TypeLibType 4112
    /// combines the dispatchable and hidden type-library flags. No InterfaceType attribute is
    /// given, so the runtime treats it as dual and assigns vtable slots in declaration order.
    /// Inserting, removing or reordering members shifts every later slot and sends calls to the
    /// wrong native methods.
    /// </summary>
    [ComImport()]
    [Guid("F46362A6-1C5B-4606-B692-58E8BA44394B")]
    [TypeLibType((short)4112)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogCreateSegmentTool_Disp : ICogCreateSegmentTool
    {
        #region Property Declarations
        /// <summary>
        /// DispId values must match the native type library. The ids 16896000 through 16896022
        /// recur unchanged on the distance tool below, so the common tool members keep one
        /// numbering across interfaces. This property is get-only, so a run status can be read but
        /// never assigned from managed code.
        /// </summary>
        [DispId(16896000)]
        new CogRunStatus RunStatus
        {
            // The result is marshaled as a COM interface pointer and surfaced to managed code as a
            // wrapper object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// The new keyword hides the base declaration so this member gets a slot in this
        /// interface's own vtable. ComImport interfaces do not inherit their base's slots, so every
        /// inherited member has to be repeated here in native order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Run();
        #endregion

        #region Property Declarations
        [DispId(16896002)]
        new string ToolName
        {
            // Strings cross the boundary as BSTRs, and the interop layer converts them to and from
            // System.String.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The In attribute marks the value as input only, so nothing is marshaled back to the
            // caller after the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// Terminate sits between ToolName and LastRunRecordEnable because that is its slot
        /// position, even though it falls in a separate method region.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Terminate();
        #endregion

        #region Property Declarations
        /// <summary>
        /// Enum types cross as their underlying integer, so managed and native values must agree
        /// numerically.
        /// </summary>
        [DispId(16896004)]
        new CogCreateSegmentLastRunRecordConstants LastRunRecordEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896005)]
        new CogCreateSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896006)]
        new CogCreateSegmentCurrentRecordConstants CurrentRecordEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// This DispId differs from the distance tool's InputImage (16966123), so tool-specific
        /// members get their own ids even when their name and type match.
        /// </summary>
        [DispId(16966526)]
        new ICogImage InputImage
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The segment input is settable through an interface pointer. It is declared apart from
        /// GetOutputSegment, which follows as its own method slot.
        /// </summary>
        [DispId(16966551)]
        new CogLineSegment Segment
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// GetOutputSegment has no DispId attribute, which does not affect vtable calls because
        /// those go by slot position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CogLineSegment GetOutputSegment();
        #endregion

        #region Property Declarations
        /// <summary>
        /// The Base-suffixed record settings use the general tool enums rather than the
        /// segment-specific ones declared above, and they keep the shared ids 16896012 to 16896014.
        /// </summary>
        [DispId(16896012)]
        new CogToolLastRunRecordConstants LastRunRecordEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896013)]
        new CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896014)]
        new CogToolCurrentRecordConstants CurrentRecordEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// This collection can only be read. Callers receive it as an interface pointer and cannot
        /// replace it through this property.
        /// </summary>
        [DispId(16896018)]
        new CogStringCollection ExposedInputProperties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16896019)]
        new CogStringCollection ExposedOutputProperties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a record object as an interface
        /// pointer and take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CogRecord CreateCurrentRecord();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CogRecord CreateLastRunRecord();
        #endregion

        #region Property Declarations
        /// <summary>
        /// ControlProgID is a read-write BSTR string, marshaled the same way as ToolName.
        /// </summary>
        [DispId(16896022)]
        new string ControlProgID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are parameterless calls whose effect lives
        /// entirely in the native object. Their slots sit between ControlProgID and
        /// EventDeliverySuspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        #endregion

        #region Property Declarations
        /// <summary>
        /// EventDeliverySuspended is returned as a 32-bit int rather than a bool. The interface
        /// gives its values no further meaning.
        /// </summary>
        [DispId(16789511)]
        new int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// The name comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new string GetLocalComputerName();

        /// <summary>
        /// Clone returns the general ICogObject interface, so a caller needing tool members must
        /// cast the result, which queries the native object again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new ICogObject Clone();

        /// <summary>
        /// The argument is passed in as a BSTR. The result comes back as a raw IUnknown pointer
        /// typed as object, so callers must cast it to a concrete interface before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        #endregion

        #region Property Declarations
        /// <summary>
        /// MarshalAs Struct on an object parameter means VARIANT, so Tag can hold any value the
        /// marshaler can convert to a VARIANT. No DispId attribute is given here.
        /// </summary>
        new object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// let_Tag is a second put entry for Tag that occupies the vtable slot right after the
        /// accessors. SpecialName flags it as a property-related method. It takes its argument as a
        /// VARIANT, like the set accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        new void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        #endregion

        #region Property Declarations
        /// <summary>
        /// In COM interfaces a bool marshals by default as a VARIANT_BOOL, where true is -1, and
        /// the interop layer maps it to and from a managed bool.
        /// </summary>
        [DispId(16822289)]
        new bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        #endregion
    }

    /// <summary>
    /// TypeLibType 4288 combines the dispatchable, dual and nonextensible flags. Only Run and
    /// Terminate are declared here, with explicit DispIds 16896010 and 16896011. The _Disp
    /// interface below inherits this interface and redeclares both among its other members.
    /// </summary>
    [ComImport()]
    [TypeLibType((short)4288)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("D0EB417F-3386-4A94-9C00-E7F6516AC988")]
    public interface ICogDistanceCircleCircleTool
    {
        #region Method Declarations
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896010)]
        void Run();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896011)]
        void Terminate();
        #endregion
    }

    /// <summary>
    /// This interface follows the segment tool's _Disp layout and shares the common members and
    /// their ids. In place of Segment and GetOutputSegment, it places two circle inputs and five
    /// read-only doubles between the record enables and the Base-suffixed settings.
    /// </summary>
    [ComImport()]
    [Guid("78B71551-16E7-4EC4-B7AB-83505523C271")]
    [TypeLibType((short)4112)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogDistanceCircleCircleTool_Disp : ICogDistanceCircleCircleTool
    {
        #region Property Declarations
        [DispId(16896000)]
        new CogRunStatus RunStatus
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// Run is repeated with new for the same reason as in the segment interface. Its slot comes
        /// right after RunStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Run();
        #endregion

        #region Property Declarations
        [DispId(16896002)]
        new string ToolName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Terminate();
        #endregion

        #region Property Declarations
        /// <summary>
        /// These enums are specific to the circle-to-circle tool, but they reuse the ids 16896004
        /// to 16896006 taken by the segment tool's equivalents.
        /// </summary>
        [DispId(16896004)]
        new CogDistanceCircleCircleLastRunRecordConstants LastRunRecordEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896005)]
        new CogDistanceCircleCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896006)]
        new CogDistanceCircleCircleCurrentRecordConstants CurrentRecordEnable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16966123)]
        new ICogImage InputImage
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }

        /// <summary>
        /// CircleA and CircleB are settable circle inputs marshaled as interface pointers, and they
        /// use adjacent ids 16966303 and 16966304.
        /// </summary>
        [DispId(16966303)]
        new CogCircle CircleA
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }

        [DispId(16966304)]
        new CogCircle CircleB
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }

        /// <summary>
        /// CircleAX, CircleAY, CircleBX and CircleBY have getters only, so assigning them from
        /// managed code fails at compile time.
        /// </summary>
        [DispId(16966306)]
        new double CircleAX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16966307)]
        new double CircleAY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16966308)]
        new double CircleBX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16966309)]
        new double CircleBY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Distance is a read-only double with id 16966310, the last of the circle-specific block.
        /// </summary>
        [DispId(16966310)]
        new double Distance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// From here on, the members repeat the common tool block exactly as the segment interface
        /// lays it out, so both vtables end with the same sequence of members.
        /// </summary>
        [DispId(16896012)]
        new CogToolLastRunRecordConstants LastRunRecordEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896013)]
        new CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896014)]
        new CogToolCurrentRecordConstants CurrentRecordEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16896018)]
        new CogStringCollection ExposedInputProperties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16896019)]
        new CogStringCollection ExposedOutputProperties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CogRecord CreateCurrentRecord();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CogRecord CreateLastRunRecord();
        #endregion

        #region Property Declarations
        [DispId(16896022)]
        new string ControlProgID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        #endregion

        #region Property Declarations
        /// <summary>
        /// As in the segment interface, this value is exposed as an int with a getter only.
        /// </summary>
        [DispId(16789511)]
        new int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        #endregion

        #region Method Declarations
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        #endregion

        #region Property Declarations
        /// <summary>
        /// Tag is marshaled as a VARIANT in both directions. As above, it carries no DispId
        /// attribute.
        /// </summary>
        new object Tag
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In()]
            set;
        }
        #endregion

        #region Method Declarations
        /// <summary>
        /// let_Tag is the separate put entry for Tag, placed directly after the accessors to match
        /// the slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        new void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        #endregion

        #region Property Declarations
        /// <summary>
        /// HasChanged is read and written as a VARIANT_BOOL and seen by managed code as a bool.
        /// </summary>
        [DispId(16822289)]
        new bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        #endregion
    }

    /// <summary>
    /// This interface has the same shape as ICogDistanceCircleCircleTool: dual and nonextensible,
    /// with only Run and Terminate, bound to its own IID.
    /// </summary>
    [ComImport()]
    [Guid("264EE48B-D270-4A61-9F4F-9E3FC7E659DF")]
    [TypeLibType((short)4288)]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogDistanceLineCircleTool
    {
        #region Method Declarations
        /// <summary>
        /// Run keeps the shared DispId 16896010, so late-bound callers reach it by the same id on
        /// every tool here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896010)]
        void Run();

        /// <summary>
        /// Terminate keeps the shared DispId 16896011, matching the other plain tool interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896011)]
        void Terminate();
        #endregion
    }
}
