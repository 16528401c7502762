/*
 * Declares the IUnknown-based COM interface to a display with a filmstrip and image record and
 * playback. It repeats the display members (window attachment, drawing, cells, image scale,
 * connection and display flags) and adds playback navigation, a film queue, filmstrip layout, and
 * record and playback settings. Because COM binds IUnknown interfaces by vtable slot, the repeated
 * members sit at different slots than in the plain display interface, so a pointer to one cannot
 * stand in for the other.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer.InSight;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Filmstrip;
    using Cognex.InSight.Sensor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;

    [Guid("93882184-435F-4F65-95E9-5C81DC5DDFAD"), ComVisible(true), EditorBrowsable(EditorBrowsableState.Never), Cognex.InSight.Internal.ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolmetorPlaybackFilmstripDisplayInternal
    {
        IntPtr AttachToWindow(IntPtr parentHandle);
        void ClickSpreadsheetControl(int row, int column);
        /// <summary>
        /// Connect and Disconnect come right after ClickSpreadsheetControl here, unlike in the
        /// plain display interface, and MaxUserAccess sits after StatusInformationState.
        /// </summary>
        void Connect(string hostName, string userName, string password, bool forceConnect);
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
        /// GetPlaybackFiles returns a string array; it and the Play methods are what split this
        /// vtable from the sensor filmstrip interface, which otherwise starts with the same members
        /// in the same order.
        /// </summary>
        string[] GetPlaybackFiles();
        bool PreProcessMessage(IntPtr msg);
        void SaveBitmap(string fileName);
        void SetCurrentCell(int row, int column);
        void SetFont([MarshalAs(UnmanagedType.IUnknown)] object font);
        void SetGridOffset(int row, int column);
        void SetImageScaleAndOffset(double scale, float x, float y);
        void SetSelectedRange(int row, int column, int rows, int columns);
        /// <summary>
        /// PlayFirst, PlayPrevious, PlayNext and PlayLast are direct methods here, whereas on the
        /// edit interface the same names are action objects.
        /// </summary>
        void PlayFirst();
        void PlayPrevious();
        void PlayNext();
        void PlayLast();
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
        /// FilmQueue is settable, so the queue object can be replaced from outside.
        /// </summary>
        ISolmetorFilmQueue FilmQueue { get; set; }

        Cognex.InSight.Controls.Display.SolmetorStatusLevelStyle StatusLevelStyle { get; set; }

        bool ShowThumbnailImage { get; set; }

        SolmetorFilmstripScale HeightScale { get; set; }

        /// <summary>
        /// MaxThumbnailsDisplayed and ThumbnailsDisplayed are read-only counts; the layout inputs
        /// around them (HeightScale, SplitterHeight, FilmstripHeight and IsSplitterFixed) are
        /// settable.
        /// </summary>
        int MaxThumbnailsDisplayed { get; }

        int ThumbnailsDisplayed { get; }

        bool ShowSummary { get; set; }

        int SplitterHeight { get; set; }

        int FilmstripHeight { get; set; }

        bool IsSplitterFixed { get; set; }

        /// <summary>
        /// Recording is configured through the settable RecordActive, format, folder, index, max,
        /// mode, resolution and bit depth, while RecordFilename and RecordImageCount are read-only.
        /// </summary>
        bool RecordActive { get; set; }

        string RecordFilename { get; }

        string RecordFilenameFormat { get; set; }

        string RecordFolder { get; set; }

        int RecordImageCount { get; }

        int RecordIndex { get; set; }

        int RecordMax { get; set; }

        SolmetorRecordMode RecordMode { get; set; }

        SolmetorImageResolution RecordResolution { get; set; }

        SolmetorColorBitDepth RecordBitDepth { get; set; }

        /// <summary>
        /// PlaybackAllowed and PlaybackImageCount are read-only; PlayActive, PlaybackContinuous,
        /// PlaybackDelay, PlaybackFilename, PlaybackFolder and PlaybackIndex are settable, with the
        /// delay held as a double.
        /// </summary>
        bool PlaybackAllowed { get; }

        bool PlayActive { get; set; }

        bool PlaybackContinuous { get; set; }

        double PlaybackDelay { get; set; }

        string PlaybackFilename { get; set; }

        string PlaybackFolder { get; set; }

        int PlaybackImageCount { get; }

        int PlaybackIndex { get; set; }
    }
}
