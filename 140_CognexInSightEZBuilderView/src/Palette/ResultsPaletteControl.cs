// Written for this project: no part holds ResultsPaletteControl. Only the members that the EasyBuilder
// controls and the tool permissions palette call are here. It is the results palette: the detailed
// results view of the job's tools, given the context pane's edit, copy, paste, delete and spreadsheet
// actions, passing on the view's tool selection, option changes and focus.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;

namespace Cognex.InSight.EZBuilderView.Palette
{
    /// <summary>
    /// The results palette: the job's tools with their results, in a detailed results view.
    /// </summary>
    public class ResultsPaletteControl : UserControl
    {
        private readonly DetailedResultsViewControl mResultsView;
        private IContextPane mContextPane;

        /// <summary>Raised with the results view as sender when its options change.</summary>
        public event EventHandler OptionsChanged;
        public event EventHandler ToolSelected;
        public event EventHandler ResultsGotFocus;
        public event EventHandler ResultsLostFocus;

        public ResultsPaletteControl()
        {
            mResultsView = new DetailedResultsViewControl();
            mResultsView.Dock = DockStyle.Fill;
            mResultsView.ShowHiddenTools = false;
            mResultsView.OptionsChanged += ResultsView_OptionsChanged;
            mResultsView.ToolSelected += ResultsView_ToolSelected;
            mResultsView.GotFocus += ResultsView_GotFocus;
            mResultsView.LostFocus += ResultsView_LostFocus;
            Controls.Add(mResultsView);
            Name = "ResultsPaletteControl";
        }

        /// <summary>The context pane whose actions a double click and the view's menu run.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContextPane ContextPane
        {
            get { return mContextPane; }
            set
            {
                mContextPane = value;
                mResultsView.EditToolAction = value != null ? value.EditTool : null;
                mResultsView.CopyAction = value != null ? value.Copy : null;
                mResultsView.PasteAction = value != null ? value.Paste : null;
                mResultsView.DeleteAction = value != null ? value.Delete : null;
                mResultsView.ShowSpreadsheetAction = value != null ? value.ShowSpreadsheet : null;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DetailedResultsDisplayOptions Options
        {
            get { return mResultsView.Options; }
            set { mResultsView.Options = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return mResultsView.EZSystem; }
            set { mResultsView.EZSystem = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get { return mResultsView.SelectedTool; }
            set { mResultsView.SelectedTool = value; }
        }

        private void ResultsView_OptionsChanged(object sender, EventArgs e)
        {
            OptionsChanged?.Invoke(sender, e);
        }

        private void ResultsView_ToolSelected(object sender, EventArgs e)
        {
            ToolSelected?.Invoke(this, e);
        }

        private void ResultsView_GotFocus(object sender, EventArgs e)
        {
            ResultsGotFocus?.Invoke(this, e);
        }

        private void ResultsView_LostFocus(object sender, EventArgs e)
        {
            ResultsLostFocus?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mResultsView.OptionsChanged -= ResultsView_OptionsChanged;
                mResultsView.ToolSelected -= ResultsView_ToolSelected;
                mResultsView.GotFocus -= ResultsView_GotFocus;
                mResultsView.LostFocus -= ResultsView_LostFocus;
                mResultsView.EZSystem = null;
            }
            base.Dispose(disposing);
        }
    }
}
