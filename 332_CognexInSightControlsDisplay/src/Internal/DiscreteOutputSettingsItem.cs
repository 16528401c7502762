/*
 * Connects one row of the discrete I/O table to the output side of the settings item model. The
 * constructor subscribes to the row's output cells. Each change is copied into the base properties
 * through the Read methods under a SuspendNotifications scope. User edits come back through the
 * On...Changed overrides, which send name, signal type, job result and force to the service for
 * the row's Index. Outputs have no edge type, so those members are empty. A details button is
 * shown, and it asks the service to edit that row.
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
    internal class DiscreteOutputSettingsItem : DiscreteSettingsItem
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private static readonly Dictionary<int, SolmetorOutputType> sOutputTypes =
            Enums<SolmetorOutputType>.Values.ToDictionary(v => (int) v);

        /// <summary>
        /// Assigned from the IDiscreteSettingsService argument without a cast. That compiles only
        /// because that interface derives from IDiscreteOutputService.
        /// </summary>
        private readonly IDiscreteOutputService mService;
        #endregion // PRIVATE DATA MEMBERS
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteOutputSettingsItem(
            DiscreteSettingsDataRow row,
            IDiscreteSettingsService service,
            bool isBiDirectional)
            : base(row, service, isBiDirectional, SolmetorDioLineDirection.Output)
        {
            mService = service;

            // These five subscriptions match the five Read methods that have data for an output.
            // ReadEdgeType has none.
            row.OutputLabel.ValueChanged += outputLabel_ValueChanged;
            row.OutputName.ValueChanged += outputName_ValueChanged;
            row.OutputType.ValueChanged += outputType_ValueChanged;
            row.OutputJobResult.ValueChanged += outputJobResult_ValueChanged;
            row.OutputForce.ValueChanged += outputForce_ValueChanged;
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region DISCRETE SETTINGS ITEM METHODS
        //=============================================================================
        //=============================================================================
        public override bool IsLabelEnabled
        {
            get { return mRow.OutputLabel.Enabled; }
        }

        public override bool IsNameEnabled
        {
            get { return mRow.OutputName.Enabled; }
        }

        public override bool IsSignalTypeEnabled
        {
            get { return mRow.OutputType.Enabled; }
        }

        public override bool IsEdgeTypeEnabled
        {
            // Fixed false. ReadEdgeType and OnEdgeTypeChanged do nothing for outputs, and
            // GetEdgeTypeItems returns nothing.
            get { return false; }
        }

        public override bool IsJobResultEnabled
        {
            get { return mRow.OutputJobResult.Enabled; }
        }

        public override bool IsForceEnabled
        {
            get { return mRow.OutputForce.Enabled; }
        }

        public override bool IsDetailsVisible
        {
            // Always visible for outputs, but clickable only while the row's OutputDetailsEnabled
            // flag is set.
            get { return true; }
        }

        public override bool IsDetailsEnabled
        {
            get { return mRow.OutputDetailsEnabled; }
        }

        protected override void ReadLabel()
        {
            Label = mRow.OutputLabel.Value;
        }

        protected override void ReadName()
        {
            Name = mRow.OutputName.Value;
        }

        protected override void ReadSignalType()
        {
            // Kept as an integer. OnSignalTypeChanged maps it back to an enum value through
            // sOutputTypes.
            SignalType = (int) mRow.OutputType.Value;
        }

        protected override void ReadEdgeType()
        {
            // no edge type for an output
        }

        protected override void ReadJobResult()
        {
            // The job result is a string, the value type of FormatElementCell.
            JobResult = mRow.OutputJobResult.Value;
        }

        protected override void ReadForce()
        {
            Force = mRow.OutputForce.Value;
        }

        protected override void OnNameChanged(string value)
        {
            mService.SetName(mRow.Index, value);
        }

        protected override void OnSignalTypeChanged(int value)
        {
            SolmetorOutputType outputType;

            // An integer outside SolmetorOutputType is ignored and nothing is sent to the service.
            if (sOutputTypes.TryGetValue(value, out outputType))
            {
                mService.SetSignalType(mRow.Index, outputType);
            }
        }

        protected override void OnEdgeTypeChanged(int value)
        {
            // no edge type for an output
        }

        protected override void OnJobResultChanged(string value)
        {
            // Passes the string straight to the service. Unlike the signal type, it is not checked
            // against the job result choices.
            mService.SetJobResult(mRow.Index, value);
        }

        protected override void OnForceChanged(DiscreteIOForce value)
        {
            mService.SetForce(mRow.Index, value);
        }

        public override IEnumerable<RadListDataItem> GetSignalTypeItems()
        {
            // Items carry the enum's integer, the key form used by sOutputTypes, so a selection
            // round-trips to its SolmetorOutputType.
            return mRow.OutputType.Items.Select(i => new RadListDataItem(i.Text, (int) i.Type));
        }

        public override IEnumerable<RadListDataItem> GetEdgeTypeItems()
        {
            // Because this is an iterator, it returns an empty sequence rather than null.
            yield break; // not supported on output pins
        }

        public override IEnumerable<FormatElement> GetJobResultItems()
        {
            // Returns the cell's own array as it is now. Assigning a new array to Items later does
            // not change a sequence already handed out.
            return mRow.OutputJobResult.Items;
        }

        public override IEnumerable<RadListDataItem> GetIOForceItems()
        {
            // Converts the force display items to list items, the same call the input item makes
            // through the static class.
            return mRow.OutputForce.Items.CreateRadListDataItems();
        }

        public override void DoEditDetails()
        {
            // Only the row index is passed; the service works out the rest for that line.
            mService.EditDetails(mRow.Index);
        }
        #endregion // DISCRETE SETTINGS ITEM METHODS
        #region METHODS
        //=============================================================================
        //=============================================================================
        private void outputLabel_ValueChanged(object sender, System.EventArgs e)
        {
            // Same pattern as every handler here: read into the base property inside the
            // suspension scope, which the using block disposes even on an exception.
            using (SuspendNotifications())
            {
                ReadLabel();
            }
        }

        private void outputName_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadName();
            }
        }

        private void outputType_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadSignalType();
            }
        }

        private void outputJobResult_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadJobResult();
            }
        }

        private void outputForce_ValueChanged(object sender, System.EventArgs e)
        {
            using (SuspendNotifications())
            {
                ReadForce();
            }
        }
        #endregion // METHODS
    }
}
