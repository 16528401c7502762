/*
 * Declares the state-display part of the job view. Callers push status, state, IPSec and I/O text,
 * each paired with a StatusMode, along with a version-mismatch message and bitmap, timing and
 * cell-count values, and enable flags for the display, filmstrip, focus metric, formula text and
 * palette. Text and FormName are the only readable members and every other property is write-only.
 * The remaining methods ask the view to refresh its file list, settings, tool palette or a sensor
 * icon.
 */
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public partial interface IJobView
    {
        void SetStatusInformation(string value, StatusMode mode);

        void SetStateInformation(string text, StatusMode mode);

        void SetIPSecInformation(string text, StatusMode mode);

        void SetIOInformation(string text, StatusMode mode);

        void SetVersionMismatch(string mismatchText, Bitmap bmp);   // bmp = null, no version mismatch; no null, version mismatch

        bool DisplayEnabled { set; }

        string Text { get; set; }

        string Time { set; }

        string TotalJobTime { set; }

        int AvailableCells { set; }

        int MaxAllocatedCells { set; }

        bool ResultsQueueSettingsEnabled { set; }

        bool ViewFilmstripEnabled { set; }

        bool ViewFocusMetricEnabled { set; }

        bool PaletteInsertEnabled { set; }

        bool PaletteToolsEnabled { set; }

        bool PaletteGraphicsEnabled { set; }

        bool PaletteForDialog { set; }

        bool FormulaTextEnabled { set; }

        void UpdateFileList();

        void SettingsChanged();

        void ChangeToolPalette(bool reset);

        bool ShowingQueuedResults { set; }

        string FormName { get; }

        SolmetorCellLocation CurrentCell { set; }

        string CellState { set; }

        void ChangeSensorIcon(string sensorID, bool connected);

        bool WaitingForResponse { set; }
    }
}
