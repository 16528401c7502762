/*
 * Declares the contract for a detailed-results display. A caller gives it a DetailedResultSet and
 * display options, and it raises events when a tool is selected, when the user changes options, or
 * when it gains or loses activation. Its remaining members cover icons, sorting, printing and the
 * expanded state of its rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView;

namespace Cognex.InSight.EZBuilderView.ContextPane {
    /// <summary>
    /// Passes the new DetailedResultsDisplayOptions directly as a parameter instead of wrapping
    /// them in an EventArgs object.
    /// </summary>
    public delegate void DisplayOptionsChanged(object sender, DetailedResultsDisplayOptions options);

    public interface IDetailedResultsView {
        event EventHandler ToolSelected;
        event DisplayOptionsChanged UserChangedOptions;
        event EventHandler Activated;
        event EventHandler LostActivation;
        DetailedResultSet DisplayData { get; set; }
        List<Bitmap> DisplayImages { get; }
        DetailedResultsDisplayOptions Options { get; set; }
        bool ShowHiddenTools { get; set; }
        int InputOnImageIndex { get; set; }
        int InputOffImageIndex { get; set; }
        int ResultsErrorImageIndex { get; set; }
        Image DependentImage { get; set; }
        Image ParentImage { get; set; }
        bool ShowGroupHeirachy { get; set; }
        Image SelectedToolImage { get; set; }
        string SelectedToolName { get; set; }
        void Setup();
        void ClearSorting();
        void PrintPreview( IWin32Window parent, string jobName, string sensorName );
        void PrintDialog( IWin32Window parent, string jobName, string sensorName );
        void PrintSetup( IWin32Window parent );
        /// <summary>
        /// Returns a Hashtable of the same type that RestoreExpanded takes, so a caller can capture
        /// the expansion state and later hand it back.
        /// </summary>
        Hashtable SaveExpanded();
        void RestoreExpanded( Hashtable hash );
        void UpdateResultsView( bool forceUpdate );
    }
}
