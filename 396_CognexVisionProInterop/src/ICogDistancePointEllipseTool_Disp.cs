/*
 * Declares the full dual COM interface of a point-to-ellipse tool object, adding inputs, results,
 * record-enable switches and common object services to the two-method base interface. The runtime
 * maps each member, by its place in this list, to a vtable slot of the unmanaged object, so
 * inserting, removing or reordering members misroutes every later call. X, Y, Ellipse and
 * InputImage have setters, while Distance, EllipseX and EllipseY are get-only. Members shared with
 * the circle tool keep the same dispatch IDs, while the tool-specific ones use their own.
 */
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("7CA8A626-87E5-43E2-B263-2E892B8A1D1D")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICogDistancePointEllipseTool_Disp : ICogDistancePointEllipseTool
    {
        [System.Runtime.InteropServices.DispId(16896000)]
        CogRunStatus RunStatus { get; }

        /// <summary>
        /// Repeated from the base interface, since a ComImport interface takes no slots from its
        /// parent. Without these two declarations, all the slots after them would move up.
        /// </summary>
        void Run();

        [System.Runtime.InteropServices.DispId(16896002)]
        string ToolName { get; set; }

        void Terminate();

        [System.Runtime.InteropServices.DispId(16896004)]
        CogDistancePointEllipseLastRunRecordConstants LastRunRecordEnable { get; set; }

        [System.Runtime.InteropServices.DispId(16896005)]
        CogDistancePointEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable { get; set; }

        [System.Runtime.InteropServices.DispId(16896006)]
        CogDistancePointEllipseCurrentRecordConstants CurrentRecordEnable { get; set; }

        /// <summary>
        /// This dispatch ID differs from that of InputImage on the circle tool even though the
        /// names match, so IDs cannot be copied between the two interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16966169)]
        ICogImage InputImage { get; set; }

        [System.Runtime.InteropServices.DispId(16966384)]
        double X { get; set; }

        [System.Runtime.InteropServices.DispId(16966385)]
        double Y { get; set; }

        [System.Runtime.InteropServices.DispId(16966386)]
        CogEllipse Ellipse { get; set; }

        [System.Runtime.InteropServices.DispId(16966387)]
        double Distance { get; }

        [System.Runtime.InteropServices.DispId(16966389)]
        double EllipseX { get; }

        [System.Runtime.InteropServices.DispId(16966390)]
        double EllipseY { get; }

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
        /// The object comes back as a raw IUnknown-based wrapper; cast it to the wanted interface
        /// before use.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject(string ProgIDOrClassID);

        object Tag
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            set;
        }

        /// <summary>
        /// Assigns Tag by value, the COM let form that the single C# setter cannot express; the
        /// runtime provides the body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void let_Tag(object pVal);

        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged { get; set; }
    }
}
