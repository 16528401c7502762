using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Base of the EasyBuilder editors bound to sensor cells: follows the sensor's state and
    /// results, and asks the derived editor to refresh its enabled state (<see cref="UpdateEnabled"/>)
    /// and its value (<see cref="UpdateValue"/>); derived editors report their edits through
    /// <see cref="UpdateInSight"/>, which raises <see cref="InSightValueChanged"/>.
    /// </summary>
    public class SolmetorEditControlBase : UserControl, ICellEditControl
    {
        /// <summary>Design-time support of the editors.</summary>
        public class Designer : ControlDesigner
        {
        }

        private SolmetorInSight mInSight;
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        private EventHandler mInSightValueChanged;
        private bool mForceDisabled;

        /// <summary>Raised after the editor wrote its value to the sensor.</summary>
        public event EventHandler InSightValueChanged
        {
            add { lock (this) { mInSightValueChanged += value; } }
            remove { lock (this) { mInSightValueChanged -= value; } }
        }

        /// <summary>The sensor whose cell this editor shows; setting it refreshes the editor.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                if (mInSight != null)
                {
                    mInSight.StateChanged -= InSight_StateChanged;
                    mInSight.ResultsChanged -= InSight_ResultsChanged;
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.StateChanged += InSight_StateChanged;
                    mInSight.ResultsChanged += InSight_ResultsChanged;
                }
                UpdateControl();
            }
        }

        /// <summary>The cell this editor shows; setting it refreshes the editor.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation CellLocation
        {
            get { return mCellLocation; }
            set
            {
                mCellLocation = value;
                UpdateControl();
            }
        }

        /// <summary>Keeps the editor disabled whatever the sensor and cell say; set when a write to the sensor failed.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ForceDisabled
        {
            get { return mForceDisabled; }
            set
            {
                mForceDisabled = value;
                UpdateControl();
            }
        }

        /// <summary>The editor itself is the control that goes into a pane.</summary>
        public Control RootControl
        {
            get { return this; }
        }

        /// <summary>Adds the editor to the parent's controls.</summary>
        public void AddToParent(Control parent)
        {
            parent.Controls.Add(this);
        }

        /// <summary>The editor's <see cref="PreferredWidth"/>.</summary>
        public int GetPreferredWidth()
        {
            return PreferredWidth;
        }

        /// <summary>The editor's ideal width; zero when it has none.</summary>
        public virtual int PreferredWidth
        {
            get { return 0; }
        }

        /// <summary>Writes the editor's contents to the sensor.</summary>
        public virtual void Commit()
        {
        }

        /// <summary>Refreshes the enabled state; by default the editor is enabled when its cell can be edited.</summary>
        protected virtual void UpdateEnabled()
        {
            Enabled = CanEditCell(CellLocation);
        }

        /// <summary>Refreshes the shown value from the sensor's results.</summary>
        protected virtual void UpdateValue()
        {
        }

        /// <summary>Called after the editor wrote to the sensor: raises <see cref="InSightValueChanged"/>.</summary>
        protected virtual void UpdateInSight()
        {
            EventHandler handler = mInSightValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>The cell at <see cref="CellLocation"/>; null when there is none.</summary>
        protected SolmetorCell GetCell()
        {
            return GetCell<SolmetorCell>(CellLocation);
        }

        /// <summary>The cell at the location; null when there is none.</summary>
        protected SolmetorCell GetCell(SolmetorCellLocation location)
        {
            return GetCell<SolmetorCell>(location);
        }

        /// <summary>The cell at <see cref="CellLocation"/> when it is of type T; otherwise null.</summary>
        protected T GetCell<T>() where T : SolmetorCell
        {
            return GetCell<T>(CellLocation);
        }

        /// <summary>The cell at the location when it is of type T; otherwise null.</summary>
        protected T GetCell<T>(SolmetorCellLocation location) where T : SolmetorCell
        {
            if (mInSight == null || mInSight.State == SolmetorInSightState.Offline || mInSight.Results == null || !location.IsValid)
            {
                return null;
            }
            return mInSight.Results.Cells[location] as T;
        }

        /// <summary>
        /// True when the sensor is connected with results and each of the cells exists, is enabled
        /// and is licensed; with no locations only the sensor is checked.
        /// </summary>
        protected bool CanEditCell(params SolmetorCellLocation[] locations)
        {
            if (mInSight == null || mInSight.State == SolmetorInSightState.Offline || mInSight.State == SolmetorInSightState.NotConnected || mInSight.Results == null)
            {
                return false;
            }
            foreach (SolmetorCellLocation location in locations)
            {
                SolmetorCell cell = location.IsValid ? mInSight.Results.Cells[location] : null;
                if (cell == null || !cell.Enabled || cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The decimal places of the cell's format tag; three when no tag gives a format.</summary>
        protected int GetFormatDecimalPlaces(SolmetorCell cell)
        {
            int decimals = 3;
            if (cell != null && mInSight != null && mInSight.Results != null)
            {
                foreach (SolmetorCellTag tag in mInSight.Results.CellTags)
                {
                    if (tag.CellRange.Contains(cell.Location))
                    {
                        SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                        if (format != null)
                        {
                            decimals = format.DecimalPlaces;
                        }
                    }
                }
            }
            return decimals;
        }

        /// <summary>The text of the cell's comment tag; empty when it has none.</summary>
        protected string GetComment(SolmetorCell cell)
        {
            string text = string.Empty;
            if (cell != null && mInSight != null && mInSight.Results != null)
            {
                foreach (SolmetorCellTag tag in mInSight.Results.CellTags)
                {
                    if (tag.CellRange.Contains(cell.Location))
                    {
                        SolmetorComment comment = SolmetorComment.FromTag(tag);
                        if (comment != null)
                        {
                            text = comment.Text;
                        }
                    }
                }
            }
            return text;
        }

        private void UpdateControl()
        {
            UpdateEnabled();
            if (mForceDisabled)
            {
                Enabled = false;
            }
            UpdateValue();
        }

        private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            UpdateControl();
        }

        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InSight = null;
            }
            base.Dispose(disposing);
        }
    }
}
