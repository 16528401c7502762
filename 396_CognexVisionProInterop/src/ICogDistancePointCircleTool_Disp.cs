/*
 * Declares the full dual COM interface of a point-to-circle tool object, extending the short
 * Run/Terminate interface with inputs, results, record-enable switches and general object
 * services. Managed code reaches an unmanaged object through it. Each call goes through the vtable
 * slot given by the member's position in this declaration, so members must stay in this order. X,
 * Y, InputCircle and InputImage have setters, while Distance, CircleX and CircleY have only
 * getters.
 */
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("4A3C525E-D38A-4A2A-898F-6E1EAB151692")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICogDistancePointCircleTool_Disp : ICogDistancePointCircleTool
    {
        [System.Runtime.InteropServices.DispId(16896000)]
        CogRunStatus RunStatus { get; }

        /// <summary>
        /// Run and Terminate are declared again although the base interface has them, because a
        /// ComImport interface's slots come only from its own members. Dropping them would shift
        /// every later slot.
        /// </summary>
        void Run();

        [System.Runtime.InteropServices.DispId(16896002)]
        string ToolName { get; set; }

        void Terminate();

        [System.Runtime.InteropServices.DispId(16896004)]
        CogDistancePointCircleLastRunRecordConstants LastRunRecordEnable { get; set; }

        [System.Runtime.InteropServices.DispId(16896005)]
        CogDistancePointCircleLastRunRecordDiagConstants LastRunRecordDiagEnable { get; set; }

        [System.Runtime.InteropServices.DispId(16896006)]
        CogDistancePointCircleCurrentRecordConstants CurrentRecordEnable { get; set; }

        [System.Runtime.InteropServices.DispId(16966031)]
        ICogImage InputImage { get; set; }

        [System.Runtime.InteropServices.DispId(16966363)]
        double X { get; set; }

        [System.Runtime.InteropServices.DispId(16966364)]
        double Y { get; set; }

        [System.Runtime.InteropServices.DispId(16966365)]
        CogCircle InputCircle { get; set; }

        [System.Runtime.InteropServices.DispId(16966366)]
        double Distance { get; }

        [System.Runtime.InteropServices.DispId(16966368)]
        double CircleX { get; }

        [System.Runtime.InteropServices.DispId(16966369)]
        double CircleY { get; }

        [System.Runtime.InteropServices.DispId(16896012)]
        CogToolLastRunRecordConstants LastRunRecordEnableBase { get; set; }

        [System.Runtime.InteropServices.DispId(16896013)]
        CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase { get; set; }

        [System.Runtime.InteropServices.DispId(16896014)]
        CogToolCurrentRecordConstants CurrentRecordEnableBase { get; set; }

        [System.Runtime.InteropServices.DispId(16896018)]
        CogStringCollection ExposedInputProperties { get; }

        [System.Runtime.InteropServices.DispId(16896019)]
        CogStringCollection ExposedOutputProperties { get; }

        CogRecord CreateCurrentRecord();

        CogRecord CreateLastRunRecord();

        [System.Runtime.InteropServices.DispId(16896022)]
        string ControlProgID { get; set; }

        void SuspendEventDelivery();

        void ResumeAndFireEvent();

        [System.Runtime.InteropServices.DispId(16789511)]
        int EventDeliverySuspended { get; }

        string GetLocalComputerName();

        ICogObject Clone();

        /// <summary>
        /// MarshalAs IUnknown returns the new object as a bare COM pointer wrapped in an object, so
        /// the caller must cast it to the interface it needs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject(string ProgIDOrClassID);

        object Tag
        {
            // UnmanagedType.Struct marshals the getter result as a VARIANT, so Tag can hold any
            // value a VARIANT can carry.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            set;
        }

        /// <summary>
        /// let_Tag is the by-value property writer, kept as a method because a C# property has only
        /// one setter. InternalCall means the runtime supplies its body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void let_Tag(object pVal);

        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged { get; set; }
    }
}
