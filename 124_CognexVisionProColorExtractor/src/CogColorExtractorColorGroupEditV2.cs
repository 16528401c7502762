/*
 * Shows a color group as an editable grid with one row per color: name, an image swatch scaled to
 * the cell, combine method and an enabled check box. When the subject changes, OnSubjectChanging
 * detaches from the old group and InitializeFromSubject stores the new one in mm_Colors,
 * subscribes to its collection events and to each color's Changed event, hands the group to the
 * edit grid, then sets enablement and redraws every swatch. Group events keep the per-color
 * subscriptions and the selection in step, and are moved to the UI thread with Invoke when needed.
 * Grid row events draw swatches and keep a row selected, while the toolstrip's add button and
 * selection changes are passed out as the AddColorRequested and SelectedChanged events.
 */
using System;
using System.Runtime;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.ColorExtractor;
using Cognex.VisionPro.ColorExtractor.Implementation.Resources;  // for localizing strings
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro.ColorExtractor
{
    /// <summary>
    /// Summary description for CogColorExtractorColorGroupEditV2.
    /// </summary>
    public class CogColorExtractorColorGroupEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// The group whose events this control is subscribed to. It is set only in
        /// InitializeFromSubject, and the handlers read it on the rule that grid row i shows
        /// mm_Colors[i].
        /// </summary>
        private CogColorExtractorColorGroup mm_Colors;
        /// <summary>
        /// The four columns are built in the constructor, not in InitializeComponent. They are
        /// inserted at indexes 0 to 3, which is why the swatch is addressed as Cells[1] throughout.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogGridViewTextBoxColumn colName;
        private DataGridViewImageColumn colColor;
        private Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn colAction;
        private Cognex.VisionPro.Implementation.CogGridViewCheckBoxColumn colEnabled;
        private System.ComponentModel.IContainer components;
        private Cognex.VisionPro.Implementation.CogEditGrid cogEditGrid1;

        // Public Events
        public event AddColorRequestedDelegate AddColorRequested;
        /// <summary>
        /// Raised from the grid's SelectionChanged with the current SelectedIndex, which can be -1
        /// while no row is selected.
        /// </summary>
        public event SelectedChangedDelegate SelectedChanged;

        public delegate void AddColorRequestedDelegate();

        public delegate void SelectedChangedDelegate(object sender, int selectedIndex);
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="CogColorExtractorColorGroupEditV2"/> control.
        /// </summary>
        public CogColorExtractorColorGroupEditV2()
            : this(false, false)
        {
        }
        /// <summary>
        /// Initializes a new <see cref="CogColorExtractorColorGroupEditV2"/> control.
        /// </summary>
        /// <param name="subjectInUse">True to set the subject to be "in use".</param>
        /// <param name="enableDelegateQueuing">True to enable queuing and serialization of the 
        /// begin, end, and done events if the subject is modified asynchronously.</param>
        public CogColorExtractorColorGroupEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must come first, because it creates cogEditGrid1, which every following line uses.
            this.InitializeComponent();

            this.cogEditGrid1.ToolStripElectric = true;
            this.RegisterComponent(this.cogEditGrid1);
            this.colName = new CogGridViewTextBoxColumn();
            this.colColor = new DataGridViewImageColumn();
            this.colAction = new CogGridViewComboBoxColumn();
            this.colEnabled = new CogGridViewCheckBoxColumn();
            // make settings to the cogEditGrid.
            DataGridView dgv = this.cogEditGrid1.DataGridView;
            dgv.RowHeadersVisible = false;
            // Rows are kept at a fixed 20 pixels. gridRowAdded sets the same height and resize
            // rule again on each added row.
            dgv.RowTemplate.Height = 20;
            dgv.RowTemplate.Resizable = DataGridViewTriState.False;
            // With auto-generation off, only the four columns inserted below appear, whatever the
            // grid is given as data.
            dgv.AutoGenerateColumns = false;
            // Single selection combined with full-row selection means at most one row is selected,
            // which lets SelectedIndex read SelectedRows[0] alone.
            dgv.MultiSelect = false;
            dgv.ShowCellToolTips = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The insertion order fixes the column indexes: name 0, swatch 1, action 2, enabled 3.
            dgv.Columns.Insert(0, this.colName);
            dgv.Columns.Insert(1, this.colColor);
            dgv.Columns.Insert(2, this.colAction);
            dgv.Columns.Insert(3, this.colEnabled);
            // These three grid handlers are detached again in Dispose.
            dgv.SelectionChanged += new EventHandler(this.gridSelectionChanged);
            dgv.RowsAdded += new DataGridViewRowsAddedEventHandler(this.gridRowAdded);
            dgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.gridRowRemoved);
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colName.Width = 80;
            this.colName.HeaderText = this.GetLocalText("RkColorGroupEditNameHeader");
            this.colName.ToolTipText = this.GetLocalText("RkColorGroupEditNameToolTip");
            this.colName.Electric = true;
            this.colName.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            this.colName.ElectricIconHidden = false;
            this.colName.ElectricIconPadding = 0;
            this.colName.Path = "Name";
            this.colName.SubjectInUseMode = CogSubjectInUseModeConstants.Default;

            // The swatch column has no Path and is read-only. Its cell values are bitmaps that
            // this control writes itself.
            this.colColor.ReadOnly = true;
            this.colColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colColor.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colColor.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colColor.Width = 36;
            this.colColor.HeaderText = this.GetLocalText("RkColorGroupEditColorHeader");
            this.colColor.ToolTipText = this.GetLocalText("RkColorGroupEditColorToolTip");

            this.colAction.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colAction.AutoComplete = false;
            this.colAction.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colAction.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colAction.Width = 69;
            this.colAction.HeaderText = this.GetLocalText("RkColorGroupEditActionHeader");
            this.colAction.ToolTipText = this.GetLocalText("RkColorGroupEditActionToolTip");
            this.colAction.Electric = true;
            this.colAction.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            this.colAction.ElectricIconHidden = false;
            this.colAction.ElectricIconPadding = 0;
            this.colAction.Path = "CombineMethod";
            this.colAction.SubjectInUseMode = CogSubjectInUseModeConstants.Default;

            this.colEnabled.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colEnabled.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colEnabled.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colEnabled.Width = 48;
            this.colEnabled.HeaderText = this.GetLocalText("RkColorGroupEditEnabledHeader");
            this.colEnabled.ToolTipText = this.GetLocalText("RkColorGroupEditEnabledToolTip");
            this.colEnabled.Electric = true;
            this.colEnabled.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            this.colEnabled.ElectricIconHidden = false;
            this.colEnabled.ElectricIconPadding = 0;
            this.colEnabled.Path = "Enabled";
            this.colEnabled.SubjectInUseMode = CogSubjectInUseModeConstants.Default;

            // A click on the grid toolstrip's add item is forwarded as AddColorRequested. The
            // CancelEventArgs is left untouched.
            this.cogEditGrid1.ToolStripItemAddClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(gridToolStripAddClicked);

            // The in-use state is applied here, after the grid and columns are configured. The
            // base constructor received false for it instead.
            SubjectInUse = subjectInUse;
        } // end of constructor

        /// <summary>
        /// Helper function to get localized resource string from DLL.
        /// </summary>
        string GetLocalText(string sKeyString)
        {
            // Looks up a localized string by key in the resources tied to
            // CogColorExtractorControlsResourceKeys.
            return CogLocalizer.GetString(typeof(CogColorExtractorControlsResourceKeys), sKeyString);
        } // end of GetLocalText
        #endregion End of constructor

        #region Subject
        /// <summary>
        /// Gets or sets the color group being edited.
        /// </summary>
        public CogColorExtractorColorGroup Subject
        {
            get
            {
                // Reads the subject from the base class, not from mm_Colors.
                return (CogColorExtractorColorGroup)GetSubject();
            }
            set
            {
                // Assigning the group already held in mm_Colors returns without calling
                // SetSubject, so the same group is not reinitialized.
                if (value == mm_Colors)
                    return;
                SetSubject(value);
            }
        }
        #endregion End of Subject

        #region SelectedIndex
        /// <summary>
        /// Index of the selected row, or -1 when none is selected. Setting it clamps the value into
        /// the row range.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                DataGridView dgv = this.cogEditGrid1.DataGridView;
                if (dgv.SelectedRows.Count > 0)
                    return dgv.SelectedRows[0].Index;
                return -1;
            }
            set
            {
                DataGridView dgv = this.cogEditGrid1.DataGridView;
                // On an empty grid the setter does nothing, so the selection stays at -1.
                if (dgv.Rows.Count < 1)
                    return;

                int iOldSelectedIndex = (dgv.SelectedRows.Count > 0)
                    ? dgv.SelectedRows[0].Index
                    : -1;

                // Clamping example: with 3 rows, a value of 7 becomes 2 and -1 becomes 0. This
                // means the setter can never clear the selection.
                if (value >= dgv.Rows.Count)
                    value = dgv.Rows.Count - 1;
                if (value < 0)
                    value = 0;

                // Returning here avoids deselecting and reselecting the same row, which would
                // raise SelectionChanged for no change.
                if (value == iOldSelectedIndex)
                    return;

                // The old row is deselected explicitly before the new one is selected, keeping a
                // single selected row.
                if (iOldSelectedIndex >= 0)
                    dgv.Rows[iOldSelectedIndex].Selected = false;
                dgv.Rows[value].Selected = true;
                // Makes the new row's swatch cell the current cell, so keyboard focus follows the
                // selection.
                dgv.CurrentCell = dgv.Rows[value].Cells[1];
            }
        } // end of SelectedIndex
        #endregion End of SelectedIndex

        #region Protected methods
        /// <summary>
        /// Raises AddColorRequested with no arguments, and only when there is a subscriber.
        /// </summary>
        protected void OnAddColorRequested()
        {
            if (AddColorRequested != null)
                AddColorRequested();
        }
        /// <summary>
        /// Changes cogEditGrid's ShowToolTips property whenever the ShowToolTips property is changed.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            // Passes the control's tooltip setting on to the embedded grid.
            cogEditGrid1.ShowToolTips = ShowToolTips;

        }
        protected override void ShowElectricIndicatorsChanged()
        {
            base.ShowElectricIndicatorsChanged();
            // Passes the electric-indicator setting on to the embedded grid.
            cogEditGrid1.ShowElectricIndicators = ShowElectricIndicators;
        } // end of ShowElectricIndicatorsChanged
        #endregion End of protected methods

        #region Private methods
        /// <summary>
        /// Scales an image to fit inside iDstWidth by iDstHeight, keeping its aspect ratio. It uses
        /// the smaller of the two axis scales and rounds each side to the nearest pixel. Example:
        /// 100x50 into 36x20 gives sx 0.36 and sy 0.4, so the scale is 0.36 and the result is
        /// 36x18. The caller owns the returned Bitmap.
        /// </summary>
        private Bitmap BitmapFromImage(ICogImage aSrcImage, int iDstWidth, int iDstHeight)
        {
            Bitmap bmp = null;
            int ww1 = aSrcImage.Width;
            // A width or height below 1 is treated as 1, so the scale divisions below never divide
            // by zero.
            if (ww1 < 1)
                ww1 = 1;
            int wh1 = aSrcImage.Height;
            if (wh1 < 1)
                wh1 = 1;

            double sx = ((double)iDstWidth) / ((double)ww1);
            double sy = ((double)iDstHeight) / ((double)wh1);
            double scale = (sx < sy) ? sx : sy;
            int ww = (int)((scale * ww1) + 0.5);
            int wh = (int)((scale * wh1) + 0.5);

            // Images under 5 pixels on a side are converted at full size and then stretched by the
            // Bitmap constructor. Example: 1x1 into 36x20 gives a scale of 20 and a 20x20 swatch.
            // Larger images go through ScaleImage first.
            if (ww1 < 5 || wh1 < 5)
            {
                // The full-size intermediate bitmap is disposed as soon as the resized copy
                // exists.
                using (Bitmap fullBmp = aSrcImage.ToBitmap())
                    bmp = new Bitmap(fullBmp, new Size(ww, wh));
            }
            else
            {
                bmp = aSrcImage.ScaleImage(ww, wh).ToBitmap();
            }
            return bmp;
        } // end of BitmapFromImage

        #region methods for grid events
        /// <summary>
        /// Gives a newly added grid row its swatch, taken from the color at the same index in
        /// mm_Colors.
        /// </summary>
        private void gridRowAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (mm_Colors == null)
                return;
            // Rows with no matching color in mm_Colors are skipped, since their image could not be
            // read. Only e.RowIndex is read from the event.
            if (e.RowIndex < 0 || e.RowIndex >= mm_Colors.Count)
                return;

            DataGridView dgv = this.cogEditGrid1.DataGridView;
            ICogImage srcImage = mm_Colors[e.RowIndex].Image;
            // The swatch is sized to the cell that will display it.
            int dstWidth = dgv.Rows[e.RowIndex].Cells[1].Size.Width;
            int dstHeight = dgv.Rows[e.RowIndex].Cells[1].Size.Height;
            Bitmap bmp = BitmapFromImage(srcImage, dstWidth, dstHeight);
            dgv.Rows[e.RowIndex].Cells[1].Value = bmp;
            dgv.Rows[e.RowIndex].Height = 20;
            dgv.Rows[e.RowIndex].Resizable = DataGridViewTriState.False;
            // The added row becomes both the selection and the current cell.
            dgv.Rows[e.RowIndex].Selected = true;
            dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[1];
        } // end of gridRowAdded
        private void gridRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (mm_Colors == null)
                return;
            // Indexes outside the group are ignored, so a row event the group did not cause does
            // not reselect anything. The color is already removed, so a last row gives RowIndex == Count.
            if (e.RowIndex < 0 || e.RowIndex > mm_Colors.Count)
                return;
            DataGridView dgv = this.cogEditGrid1.DataGridView;
            // When the last row is gone there is nothing to select.
            if (dgv.RowCount <= 0)
                return;
            int iIndexOfRowToSelect = e.RowIndex;
            // Example: with 3 rows, removing index 2 leaves RowCount 2, so row 1 is selected.
            // Removing index 0 selects the new row 0, which was the old row 1.
            if (e.RowIndex == dgv.RowCount)
                iIndexOfRowToSelect--;
            // Reselection happens only when needed, so no extra SelectionChanged is raised.
            if (!dgv.Rows[iIndexOfRowToSelect].Selected)
            {
                dgv.Rows[iIndexOfRowToSelect].Selected = true;
                dgv.CurrentCell = dgv.Rows[iIndexOfRowToSelect].Cells[1];
            }
        } // end of gridRowRemoved
        private void gridSelectionChanged(object sender, EventArgs e)
        {
            if (SelectedChanged == null)
                return;
            // Handlers can see -1, for instance between the deselect and select steps of the
            // SelectedIndex setter.
            SelectedChanged(this, this.SelectedIndex);
        }
        private void gridToolStripAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnAddColorRequested();
        }
        #endregion End of methods for grid events

        #region Methods for subject events
        /// <summary>
        /// Attaches to the group's collection events and to Changed on every color it holds now.
        /// Colors added later are hooked by colorInserted and colorReplaced. A null group is
        /// skipped.
        /// </summary>
        private void SubscribeToSubjectEvents()
        {
            if (mm_Colors == null)
                return;
            mm_Colors.Clearing += new EventHandler(this.groupClearing);
            mm_Colors.InsertedItem += new CogCollectionInsertEventHandler(this.colorInserted);
            mm_Colors.RemovedItem += new CogCollectionRemoveEventHandler(this.colorRemoved);
            mm_Colors.ReplacedItem += new CogCollectionReplaceEventHandler(this.colorReplaced);
            for (int i = 0; i < mm_Colors.Count; i++)
                mm_Colors[i].Changed += new CogChangedEventHandler(this.colorChanged);
        } // end of SubscribeToSubjectEvents
        /// <summary>
        /// Mirror of SubscribeToSubjectEvents. Removal with new delegate instances works because
        /// delegates compare equal by target and method.
        /// </summary>
        private void UnsubscribeFromSubjectEvents()
        {
            if (mm_Colors == null)
                return;
            mm_Colors.Clearing -= new EventHandler(this.groupClearing);
            mm_Colors.InsertedItem -= new CogCollectionInsertEventHandler(this.colorInserted);
            mm_Colors.RemovedItem -= new CogCollectionRemoveEventHandler(this.colorRemoved);
            mm_Colors.ReplacedItem -= new CogCollectionReplaceEventHandler(this.colorReplaced);
            int this1Count = mm_Colors.Count;

            for (int i = 0; i < this1Count; i++)
                mm_Colors[i].Changed -= new CogChangedEventHandler(this.colorChanged);
        } // end of UnsubscribeFromSubjectEvents
        #endregion End of methods for Subject events

        #region methods to get events from group
        /// <summary>
        /// Before the group is cleared, detaches Changed from each color still in it. The
        /// collection-level handlers stay attached, so the group is still watched afterwards.
        /// </summary>
        private void groupClearing(object sender, System.EventArgs e)
        {
            // Group events can arrive off the UI thread. Invoke re-runs the handler synchronously
            // on the UI thread, and the return stops the body from running twice. Every group
            // handler below follows the same pattern.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new EventHandler(this.groupClearing), new Object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                int iThisCount = mm_Colors.Count;

                for (int i = 0; i < iThisCount; i++)
                    mm_Colors[i].Changed -= new CogChangedEventHandler(this.colorChanged);
            }
        } // end of groupClearing
        private void colorInserted(object sender, Cognex.VisionPro.CogCollectionInsertEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CogCollectionInsertEventHandler(this.colorInserted), new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // Values that are not CogColorExtractorColor are not hooked.
                CogColorExtractorColor value = e.Value as CogColorExtractorColor;

                if (value != null)
                    value.Changed += new CogChangedEventHandler(this.colorChanged);
                // Selects the inserted color's row. The SelectedIndex setter clamps the index into
                // the current row range.
                this.SelectedIndex = e.Index;
            }
        } // end of colorInserted
        private void colorRemoved(object sender, Cognex.VisionPro.CogCollectionRemoveEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CogCollectionRemoveEventHandler(this.colorRemoved), new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                CogColorExtractorColor value = e.Value as CogColorExtractorColor;

                // Detaching here ensures a removed color no longer redraws a grid row.
                if (value != null)
                    value.Changed -= new CogChangedEventHandler(this.colorChanged);
            }
        } // end of colorRemoved
        private void colorReplaced(object sender, Cognex.VisionPro.CogCollectionReplaceEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CogCollectionReplaceEventHandler(this.colorReplaced), new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // Both sides are checked separately, because either value may be absent or not a
                // color.
                CogColorExtractorColor oldValue = e.OldValue as CogColorExtractorColor;
                CogColorExtractorColor newValue = e.NewValue as CogColorExtractorColor;

                if (oldValue != null)
                    oldValue.Changed -= new CogChangedEventHandler(this.colorChanged);
                // The incoming color is hooked so its later changes redraw its row.
                if (newValue != null)
                    newValue.Changed += new CogChangedEventHandler(this.colorChanged);
            }
        } // end of colorReplaced
        /// <summary>
        /// Redraws the swatch of the color that raised Changed, for any kind of change.
        /// </summary>
        private void colorChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CogChangedEventHandler(this.colorChanged), new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // Direct cast: this handler is attached only to CogColorExtractorColor objects.
                CogColorExtractorColor cheye = (CogColorExtractorColor)sender;

                if (mm_Colors == null)
                    return;
                // The color's position in the group is its row index. A color no longer in the
                // group is ignored.
                int index = mm_Colors.IndexOf(cheye);
                if (index < 0)
                    return;
                DataGridView dgv = this.cogEditGrid1.DataGridView;

                // This swatch is scaled to the cell through BitmapFromImage, like the other rows.
                int dstWidth = dgv.Rows[index].Cells[1].Size.Width;
                int dstHeight = dgv.Rows[index].Cells[1].Size.Height;
                Bitmap bmp = BitmapFromImage(cheye.Image, dstWidth, dstHeight);
                dgv.Rows[index].Cells[1].Value = bmp;
            }
        } // end of colorChanged
        #endregion End of methods to get events from group
        #endregion End of Private methods

        #region Subject Events

        /// <summary>
        /// Unsubscribing must happen here, while mm_Colors still holds the old group. Once
        /// InitializeFromSubject replaces it, the old group's handlers could no longer be reached
        /// to detach them.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);

            this.UnsubscribeFromSubjectEvents();
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // mm_Colors is set before the grid receives the group, so gridRowAdded, which reads
            // mm_Colors, sees the new group for any rows added from this point on.
            mm_Colors = Subject;
            this.SubscribeToSubjectEvents();

            // should add subject to the cogEditGrid1
            cogEditGrid1.SetSubjectAndInitialize(Subject);
            this.SetupEnablement();
            // Swatches are redrawn after the grid has been initialized from the group, so every
            // existing row gets an image.
            UpdateGridColor();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Only when the bit with value 2 is set in StateFlags are enablement and swatches
            // redone. Other changes rely on the base handler.
            if ((e.StateFlags & 2L) != 0)
            {
                this.SetupEnablement();
                UpdateGridColor();
            }
        }

        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            // Enablement is recomputed whenever delegate queuing changes.
            SetupEnablement();
        }
        #endregion End of Subject Events

        #region Private methods
        /// <summary>
        /// While the subject is in use, the grid and its toolstrip are disabled and the rows switch
        /// to grey system colors. Only rows that exist at the time of the call are restyled.
        /// </summary>
        private void SetupEnablement()
        {
            bool enable = !SubjectInUse;
            cogEditGrid1.ForceDisableToolStrip = !enable;

            DataGridView dgv = this.cogEditGrid1.DataGridView;
            dgv.Enabled = enable;
            Color selectionColor = enable ? SystemColors.Highlight : SystemColors.ControlLight;
            Color selectionTextColor = enable ? SystemColors.HighlightText : SystemColors.ControlText;
            // Row background: Window when editable, Control when the subject is in use.
            Color textColor = enable ? SystemColors.Window : SystemColors.Control;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.DefaultCellStyle.SelectionBackColor = selectionColor;
                row.DefaultCellStyle.SelectionForeColor = selectionTextColor;
                row.DefaultCellStyle.BackColor = textColor;
            }
        } // end of SetupEnablement

        /// <summary>
        /// Rebuilds every row's swatch from the color at the same index. It requires mm_Colors to
        /// hold at least as many colors as the grid has rows.
        /// </summary>
        private void UpdateGridColor()
        {
            DataGridView dgv = this.cogEditGrid1.DataGridView;
            foreach(DataGridViewRow row in dgv.Rows)
            {
                ICogImage srcImage = mm_Colors[row.Index].Image;
                int dstWidth = dgv.Rows[row.Index].Cells[1].Size.Width;
                int dstHeight = dgv.Rows[row.Index].Cells[1].Size.Height;
                Bitmap bmp = BitmapFromImage(srcImage, dstWidth, dstHeight);
                Image oldImage = dgv.Rows[row.Index].Cells[1].Value as Image;
                dgv.Rows[row.Index].Cells[1].Value = bmp;
                // The old bitmap is disposed only after the new one is in the cell, so the cell
                // never shows a disposed image.
                if (oldImage != null && oldImage != bmp)
                    oldImage.Dispose();
            }
        } // end of UpdateGridColor
        #endregion End of Private methods

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs whether or not disposing is true, so the group no longer keeps this control
            // alive through its event handlers.
            UnsubscribeFromSubjectEvents();

            cogEditGrid1.DataGridView.SelectionChanged -= new EventHandler(this.gridSelectionChanged);
            cogEditGrid1.DataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.gridRowAdded);
            cogEditGrid1.DataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(this.gridRowRemoved);
            this.cogEditGrid1.ToolStripItemAddClicked -= new EventHandler<System.ComponentModel.CancelEventArgs>(gridToolStripAddClicked);

            // The embedded grid is disposed explicitly after its handlers are detached, and before
            // the base class disposes.
            this.cogEditGrid1.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cogEditGrid1 = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.SuspendLayout();
            // 
            // cogEditGrid1
            // 
            this.cogEditGrid1.AdditionMenu = null;
            this.cogEditGrid1.AutoScroll = true;
            this.cogEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogEditGrid1.ForceDisableAdd = false;
            this.cogEditGrid1.ForceDisableDown = false;
            this.cogEditGrid1.ForceDisableRemove = false;
            this.cogEditGrid1.ForceDisableToolStrip = false;
            this.cogEditGrid1.ForceDisableUp = false;
            this.cogEditGrid1.ItemWrapper = null;
            this.cogEditGrid1.Location = new System.Drawing.Point(0, 0);
            this.cogEditGrid1.Name = "cogEditGrid1";
            this.cogEditGrid1.Size = new System.Drawing.Size(233, 289);
            this.cogEditGrid1.TabIndex = 0;
            this.cogEditGrid1.ToolStripVisible = true;
            // 
            // CogColorExtractorColorGroupEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cogEditGrid1);
            this.Name = "CogColorExtractorColorGroupEditV2";
            this.Size = new System.Drawing.Size(233, 289);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
