using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class TrainMatchColorControl : UserControl, ITrainMatchColorView, IHaveLayoutConstraints
    {
        #region Properties

        /// <summary>
        /// The TrainMatchColorController associated with this object.
        /// </summary>
        private readonly TrainMatchColorController controller;

        /// <summary>
        /// The Insight object used to communicate with the sensor.
        /// </summary>
        public Cognex.InSight.SolmetorInSight InSight
        {
            get
            {
                // Forwards to the controller, which owns the sensor connection.
                return controller.InSight;
            }
            set
            {
                controller.InSight = value;
            }
        }

        /// <summary>
        /// The Insight Display object that will display the various controls and graphics.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get
            {
                return controller.Display;
            }
            set
            {
                controller.Display = value;
            }
        }

        /// <summary>
        /// An event that occurs when the arguments should be sent to the ActiveX control.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent
        {
            add
            {
                controller.ProcessArgumentUpdatesEvent += value;
            }
            remove
            {
                controller.ProcessArgumentUpdatesEvent -= value;
            }
        }

        /// <summary>
        /// The list of items associated with the listview control.
        /// </summary>
        readonly BindingList<TrainMatchColorItem> mItems = new BindingList<TrainMatchColorItem>();
        /// <summary>
        /// Holds the dark limit, which is shown on an inverted slider.
        /// </summary>
        private readonly SpinSliderValue _lowerMatte = new SpinSliderValue();
        /// <summary>
        /// Holds the light limit.
        /// </summary>
        private readonly SpinSliderValue _upperMatte = new SpinSliderValue();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TrainMatchColorControl"/> class.
        /// </summary>
        public TrainMatchColorControl()
        {
            InitializeComponent();
            // Hides the strip's grip and overflow button, so the toolbar is just a fixed row of
            // buttons.
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // The controller is created after InitializeComponent, so the child controls already
            // exist when the controller receives this view.
            this.controller = new TrainMatchColorController(this);
        }

        /// <summary>
        /// Initializes this control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The grid is set up in OnLoad, and the data source is bound before columns are looked
            // up by name. The columns are created from TrainMatchColorItem's property names.
            InitializeGridView();
        }

        /// <summary>
        /// Sets up the list view.
        /// </summary>
        private void InitializeGridView()
        {
            this.listView.SetPropertiesToList(true);
            this.listView.UseSmallStyleGridView();

            this.listView.ShowColumnHeaders = true;
            this.listView.EnableSorting = false;
            this.listView.AllowEditRow = true;
            this.listView.ReadOnly = false;
            this.listView.HideSelection = false;
            this.listView.CellFormatting += listView_CellFormatting;

            this.listView.DataSource = mItems;

            this.listView.Columns["Name"].HeaderText = Resources.InSightDisplay.Name;

            this.listView.Columns["RGB"].HeaderText = Resources.InSightDisplay.RGB;
            // Only Name can be edited. The color values shown in these columns are read-only.
            this.listView.Columns["RGB"].ReadOnly = true;

            this.listView.Columns["HSI"].HeaderText = Resources.InSightDisplay.HSI;
            this.listView.Columns["HSI"].ReadOnly = true;

            // The ID is kept in the bound item for lookups but is not shown in the grid.
            this.listView.Columns["ID"].IsVisible = false;
                
            this.listView.Columns["ImageKey"].HeaderText = "";
            // Fixes the icon column at 24 pixels wide.
            this.listView.Columns.LockColumnWidth("ImageKey", 24, true);

            this.listView.ClearSelection();

            this.listView.CellValidating += listView_CellValidating;
            this.listView.SelectionChanged += listView_SelectionChanged;                       
        }

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="cell">The cell.</param>
        public void Initialize(Cognex.InSight.SolmetorCellLocation cell)
        {
            this.controller.Initialize(cell);
        }

        /// <summary>
        /// Allows the controller to close the dialog.
        /// </summary>
        /// <param name="result">The dialog result.</param>
        /// <returns>True if handled.</returns>
        public bool CloseDialog(DialogResult result)
        {
            return this.controller.CloseDialog(result);
        }

        /// <summary>
        /// Occurs when the user is done editing the library name TextBox.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void textBoxLibraryName_Validating(object sender, CancelEventArgs e)
        {
            // A false result from the controller cancels validation, so focus stays in the text
            // box until the name is accepted.
            e.Cancel = !this.controller.UpdateLibraryName(this.textBoxLibraryName.Text);
        }

        /// <summary>
        /// Occurs when the user clicks the train button.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void buttonTrain_Click(object sender, EventArgs e)
        {
            this.controller.Train();
        }

        /// <summary>
        /// Occurs when the user clicks the Retrain command.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void buttonRetrain_Click(object sender, EventArgs e)
        {
            this.controller.Retrain();
        }

        /// <summary>
        /// Occurs when the user selects an item in the list view.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void listView_SelectionChanged(object sender, EventArgs e)
        {
            // Sends the IDs of all selected rows, which can be an empty array when nothing is
            // selected.
            var selectedIDs = (from r in this.listView.SelectedRows
                      let t = r.DataBoundItem as TrainMatchColorItem
                      select t.ID).ToArray();
            this.controller.UpdateSelectedListViewItems(selectedIDs);
        }

        /// <summary>
        /// Occurs when the grid view wants to provide a crafted style for a cell.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The information about the cell that is about to be shown.</param>
        private void listView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            var row = e.Row;
            if (row is null) return;

            var item = row.DataBoundItem as TrainMatchColorItem;
            if (item is null) return;

            // Only the icon column draws an image. Other cells have the image cleared and their
            // text restored, because cell elements are reused as the grid scrolls.
            if (e.Column.FieldName == "ImageKey")
            {
                // The image is looked up by its key in the image list, so the item's ImageKey must
                // match one of the key names set there.
                e.CellElement.Image = this.imageList.Images[item.ImageKey];
                e.CellElement.ImageAlignment = ContentAlignment.MiddleCenter;
                e.CellElement.ImageLayout = ImageLayout.Zoom;
                e.CellElement.DrawText = false;
            }
            else
            {
                e.CellElement.Image = null;
                e.CellElement.DrawText = true;
            }
        }

        /// <summary>
        /// Occurs when the grid view wants to validate a cell edit.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The information about the cell that is about to finished being edited.</param>
        private void listView_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // This only acts during a user edit that is not already rejected. Rejecting the name
            // cancels validation and keeps the cell in edit mode.
            if (this.listView.IsInEditMode && !e.Cancel)
            {
                var row = e.Row;
                var item = row.DataBoundItem as TrainMatchColorItem;
                var name = (string)e.Value;

                // The controller decides whether the name is accepted, for example when it is a
                // duplicate or empty. A false result cancels the edit.
                e.Cancel = !this.controller.RenameListViewItem(item.ID, name);
            }
        }

        /// <summary>
        /// Renames the selected item in the listview.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void toolStripButtonRename_Click(object sender, EventArgs e)
        {
            this.controller.BeginRenameSelectedItem();
        }

        /// <summary>
        /// Deletes the selected item(s) in the listview.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            this.controller.DeleteSelectedModels();
        }

        /// <summary>
        /// Occurs when a key is pressed in the models list view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Parameter indicating which key was pressed.</param>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key does the same as the delete button, and the key is marked handled so
            // the grid does no further processing of it.
            if (e.KeyCode == Keys.Delete)
            {
                this.controller.DeleteSelectedModels();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the region drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioRegion_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when a button is checked and when it is unchecked, so only
            // the newly checked button reports the region type.
            if (this.radioRegion.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Region);
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the circle drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioCircle_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioCircle.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Circle);
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the annulus drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioAnnulus_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioAnnulus.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Annulus);
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the polygon drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioPolygon_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioPolygon.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Polygon);
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the freehand drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioFreehand_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioFreehand.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Freehand);
            }
        }

        /// <summary>
        /// Occurs when the user changes the state of the point drawing check box.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        private void radioPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioPoint.Checked)
            {
                this.controller.UpdateTrainingRegionType(TrainMatchColorController.TrainRegionType.Point);
            }
        }

        /// <summary>
        /// Sends the light and dark limits once per batch of edits. The timer is stopped first so a
        /// tick cannot send the same batch again, and nothing is sent unless a change is still
        /// pending, so a Leave right after a tick is a no-op.
        /// </summary>
        private void SendMatteLineLimits()
        {
            timerMatte.Stop();
            if (_changePending)
            {
                // The matte is enabled unless both limits sit at their outer ends: light at its
                // minimum and dark at its maximum. For example, light 1.0 with Min 1.0 and dark
                // 10.0 with Max 10.0 disables it, and moving either one by 0.1 enables it.
                bool enableMatte = _upperMatte.Value != _upperMatte.Min || _lowerMatte.Value != _lowerMatte.Max;
                float upperMatte = Decimal.ToSingle(_upperMatte.Value);
                float lowerMatte = Decimal.ToSingle(_lowerMatte.Value);

                controller.UpdateMatteLineLimits(enableMatte, lowerMatte, upperMatte);
                // Cleared only after the controller call, so the next tick or Leave will not
                // repeat this send.
                _changePending = false;
            }
        }

        /// <summary>
        /// Occurs when the timer tick event is fired.  This first hits when the mouse stops moving
        /// during a matte region edit, or when the timer interval expires after the mouse began moving
        /// again after having stopped for a bit.
        /// </summary>
        /// <param name="sender">Will be the timerMatte.</param>
        /// <param name="e">Empty event args.</param>
        private void timerMatte_Tick(object sender, EventArgs e)
        {
            SendMatteLineLimits();
        }
        
        /// <summary>
        /// Refreshes the values of the spinner and slider bar.
        /// </summary>
        private void RefreshSpinSliderValues(SpinSliderValue val, NumericEdit edit, ColorTrackBar slider, EventHandler valChangedEvent, bool InvertSliderValue)
        {
            // Remove event handlers while updating values in order to prevent looping
            slider.ValueChanged -= valChangedEvent;
            // Both handlers are detached because setting limits or a value on either control
            // raises ValueChanged, which would call back into this method without end.
            edit.ValueChanged -= valChangedEvent;

            // The limits are set before the values so that each new value fits the new range and
            // is not clipped to the old one.
            edit.Minimum = val.Min;
            edit.Maximum = val.Max;
            // The slider works in integer tenths. For example, Min 0.5 and Max 10.0 give a slider
            // range of 5 to 100.
            slider.Mimimum = (int) (val.Min * 10);
            slider.Maximum = (int) (val.Max * 10);
            // A range under 20 tenths, that is under 2.0, pages by single tenths. Wider ranges
            // page by whole units, which is 10 tenths.
            if (slider.Maximum - slider.Mimimum < 20)
                slider.LargeChange = 1;
            else
                slider.LargeChange = 10;
            edit.Value = val.Value;
            // The dark slider runs inverted, measured back from Max. For example, Max 10.0 and
            // Value 2.5 put the slider at 75, while an uninverted value of 2.5 puts it at 25.
            if (!InvertSliderValue)
                slider.Value = (int) (val.Value * 10);
            else
                slider.Value = (int)((val.Max - val.Value) * 10);

            // Restore event handlers
            slider.ValueChanged += valChangedEvent;
            edit.ValueChanged += valChangedEvent;
        }

        /// <summary>
        /// Occurs when the value of one of the light sliders changes.  Since the two views (slider and spinner)
        /// are synchronized, whichever one of them changes is the one that actually caused this event.
        /// We must update both values, and then start the data sync timer that will tell InSight about it.
        /// </summary>
        /// <param name="sender">Event origin object.  Have to figure out which control it came from.</param>
        /// <param name="e">Empty event args.</param>
        private void UpperMatte_ValueChanged(object sender, EventArgs e)
        {
            if (sender == numericLight)
            {
                _upperMatte.Value = numericLight.Value;
            }
            else if (sender == colorTrackBarLight)
            {
                // Converts the slider's tenths back to a value. For example, 37 becomes 3.7.
                _upperMatte.Value = (decimal) (colorTrackBarLight.Value / 10.0);
            }

            // Refreshing both controls from the clamped value keeps the spinner and the slider
            // showing the same number, whichever one the user moved.
            RefreshSpinSliderValues(_upperMatte, numericLight, colorTrackBarLight, UpperMatte_ValueChanged, false);

            // Restarting the timer on every change delays the send until edits pause for the timer
            // interval, so a slider drag leads to one send and not one per step.
            _changePending = true;
            // Stop then Start resets the countdown. Start alone leaves a running timer's countdown
            // unchanged.
            timerMatte.Stop();
            timerMatte.Start();
        }
        /// <summary>
        /// Occurs when the value of one of the dark sliders changes.  Since the two views (slider and spinner)
        /// are synchronized, whichever one of them changes is the one that actually caused this event.
        /// We must update both values, and then start the data sync timer that will tell InSight about it.
        /// </summary>
        /// <param name="sender">Event origin object.  Have to figure out which control it came from.</param>
        /// <param name="e">Empty event args.</param>
        private void LowerMatte_ValueChanged(object sender, EventArgs e)
        {
            if (sender == numericDark)
            {
                _lowerMatte.Value = numericDark.Value;
            }
            else if (sender == colorTrackBarDark)
            {
                // Reverses the inversion used in RefreshSpinSliderValues. For example, slider
                // Maximum 100 and Value 75 give 2.5.
                _lowerMatte.Value = (decimal)((colorTrackBarDark.Maximum - colorTrackBarDark.Value) / 10.0);
            }

            RefreshSpinSliderValues(_lowerMatte, numericDark, colorTrackBarDark, LowerMatte_ValueChanged, true);

            _changePending = true;
            timerMatte.Stop();
            timerMatte.Start();
        }

        /// <summary>
        /// A flag to remember to send pending changes to the sensor.
        /// </summary>
        private bool _changePending = false;

        #region ITrainMatchColorView Members

        public string LibraryName
        {
            set { this.textBoxLibraryName.Text = value; }
        }

        public bool EnableDeleteControl
        {
            set { this.toolStripButtonDelete.Enabled = value; }
        }

        public bool EnableRenameControl
        {
            set { this.toolStripButtonRename.Enabled = value; }
        }

        public bool EnableRetrainControl
        {
            set { this.buttonRetrain.Enabled = value; }
        }

        /// <summary>
        /// Gets the list view image list.
        /// </summary>
        public ImageList ListViewImageList
        {
            get
            {
                return this.imageList;
            }            
        }

        /// <summary>
        /// Removes all models from the list view.
        /// </summary>
        public void ClearListView()
        {
            this.mItems.Clear();
        }

        /// <summary>
        /// Adds a model to the list view.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="name">The model name.</param>
        /// <param name="rgb">The model RGB value.</param>
        /// <param name="hsi">The model HSI value.</param>
        /// <param name="imageKey">The model image key.</param>
        public void AddModelToListView(int modelId, string name, string rgb, string hsi, string imageKey )
        {
            mItems.Add(new TrainMatchColorItem()
            {
                HSI = hsi,
                ID = modelId,
                ImageKey = imageKey,
                Name = name,
                RGB = rgb
            });
        }

        /// <summary>
        /// Select the models in the list view.
        /// </summary>
        /// <param name="modelIds">The model ids.</param>
        public void SelectModelsInListView(int[] modelIds)
        {
            // SelectionChanged is detached while rows are selected in code, so the controller is
            // not told of a selection it made itself.
            this.listView.SelectionChanged -= listView_SelectionChanged;

            foreach (var row in this.listView.Rows)
            {
                var item = row.DataBoundItem as TrainMatchColorItem;

                // Every row is set, so rows whose IDs are not in the list are deselected. An empty
                // array deselects all rows.
                row.IsSelected = Array.IndexOf(modelIds, item.ID) > -1;
            }

            this.listView.SelectionChanged += listView_SelectionChanged;
        }

        /// <summary>
        /// Places an item in the list view into rename mode.
        /// </summary>
        /// <param name="Id">The item id.</param>
        public void RenameListViewItem(int Id)
        {
            // The rows are copied to an array before searching, so changing the current row cannot
            // disturb the loop.
            var rows = this.listView.Rows.ToArray();

            foreach (var row in rows)
            {
                var item = row.DataBoundItem as TrainMatchColorItem;

                if (item.ID == Id)
                {
                    // The current row and column are set first, because BeginEdit edits the
                    // current cell.
                    this.listView.CurrentRow = row;

                    this.listView.CurrentColumn = this.listView.Columns["Name"];

                    this.listView.BeginEdit();

                    break;
                }
            }
        }

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="msg">A reference to the message to process.</param>
        /// <param name="keyData">One of the values that represents the key to process.</param>
        /// <returns>
        /// true if the key was processed by the control; otherwise, false.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter commits the name edit and returns true, so the key is not passed on for other
            // handling while the grid is editing.
            if ((keyData == Keys.Return) && this.listView.IsInEditMode == true)
            {
                this.listView.EndEdit();

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sets the type of drawing for the training region.
        /// </summary>
        public TrainMatchColorController.TrainRegionType TrainingRegionType
        {
            // All six buttons are assigned. Each one that changes raises CheckedChanged, but only
            // the one that becomes checked calls back into the controller.
            set
            {
                this.radioRegion.Checked = value == TrainMatchColorController.TrainRegionType.Region;
                this.radioCircle.Checked = value == TrainMatchColorController.TrainRegionType.Circle;
                this.radioAnnulus.Checked = value == TrainMatchColorController.TrainRegionType.Annulus;
                this.radioPolygon.Checked = value == TrainMatchColorController.TrainRegionType.Polygon;
                this.radioFreehand.Checked = value == TrainMatchColorController.TrainRegionType.Freehand;
                this.radioPoint.Checked = value == TrainMatchColorController.TrainRegionType.Point;
            }
        }

        /// <summary>
        /// Sets whether the upper matte limit sliders are enabled.
        /// </summary>
        public bool EnableUpperMatteLimitSlider
        {
            set
            {
                colorTrackBarLight.Enabled = value;
                numericLight.Enabled = value;
                labelLight.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the lower matte limit sliders are enabled.
        /// </summary>
        public bool EnableLowerMatteLimitSlider
        {
            set
            {
                colorTrackBarDark.Enabled = value;
                numericDark.Enabled = value;
                labelDark.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the matte line is checked or not.
        /// </summary>
        public bool MatteLineChecked
        {
            set
            {
                // Currently does nothing
            }
        }

        /// <summary>
        /// Initializes the values and limits for the lower (dark) matte slider and spinner.
        /// </summary>
        /// <param name="value">Current value.</param>
        /// <param name="min">Minimum limit.</param>
        /// <param name="max">Maximum limit.</param>
        /// <param name="sampleColors">Color palette for slider background.</param>
        public void InitLowerMatteLimitControls(float value, float min, float max, Color[] sampleColors)
        {
            // The limits are set up before the refresh, which also resets the slider and spinner
            // values without raising ValueChanged.
            _lowerMatte.Init(min, max, value);
            RefreshSpinSliderValues(_lowerMatte, numericDark, colorTrackBarDark, LowerMatte_ValueChanged, true);
            var oldImage = colorTrackBarDark.Image;
            // With no sample colors, the slider background image is removed.
            if (sampleColors.Length == 0)
            {
                colorTrackBarDark.Image = null;
            }
            else
            {
                // Builds a strip one pixel high with one pixel per sample color. For example, 3
                // colors give a 3 by 1 bitmap, which the track bar uses as its background.
                Bitmap bm = new Bitmap(sampleColors.Length, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                for (int i = 0; i < sampleColors.Length; i++)
                {
                    bm.SetPixel(i, 0, sampleColors[i]);
                }
                colorTrackBarDark.Image = bm;
            }
            oldImage?.Dispose();
        }
        /// <summary>
        /// Initializes the values and limits for the upper (light) matte slider and spinner.
        /// </summary>
        /// <param name="value">Current value.</param>
        /// <param name="min">Minimum limit.</param>
        /// <param name="max">Maximum limit.</param>
        /// <param name="sampleColors">Color palette for slider background.</param>
        public void InitUpperMatteLimitControls(float value, float min, float max, Color[] sampleColors)
        {
            // The light slider is not inverted, unlike the dark one.
            _upperMatte.Init(min, max, value);
            RefreshSpinSliderValues(_upperMatte, numericLight, colorTrackBarLight,UpperMatte_ValueChanged, false);
            var oldImage = colorTrackBarLight.Image;
            if (sampleColors.Length == 0)
            {
                colorTrackBarLight.Image = null;
            }
            else
            {
                Bitmap bm = new Bitmap(sampleColors.Length, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                for (int i = 0; i < sampleColors.Length; i++)
                {
                    bm.SetPixel(i, 0, sampleColors[i]);
                }
                colorTrackBarLight.Image = bm;
            }
            oldImage?.Dispose();
        }
        #endregion

        /// <summary>
        /// Leaving the spinner sends any pending change at once instead of waiting for the timer.
        /// </summary>
        private void numericDark_Leave(object sender, EventArgs e)
        {
            SendMatteLineLimits();
        }

        private void numericLight_Leave(object sender, EventArgs e)
        {
            SendMatteLineLimits();
        }

        /// <summary>
        /// Holds a decimal value with limits for one linked spinner and slider. The value is stored
        /// as set and clamped only when read, so a later change of limits can bring back an earlier
        /// out-of-range value.
        /// </summary>
        private class SpinSliderValue
        {
            private decimal _value = 1.0M;
            private decimal _min = 0.0M;
            private decimal _max = 10.0M;
            /// <summary>
            /// One tenth is both the slider step and the smallest allowed range between Min and
            /// Max.
            /// </summary>
            private static readonly decimal _oneTenth = 0.1M;

            /// <summary>
            /// Min is set before Max because the Max getter depends on Min. Value is set last, but
            /// it is clamped when read, so the order does not affect what Value returns.
            /// </summary>
            public void Init(float min, float max, float value)
            {
                Min = (decimal) min;
                Max = (decimal) max;
                Value = (decimal) value;
            }

            public decimal Max
            {
                get
                {
                    // Keeps Max at least one tenth above Min, so the slider range is never empty
                    // or reversed. For example, Min 5.0 with a stored max of 5.0 reads as 5.1.
                    if (_max - Min < _oneTenth)
                        return Min + _oneTenth;
                    else
                        return _max;
                }
                set
                {
                    // Rounds up to the next tenth so the limit matches a whole slider step. For
                    // example, 2.34 becomes 2.4, and 2.4 stays 2.4.
                    _max = Math.Ceiling(value * 10.0M) / 10;
                }
            }

            public decimal Min
            {
                get
                {
                    return _min;
                }
                set
                {
                    _min = value;
                }
            }

            public decimal Value
            {
                get
                {
                    // Clamps against the adjusted Max and Min, so the value read always lies
                    // within what the spinner and slider accept.
                    if (_value > Max)
                        return Max;
                    else if (_value < Min)
                        return Min;
                    else
                        return _value;
                }
                set
                {
                    _value = value;
                }
            }
        }

        #region IHaveLayoutConstraints Members

        /// <summary>
        /// Asks the host layout to size buttons to fit their text.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.CommandBar toolStrip;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonDelete;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonRename;
        private Telerik.WinControls.UI.CommandBarSeparator toolStripSeparator1;
        private Cognex.InSight.Controls.UI.GridView listView;
        private Cognex.InSight.Controls.UI.Button buttonTrain;
        private System.Windows.Forms.Label labelDark;
        private System.Windows.Forms.Label labelLight;
        private ColorTrackBar colorTrackBarDark;
        private ColorTrackBar colorTrackBarLight;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip;
        private Cognex.InSight.Controls.UI.NumericEdit numericLight;
        private Cognex.InSight.Controls.UI.NumericEdit numericDark;
        private Cognex.InSight.Controls.UI.GroupBox groupBoxModels;
        private Cognex.InSight.Controls.UI.GroupBox groupTraining;
        private Cognex.InSight.Controls.UI.GroupBox groupBoxAllowances;
        private System.Windows.Forms.Timer timerMatte;
        private System.Windows.Forms.Label labelLibraryName;
        private System.Windows.Forms.TextBox textBoxLibraryName;
        private Cognex.InSight.Controls.UI.Button buttonRetrain;
        private Cognex.InSight.Controls.UI.GroupedButton radioRegion;
        private Cognex.InSight.Controls.UI.GroupedButton radioAnnulus;
        private Cognex.InSight.Controls.UI.GroupedButton radioCircle;
        private Cognex.InSight.Controls.UI.GroupedButton radioPoint;
        private Cognex.InSight.Controls.UI.GroupedButton radioFreehand;
        private Cognex.InSight.Controls.UI.GroupedButton radioPolygon;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainMatchColorControl));
            this.labelLibraryName = new System.Windows.Forms.Label();
            this.textBoxLibraryName = new System.Windows.Forms.TextBox();
            this.groupBoxModels = new Cognex.InSight.Controls.UI.GroupBox();
            this.listView = new Cognex.InSight.Controls.UI.GridView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.toolStripButtonDelete = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonRename = new Telerik.WinControls.UI.CommandBarButton();
            this.groupTraining = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTrain = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radioRegion = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioPoint = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioCircle = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioFreehand = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioAnnulus = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioPolygon = new Cognex.InSight.Controls.UI.GroupedButton();
            this.buttonRetrain = new Cognex.InSight.Controls.UI.Button();
            this.groupBoxAllowances = new Cognex.InSight.Controls.UI.GroupBox();
            this.colorTrackBarLight = new ColorTrackBar();
            this.numericDark = new Cognex.InSight.Controls.UI.NumericEdit();
            this.numericLight = new Cognex.InSight.Controls.UI.NumericEdit();
            this.colorTrackBarDark = new ColorTrackBar();
            this.labelDark = new System.Windows.Forms.Label();
            this.labelLight = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerMatte = new System.Windows.Forms.Timer(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxModels)).BeginInit();
            this.groupBoxModels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTraining)).BeginInit();
            this.groupTraining.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTrain)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFreehand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAnnulus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPolygon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonRetrain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAllowances)).BeginInit();
            this.groupBoxAllowances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLight)).BeginInit();
            this.tableMain.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLibraryName
            // 
            resources.ApplyResources(this.labelLibraryName, "labelLibraryName");
            this.labelLibraryName.Name = "labelLibraryName";
            // 
            // textBoxLibraryName
            // 
            resources.ApplyResources(this.textBoxLibraryName, "textBoxLibraryName");
            this.textBoxLibraryName.Name = "textBoxLibraryName";
            this.textBoxLibraryName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLibraryName_Validating);
            // 
            // groupBoxModels
            // 
            this.groupBoxModels.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableMain.SetColumnSpan(this.groupBoxModels, 2);
            this.groupBoxModels.Controls.Add(this.listView);
            this.groupBoxModels.Controls.Add(this.toolStrip);
            resources.ApplyResources(this.groupBoxModels, "groupBoxModels");
            this.groupBoxModels.Name = "groupBoxModels";
            this.groupBoxModels.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupBoxModels.RootElement.Padding")));
            this.groupBoxModels.TabStop = false;
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // 
            // 
            this.listView.MasterTemplate.AllowCellContextMenu = false;
            this.listView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView.Name = "listView";
            this.listView.ShowCellToolTips = false;
            this.listView.ShowNoDataText = false;
            this.listView.SmallImageList = this.imageList;
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "16clrlib.png");
            this.imageList.Images.SetKeyName(1, "16square.png");
            this.imageList.Images.SetKeyName(2, "16round.png");
            this.imageList.Images.SetKeyName(3, "16donut.png");
            this.imageList.Images.SetKeyName(4, "16random.png");
            this.imageList.Images.SetKeyName(5, "16draw.png");
            this.imageList.Images.SetKeyName(6, "dropper.png");
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.toolStripButtonDelete,
            this.toolStripSeparator1,
            this.toolStripButtonRename});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // toolStripButtonDelete
            // 
            resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.AutoToolTip = true;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator1.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonRename
            // 
            resources.ApplyResources(this.toolStripButtonRename, "toolStripButtonRename");
            this.toolStripButtonRename.AutoToolTip = true;
            this.toolStripButtonRename.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRename.Image")));
            this.toolStripButtonRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRename.Name = "toolStripButtonRename";
            this.toolStripButtonRename.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonRename.Click += new System.EventHandler(this.toolStripButtonRename_Click);
            // 
            // groupTraining
            // 
            this.groupTraining.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableMain.SetColumnSpan(this.groupTraining, 2);
            this.groupTraining.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupTraining, "groupTraining");
            this.groupTraining.Name = "groupTraining";
            this.groupTraining.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupTraining.RootElement.Padding")));
            this.groupTraining.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonTrain, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonRetrain, 3, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonTrain
            // 
            resources.ApplyResources(this.buttonTrain, "buttonTrain");
            this.buttonTrain.Name = "buttonTrain";
            this.buttonTrain.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonTrain.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonTrain.RootElement.Padding")));
            this.buttonTrain.Click += new System.EventHandler(this.buttonTrain_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel1, 5);
            this.tableLayoutPanel1.Controls.Add(this.radioRegion, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioPoint, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioCircle, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioFreehand, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioAnnulus, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioPolygon, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radioRegion
            // 
            resources.ApplyResources(this.radioRegion, "radioRegion");
            this.radioRegion.Checked = false;
            this.radioRegion.ImageList = this.imageList;
            this.radioRegion.Name = "radioRegion";
            this.toolTip.SetToolTip(this.radioRegion, resources.GetString("radioRegion.ToolTip"));
            this.radioRegion.CheckedChanged += new System.EventHandler(this.radioRegion_CheckedChanged);
            // 
            // radioPoint
            // 
            resources.ApplyResources(this.radioPoint, "radioPoint");
            this.radioPoint.Checked = false;
            this.radioPoint.ImageList = this.imageList;
            this.radioPoint.Name = "radioPoint";
            this.toolTip.SetToolTip(this.radioPoint, resources.GetString("radioPoint.ToolTip"));
            this.radioPoint.CheckedChanged += new System.EventHandler(this.radioPoint_CheckedChanged);
            // 
            // radioCircle
            // 
            resources.ApplyResources(this.radioCircle, "radioCircle");
            this.radioCircle.Checked = false;
            this.radioCircle.ImageList = this.imageList;
            this.radioCircle.Name = "radioCircle";
            this.toolTip.SetToolTip(this.radioCircle, resources.GetString("radioCircle.ToolTip"));
            this.radioCircle.CheckedChanged += new System.EventHandler(this.radioCircle_CheckedChanged);
            // 
            // radioFreehand
            // 
            resources.ApplyResources(this.radioFreehand, "radioFreehand");
            this.radioFreehand.Checked = false;
            this.radioFreehand.ImageList = this.imageList;
            this.radioFreehand.Name = "radioFreehand";
            this.toolTip.SetToolTip(this.radioFreehand, resources.GetString("radioFreehand.ToolTip"));
            this.radioFreehand.CheckedChanged += new System.EventHandler(this.radioFreehand_CheckedChanged);
            // 
            // radioAnnulus
            // 
            resources.ApplyResources(this.radioAnnulus, "radioAnnulus");
            this.radioAnnulus.Checked = false;
            this.radioAnnulus.ImageList = this.imageList;
            this.radioAnnulus.Name = "radioAnnulus";
            this.toolTip.SetToolTip(this.radioAnnulus, resources.GetString("radioAnnulus.ToolTip"));
            this.radioAnnulus.CheckedChanged += new System.EventHandler(this.radioAnnulus_CheckedChanged);
            // 
            // radioPolygon
            // 
            resources.ApplyResources(this.radioPolygon, "radioPolygon");
            this.radioPolygon.Checked = false;
            this.radioPolygon.ImageList = this.imageList;
            this.radioPolygon.Name = "radioPolygon";
            this.toolTip.SetToolTip(this.radioPolygon, resources.GetString("radioPolygon.ToolTip"));
            this.radioPolygon.CheckedChanged += new System.EventHandler(this.radioPolygon_CheckedChanged);
            // 
            // buttonRetrain
            // 
            resources.ApplyResources(this.buttonRetrain, "buttonRetrain");
            this.buttonRetrain.Name = "buttonRetrain";
            this.buttonRetrain.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonRetrain.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonRetrain.RootElement.Padding")));
            this.buttonRetrain.Click += new System.EventHandler(this.buttonRetrain_Click);
            // 
            // groupBoxAllowances
            // 
            this.groupBoxAllowances.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableMain.SetColumnSpan(this.groupBoxAllowances, 2);
            this.groupBoxAllowances.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.groupBoxAllowances, "groupBoxAllowances");
            this.groupBoxAllowances.Name = "groupBoxAllowances";
            this.groupBoxAllowances.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupBoxAllowances.RootElement.Padding")));
            this.groupBoxAllowances.TabStop = false;
            // 
            // colorTrackBarLight
            // 
            resources.ApplyResources(this.colorTrackBarLight, "colorTrackBarLight");
            this.colorTrackBarLight.Image = null;
            this.colorTrackBarLight.LargeChange = 5;
            this.colorTrackBarLight.Maximum = 100;
            this.colorTrackBarLight.Mimimum = 0;
            this.colorTrackBarLight.Name = "colorTrackBarLight";
            this.colorTrackBarLight.ReverseDirection = false;
            this.colorTrackBarLight.ShowFixedThumb = false;
            this.colorTrackBarLight.SmallChange = 1;
            this.colorTrackBarLight.TickFrequency = 10;
            this.colorTrackBarLight.Value = 0;
            this.colorTrackBarLight.ValueChanged += new System.EventHandler(this.UpperMatte_ValueChanged);
            // 
            // numericDark
            // 
            resources.ApplyResources(this.numericDark, "numericDark");
            this.numericDark.AutoCommitOnTextChanged = false;
            this.numericDark.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericDark.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericDark.Name = "numericDark";
            this.numericDark.TabStop = false;
            this.numericDark.ValueChanged += new System.EventHandler(this.LowerMatte_ValueChanged);
            this.numericDark.Leave += new System.EventHandler(this.numericDark_Leave);
            // 
            // numericLight
            // 
            resources.ApplyResources(this.numericLight, "numericLight");
            this.numericLight.AutoCommitOnTextChanged = false;
            this.numericLight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericLight.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericLight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLight.Name = "numericLight";
            this.numericLight.TabStop = false;
            this.numericLight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLight.ValueChanged += new System.EventHandler(this.UpperMatte_ValueChanged);
            this.numericLight.Leave += new System.EventHandler(this.numericLight_Leave);
            // 
            // colorTrackBarDark
            // 
            resources.ApplyResources(this.colorTrackBarDark, "colorTrackBarDark");
            this.colorTrackBarDark.Image = null;
            this.colorTrackBarDark.LargeChange = 5;
            this.colorTrackBarDark.Maximum = 10;
            this.colorTrackBarDark.Mimimum = 0;
            this.colorTrackBarDark.Name = "colorTrackBarDark";
            this.colorTrackBarDark.ReverseDirection = true;
            this.colorTrackBarDark.ShowFixedThumb = false;
            this.colorTrackBarDark.SmallChange = 1;
            this.colorTrackBarDark.TickFrequency = 1;
            this.colorTrackBarDark.Value = 0;
            this.colorTrackBarDark.ValueChanged += new System.EventHandler(this.LowerMatte_ValueChanged);
            // 
            // labelDark
            // 
            resources.ApplyResources(this.labelDark, "labelDark");
            this.tableLayoutPanel3.SetColumnSpan(this.labelDark, 2);
            this.labelDark.Name = "labelDark";
            // 
            // labelLight
            // 
            resources.ApplyResources(this.labelLight, "labelLight");
            this.tableLayoutPanel3.SetColumnSpan(this.labelLight, 2);
            this.labelLight.Name = "labelLight";
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // timerMatte
            // 
            this.timerMatte.Interval = 300;
            this.timerMatte.Tick += new System.EventHandler(this.timerMatte_Tick);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.labelLibraryName, 0, 0);
            this.tableMain.Controls.Add(this.textBoxLibraryName, 1, 0);
            this.tableMain.Controls.Add(this.groupBoxModels, 0, 1);
            this.tableMain.Controls.Add(this.groupTraining, 0, 2);
            this.tableMain.Controls.Add(this.groupBoxAllowances, 0, 3);
            this.tableMain.Name = "tableMain";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelDark, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorTrackBarLight, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelLight, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorTrackBarDark, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.numericDark, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.numericLight, 3, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // TrainMatchColorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.Name = "TrainMatchColorControl";
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxModels)).EndInit();
            this.groupBoxModels.ResumeLayout(false);
            this.groupBoxModels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTraining)).EndInit();
            this.groupTraining.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTrain)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFreehand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAnnulus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPolygon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonRetrain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAllowances)).EndInit();
            this.groupBoxAllowances.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericDark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLight)).EndInit();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Helper class that represents an item in the list view.
        /// </summary>
        class TrainMatchColorItem
        {
            /// <summary>
            /// Gets or sets the image key.
            /// </summary>
            /// <value>The image key.</value>
            public string ImageKey { get; set; }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets the RGB value.
            /// </summary>
            /// <value>The RGB value.</value>
            public string RGB { get; set; }

            /// <summary>
            /// Gets or sets the HSI value.
            /// </summary>
            /// <value>The HSI value.</value>
            public string HSI { get; set; }

            /// <summary>
            /// Gets or sets the id.
            /// </summary>            
            public int ID { get; set; }
        }
    }
}
