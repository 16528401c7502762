/*
 * Declares the IUnknown-based COM interface to the spreadsheet-and-image display: window
 * attachment and drawing, cell navigation and selection, image scale and orientation, connection
 * to a sensor, and display flags. Because it is IUnknown-based, COM callers bind by vtable slot in
 * declaration order, so members must not be reordered or inserted in the middle. Fonts and
 * pictures cross the boundary as IUnknown and IDispatch objects.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer.InSight;
    using Cognex.InSight;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;

    [Guid("5B11005B-6F26-4213-8196-9BAAA93B5D44"), ComVisible(true), EditorBrowsable(EditorBrowsableState.Never), Cognex.InSight.Internal.ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolmetorInSightDisplayInternal
    {
        /// <summary>
        /// AttachToWindow takes a native parent window handle and returns a native handle as
        /// IntPtr; DrawTo likewise takes a raw device-context handle.
        /// </summary>
        IntPtr AttachToWindow(IntPtr parentHandle);
        void ClickSpreadsheetControl(int row, int column);
        void Dispose();
        void DrawTo(IntPtr hdc);
        void EditCellGraphic(int row, int column);
        void EnsureCellIsVisible(int row, int column);
        /// <summary>
        /// GetCellBounds and SetSelectedRange take a row and column followed by extents in rows and
        /// columns, so a 2-by-3 block at row 4, column 1 is passed as (4, 1, 2, 3).
        /// </summary>
        Rectangle GetCellBounds(int row, int column, int rows, int columns);
        /// <summary>
        /// GetPicture is marshaled as an IDispatch object, and GetFont and SetFont as IUnknown, so
        /// the font and picture types stay opaque to this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetPicture();
        void OpenPropertySheet(int row, int column, string expression);
        bool PreProcessMessage(IntPtr msg);
        void Refresh();
        void SaveBitmap(string fileName);
        void SetCurrentCell(int row, int column);
        void SetFont([MarshalAs(UnmanagedType.IUnknown)] object font);
        void SetImageScaleAndOffset(double scale, float x, float y);
        void SetGridOffset(int row, int column);
        void SetSelectedRange(int row, int column, int rows, int columns);
        Color BackColor { get; set; }
        bool Enabled { get; set; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetFont();
        Size Size { get; set; }
        string Action { get; set; }
        string AutoConnectString { get; set; }
        bool AutoReconnect { get; set; }
        bool ConfirmOnlineTransitions { get; set; }
        void Connect(string hostName, string userName, string password, bool forceConnect);
        /// <summary>
        /// COM has no overloading, so the type library exporter gives this second Connect a
        /// decorated name such as Connect_2; it adds a sensor argument.
        /// </summary>
        void Connect(string hostName, string userName, string password, SolmetorInSightSensor sensor, bool forceConnect);
        bool Connected { get; }
        void Disconnect();
        SolmetorCellLocation CurrentCell { get; set; }
        /// <summary>
        /// CurrentCellNow is excluded from COM and from property browsers, so only .NET callers see
        /// it beside CurrentCell.
        /// </summary>
        [Browsable(false), ComVisible(false)]
        SolmetorCellLocation CurrentCellNow { get; }
        string CurrentCellExpression { get; set; }
        /// <summary>
        /// Edit returns the concrete SolmetorInSightDisplayEdit class rather than an interface.
        /// </summary>
        SolmetorInSightDisplayEdit Edit { get; }
        int FtpPort { get; set; }
        SolmetorCellLocation GridOffset { get; set; }
        double GridOpacity { get; set; }
        double GridScale { get; set; }
        SolmetorInSightSecurityAccess MaxUserAccess { get; set; }
        PointF ImageOffset { get; set; }
        double ImageScale { get; set; }
        SolmetorDisplayZoom ImageZoomMode { get; set; }
        SolmetorImageOrientation ImageOrientation { get; set; }
        InSight.SolmetorInSight InSight { get; set; }
        SolmetorInSightDisplayRecorder Recorder { get; set; }
        SolmetorResultSet Results { get; set; }
        SolmetorDisplayScrollMode ScrollMode { get; set; }
        SolmetorCellRange SelectedRange { get; set; }
        bool ShiftPartialImage { get; set; }
        bool ShowCustomView { get; set; }
        bool ShowDependencyErrorsOnly { get; set; }
        bool ShowGraphics { get; set; }
        bool ShowGrid { get; set; }
        bool ShowImage { get; set; }
        bool ShowImageSaturation { get; set; }
        bool ShowScrollBars { get; set; }
        string SnippetPath { get; set; }
        bool SoftOnline { get; set; }
        SolmetorDisplayState State { get; }
        string StatusInformation { get; }
        SolmetorStatusInformationState StatusInformationState { get; }
    }
}
