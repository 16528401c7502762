/*
 * Settings panel for one discrete output line. It acts as the view for
 * DiscreteOutputDetailsController, which pushes values, limits, visibility and drop-down items in
 * through the IDiscreteOutputDetailsView members, while the event handlers pass user edits back to
 * the controller. Initialize gives the controller the connection, settings and output line, then
 * applies permissions, and OnOK passes the commit on. The three delay checkboxes are kept mutually
 * exclusive by their handlers. UpdateAcquisitionDelayTimeAfterTriggerAndEncoder derives mDelayType
 * from them and enables the matching numeric field. GetDesiredSize reports a size that counts only
 * rows with visible controls and widens the panel to fit label text.
 */
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Reflection;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class DiscreteOutputDetailsControl: UserControl, IDiscreteOutputDetailsView, IFenvavelPermissionBased
    {
        /// <summary>
        /// Member names are taken from expressions rather than string literals, so renaming Text or
        /// Type on SolmetorDisplayItem keeps the drop-down bindings in step.
        /// </summary>
        private static readonly string sDisplayMember = PropertyHelper.GetPropertyInfo<SolmetorDisplayItem<int>, string>(x => x.Text).Name;
        /// <summary>
        /// Type is read as an int here, and the view casts SelectedValue back to the strobe or
        /// tri-colour enum on each get.
        /// </summary>
        private static readonly string sValueMember = PropertyHelper.GetPropertyInfo<SolmetorDisplayItem<int>, int>(x => x.Type).Name;

        /// <summary>
        /// Created once in the constructor with this panel as its view; every controller call in
        /// this class goes through it.
        /// </summary>
        private readonly DiscreteOutputDetailsController mController;
        /// <summary>
        /// The delay kind chosen from the checkbox states; only
        /// UpdateAcquisitionDelayTimeAfterTriggerAndEncoder and the DelayIsTimeAfterTrigger setter
        /// write it.
        /// </summary>
        private SolmetorOutputDelayTypeFlags mDelayType;
        /// <summary>
        /// Readonly because the drop-down stays bound to this one instance; SetStrobeItems clears
        /// and refills it rather than replacing it, so the binding is never lost.
        /// </summary>
        private readonly BindingList<SolmetorStrobeStartPositionTypeDisplayItem> lstStrobeStartItems;
        private readonly BindingList<SolmetorDioTriColorTypeDisplayItem> lstTriStateItems;

        public DiscreteOutputDetailsControl()
        {
            InitializeComponent();

            // Create DropDownList binding lists
            lstStrobeStartItems = new BindingList<SolmetorStrobeStartPositionTypeDisplayItem>();
            // The lists are bound before the controller exists, so they are ready before any
            // SetStrobeItems or SetTriColorItems call.
            InitializeDropDown(cboStrobeStartPos, lstStrobeStartItems);

            lstTriStateItems = new BindingList<SolmetorDioTriColorTypeDisplayItem>();
            InitializeDropDown(cboTriStateLED, lstTriStateItems);

            // Create the controller
            mController = new DiscreteOutputDetailsController(this);
            // The acquisition delay reaches the controller only when focus leaves the field. Pulse
            // length, by contrast, is reported on every ValueChanged.
            numAcquisitionDelay.LostFocus += numAcquisitionDelay_LostFocus;
        }

        /// <summary>
        /// Takes Object so that both BindingList element types can share one binding routine.
        /// </summary>
        private static void InitializeDropDown(DropDownList dropDown, Object items)
        {
            dropDown.DisplayMember = sDisplayMember;
            dropDown.ValueMember = sValueMember;
            dropDown.DataSource = items;
        }

        /// <summary>
        /// Height adds up only the rows that hold at least one visible control, so rows hidden by
        /// the visibility setters take no space. Width starts at the panel's client width and only
        /// grows to fit text.
        /// </summary>
        internal System.Drawing.Size GetDesiredSize()
        {
            var columnWidths = tableLayoutPanel1.GetColumnWidths();
            var rowHeights = tableLayoutPanel1.GetRowHeights();

            // The width of the last column, which holds the numeric fields; it is 0 if there are
            // no columns.
            var extraWidth = columnWidths.LastOrDefault();

            var height = 0;

            for (var row = 0; row < tableLayoutPanel1.RowCount; row++)
            {
                int column;

                for (column = 0; column < tableLayoutPanel1.ColumnCount; column++)
                {
                    var control = tableLayoutPanel1.GetControlFromPosition(column, row);
                    // An empty cell gives null and is skipped. The break counts a row's height
                    // once, however many visible controls the row has.
                    if (control?.Visible == true)
                    {
                        height += rowHeights[row];
                        break;
                    }
                }
            }

            var size = tableLayoutPanel1.ClientSize;
            var width = size.Width;

            // Untruncate text. If MeasureText worked...
            width = Math.Max(width, MeasureTextWidth(chkPulse));
            width = Math.Max(width, MeasureTextWidth(optRisingEdge));
            // Labels and delay checkboxes share a row with a field in the last column, so that
            // column's width is added. With a last column of 60 and label text 150 wide, the width
            // becomes at least 210.
            width = Math.Max(width, MeasureTextWidth(lblPulseLength) + extraWidth);
            width = Math.Max(width, MeasureTextWidth(chkAcquisitionDelay) + extraWidth);
            width = Math.Max(width, MeasureTextWidth(chkEncoderDelay) + extraWidth);
            width = Math.Max(width, MeasureTextWidth(chkTimeAfterTrigger) + extraWidth);
            width = Math.Max(width, MeasureTextWidth(lblStrobeStartPos) + extraWidth);
            width = Math.Max(width, MeasureTextWidth(lblTriStateLED) + extraWidth);

            return new System.Drawing.Size(width, height);
        }

        private static int MeasureTextWidth(Control control) =>
            TextRenderer.MeasureText(control.Text, control.Font).Width;

        /// <summary>
        /// The controller is initialized before permissions are applied, so Enabled is set after
        /// the controller has pushed its values.
        /// </summary>
        public void Initialize(SolmetorInSight insight, SolmetorSettings settings, ISolmetorDiscreteOutputLine outputLine)
        {
            mController.Initialize(insight, settings, outputLine);
            this.UpdatePermissionsFromInSight(insight);
        }

        public void OnOK()
        {
            mController.OnOK();
        }

        #region IDiscreteOutputDetailsView implementation

        bool IDiscreteOutputDetailsView.UsePulseLength
        {
            get => chkPulse.Checked;
            set => chkPulse.Checked = value;
        }

        int IDiscreteOutputDetailsView.PulseLength
        {
            get => (int)numPulseLength.Value;
            set => numPulseLength.Value = value;
        }

        int IDiscreteOutputDetailsView.AcquisitionDelay
        {
            get => (int)numAcquisitionDelay.Value;
            set => numAcquisitionDelay.Value = value;
        }

        int IDiscreteOutputDetailsView.EncoderDelay
        {
            get => (int)numEncoderDelay.Value;
            set => numEncoderDelay.Value = value;
        }

        bool IDiscreteOutputDetailsView.UsingFallingEdge
        {
            get => optFallingEdge.Checked;
            // Both radio buttons are set explicitly. Their CheckedChanged handlers then report the
            // same falling-edge state, because the rising handler passes the negation of its own
            // state.
            set
            {
                optFallingEdge.Checked = value;
                optRisingEdge.Checked = !value;
            }
        }

        bool IDiscreteOutputDetailsView.PulseLengthEnabled
        {
            set => numPulseLength.Enabled = value;
        }

        bool IDiscreteOutputDetailsView.AcquisitionDelayEnabled
        {
            set
            {
                numAcquisitionDelay.Enabled = value;
                chkAcquisitionDelay.Enabled = value;
            }
        }

        bool IDiscreteOutputDetailsView.UseEncoderDelay
        {
            get => chkEncoderDelay.Checked;
            // The controller sets whether the encoder delay may be chosen; the tick itself comes
            // from DelayIsTimeAfterTrigger or the user.
            set
            {
                chkEncoderDelay.Enabled = value;
                UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
            }
        }

        bool IDiscreteOutputDetailsView.EncoderDelayVisible
        {
            set
            {
                numEncoderDelay.Visible = value;
                chkEncoderDelay.Visible = value;
            }
        }

        bool IDiscreteOutputDetailsView.PulseLengthCheckboxVisible
        {
            set => chkPulse.Visible = value;
        }

        bool IDiscreteOutputDetailsView.PulseLengthUpDownVisible
        {
            set
            {
                numPulseLength.Visible = value;
                lblPulseLength.Visible = value;
            }
        }

        bool IDiscreteOutputDetailsView.AcquisitionDelayVisible
        {
            set
            {
                numAcquisitionDelay.Visible = value;
                chkAcquisitionDelay.Visible = value;
            }
        }

        bool IDiscreteOutputDetailsView.StrobeTriggerGroupBoxVisible
        {
            set => grpStrobeTrigger.Visible = value;
        }

        /// <summary>
        /// Setting an empty string clears the error icon beside the pulse length field.
        /// </summary>
        string IDiscreteOutputDetailsView.PulseLengthError
        {
            get => errorProvider1.GetError(numPulseLength);
            set => errorProvider1.SetError(numPulseLength, value);
        }

        bool IDiscreteOutputDetailsView.UseAcquisitionDelay => chkAcquisitionDelay.Checked;

        bool IDiscreteOutputDetailsView.UseTimeAfterTrigger => chkTimeAfterTrigger.Checked;

        int IDiscreteOutputDetailsView.TimeAfterTrigger
        {
            get => (int) numTimeAfterTrigger.Value;
            set => numTimeAfterTrigger.Value = value;
        }

        bool IDiscreteOutputDetailsView.TimeAfterTriggerEnabled
        {
            set
            {
                numTimeAfterTrigger.Enabled = value;
                chkTimeAfterTrigger.Enabled = value;
            }
        }

        /// <summary>
        /// At most one checkbox is ticked to match the value, and each change fires its
        /// CheckedChanged handler. The recomputation can then overwrite mDelayType: setting
        /// EncoderDelay while chkPulse is unticked leaves None, and the getter returns that.
        /// </summary>
        SolmetorOutputDelayTypeFlags IDiscreteOutputDetailsView.DelayIsTimeAfterTrigger
        {
            get => mDelayType;
            set
            {
                mDelayType = value;
                chkTimeAfterTrigger.Checked = value == SolmetorOutputDelayTypeFlags.TimeAfterTrigger;
                chkAcquisitionDelay.Checked = value == SolmetorOutputDelayTypeFlags.AcquisitionDelay;
                chkEncoderDelay.Checked = value == SolmetorOutputDelayTypeFlags.EncoderDelay;

                UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
            }
        }
        

        bool IDiscreteOutputDetailsView.TimeAfterTriggerVisible
        {
            set
            {
                chkTimeAfterTrigger.Visible = value;
                numTimeAfterTrigger.Visible = value;
            }
        }

        SolmetorStrobeStartPositionType IDiscreteOutputDetailsView.StrobeStartPosition
        {
            // Unboxes the bound Type value into the enum.
            get => (SolmetorStrobeStartPositionType)cboStrobeStartPos.SelectedValue;
            set => cboStrobeStartPos.SelectedValue = value;
        }

        bool IDiscreteOutputDetailsView.StrobeStartPositionVisible
        {
            set
            {
                lblStrobeStartPos.Visible = value;
                cboStrobeStartPos.Visible = value;
            }
        }

        /// <summary>
        /// Picks one delay kind by precedence. Acquisition delay needs both chkPulse and its own
        /// box ticked. Time after trigger needs only its box. Encoder delay needs chkPulse and its
        /// box. Otherwise the kind is None. For example, chkPulse off with chkAcquisitionDelay on
        /// gives None and disables all three numeric fields.
        /// </summary>
        public void UpdateAcquisitionDelayTimeAfterTriggerAndEncoder()
        {
            // If pulse & Add Delay checked, then Acquisition delay
            if (chkPulse.Checked && chkAcquisitionDelay.Checked)
            {
                mDelayType = SolmetorOutputDelayTypeFlags.AcquisitionDelay;
            }
            // Else if Add Time After Trigger, Time after trigger
            else if (chkTimeAfterTrigger.Checked)
            {
                mDelayType = SolmetorOutputDelayTypeFlags.TimeAfterTrigger;
            }
            // Else if Use pulse & Add Encoder delay, then encoder delay.
            else if (chkPulse.Checked && chkEncoderDelay.Checked)
            {
                mDelayType = SolmetorOutputDelayTypeFlags.EncoderDelay;
            }
            // Else we just shut everything off.
            else
            {
                mDelayType = SolmetorOutputDelayTypeFlags.None;
            }

            numAcquisitionDelay.Enabled = mDelayType == SolmetorOutputDelayTypeFlags.AcquisitionDelay &&
                                          chkPulse.Checked && chkAcquisitionDelay.Checked;
            numTimeAfterTrigger.Enabled = mDelayType == SolmetorOutputDelayTypeFlags.TimeAfterTrigger;
            numEncoderDelay.Enabled = mDelayType == SolmetorOutputDelayTypeFlags.EncoderDelay;
        }

        /// <summary>
        /// Maximum is set first so that raising the range (for example 0..1000 to 2000..5000) never
        /// has Minimum above Maximum in between.
        /// </summary>
        void IDiscreteOutputDetailsView.SetPulseLengthLimits(int minimum, int maximum)
        {
            numPulseLength.Maximum = maximum;
            numPulseLength.Minimum = minimum;
        }

        /// <summary>
        /// Replaces the items in the bound list and selects the first entry, so StrobeStartPosition
        /// reads a defined item once the list has entries.
        /// </summary>
        void IDiscreteOutputDetailsView.SetStrobeItems(IEnumerable<SolmetorStrobeStartPositionTypeDisplayItem> items)
        {
            lstStrobeStartItems.Clear();
            lstStrobeStartItems.AddRange(items);
            cboStrobeStartPos.SelectedIndex = 0;
        }

        SolmetorDioTriColorType IDiscreteOutputDetailsView.TriColorType
        {
            get => (SolmetorDioTriColorType)cboTriStateLED.SelectedValue;
            set => cboTriStateLED.SelectedValue = value;
        }

        bool IDiscreteOutputDetailsView.TriColorTypeVisible
        {
            set
            {
                lblTriStateLED.Visible = value;
                cboTriStateLED.Visible = value;
            }
        }

        void IDiscreteOutputDetailsView.SetTriColorItems(IEnumerable<SolmetorDioTriColorTypeDisplayItem> items)
        {
            lstTriStateItems.Clear();
            lstTriStateItems.AddRange(items);
            cboTriStateLED.SelectedIndex = 0;
        }

        #endregion

        #region Event handlers

        private void numPulseLength_ValueChanged(object sender, EventArgs e)
        {
            // Called on every value change, including changes made through the PulseLength setter.
            mController.OnPulseLengthChanged((int) numPulseLength.Value);
        }

        private void numAcquisitionDelay_LostFocus(object sender, EventArgs e)
        {
            mController.OnAcquisitionDelayChanged((int) numAcquisitionDelay.Value);
        }

        private void chkPulse_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnUsePulseLengthChanged(chkPulse.Checked);
        }

        private void optRisingEdge_CheckedChanged(object sender, EventArgs e)
        {
            // The negation keeps this handler reporting the falling-edge state, the same meaning
            // as optFallingEdge_CheckedChanged.
            mController.OnFallingRisingOptionChanged(!optRisingEdge.Checked);
        }

        private void optFallingEdge_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnFallingRisingOptionChanged(optFallingEdge.Checked);
        }

        /// <summary>
        /// Event that does mutually exclusive discrete output delay types
        /// </summary>
        private void chkTimeAfterTrigger_CheckedChanged(object sender, EventArgs e)
        {
            // Only a tick clears the other boxes. Unticking leaves them as they are and just
            // recomputes the delay kind. Each box cleared here raises its own handler, which also
            // recomputes.
            if (chkTimeAfterTrigger.Checked)
            {
                chkAcquisitionDelay.Checked = false;
                chkEncoderDelay.Checked = false;
            }
            UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
        }

        /// <summary>
        /// Event that does mutually exclusive discrete output delay types
        /// </summary>
        private void chkEncoderfterTrigger_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the encoder delay clears the other two delay boxes, as in the other two
            // handlers.
            if(chkEncoderDelay.Checked)
            {
                chkTimeAfterTrigger.Checked = false;
                chkAcquisitionDelay.Checked = false;
            }
            UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
        }

        /// <summary>
        /// Event that does mutually exclusive discrete output delay types
        /// </summary>
        private void chkAcquisitionDelay_CheckedChanged(object sender, EventArgs e)
        {
            // if you check it, uncheck the others
            if (chkAcquisitionDelay.Checked)
            {
                chkTimeAfterTrigger.Checked = false;
                chkEncoderDelay.Checked = false;
            }
            UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
       }

        #endregion

        #region IFenvavelPermissionBased implementation
        
        /// <summary>
        /// Updates the permissions with the current permissions.
        /// Call after permissions change
        /// </summary>
        /// <param name="inSightUser"></param>
        /// <param name="explorerUser"></param>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Enables or disables the whole panel, every child control included, based only on
            // inSightUser's modify permission for this key.
            Enabled = inSightUser.HasModifyPermission("IS.EDITJOB");
        }

        #endregion
    }
}
