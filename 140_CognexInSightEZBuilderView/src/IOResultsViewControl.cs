// Written for this project: no part held IOResultsViewControl. Only the members that the EasyBuilder
// controls call are here. It is the I/O palette: a row for each discrete input and output line of the job
// with its signal name, its state (on or off, with any force) and whether it is forced, refreshed whenever
// the job's results change.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// The states of the job's discrete input and output lines.
    /// </summary>
    public class IOResultsViewControl : UserControl
    {
        private static readonly TraceSwitch mSwitch = new TraceSwitch("EZBuilder", "Trace Level");
        private readonly DataGridView mGrid = new DataGridView();
        private EasyBuilderSystem mEasyBuilderSystem;

        public IOResultsViewControl()
        {
            mGrid.Dock = DockStyle.Fill;
            mGrid.ReadOnly = true;
            mGrid.AllowUserToAddRows = false;
            mGrid.AllowUserToDeleteRows = false;
            mGrid.RowHeadersVisible = false;
            mGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mGrid.Columns.Add("Line", "Line");
            mGrid.Columns.Add("Signal", "Signal");
            mGrid.Columns.Add("State", "State");
            mGrid.Columns.Add("Force", "Force");
            Controls.Add(mGrid);
            Name = "IOResultsViewControl";
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystem_ResultsChanged;
                }
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystem_ResultsChanged;
                }
                RefreshLines();
            }
        }

        private void EasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            RefreshLines();
        }

        /// <summary>
        /// Lists the input lines (named by the signal name cells of the inputs snippet) and then the
        /// output lines (named by their assigned signals), each with its state and force.
        /// </summary>
        private void RefreshLines()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshLines));
                return;
            }

            mGrid.Rows.Clear();
            if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null || mEasyBuilderSystem.InSight.Results == null)
            {
                return;
            }

            try
            {
                DiscreteInputsSnippet inputs = mEasyBuilderSystem.DiscreteInputs;
                if (inputs != null)
                {
                    SolmetorCellRange names = inputs.SignalNamesRange;
                    for (int i = 0; i < inputs.ValueWithForceRange.Rows; i++)
                    {
                        SolmetorCellLocation location = names.Location;
                        location.Row += i;
                        AddLine("Input " + i, mEasyBuilderSystem.GetCellString(location), inputs.GetSignalValue(i), inputs.GetForce(i));
                    }
                }

                DiscreteOutputsSnippet outputs = mEasyBuilderSystem.DiscreteOutputs;
                if (outputs != null)
                {
                    for (int i = 0; i < outputs.MaxOutputs; i++)
                    {
                        AddLine("Output " + i, outputs.GetSignal(i), outputs.GetSignalValue(i), outputs.GetForce(i));
                    }
                }
            }
            catch (Exception ex)
            {
                // Lines whose cells cannot be read yet are left out until the next results.
                Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
            }
        }

        private void AddLine(string line, string signal, bool on, DiscreteIOForce force)
        {
            bool forced = force == DiscreteIOForce.On || force == DiscreteIOForce.Off;
            mGrid.Rows.Add(line, signal, on ? "On" : "Off", forced ? force.ToString() : string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EZSystem = null;
            }
            base.Dispose(disposing);
        }
    }
}
