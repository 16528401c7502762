/*
 * Declares a job status view that combines an IInputOutputView and an IDetailedResultsView with
 * job time and success strings and grid settings. Commands that may open a dialog use
 * DialogHandler, which passes the parent window. On/off toggles use ViewChanged, which passes the
 * new bool.
 */
using System;
using System.Windows.Forms;


namespace Cognex.InSight.EZBuilderView.ContextPane {
    public delegate void DialogHandler(object sender, IWin32Window parent);
    public delegate void ViewChanged(object sender, bool active);

    public interface IJobStatusView {
        event DialogHandler ChangeToolVisiblity;
        event DialogHandler ChangeDisplayOptions;
        event ViewChanged ActiveStatusChanged;
        event EventHandler ClearPassFailTotals;
        event EventHandler RestoreViewDefault;
        event DialogHandler PrintGrid;
        event DialogHandler PrintGridDialog;
        event DialogHandler PrintGridSetup;
        event ViewChanged GroupByFixtureEvent;
        event ViewChanged ShowDisabledToolsEvent;
        event ViewChanged AutoSizeEvent;
        event ViewChanged IOVisibleEvent;
        bool Enabled { get; set; }
        string JobTimeString { get; set; }
        string JobSuccessString { get; set; }
        DetailedResultSet DisplayData { get; set; }
        IInputOutputView IO { get; }
        IDetailedResultsView Results { get; }
        bool GroupByFixture { get; set; }
        bool ShowDisabledTools { get; set; }
        bool AutoSizeGrid { get; set; }
    }
}
