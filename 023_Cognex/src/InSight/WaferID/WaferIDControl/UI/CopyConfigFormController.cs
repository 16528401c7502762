/*
 * Runs the copy-configuration dialog: it lets the user pick target configurations for one fixed
 * source, confirms the choice, and returns the pick. The constructor fills the source list with
 * that single configuration and hooks the list and OK-button events. CopyConfigs then shows the
 * form modally. Selecting the source rebuilds the target list, minus the source, and the OK button
 * stays enabled only while a source and at least one target are selected. OK asks for confirmation
 * in a nested message box; a change of sensor state or of live acquisition closes both dialogs
 * through CancelDialog.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI {
    // The wafer control's own strings, not Cognex.InSight.Strings of the enclosing namespace.
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;

    /// <summary>
    /// Holds the form and the selection state for one copy dialog; the form reference is cleared
    /// after CopyConfigs, so each controller serves a single dialog.
    /// </summary>
    public class CopyConfigFormController {
        private CopyConfigurationForm gui;
        private readonly SensorConnection sensor;
        private readonly string[] configNames;
        /// <summary>
        /// Index of the source configuration; UpdateToItems leaves it out of the target list.
        /// </summary>
        private int _fromIndex;
        /// <summary>
        /// Result handed back by CopyConfigs; it is set only when the user confirms, and null
        /// otherwise.
        /// </summary>
        private CopyConfigData copyConfigData;
        /// <summary>
        /// Set only while the confirmation box is open, so CancelDialog can close it.
        /// </summary>
        private SolmetorMessageBoxForm confirmForm;

        public CopyConfigFormController(SensorConnection sensor, CopyConfigurationForm gui, string[] configNames, int fromConfig) {
            this.gui = gui;
            this.sensor = sensor;
            this.configNames = configNames;
            this._fromIndex = fromConfig;
            // The source list holds just this one item, which is why CopyConfigs can select
            // position 0.
            ConfigItem configItem = new ConfigItem(configNames[fromConfig], fromConfig);
            gui.CopyFromListBox.Items.Add(configItem);
            gui.CopyFromListBox.SelectedIndexChanged += CopyFromListBox_SelectedIndexChanged;
            gui.CopyToListBox.SelectedIndexChanged += CopyToListBox_SelectedIndexChanged;
            gui.OkButton.Click += OkButton_Click;
        }

        /// <summary>
        /// Selecting position 0 fires CopyFromListBox_SelectedIndexChanged, which fills the target
        /// list before the form appears. ShowDialog blocks until OK, Cancel or CancelDialog closes
        /// the form. The handlers are unhooked afterwards, and gui is set to null so that late
        /// events reach CancelDialog as no-ops. The return value is null unless the copy was
        /// confirmed.
        /// </summary>
        public CopyConfigData CopyConfigs(IWin32Window owner, int selectedConfigIndex) {
            copyConfigData = null;
            gui.CopyFromListBox.SelectedIndex = 0;
            // While the dialog is shown, a change of the sensor's state or of live acquisition
            // cancels it.
            ITelvarenLiveAcquisitionService liveAcquisition = (sensor == null || sensor.TelvarenSystem == null) ? null :
                (ITelvarenLiveAcquisitionService) sensor.TelvarenSystem.GetService(typeof(ITelvarenLiveAcquisitionService));
            // The sensor and its live-acquisition service may each be absent; any that is missing
            // is simply not watched.
            if (sensor != null)
                sensor.StateChanged += SensorConnectionStateChanged;
            if (liveAcquisition != null)
                liveAcquisition.LiveAcquisitionChanged += SensorConnectionLiveAcquisitionChanged;
            gui.ShowDialog(owner);
            if (sensor != null)
                sensor.StateChanged -= SensorConnectionStateChanged;
            if (liveAcquisition != null)
                liveAcquisition.LiveAcquisitionChanged -= SensorConnectionLiveAcquisitionChanged;
            gui = null;
            return copyConfigData;
        }

        /// <summary>
        /// Returns configuration indices, not list positions, because the source is skipped. For
        /// example, with _fromIndex 3, list position 3 holds configuration 4.
        /// </summary>
        private int[] GetSelectedToConfigIndices() {
            int[] configIndices = new int[gui.CopyToListBox.SelectedItems.Count];
            for (int i = 0; i < configIndices.Length; i++) {
                ConfigItem item = (ConfigItem)gui.CopyToListBox.SelectedItems[i];
                configIndices[i] = item.Index;
            }

            return configIndices;
        }

        private void CopyFromListBox_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateToItems();
            UpdateButtonsEnabledState();
        }

        private void CopyToListBox_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateButtonsEnabledState();
        }

        /// <summary>
        /// OK is enabled only when both lists have a selection.
        /// </summary>
        private void UpdateButtonsEnabledState() {
            ListBox.SelectedObjectCollection toListSelectedItems = gui.CopyToListBox.SelectedItems;
            bool atLeastOneToChecked = toListSelectedItems.Count > 0;
            bool fromSelected = gui.CopyFromListBox.SelectedIndex != -1;
            gui.OkButton.Enabled = fromSelected && atLeastOneToChecked;
        }

        /// <summary>
        /// Rebuilds the target list from configuration indices 0 to 49, skipping the source, so
        /// configNames must hold at least 50 entries. Earlier selections are kept by configuration
        /// index. If every item was selected before, every new item is selected too.
        /// </summary>
        private void UpdateToItems() {
            gui.CopyToListBox.SuspendLayout();
            // Unhooked so that each SetSelected call below does not re-run the button update; the
            // caller runs it once afterwards.
            gui.CopyToListBox.SelectedIndexChanged -= CopyToListBox_SelectedIndexChanged;
            try {
                int[] selectedIndices = GetSelectedToConfigIndices();
                // The Count != 0 test keeps the first fill from selecting everything: an empty
                // list gives 0 == 0, which would otherwise count as "all selected".
                bool makeAllSelected = selectedIndices.Length == gui.CopyToListBox.Items.Count && gui.CopyToListBox.Items.Count != 0;
                gui.CopyToListBox.Items.Clear();
                for (int i = 0; i < 50; i++) {
                    // For example, _fromIndex 3 yields 49 items: configurations 0–2 and 4–49.
                    if (i != _fromIndex) {
                        ConfigItem item = new ConfigItem(configNames[i], i);
                        gui.CopyToListBox.Items.Add(item);
                        bool selected = makeAllSelected || Array.IndexOf(selectedIndices, i) != -1;
                        gui.CopyToListBox.SetSelected(gui.CopyToListBox.Items.Count - 1, selected);
                    }
                }
            }
            finally {
                // In finally, so the handler is restored even if filling throws.
                gui.CopyToListBox.SelectedIndexChanged += CopyToListBox_SelectedIndexChanged;
                gui.CopyToListBox.ResumeLayout();
            }
        }

        protected void SensorConnectionStateChanged(object sender, SolmetorStateChangedEventArgs e) {
            CancelDialog();
        }

        protected void SensorConnectionLiveAcquisitionChanged(object sender, EventArgs e) {
            CancelDialog();
        }

        /// <summary>
        /// Does nothing once CopyConfigs has returned and cleared gui.
        /// </summary>
        private void CancelDialog() {
            if (gui == null)
                return;

            // Closing the nested confirmation first lets ConfirmCopyConfig's ShowDialog return,
            // and the copy form then closes with Cancel.
            if (confirmForm != null) // If the confirm form is up, dismiss it
                confirmForm.DialogResult = DialogResult.No;

            gui.DialogResult = DialogResult.Cancel; // Dismiss the copy form
        }

        /// <summary>
        /// The source index comes from the single source item. If the user declines, copyConfigData
        /// is reset and the copy form stays open for another try.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e) {
            int fromConfig = ((ConfigItem) gui.CopyFromListBox.SelectedItem).Index;
            int[] toConfigs = GetSelectedToConfigIndices();
            copyConfigData = new CopyConfigData(fromConfig, toConfigs);
            // The clicked OK button becomes the owner of the confirmation box.
            if (!ConfirmCopyConfig((IWin32Window)sender,copyConfigData)) {
                copyConfigData = null;
            }
            if (copyConfigData != null) {
                gui.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of target names. For example, targets {0, 5} named "Alpha"
        /// and "" give "Alpha, 5". The method returns true only when the clicked button's Value
        /// equals the Yes text.
        /// </summary>
        private bool ConfirmCopyConfig(IWin32Window owner, CopyConfigData copyConfigData) {
            string fromConfigName = GetConfigName(copyConfigData.FromConfigIndex);
            StringBuilder sb = new StringBuilder();
            int i;
            for (i = 0; i < copyConfigData.ToConfigIndices.Length; i++) {
                if (i != 0) {
                    sb.Append(", ");
                }
                string configName = GetConfigName(copyConfigData.ToConfigIndices[i]);
                sb.Append(configName);
            }
            string message = Strings.CopyConfigConfirmMessage(fromConfigName, sb);
            string result = null;
            // Assigning the field inside using lets CancelDialog reach the box while it is open;
            // the field is cleared after disposal.
            using (confirmForm = new SolmetorMessageBoxForm()) {
                confirmForm.Caption = "Confirm Copy Config";

                confirmForm.Message = message;

                SolmetorMessageBoxButton yes = new SolmetorMessageBoxButton();
                yes.Text = "&Yes";
                yes.Value = yes.Text;
                SolmetorMessageBoxButton no = new SolmetorMessageBoxButton();
                no.Text = "&No";
                no.IsCancelButton = true;
                no.Value = no.Text;

                confirmForm.Buttons.Add(yes);
                confirmForm.Buttons.Add(no);

                confirmForm.ShowDialog(owner);
                result = confirmForm.Result;
            }
            confirmForm = null;
            return result == "&Yes";
        }

        /// <summary>
        /// Falls back to the index, in the current culture, when the name is null or empty.
        /// </summary>
        private string GetConfigName(int i) {
            if (configNames[i] == null || configNames[i].Length == 0) {
                return i.ToString(CultureInfo.CurrentCulture);
            }
            return configNames[i];
        }
    }

    /// <summary>
    /// List-box entry pairing a display name with its configuration index; the list boxes show
    /// ToString.
    /// </summary>
    public class ConfigItem {
        private readonly int index;
        private readonly string name;

        public ConfigItem(string name, int index) {
            this.name = name;
            this.index = index;
        }

        public int Index {
            get { return index; }
        }

        /// <summary>
        /// Shows the index number when there is no name, the same as GetConfigName.
        /// </summary>
        public override string ToString() {
            if (name == null || name.Length == 0) {
                return Index.ToString();
            }
            else {
                return name;
            }
        }
    }
    
}
