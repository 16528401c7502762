/*
 * A Windows Forms control that serves as the view for an AutoTuneRecordsController, which it
 * creates with itself as the view. The controller fills the grid through ClearAutoTuneRecords and
 * AddAutoTuneRecord, enables or disables the two buttons, and shows message boxes and dialogs
 * through this control. Button clicks, double-clicks and selection changes go back to the
 * controller. The grid is bound to a BindingList of row items in OnLoad, and its columns are
 * generated from the row item's property names.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    internal class AutoTuneRecordsControl : UserControl, IOcrMaxAutoTuneRecordsView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Bound as the grid's data source in OnLoad, so clearing or adding items updates the grid
        /// rows through the list's change notifications.
        /// </summary>
        private readonly BindingList<AutoTuneRecordItem> mItems;
        private readonly AutoTuneRecordsController mController;

        private IContainer components;
        private Cognex.InSight.Controls.UI.GridView listView1;
        private Cognex.InSight.Controls.UI.Button buttonViewRecord;
        private Cognex.InSight.Controls.UI.Button buttonDeleteRecord;
        private TableLayoutPanel tableLayoutPanel1;

        public AutoTuneRecordsControl()
        {
            InitializeComponent();
            // InitializeComponent runs before this, so the grid and buttons exist before the
            // controller is given this control as its view.
            mController = new AutoTuneRecordsController(this);
            mItems = new BindingList<AutoTuneRecordItem>();
        }

        public SolmetorOcrMaxAutoTune AutoTune
        {
            get { return mController.AutoTune; }
            set { mController.AutoTune = value; }
        }

        internal SolmetorInSightDisplay Display { get; set; }

        public event EventHandler FontModified
        {
            add { mController.FontModified += value; }
            remove { mController.FontModified -= value; }
        }

        public Action Reinspect
        {
            get { return mController.Reinspect; }
            set { mController.Reinspect = value; }
        }

        public void Initialize()
        {
            mController.Initialize();
        }

        public void UpdateRecords()
        {
            mController.UpdateRecords();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            listView1.SetPropertiesToList(true);

            // AutoGenerateColumns is set before DataSource so that one column is built per
            // AutoTuneRecordItem property. The string keys below must match those property names
            // exactly.
            listView1.AutoGenerateColumns = true;
            listView1.ShowColumnHeaders = true;
            listView1.EnableSorting = false;
            listView1.UseSmallStyleGridView();
            listView1.DataSource = mItems;
            // ID stays bound but hidden so that a selected row can still be mapped back to its
            // record.
            listView1.Columns["ID"].IsVisible = false;
            listView1.Columns["Image"].HeaderText = InSightDisplay.Image;
            listView1.Columns["TrainString"].HeaderText = InSightDisplay.Train_String;
            listView1.Columns["SegmentsVerified"].HeaderText = InSightDisplay.Segments_Verified;
            listView1.Columns["CharactersVerified"].HeaderText = InSightDisplay.Characters_Verified;
        }

        /// <summary>
        /// Write-only: the controller switches the cursor on for long operations and off again
        /// afterwards.
        /// </summary>
        public Boolean WaitCursor
        {
            set
            {
                Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        public SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            return SolmetorMessageBox.Show(ParentForm, message, title, buttons, icons);
        }

        public void ShowExclusiveDialog(Form dialog)
        {
            // With no Display attached the dialog is never shown. Its result is set to Cancel so
            // the caller treats it as dismissed.
            if (Display == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
                return;
            }
            Display.OpenDialog(dialog, true, true);
        }

        public void ClearAutoTuneRecords()
        {
            mItems.Clear();
        }

        /// <summary>
        /// Boolean.ToString ignores the culture argument, so the two verified columns always read
        /// "True" or "False".
        /// </summary>
        public void AddAutoTuneRecord(int Id, string name, string trainString, bool recordVerified, bool charactersVerified)
        {
            mItems.Add(new AutoTuneRecordItem
            {
                CharactersVerified = charactersVerified.ToString(System.Globalization.CultureInfo.CurrentCulture),
                ID = Id,
                Image = name,
                SegmentsVerified = recordVerified.ToString(System.Globalization.CultureInfo.CurrentCulture),
                TrainString = trainString
            });
        }

        public void AutoSizeColumns()
        {
            // Sizes columns to the cells currently displayed rather than to every row.
            listView1.BestFitColumns(Telerik.WinControls.UI.BestFitColumnMode.DisplayedCells);
        }

        public bool DeleteRecordEnabled
        {
            set { buttonDeleteRecord.Enabled = value; }
        }

        public bool ViewRecordEnabled
        {
            set { buttonViewRecord.Enabled = value; }
        }

        private void buttonViewRecord_Click(object sender, EventArgs e)
        {
            mController.ViewSelectedRecord();
        }

        private void buttonDeleteRecord_Click(object sender, EventArgs e)
        {
            mController.DeleteSelectedRecords();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            mController.ViewSelectedRecord();
        }

        private void listView1_ItemSelectionChanged(object sender, EventArgs e)
        {
            // Turns the selected rows into record IDs, skipping rows whose bound item is not an
            // AutoTuneRecordItem. With no selection the controller receives an empty array.
            var selectedIds = listView1.SelectedRows.Select(r => r.DataBoundItem as AutoTuneRecordItem).Where(i => i != null).Select(i => i.ID).ToArray();
            mController.SelectedRecordsChanged(selectedIds);
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }

        /// <summary>
        /// Exposes Control.BeginInvoke through the view interface so the controller can queue work
        /// onto this control's UI thread.
        /// </summary>
        IAsyncResult IOcrMaxAutoTuneRecordsView.BeginInvoke(Delegate method)
        {
            return BeginInvoke(method);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid spans all three columns of row 0, with View in column 0 and
        /// Delete in column 2 of row 1. Texts and sizes come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoTuneRecordsControl));
            listView1 = new Cognex.InSight.Controls.UI.GridView();
            buttonViewRecord = new Cognex.InSight.Controls.UI.Button();
            buttonDeleteRecord = new Cognex.InSight.Controls.UI.Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(listView1, "listView1");
            tableLayoutPanel1.SetColumnSpan(listView1, 3);
            listView1.HideSelection = false;
            listView1.Name = "listView1";
            listView1.DoubleClick += new EventHandler(listView1_DoubleClick);
            listView1.SelectionChanged += new EventHandler(listView1_ItemSelectionChanged);
            // 
            // buttonViewRecord
            // 
            resources.ApplyResources(buttonViewRecord, "buttonViewRecord");
            buttonViewRecord.Name = "buttonViewRecord";
            buttonViewRecord.Click += new EventHandler(buttonViewRecord_Click);
            // 
            // buttonDeleteRecord
            // 
            resources.ApplyResources(buttonDeleteRecord, "buttonDeleteRecord");
            buttonDeleteRecord.Name = "buttonDeleteRecord";
            buttonDeleteRecord.Click += new EventHandler(buttonDeleteRecord_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(listView1, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonViewRecord, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonDeleteRecord, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AutoTuneRecordsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "AutoTuneRecordsControl";
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Row model for the grid. Every property becomes a column, which is why the verified flags
        /// are stored as display strings.
        /// </summary>
        private class AutoTuneRecordItem
        {
            public int ID { get; set; }
            public string Image { get; set; }
            public string TrainString { get; set; }
            public string SegmentsVerified { get; set; }
            public string CharactersVerified { get; set; }
        }
    }
}
