/*
 * Lets the user pick where one filter's settings should be copied, and returns that choice as a
 * CopyFilterData. The constructor puts the single source filter into the Copy From list and wires
 * the list and OK button events. CopyFilters shows the dialog modally, and selecting the source
 * item fills the Copy To list with every other filter. OK builds the data and asks for a Yes/No
 * confirmation before closing the dialog. While the dialog is open, a sensor state change or a
 * live acquisition change closes both the confirmation box and the dialog with Cancel, so
 * CopyFilters then returns null.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.InSight.WaferID.WaferIDControl.Communication;
    using Cognex.InSight.WaferID.WaferIDControl.Resources;

    /// <summary>
    /// Controls an instance of <see cref="CopyFilterForm"/>.
    /// </summary>
    public class CopyFilterFormController
    {
        #region fields

        /// <summary>
        /// Holds the dialog only while CopyFilters is running and is null otherwise, which turns
        /// CancelDialog into a no-op for events that arrive after the dialog has closed.
        /// </summary>
        private CopyFilterForm gui;

        /// <summary>
        /// Keeps the form so that each call to CopyFilters can restore gui after the previous call
        /// cleared it.
        /// </summary>
        private readonly CopyFilterForm dialog;

        private readonly SensorConnection sensor;

        private readonly string[] filterNames;

        /// <summary>
        /// Set only by the constructor; UpdateToItems leaves this filter out of the Copy To list.
        /// </summary>
        private int fromFilterIndex;

        /// <summary>
        /// The value that CopyFilters returns; it is reset on each call and set by OK only once the
        /// copy is confirmed.
        /// </summary>
        private CopyFilterData copyFilterData;

        /// <summary>
        /// Non-null only while the confirmation box is open, so that CancelDialog can close it as
        /// well.
        /// </summary>
        private SolmetorMessageBoxForm confirmForm;

        #endregion

        #region construction

        /// <summary>
        /// fromFilter must be a valid index into filterNames, or building the Copy From item
        /// throws.
        /// </summary>
        public CopyFilterFormController(
            SensorConnection sensor,
            CopyFilterForm gui,
            string[] filterNames,
            int fromFilter)
        {
            this.gui = gui;
            this.dialog = gui;
            this.sensor = sensor;
            this.filterNames = filterNames;
            this.fromFilterIndex = fromFilter;

            FilterItem item = new FilterItem(filterNames[fromFilter], fromFilter);
            gui.CopyFromListBox.Items.Add(item);

            gui.CopyFromListBox.SelectedIndexChanged += this.CopyFromListBox_SelectedIndexChanged;
            gui.CopyToListBox.SelectedIndexChanged += this.CopyToListBox_SelectedIndexChanged;
            gui.OkButton.Click += this.OkButton_Click;
        }

        #endregion

        #region methods

        /// <summary>
        /// Shows the dialog and returns information describing the requested copy operation.
        /// </summary>
        ///
        /// <param name="owner">
        /// A window that will own the dialog.
        /// </param>
        ///
        /// <returns>
        /// Returns null if the user cancels the dialog. Otherwise, it returns information describing
        /// the requested copy operation.
        /// </returns>
        public CopyFilterData CopyFilters(IWin32Window owner)
        {
            this.copyFilterData = null;
            this.gui = this.dialog;
            // When this changes the selection, it fires CopyFromListBox_SelectedIndexChanged,
            // which fills the Copy To list and sets the OK button state.
            this.gui.CopyFromListBox.SelectedIndex = 0;
            // While the dialog is shown, a change of the sensor's state or of live acquisition
            // cancels it.
            ITelvarenLiveAcquisitionService liveAcquisition = (this.sensor == null || this.sensor.TelvarenSystem == null) ? null :
                (ITelvarenLiveAcquisitionService) this.sensor.TelvarenSystem.GetService(typeof(ITelvarenLiveAcquisitionService));
            if (this.sensor != null)
            {
                this.sensor.StateChanged += this.SensorConnectionStateChanged;
            }
            if (liveAcquisition != null)
            {
                liveAcquisition.LiveAcquisitionChanged += this.SensorConnectionLiveAcquisitionChanged;
            }
            // Blocks until OkButton_Click or CancelDialog sets the dialog's DialogResult.
            this.gui.ShowDialog(owner);
            // Unsubscribing here stops sensor events from reaching this controller once the dialog
            // is closed.
            if (this.sensor != null)
            {
                this.sensor.StateChanged -= this.SensorConnectionStateChanged;
            }
            if (liveAcquisition != null)
            {
                liveAcquisition.LiveAcquisitionChanged -= this.SensorConnectionLiveAcquisitionChanged;
            }
            this.gui = null;
            return this.copyFilterData;
        }

        /// <summary>
        /// Entries follow the order of SelectedItems; the array is empty when nothing is selected.
        /// </summary>
        private int[] GetSelectedToFilterIndices()
        {
            int[] toFilterIndices = new int[gui.CopyToListBox.SelectedItems.Count];
            for (int i = 0; i < toFilterIndices.Length; i++)
            {
                FilterItem item = (FilterItem) gui.CopyToListBox.SelectedItems[i];
                toFilterIndices[i] = item.Index;
            }

            return toFilterIndices;
        }

        private void CopyFromListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateToItems();
            this.UpdateButtonsEnabledState();
        }

        private void CopyToListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateButtonsEnabledState();
        }

        private void UpdateButtonsEnabledState()
        {
            ListBox.SelectedObjectCollection selectedCopyToItems = gui.CopyToListBox.SelectedItems;

            bool copyToItemsSelected = selectedCopyToItems.Count > 0;
            bool copyFromItemSelected = gui.CopyFromListBox.SelectedIndex != -1;
            // OK is enabled only when a source is selected and at least one target is selected.
            gui.OkButton.Enabled = copyFromItemSelected && copyToItemsSelected;
        }

        /// <summary>
        /// Update items in the Copy To listbox based on the selection in the Copy From listbox.
        /// </summary>
        private void UpdateToItems()
        {
            gui.CopyToListBox.SuspendLayout();
            // The handler is detached so that each SetSelected call during the rebuild does not
            // rerun the button update; the finally block reattaches it even if the rebuild throws.
            gui.CopyToListBox.SelectedIndexChanged -= this.CopyToListBox_SelectedIndexChanged;

            try
            {
                int previousFromIndex = this.fromFilterIndex;
                int[] selectedToIndices = this.GetSelectedToFilterIndices();
                // Selecting every target before the rebuild means every target stays selected
                // afterwards. For example, with four filters and source 1, the items are 0, 2 and
                // 3, and all three stay selected. The non-zero count check stops the first fill,
                // where 0 selected equals 0 items, from selecting everything.
                bool selectAll =
                    selectedToIndices.Length == gui.CopyToListBox.Items.Count && gui.CopyToListBox.Items.Count != 0;

                gui.CopyToListBox.Items.Clear();
                for (int i = 0; i < this.filterNames.Length; i++)
                {
                    if (i != previousFromIndex)
                    {
                        FilterItem item = new FilterItem(this.filterNames[i], i);
                        gui.CopyToListBox.Items.Add(item);
                        // Otherwise an item stays selected only if its filter index was selected
                        // before the rebuild.
                        bool select = selectAll || Array.IndexOf(selectedToIndices, i) != -1;
                        gui.CopyToListBox.SetSelected(gui.CopyToListBox.Items.Count - 1, select);
                    }
                }
            }
            finally
            {
                gui.CopyToListBox.SelectedIndexChanged += this.CopyToListBox_SelectedIndexChanged;
                gui.CopyToListBox.ResumeLayout();
            }
        }

        protected void SensorConnectionStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            this.CancelDialog();
        }

        protected void SensorConnectionLiveAcquisitionChanged(object sender, EventArgs e)
        {
            this.CancelDialog();
        }

        /// <summary>
        /// Sets the confirmation box's DialogResult to No first, if one is open, and then cancels
        /// the main dialog.
        /// </summary>
        private void CancelDialog()
        {
            if (this.gui == null)
            {
                return;
            }

            if (this.confirmForm != null)
            {
                this.confirmForm.DialogResult = DialogResult.No;
            }

            gui.DialogResult = DialogResult.Cancel;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The cast relies on the Copy From list holding only FilterItem objects and on an item
            // being selected, which the OK button's enabled state ensures.
            int fromIndex = ((FilterItem) gui.CopyFromListBox.SelectedItem).Index;
            int[] toIndices = this.GetSelectedToFilterIndices();
            this.copyFilterData = new CopyFilterData(fromIndex, toIndices);
            // Declining leaves copyFilterData null and the DialogResult unset, so the dialog stays
            // open for another choice.
            if (!this.ConfirmCopyFilter(sender as IWin32Window, this.copyFilterData))
            {
                this.copyFilterData = null;
            }

            if (this.copyFilterData != null)
            {
                gui.DialogResult = DialogResult.OK;
            }
        }

        private bool ConfirmCopyFilter(IWin32Window owner, CopyFilterData copyFilterData)
        {
            string from = this.GetFilterName(copyFilterData.FromFilterIndex);

            StringBuilder toBuilder = new StringBuilder();
            // The names are joined with ", ". For example, targets [0, 2] with names "A" and ""
            // give "A, 2".
            for (int i = 0; i < copyFilterData.ToFilterIndices.Length; i++)
            {
                if (i != 0)
                {
                    toBuilder.Append(", ");
                }

                string to = this.GetFilterName(copyFilterData.ToFilterIndices[i]);
                toBuilder.Append(to);
            }

            string confirmMessage = Strings.CopyConfigConfirmMessage(from, toBuilder);

            string result = null;
            using (this.confirmForm = new SolmetorMessageBoxForm())
            {
                this.confirmForm.Caption = "Confirm Copy Filter";
                this.confirmForm.Message = confirmMessage;

                SolmetorMessageBoxButton yesButton = new SolmetorMessageBoxButton();
                yesButton.Text = "&Yes";
                yesButton.Value = yesButton.Text;

                SolmetorMessageBoxButton noButton = new SolmetorMessageBoxButton();
                noButton.Text = "&No";
                noButton.IsCancelButton = true;
                noButton.Value = noButton.Text;

                this.confirmForm.Buttons.Add(yesButton);
                this.confirmForm.Buttons.Add(noButton);

                this.confirmForm.ShowDialog(owner);

                result = this.confirmForm.Result;
            }

            // Cleared after the using block has disposed the form, so that CancelDialog never
            // touches it.
            this.confirmForm = null;
            // Returns true only when the box's Result equals the Yes button's Value, "&Yes".
            return result == "&Yes";
        }

        private string GetFilterName(int i)
        {
            // A null or empty name falls back to the index formatted in the current culture.
            if (this.filterNames[i] == null || this.filterNames[i].Length == 0)
            {
                return i.ToString(CultureInfo.CurrentCulture);
            }
            return this.filterNames[i];
        }
        #endregion
    }
}
