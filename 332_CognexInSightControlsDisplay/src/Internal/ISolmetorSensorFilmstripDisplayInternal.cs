/*
 * Declares the IUnknown-based COM interface to a display with a filmstrip that has results-queue
 * options. Its members match the playback filmstrip interface in order up to OpenPropertySheet. It
 * then omits the playback files, the Play methods and all record and playback properties, and adds
 * results-queue options, a freeze toggle and read-only settings. Because COM binds by vtable slot,
 * the two filmstrip interfaces diverge at the first differing member and are not interchangeable.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer.InSight;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Filmstrip;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;

    [Guid("82CA4E4B-DE49-4169-BF2F-A5378B6AE8D3"), ComVisible(true), EditorBrowsable(EditorBrowsableState.Never), Cognex.InSight.Internal.ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolmetorSensorFilmstripDisplayInternal
    {
        IntPtr AttachToWindow(IntPtr parentHandle);
        void ClickSpreadsheetControl(int row, int column);
        void Connect(string hostName, string userName, string password, bool forceConnect);
        /// <summary>
        /// As on the other display interfaces, this Connect overload adds a SolmetorInSightSensor
        /// argument and is exported to COM under a decorated name.
        /// </summary>
        void Connect(string hostName, string userName, string password, SolmetorInSightSensor sensor, bool forceConnect);
        void Disconnect();
        void Dispose();
        void DrawTo(IntPtr hdc);
        void EditCellGraphic(int row, int column);
        void EnsureCellIsVisible(int row, int column);
        Rectangle GetCellBounds(int row, int column, int rows, int columns);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetPicture();
        void Refresh();
        void OpenPropertySheet(int row, int column, string expression);
        /// <summary>
        /// PreProcessMessage follows OpenPropertySheet directly here; in the playback filmstrip
        /// interface GetPlaybackFiles sits between them, so every slot from this point on is
        /// shifted.
        /// </summary>
        bool PreProcessMessage(IntPtr msg);
        void SaveBitmap(string fileName);
        void SetCurrentCell(int row, int column);
        void SetFont([MarshalAs(UnmanagedType.IUnknown)] object font);
        void SetGridOffset(int row, int column);
        void SetImageScaleAndOffset(double scale, float x, float y);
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
        bool Connected { get; }
        SolmetorCellLocation CurrentCell { get; set; }
        string CurrentCellExpression { get; set; }
        SolmetorInSightDisplayEdit Edit { get; }
        int FtpPort { get; set; }
        SolmetorCellLocation GridOffset { get; set; }
        double GridOpacity { get; set; }
        double GridScale { get; set; }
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
        SolmetorInSightSecurityAccess MaxUserAccess { get; set; }

        /// <summary>
        /// FilmQueue, StatusLevelStyle and the thumbnail, summary and splitter members repeat the
        /// playback filmstrip's filmstrip block in the same order.
        /// </summary>
        ISolmetorFilmQueue FilmQueue { get; set; }

        Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle StatusLevelStyle { get; set; }

        bool ShowThumbnailImage { get; set; }

        SolmetorFilmstripScale HeightScale { get; set; }

        /// <summary>
        /// MaxThumbnailsDisplayed and ThumbnailsDisplayed are read-only, unlike the layout
        /// properties around them.
        /// </summary>
        int MaxThumbnailsDisplayed { get; }

        int ThumbnailsDisplayed { get; }

        bool ShowSummary { get; set; }

        int SplitterHeight { get; set; }

        int FilmstripHeight { get; set; }

        bool IsSplitterFixed { get; set; }

        /// <summary>
        /// Options is read-write while Settings is get-only, so callers can replace the whole
        /// options object but cannot replace Settings.
        /// </summary>
        SolmetorFilmstripResultsQueueOptions Options { get; set; }

        /// <summary>
        /// FreezeQueue exposes a SolmetorActionToggle, the same toggle type the edit interface
        /// uses, as a get-only property rather than a bool.
        /// </summary>
        SolmetorActionToggle FreezeQueue { get; }

        SolmetorFilmstripResultsQueueSettings Settings { get; }
    }
}
