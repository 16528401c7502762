/*
 * Hosts three tab pages (color training, image setup, external properties) and passes the InSight
 * connection and display to every page control whenever either is set. Argument-update events from
 * the image and training controls, and pending updates, all end in the properties control's
 * HandleArgUpdates. The dialog is the marking host for the training control: three grouped buttons
 * set its Marking to 0, 1 or 2, F9 cycles them on the training tab, and page changes show the
 * marking box only there.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class TrainExtractColorDialog : PropertySheetBase, IMarkingControlHost
    {
        public TrainExtractColorDialog()
        {
            InitializeComponent();
            // The subscriptions come after InitializeComponent because the page controls are
            // created there.
            imageSetupCtrl1.ProcessArgumentUpdatesEvent += OnProcessArgumentUpdatesEvent;
            colorGroupCtrl1.ProcessArgumentUpdatesEvent += OnProcessArgumentUpdatesEvent;
            colorGroupCtrl1.MarkingControlHost = this;
            // The merged shortcuts are unmerged in Dispose, so the two calls stay paired.
            menuShortcutManager1.Merge(propertiesCtrl1.ShortcutManager);
            AllowPlayback = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Undo the shortcut merge from the constructor before the components are disposed.
                menuShortcutManager1.Unmerge(propertiesCtrl1.ShortcutManager);
            }
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Overrides

        /// <summary>
        /// The getter returns the base value; the setter also hands the connection to all three
        /// page controls so they work on the same sensor.
        /// </summary>
        protected override Cognex.InSight.SolmetorInSight InSight
        {
            get { return base.InSight; }
            set
            {
                base.InSight = value;
                this.propertiesCtrl1.InSight = value;
                this.colorGroupCtrl1.InSight = value;
                this.imageSetupCtrl1.InSight = value;
            }
        }

        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return base.Display;
            }
            set
            {
                base.Display = value;
                this.propertiesCtrl1.Display = value;
                this.colorGroupCtrl1.Display = value;
                this.imageSetupCtrl1.Display = value;
            }
        }
        #endregion

        /// <summary>
        /// A null options table, a missing key or a non-bool value all leave hideCellReferences
        /// false through the nullable cast and the ?? fallback.
        /// </summary>
        protected override void Initialize(Cognex.InSight.SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            bool hideCellReferences = false;

            if (options != null)
            {
                hideCellReferences = (options["HideCellReferences"] as bool?) ?? false;
            }

            this.propertiesCtrl1.Initialize(currentCell, expr, inDialog, sensorName);
            this.colorGroupCtrl1.Initialize(currentCell);
            // The image setup control is always given false for inDialog, whatever the caller
            // passed.
            this.imageSetupCtrl1.Initialize(currentCell, expr, false, options);

            Text = string.Format(InSightDisplay.ColorExtractTrainDialogTitle, sensorName);

            // The external tab is removed only after its control has been initialized, so that
            // control is still set up when the page is hidden.
            if (hideCellReferences)
            {
                tabControl1.Pages.Remove(tabPageExternal);
            }
        }

        internal override void ProcessPendingUpdates()
        {
            propertiesCtrl1.HandleArgUpdates();
        }

        private void OnProcessArgumentUpdatesEvent(object sender, EventArgs e)
        {
            this.propertiesCtrl1.HandleArgUpdates();
        }

        private void ColorExtractTrainingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The properties control gets the dialog result and can veto the close; returning
            // false keeps the dialog open.
            if (!this.propertiesCtrl1.OnFormClosing(this.DialogResult))
            {
                e.Cancel = true; // stay
            }
        }

        #region IMarkingControlHost Members

        /// <summary>
        /// These host members are write-only; setting them only changes the state of the marking
        /// controls.
        /// </summary>
        public bool Enable
        {
            set
            {
                groupBoxMarking.Enabled = value;
            }
        }

        public bool MarkGroup
        {
            set
            {
                radioMarkGroup.Checked = value;
            }
        }

        public bool MarkPartial
        {
            set
            {
                radioMarkPartial.Checked = value;
            }
        }

        public bool MarkSelected
        {
            set
            {
                radioMarkSelected.Checked = value;
            }
        }
        #endregion

        #region TabControl
        private void tabControl1_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e)
        {
            // While the page is changing, SelectedPage is still the page being left, so leaving
            // the image tab stops the live image.
            if (tabControl1.SelectedPage == tabPageImage)
            {
                this.imageSetupCtrl1.StopLiveImage();
            }
        }

        private void tabControl1_SelectedPageChanged(object sender, EventArgs e)
        {
            // The marking box is shown only when the training tab becomes current.
            bool showSelector = false;
            if (this.tabControl1.SelectedPage == tabPageTraining)
            {
                showSelector = true;
            }
            this.groupBoxMarking.Visible = showSelector;
        }
        #endregion

        #region Marking Check changed handlers
        private void radioMarkGroup_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on uncheck, so Marking is written only by the button that
            // became checked; group maps to 0.
            this.radioMarkGroup.Update();
            if (this.radioMarkGroup.Checked)
            {
                this.colorGroupCtrl1.Marking = 0;
            }
        }

        private void radioMarkPartial_CheckedChanged(object sender, EventArgs e)
        {
            this.radioMarkPartial.Update();
            if (this.radioMarkPartial.Checked)
            {
                // Partial marking maps to 1.
                this.colorGroupCtrl1.Marking = 1;
            }
        }

        private void radioMarkSelected_CheckedChanged(object sender, EventArgs e)
        {
            this.radioMarkSelected.Update();
            if (this.radioMarkSelected.Checked)
            {
                // Selected marking maps to 2.
                this.colorGroupCtrl1.Marking = 2;
            }
        }
        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F9 on the training tab cycles group, partial, selected and back to group, falling to
            // group if neither of the first two is checked; setting Checked runs the handlers
            // above, and returning true consumes the key.
            if (keyData == Keys.F9 && tabControl1.SelectedPage == tabPageTraining)
            {
                // Cycling the marking controls with the F9 key

                if (this.radioMarkGroup.Checked)
                {
                    this.radioMarkPartial.Checked = true;
                }
                else if (this.radioMarkPartial.Checked)
                {
                    this.radioMarkSelected.Checked = true;
                }
                else
                {
                    this.radioMarkGroup.Checked = true;
                }
                return true;
            }
            // Other keys, and F9 on other tabs, go to normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
