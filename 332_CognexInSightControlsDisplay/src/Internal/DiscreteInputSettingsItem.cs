/*
 * Connects one row of the discrete I/O table to the input side of the shared settings item model.
 * The constructor subscribes to the row's input cells. Each cell change runs a Read method, which
 * copies the cell value into the matching base property inside a SuspendNotifications scope. Edits
 * going the other way arrive in the On...Changed overrides. These turn integer choices back into
 * enum values and call the service with the row's Index. The Is...Enabled properties report the
 * cells' Enabled flags, while job result and the details button are fixed off for inputs.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DiscreteInputSettingsItem : DiscreteSettingsItem
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private static readonly Dictionary<int, DiscreteInputType> sInputTypes =
            Enums<DiscreteInputType>.Values.ToDictionary(v => (int) v);

        /// <summary>
        /// This table and the one above it map each enum member's integer value back to that
        /// member, so integers coming from a list control can be checked and converted. If two
        /// members shared one integer, ToDictionary would throw while the type initializes.
        /// </summary>
        private static readonly Dictionary<int, SolmetorInputSignal> sInputSignals =
            Enums<SolmetorInputSignal>.Values.ToDictionary(s => (int) s);

        /// <summary>
        /// Assigned from the IDiscreteSettingsService constructor argument without a cast. That
        /// compiles only because that interface derives from IDiscreteInputService.
        /// </summary>
        private readonly IDiscreteInputService mService;
        #endregion // PRIVATE DATA MEMBERS
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteInputSettingsItem(
            DiscreteSettingsDataRow row,
            IDiscreteSettingsService service,
            bool isBiDirectional)
            : base(row, service, isBiDirectional, SolmetorDioLineDirection.Input)
        {
            mService = service;

            // Each subscription pairs a cell with one Read method. InputSignal carries the edge
            // type, hence the edge-type handler name on that cell.
            row.InputLabel.ValueChanged += inputLabel_ValueChanged;
            row.InputName.ValueChanged += inputName_ValueChanged;
            row.InputType.ValueChanged += inputType_ValueChanged;
            row.InputSignal.ValueChanged += inputEdgeType_ValueChanged;
            row.InputForce.ValueChanged += inputForce_ValueChanged;
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region DISCRETE SETTINGS ITEM METHODS
        //=============================================================================
        //=============================================================================
        public override bool IsLabelEnabled
        {
            get { return mRow.InputLabel.Enabled; }
        }

        public override bool IsNameEnabled
        {
            get { return mRow.InputName.Enabled; }
        }

        public override bool IsSignalTypeEnabled
        {
            get { return mRow.InputType.Enabled; }
        }

        public override bool IsEdgeTypeEnabled
        {
            get { return mRow.InputSignal.Enabled; }
        }

        public override bool IsJobResultEnabled
        {
            // Inputs have no job result, so ReadJobResult, OnJobResultChanged and
            // GetJobResultItems do nothing or return an empty sequence.
            get { return false;}
        }

        public override bool IsForceEnabled
        {
            get { return mRow.InputForce.Enabled; }
        }

        public override bool IsDetailsVisible
        {
            // Inputs have no details editor: the button is neither shown nor enabled, and
            // DoEditDetails does nothing.
            get { return false; }
        }

        public override bool IsDetailsEnabled
        {
            get { return false; }
        }

        protected override void ReadLabel()
        {
            Label = mRow.InputLabel.Value;
        }

        protected override void ReadName()
        {
            Name = mRow.InputName.Value;
        }

        protected override void ReadSignalType()
        {
            // Stores the enum as its integer. OnSignalTypeChanged converts such integers back
            // through sInputTypes.
            SignalType = (int) mRow.InputType.Value;
        }

        protected override void ReadEdgeType()
        {
            // The edge type is read from the InputSignal cell, not from a cell named after edges.
            EdgeType = (int) mRow.InputSignal.Value;
        }

        protected override void ReadJobResult()
        {
            // not suppported in the model
        }

        protected override void ReadForce()
        {
            Force = mRow.InputForce.Value;
        }

        protected override void OnNameChanged(string value)
        {
            // The service addresses lines by the row's Index, the same key the table uses for the
            // row.
            mService.SetName(mRow.Index, value);
        }

        protected override void OnSignalTypeChanged(int value)
        {
            DiscreteInputType inputType;

            // An integer with no matching DiscreteInputType member is dropped, and the service is
            // not called.
            if (sInputTypes.TryGetValue(value, out inputType))
            {
                mService.SetSignalType(mRow.Index, inputType);
            }
        }

        protected override void OnEdgeTypeChanged(int value)
        {
            SolmetorInputSignal inputType;

            // Same check for edge types: an integer that is not a SolmetorInputSignal value never
            // reaches SetEdgeType.
            if (sInputSignals.TryGetValue(value, out inputType))
            {
                mService.SetEdgeType(mRow.Index, inputType);
            }
        }

        protected override void OnJobResultChanged(string value)
        {
            // not supported in the model
        }

        protected override void OnForceChanged(DiscreteIOForce value)
        {
            mService.SetForce(mRow.Index, value);
        }

        public override IEnumerable<RadListDataItem> GetSignalTypeItems()
        {
            // Each list item carries the display text and the enum's integer. That is the same
            // integer form OnSignalTypeChanged looks up, so a chosen item maps back to its
            // DiscreteInputType.
            return mRow.InputType.Items.Select(i => new RadListDataItem(i.Text, (int) i.Type));
        }

        public override IEnumerable<RadListDataItem> GetEdgeTypeItems()
        {
            // Edge choices come from the InputSignal cell's items, converted the same way, so
            // their integers match the keys of sInputSignals.
            return mRow.InputSignal.Items.Select(i => new RadListDataItem(i.Text, (int) i.Type));
        }

        public override IEnumerable<FormatElement> GetJobResultItems()
        {
            yield break; // not supported in the model
        }

        public override IEnumerable<RadListDataItem> GetIOForceItems()
        {
            // The same conversion the output item calls in extension form, here called through its
            // static class.
            return Extensions.SolmetorInSightDisplayExtensions.CreateRadListDataItems(mRow.InputForce.Items);
        }

        public override void DoEditDetails()
        {
            // nothing to do
        }
        #endregion // DISCRETE SETTINGS ITEM METHODS
        #region METHODS
        //=============================================================================
        //=============================================================================
        private void inputLabel_ValueChanged(object sender, System.EventArgs e)
        {
            // The base property is set inside the scope returned by SuspendNotifications. The
            // using block disposes that scope even if the read throws. Every handler below follows
            // the same pattern.
            using (SuspendNotifications())
            {
                ReadLabel();
            }
        }

        private void inputName_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadName();
            }
        }

        private void inputType_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadSignalType();
            }
        }

        private void inputEdgeType_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadEdgeType();
            }
        }

        private void inputForce_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadForce();
            }
        }
        #endregion // METHODS
    }
}
