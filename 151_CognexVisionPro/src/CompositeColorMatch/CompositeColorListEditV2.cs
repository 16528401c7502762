/*
 * A Windows Forms control that lists a CogCompositeColorCollection in a grid with three columns:
 * name, color swatch and an enabled check box. It also offers buttons that set Selected on every
 * item at once. When the subject changes, OnSubjectChanging drops the event subscriptions on the
 * old collection, and InitializeFromSubject caches the new one in mColors, subscribes to its
 * collection and item events, binds the grid and redraws every swatch. Item and collection events
 * are marshalled to the UI thread with Invoke, and swatch bitmaps are replaced and the old ones
 * disposed. SetupEnablement derives tool strip, row style and button enablement from SubjectInUse,
 * EnableDelegateQueuing and ReadOnly. Adding a color is left to AddColorRequested listeners.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.CompositeColorMatch.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.CompositeColorMatch
{
  public class CompositeColorListEditV2 : CogEditControlBaseV2
  {
    #region private variables

    /// <summary>
    /// Cached copy of the current subject, set in InitializeFromSubject; every handler reads items
    /// from it, and it is null until a subject is assigned.
    /// </summary>
    private CogCompositeColorCollection mColors;
    private bool mReadOnly;
    /// <summary>
    /// Item count used only to decide whether the Enable All and Disable All buttons can be
    /// enabled; it is refreshed on subject initialization and on structural value changes.
    /// </summary>
    private int mColorCount;

    private CogGridViewTextBoxColumn mTxtColName;
    /// <summary>
    /// Not data-bound: its cells are filled by hand with bitmaps built from each item's Image.
    /// </summary>
    private DataGridViewImageColumn mImgColColor;
    private CogGridViewCheckBoxColumn mChkColEnabled;
    private DataGridView mCGV;

    private System.ComponentModel.IContainer components;
    private CogEditGrid cogColorEditGrid;
    private Button btnEnableAll;
    private Button btnDisableAll;
    #endregion

    #region Delegates
    /// <summary>
    /// Raised with no arguments when the grid tool strip's Add item is clicked; the listener is
    /// expected to create and insert the new color.
    /// </summary>
    public delegate void AddColorRequestedDelegate();
    /// <summary>
    /// SelectedChanged event
    /// </summary>
    /// <param name="sender">control sending the event</param>
    /// <param name="selectedIndex">selected index</param>
    public delegate void SelectedChangedDelegate(object sender, int selectedIndex);
    #endregion

    #region Events

    public event
        AddColorRequestedDelegate AddColorRequested;
    /// <summary>
    /// SelectedChanged event
    /// </summary>
    public event
        SelectedChangedDelegate SelectedChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Construct Composite model list edit control
    /// </summary>
    public CompositeColorListEditV2()
      : this(false, false)
    {
    }

    /// <summary>
    /// Construct Composite model list edit control
    /// </summary>
    /// <param name="subjectInUse">
    /// Can't override constructor w/o parameter
    /// </param>
    /// <param name="enableDelegateQueuing">
    /// Set this flag to true if to be used within a CogAlgorithmTool.
    /// This applies to all CogEditControlBaseV2 derived controls.
    /// </param>
    public CompositeColorListEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      // Must run first, because it creates cogColorEditGrid and the buttons that the rest of the
      // constructor configures.
      InitializeComponent();

      cogColorEditGrid.ToolStripElectric = false;

      // Register any component(s) on this UserControl in this constructor.
      RegisterComponent(cogColorEditGrid);

      // ***************************************************
      // Setup our DataGridView columns
      //
      mTxtColName = new CogGridViewTextBoxColumn();
      mImgColColor = new DataGridViewImageColumn();
      mChkColEnabled = new CogGridViewCheckBoxColumn();

      mCGV = cogColorEditGrid.DataGridView;
      mCGV.RowHeadersVisible = false;
      mCGV.RowTemplate.Height = 20;
      mCGV.RowTemplate.Resizable = DataGridViewTriState.False;

      mCGV.AutoGenerateColumns = false;
      mCGV.MultiSelect = false;
      mCGV.ShowCellToolTips = false;
      mCGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      mCGV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      // The insert order fixes the column indexes that the rest of the class hard-codes: the name
      // column is 0 (CurrentCell targets) and the image column is 1 (Cells[1]).
      mCGV.Columns.Insert(0, mTxtColName);
      mCGV.Columns.Insert(1, mImgColColor);
      mCGV.Columns.Insert(2, mChkColEnabled);
      
      mCGV.SelectionChanged += new System.EventHandler(mCGV_SelectionChanged);
      mCGV.RowsAdded += new DataGridViewRowsAddedEventHandler(mCGV_RowsAdded);
      mCGV.RowsRemoved += new DataGridViewRowsRemovedEventHandler(mCGV_RowsRemoved);

      mTxtColName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      mTxtColName.SortMode = DataGridViewColumnSortMode.NotSortable;
      mTxtColName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      mTxtColName.Width = 68;
      mTxtColName.HeaderText = GetLocalText(CogColorMatchControlsResourceKeys.RkcolNameHeaderText);
      mTxtColName.ToolTipText = GetLocalText(CogColorMatchControlsResourceKeys.RkNameToolTip);
      // Binds the column to the item's Name property. The check box column binds to Selected in
      // the same way.
      mTxtColName.Path = "Name";
      mTxtColName.SubjectInUseMode = CogSubjectInUseModeConstants.NoChange;
      mTxtColName.Electric = true;

      mImgColColor.ReadOnly = true; // this cell should not be editable
      mImgColColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      mImgColColor.SortMode = DataGridViewColumnSortMode.NotSortable;
      mImgColColor.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      mImgColColor.Width = 90;
      mImgColColor.HeaderText = GetLocalText(CogColorMatchControlsResourceKeys.RkcolColorHeaderText);
      mImgColColor.ToolTipText = GetLocalText(CogColorMatchControlsResourceKeys.RkColColorToolTip);

      mChkColEnabled.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      mChkColEnabled.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      mChkColEnabled.Width = 68;
      mChkColEnabled.HeaderText = GetLocalText(CogColorMatchControlsResourceKeys.RkcolSelectedHeaderText);
      mChkColEnabled.ToolTipText = GetLocalText(CogColorMatchControlsResourceKeys.RkSelectedToolTip);
      mChkColEnabled.Path = "Selected";
      mChkColEnabled.SubjectInUseMode = CogSubjectInUseModeConstants.NoChange;
      mChkColEnabled.Electric = false;
      
      cogColorEditGrid.ToolStripItemAddClicked += new System.EventHandler<System.ComponentModel.CancelEventArgs>(cogColorEditGrid_ToolStripItemAddClicked);
      btnEnableAll.Text = GetLocalText(CogColorMatchControlsResourceKeys.RkEnableAll);
      mToolTips.SetToolTip(this.btnEnableAll, GetLocalText(CogColorMatchControlsResourceKeys.RkEnableAllToolTip));
      btnDisableAll.Text = GetLocalText(CogColorMatchControlsResourceKeys.RkDisableAll);
      mToolTips.SetToolTip(this.btnDisableAll, GetLocalText(CogColorMatchControlsResourceKeys.RkDisableAllToolTip));

      // The base is always constructed with subjectInUse false, and the requested value is applied
      // only here, after the grid and buttons exist, so that the enablement logic can run against
      // them.
      this.SubjectInUse = subjectInUse;
    }
    #endregion
    
    /// <summary>
    /// Fills the swatch for a newly added row. Rows beyond mColors.Count, or added while no
    /// collection is cached, are skipped. The row becomes current and selected, and its height is
    /// pinned to 20.
    /// </summary>
    private void mCGV_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      AssertSafe();
      if (mColors == null || e.RowIndex < 0 || e.RowIndex >= mColors.Count)
        return;        
      Bitmap img = mColors[e.RowIndex].Image.ToBitmap();
      mCGV.CurrentCell = mCGV[0, e.RowIndex];
      mCGV.Rows[e.RowIndex].Cells[1].Value = img;
      mCGV.Rows[e.RowIndex].Selected = true;
      mCGV.Rows[e.RowIndex].Height = 20;
      mCGV.Rows[e.RowIndex].Resizable = DataGridViewTriState.False; // force row height
    }

    /// <summary>
    /// Make sure we still have a selected row
    /// This can happen if a model is removed via the toolstrip
    /// </summary>
    private void mCGV_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      if (mCGV.RowCount > 0)
      {
        int index = e.RowIndex;
        // Removing the last row leaves e.RowIndex equal to the new RowCount. For example, if row 2
        // of 3 is removed, RowCount becomes 2 and index steps back to 1, the new last row.
        if (e.RowIndex == this.mCGV.RowCount)
          index--;

        if (!mCGV.Rows[index].Selected)
          mCGV.Rows[index].Selected = true;
      }
    }

    private void cogColorEditGrid_ToolStripItemAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      OnAddRegionColorRequested();
    }

    /// <summary>
    /// Raises AddColorRequested only when there is at least one listener; with none the click does
    /// nothing.
    /// </summary>
    protected void OnAddRegionColorRequested()
    {
      if (AddColorRequested != null)
      {
        AddColorRequested();
      }
    }

    #region public properties

    /// <summary>
    /// Subject model
    /// </summary>
    public CogCompositeColorCollection Subject
    {
      get { return (CogCompositeColorCollection)GetSubject(); }
      set
      {
        // Skips reassigning the collection that is already cached, so the subject is not torn down
        // and rebuilt for no change.
        if (mColors == value)
          return;

        SetSubject(value);
      }
    }

    /// <summary>
    /// Selected Index
    /// </summary>
    public int SelectedIndex
    {
      get
      {
        // Returns the first selected row's index, or -1 for an empty grid or no selection.
        // MultiSelect is off, so there is at most one selected row.
        if (mCGV.RowCount > 0 && mCGV.SelectedRows != null && mCGV.SelectedRows.Count > 0)
          return mCGV.SelectedRows[0].Index;
        
        return -1;
      }
      // Ignored when the grid has no rows. Out-of-range values are clamped, so with 4 rows 7
      // becomes 3 and -5 becomes 0. Setting the already selected row returns early.
      set
      {
        if (mCGV.Rows.Count < 1)
          return;
        
        int oldIndex = mCGV.SelectedRows.Count > 0 ? mCGV.SelectedRows[0].Index : -1;
        
        if (value >= mCGV.Rows.Count) value = mCGV.Rows.Count - 1; //this shouldn't happen
        if (value < 0) value = 0;
        if (value == oldIndex) return;

        if (oldIndex >= 0)
          mCGV.Rows[oldIndex].Selected = false;
        mCGV.Rows[value].Selected = true;
        // Refreshes the newly selected row's layout, as mCGV_SelectionChanged also does.
        mCGV.UpdateRowHeightInfo(value, true);
      }
    }

    public bool ReadOnly
    {
      get { return mReadOnly; }
      // Only a real change re-runs SetupEnablement.
      set
      {
        if (value == mReadOnly)
          return;
        mReadOnly = value;
        SetupEnablement();
      }
    }

    public DataGridView ContainedGridView
    {
      get { return mCGV; }
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Runs before the subject is replaced, while mColors still holds the old collection, so the
    /// unsubscribe reaches the old items.
    /// </summary>
    protected override void OnSubjectChanging(System.EventArgs e)
    {
      base.OnSubjectChanging(e);

      // Unsubscribe to the events on the old colors.
      UnSubscribeToColorItemEvents();
    }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      // mColors must be set before the grid is bound, because mCGV_RowsAdded reads swatches from
      // mColors and skips rows while it is null.
      this.mColors = Subject;

      SubscribeToColorItemEvents();

      // Setup our grid's datasource to our subject
      cogColorEditGrid.SetSubjectAndInitialize(Subject);

      // With a null subject mColorCount keeps its old value, but the buttons stay disabled anyway
      // because SetupEnablement also checks Subject != null.
      if (Subject != null)
        mColorCount = Subject.Count;

      SetupEnablement();
      UpdateGridColor();

      // Scrolls back to the top of the list for the newly loaded collection.
      if (mCGV.RowCount > 0)
        mCGV.FirstDisplayedScrollingRowIndex = 0;
    }

    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      SetupEnablement();
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // When the bit with value 2 is set in StateFlags, the count and button enablement are
      // refreshed. The swatches are redrawn for every value change.
      if ((e.StateFlags & 2L) != 0L)
      {
        mColorCount = Subject.Count;
        SetupEnablement();
      }

      UpdateGridColor();
    }
    #endregion

    #region Private Methods

    private void SetupEnablement()
    {
      // True when a running tool holds the subject and UI changes cannot be queued; in that state
      // the buttons must not act directly.
      bool forceDisabled = SubjectInUse && !EnableDelegateQueuing;
      // If this control is within a tool that is executing we will want 
      // to rely on the CogDelegateQueue to properly update the values on the UI.
      // If this is true, then the setting of the values of the UI will take care of the buttons.
      cogColorEditGrid.ForceDisableToolStrip = (SubjectInUse || mReadOnly) || forceDisabled;
      
      // This forces the selected row highlight in the grid to be 
      // disabled/enabled consistent with the enablement of the control. 
      // We cannot simply change the enablement of the grid itself (because
      // we don't want the highlight color changing to gray while the tool 
      // is executing), so we have to do this.
      if (forceDisabled || mReadOnly)
      {
        foreach (DataGridViewRow row in mCGV.Rows)
        {
          row.DefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
          row.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
          row.DefaultCellStyle.BackColor = SystemColors.Control;
        }
      }
      else
      {
        foreach (DataGridViewRow row in mCGV.Rows)
        {
          row.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
          row.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
          row.DefaultCellStyle.BackColor = SystemColors.Window;
        }
      }
      // Additionally the deselect and select buttons should be disabled too.
      btnEnableAll.Enabled = Subject != null && !mReadOnly && !forceDisabled && mColorCount > 0;
      btnDisableAll.Enabled = Subject != null && !mReadOnly && !forceDisabled && mColorCount > 0;
    }

    /// <summary>
    /// Runs when one item changes. It finds the item's row by its position in mColors, rebuilds
    /// that row's swatch and disposes the previous bitmap. Items no longer in the collection (index
    /// -1) are ignored.
    /// </summary>
    private void colorItem_Changed(object sender, CogChangedEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new CogChangedEventHandler(colorItem_Changed), new object[] { sender, e });
        return;
      }

      using (mSafeFlag.StartUsing())
      {

        CogCompositeColorItem item = null;
        item = (CogCompositeColorItem)sender;

        if (mColors == null)
          return;

        int index = mColors.IndexOf(item);

        if (index < 0)
          return;
        Bitmap img = item.Image.ToBitmap();
        Image oldImg = mCGV.Rows[index].Cells[1].Value as Image;
        mCGV.Rows[index].Cells[1].Value = img;
        if (oldImg != null && oldImg != img)
          oldImg.Dispose();
      }
    }

    /// <summary>
    /// Before the collection is cleared, removes the per-item Changed handlers from every current
    /// item, so cleared items no longer update the grid.
    /// </summary>
    private void mColors_Clearing(object sender, System.EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new System.EventHandler(mColors_Clearing), new object[] { sender, e });
        return;
      }

      using (mSafeFlag.StartUsing())
      {
        int count = mColors.Count;
        for (int i = 0; i < count; i++)
        {
          mColors[i].Changed -= new CogChangedEventHandler(colorItem_Changed);
        }
      }
    }

    /// <summary>
    /// Moves the Changed subscription from the replaced item to its replacement, so that the
    /// replacement's changes reach the grid while the old item's no longer do.
    /// </summary>
    private void mColors_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new CogCollectionReplaceEventHandler(mColors_ReplacedItem), new object[] { sender, e });
        return;
      }

      using (mSafeFlag.StartUsing())
      {
        // Update the color items' subscriptions
        CogCompositeColorItem oldItem = (CogCompositeColorItem)e.OldValue;
        CogCompositeColorItem newItem = (CogCompositeColorItem)e.NewValue;

        if (oldItem != null)
        {
          oldItem.Changed -= new CogChangedEventHandler(colorItem_Changed);
        }
        if (newItem != null)
        {
          newItem.Changed += new CogChangedEventHandler(colorItem_Changed);
        }
      }
    }

    /// <summary>
    /// Subscribes to the inserted item and selects its row. SelectedIndex clamps the index if the
    /// grid has not yet grown to include it.
    /// </summary>
    private void mColors_InsertedItem(object sender, CogCollectionInsertEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new CogCollectionInsertEventHandler(mColors_InsertedItem), new object[] { sender, e });
        return;
      }

      // Subscribe to the new color's item changed events so we can stay in sync.
      CogCompositeColorItem item = (CogCompositeColorItem)e.Value;
      if (item != null)
      {
        item.Changed += new CogChangedEventHandler(colorItem_Changed);
      }

      SelectedIndex = e.Index;
    }

    /// <summary>
    /// Detaches from the removed item; the grid's own RowsRemoved handler keeps a row selected.
    /// </summary>
    private void mColors_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new CogCollectionRemoveEventHandler(mColors_RemovedItem), new object[] { sender, e });
        return;
      }

      using (mSafeFlag.StartUsing())
      {
        CogCompositeColorItem item = (CogCompositeColorItem)e.Value;
        if (item != null)
        {
          item.Changed -= new CogChangedEventHandler(colorItem_Changed);
        }
      }

    }

    /// <summary>
    /// Forwards the current selection, or -1, to SelectedChanged listeners, then refreshes the
    /// selected row, or row 0 when nothing is selected.
    /// </summary>
    private void mCGV_SelectionChanged(object sender, System.EventArgs e)
    {
      int index = -1;
      // SelectedIndex is read always; when it is -1, row 0 is refreshed.
      index = SelectedIndex;

      if (SelectedChanged != null)
        SelectedChanged(this, index);

      // for some reason, the selected row doesn't update automatically.

      if (mCGV.RowCount > 0)
        mCGV.UpdateRowHeightInfo(((index < 0) ? 0 : index), true);

    }

    /// <summary>
    /// When the subject is in use, the change is not applied immediately but queued on the property
    /// provider's delegate queue, which runs SelectAllHelper(true) later.
    /// </summary>
    private void btnSelectAll_Click(object sender, System.EventArgs e)
    {
      if (!SubjectInUse)
      {
        SelectAllHelper(true);
      }
      else
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(SelectAllHelper), new object[] { true }));
      }
    }

    private void btnDeSelectAll_Click(object sender, System.EventArgs e)
    {
      if (!SubjectInUse)
      {
        SelectAllHelper(false);
      }
      else
      {
        mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(SelectAllHelper), new object[] { false }));
      }
    }

    private delegate void SelectDeSelectDelegate(bool select);
    /// <summary>
    /// Sets Selected on every item of the cached collection, writing only items whose value differs
    /// from sel; it does nothing when no collection is cached.
    /// </summary>
    private void SelectAllHelper(bool sel)
    {
      if (mColors == null)
        return;

      for (int i = 0; i < mColors.Count; i++)
      {
        if (mColors[i].Selected != sel)
          mColors[i].Selected = sel;
      }
    }

    /// <summary>
    /// convert a string constant to a localized string value
    /// return empty string if not found
    /// </summary>
    /// <param name="sKeyString">unlocalized string key</param>
    /// <returns>localized string</returns>
    private string GetLocalText(string sKeyString)
    {
      return Cognex.VisionPro.CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), sKeyString);
    }

    /// <summary>
    /// Removes the four collection handlers and each item's Changed handler. It is called before a
    /// subject change and on dispose, and does nothing when mColors is null.
    /// </summary>
    private void UnSubscribeToColorItemEvents()
    {
      if (mColors != null)
      {
        mColors.Clearing -= new System.EventHandler(mColors_Clearing);
        mColors.InsertedItem -= new CogCollectionInsertEventHandler(mColors_InsertedItem);
        mColors.RemovedItem -= new CogCollectionRemoveEventHandler(mColors_RemovedItem);
        mColors.ReplacedItem -= new CogCollectionReplaceEventHandler(mColors_ReplacedItem);

        int count = mColors.Count;
        for (int i = 0; i < count; i++)
        {
          mColors[i].Changed -= new CogChangedEventHandler(colorItem_Changed);
        }
      }
    }

    /// <summary>
    /// Mirror of UnSubscribeToColorItemEvents for the cached collection; it must be called at most
    /// once per collection so that handlers are not attached twice.
    /// </summary>
    private void SubscribeToColorItemEvents()
    {
      if (mColors != null)
      {
        mColors.Clearing += new System.EventHandler(mColors_Clearing);
        mColors.InsertedItem += new CogCollectionInsertEventHandler(mColors_InsertedItem);
        mColors.RemovedItem += new CogCollectionRemoveEventHandler(mColors_RemovedItem);
        mColors.ReplacedItem += new CogCollectionReplaceEventHandler(mColors_ReplacedItem);

        int count = mColors.Count;
        for (int i = 0; i < count; i++)
        {
          mColors[i].Changed += new CogChangedEventHandler(colorItem_Changed);
        }
      }
    }

    /// <summary>
    /// Rebuilds every row's swatch from mColors, on the basis that row i shows collection item i,
    /// and disposes each replaced bitmap. The current cell is saved first and restored afterwards.
    /// </summary>
    private void UpdateGridColor()
    {
      DataGridViewCell current = mCGV.CurrentCell;
      foreach (DataGridViewRow row in mCGV.Rows)
      {
        Bitmap img = mColors[row.Index].Image.ToBitmap();
        // CurrentCell moves through each row here; the original current cell is restored afterwards.
        mCGV.CurrentCell = mCGV[0, row.Index];
        Image oldImg = mCGV.Rows[row.Index].Cells[1].Value as Image;
        mCGV.Rows[row.Index].Cells[1].Value = img;
        if (oldImg != null && oldImg != img)
          oldImg.Dispose();
      }
      if (current != null)
        mCGV.CurrentCell = current;
    }
    #endregion
    
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Unhook any events here if any.
      if (disposing)
        UnSubscribeToColorItemEvents();

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Creates the grid and the two buttons, wires each button's Click to its handler, and sets the
    /// fixed layout. The button texts set here are later replaced with localized strings in the
    /// constructor.
    /// </summary>
    private void InitializeComponent()
    {
      this.cogColorEditGrid = new CogEditGrid();
      this.btnEnableAll = new Button();
      this.btnDisableAll = new Button();
      this.SuspendLayout();
      // 
      // cogColorEditGrid
      // 
      this.cogColorEditGrid.AdditionMenu = null;
      this.cogColorEditGrid.ForceDisableAdd = false;
      this.cogColorEditGrid.ForceDisableDown = false;
      this.cogColorEditGrid.ForceDisableRemove = false;
      this.cogColorEditGrid.ForceDisableToolStrip = false;
      this.cogColorEditGrid.ForceDisableUp = false;
      this.cogColorEditGrid.ItemWrapper = null;
      this.cogColorEditGrid.Location = new Point(0, 0);
      this.cogColorEditGrid.Name = "cogColorEditGrid";
      this.cogColorEditGrid.Size = new Size(229, 280);
      this.cogColorEditGrid.TabIndex = 0;
      this.cogColorEditGrid.ToolStripVisible = true;
      // 
      // btnEnableAll
      // 
      this.btnEnableAll.Location = new Point(7, 286);
      this.btnEnableAll.Name = "btnEnableAll";
      this.btnEnableAll.Size = new Size(75, 26);
      this.btnEnableAll.TabIndex = 3;
      this.btnEnableAll.Text = "Enable All";
      this.btnEnableAll.UseVisualStyleBackColor = true;
      this.btnEnableAll.Click += new System.EventHandler(this.btnSelectAll_Click);
      // 
      // btnDisableAll
      // 
      this.btnDisableAll.Location = new Point(152, 286);
      this.btnDisableAll.Name = "btnDisableAll";
      this.btnDisableAll.Size = new Size(75, 26);
      this.btnDisableAll.TabIndex = 4;
      this.btnDisableAll.Text = "Disable All";
      this.btnDisableAll.UseVisualStyleBackColor = true;
      this.btnDisableAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
      // 
      // CompositeColorListEditV2
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.btnDisableAll);
      this.Controls.Add(this.btnEnableAll);
      this.Controls.Add(this.cogColorEditGrid);
      this.Name = "CompositeColorListEditV2";
      this.Size = new Size(230, 314);
      this.ResumeLayout(false);
    }

    #endregion

  }
}
