#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ColorExtractor;
using Cognex.VisionPro.ColorExtractor.Implementation.Resources;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.ColorExtractor
{


  public class CogColorExtractorColorModelEditV2 : CogEditControlBaseV2
  {
    #region Private member variables

    // subject
    //  the color model who will be viewed / manipulated
    //  using this control
    private CogColorExtractorColorModel mGroups;

    // components
    private CogGridViewTextBoxColumn colName;
    private CogGridViewCheckBoxColumn colEnabled;
    private CogGridViewCheckBoxColumn colSequential;

    // designer components
    private System.ComponentModel.IContainer components;
    private CogEditGrid cogEditGrid1;

    #endregion

    #region Public types


    public delegate void SelectedChangedDelegate(
       object sender, int selectedIndex);

    public delegate void SubjectModifiedDelegate();


    #endregion

    #region Public events


    public event SelectedChangedDelegate SelectedChanged;

    public event SubjectModifiedDelegate SubjectModified;


    #endregion

    #region Public Members

    public CogColorExtractorColorModelEditV2() : this(false,false)
    {
    }

    public CogColorExtractorColorModelEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      InitializeComponent();

	    // Install the EditGrid as an MT wrapped component since 
      // user code may access it
      cogEditGrid1.ToolStripElectric = true;
      // Registered with the base class so calls made on the grid from user code are wrapped for
      // thread use like the control's own.
      RegisterComponent(cogEditGrid1);

      // Set members particular to this edit control
      colName = new CogGridViewTextBoxColumn();
      colEnabled = new CogGridViewCheckBoxColumn();
      colSequential = new CogGridViewCheckBoxColumn();

      // Set members for this control
      DataGridView groupGrid = cogEditGrid1.DataGridView;

      groupGrid.RowHeadersVisible = false;
      groupGrid.RowTemplate.Height = 20;

      // don't allow resizing of rows since we pick a fixed 
      // row height
      groupGrid.RowTemplate.Resizable = DataGridViewTriState.False;

      // don't auto-generate columns since we explicitly add columns ourselves
      groupGrid.AutoGenerateColumns = false;

      // do not allow multiple group selection
      groupGrid.MultiSelect = false;

      // Do not display tool tips when a cell is too small - this messes
      // up our own displayed tool tips
      groupGrid.ShowCellToolTips = false;

      // Set up the grid column properties

      // group selection
      //  this control manages selection
      groupGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

      // center the column headings
      groupGrid.ColumnHeadersDefaultCellStyle.Alignment =
         DataGridViewContentAlignment.MiddleCenter;

      // Insert the name / checkbox columns
      groupGrid.Columns.Insert(0, colName);
      groupGrid.Columns.Insert(1, colEnabled);
      groupGrid.Columns.Insert(2, colSequential);

      // register to know when selection changes via usage of the
      // data grid view
      groupGrid.SelectionChanged += gridSelectionChanged;

      // register to know when new groups are added via usage of the
      // data grid view
      groupGrid.RowsAdded += gridRowAdded;
      groupGrid.RowsRemoved += gridRowRemoved;

      // ##### [0] Name Column #####

      colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

      // center the column alignment
      colName.SortMode = DataGridViewColumnSortMode.NotSortable;
      colName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

      colName.Width = 160;

      // text header for this column
      colName.HeaderText = GetLocalText("RkColorModelEditNameHeader");
      // tooltip for this column
      colName.ToolTipText = GetLocalText("RkColorModelEditNameToolTip");
      // electric indicator
      colName.Electric = true;
      colName.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
      colName.ElectricIconHidden = false;
      colName.ElectricIconPadding = 0;
      // data binding to subject
      colName.Path = "Name";

      // While the subject is in use this column's cells are disabled, matching the lock applied in
      // SetupEnablement.
      colName.SubjectInUseMode = CogSubjectInUseModeConstants.ControlDisabled;

      // ##### [1] Enabled / Disabled Column #####

      colEnabled.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

      colEnabled.SortMode = DataGridViewColumnSortMode.NotSortable;
      colEnabled.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colEnabled.Width = 73;  

      colEnabled.HeaderText =
              GetLocalText("RkColorModelEditEnabledHeader");
      colEnabled.ToolTipText =
              GetLocalText("RkColorModelEditEnabledToolTip");
      colEnabled.Electric = true;
      colEnabled.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
      colEnabled.ElectricIconHidden = false;
      colEnabled.ElectricIconPadding = 0;
      // data binding to subject
      colEnabled.Path = "Enabled";
      colEnabled.SubjectInUseMode = CogSubjectInUseModeConstants.ControlDisabled;


      // ##### [2] Color Model Sequential Column #####

      colSequential.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      colSequential.SortMode = DataGridViewColumnSortMode.NotSortable;
      colSequential.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colSequential.Width = 73;   

      // text of column heading
      colSequential.HeaderText =
        GetLocalText("RkColorModelEditSequentialHeader");
      colSequential.ToolTipText =
        GetLocalText("RkColorModelEditSequentialToolTip");
      // electric indicator
      colSequential.Electric = true;
      colSequential.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
      colSequential.ElectricIconHidden = false;
      colSequential.ElectricIconPadding = 0;

      // data binding to subject
      colSequential.Path = "CombineColorsSequentially";
      colSequential.SubjectInUseMode = CogSubjectInUseModeConstants.ControlDisabled;

      // ### Toolstrip Events
      cogEditGrid1.ToolStripItemAddClicked += gridToolStripAddClicked;

      // Restore control settings
      SubjectInUse = subjectInUse;
    }

    private string GetLocalText(string sKeyString)
    {
      return CogLocalizer.GetString(typeof(CogColorExtractorControlsResourceKeys), sKeyString);
    }

    public CogColorExtractorColorModel Subject
    {
      get { return (CogColorExtractorColorModel)base.GetSubject(); }
      set
      {
        // don't setup when there isn't a REAL change...
        if (value == mGroups) return;

        base.SetSubject(value);
      }
    }

    public int SelectedIndex
    {
      get
      {
        DataGridView groupGrid = cogEditGrid1.DataGridView;
        if (groupGrid.SelectedRows.Count <= 0)
          return -1;
        return groupGrid.SelectedRows[0].Index;
      }
      set
      {
        DataGridView groupGrid = cogEditGrid1.DataGridView;

        // sanity checks
        if (groupGrid.Rows.Count < 1) return;

        // get the current index
        int oldSelectedIndex = (groupGrid.SelectedRows.Count > 0) ?
           groupGrid.SelectedRows[0].Index : -1;

        // clip the new value to it's range, (0-->GroupCount-1)
        if (value >= groupGrid.Rows.Count)
          value = groupGrid.Rows.Count - 1;
        if (value < 0)
          value = 0;

        // exit if the index isn't changing
        if (value == oldSelectedIndex) return;

        // Make sure the old selected row remains unselected 
        if (oldSelectedIndex >= 0)
          groupGrid.Rows[oldSelectedIndex].Selected = false;

        // Set the selected row to the column we found, then select its row
        groupGrid.Rows[value].Selected = true;
        // Cells[1] is the Enabled checkbox column; setting CurrentCell moves the grid focus to the
        // row that was just selected, so keyboard input follows the selection.
        groupGrid.CurrentCell = groupGrid.Rows[value].Cells[1];
      }
    }

    #endregion  
    #region Methods overridden from CogEditControlBaseV2

    protected override void ShowToolTipsChanged()
    {
      // base behavior
      base.ShowToolTipsChanged();

      cogEditGrid1.ShowToolTips = ShowToolTips;
    }

    protected override void ShowElectricIndicatorsChanged()
    {
      // base behavior
      base.ShowElectricIndicatorsChanged();

      // pass on to contained components
      cogEditGrid1.ShowElectricIndicators = ShowElectricIndicators;
    }

    #endregion
    #region Private methods to interact with the Color Model Grid

    // This one is called when rows are added to the grid...
    private void gridRowAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      if (mGroups == null)
        return;

      // Make sure that the row index is within a valid range
      if ((e.RowIndex < 0) || (e.RowIndex >= mGroups.Count))
        return;

      // Sets the height of the grid view. Grid row height should be a constant,
      // Unmodifiable value, which is 20 logical Units.
      cogEditGrid1.DataGridView.Rows[e.RowIndex].Height = 20;

      // The Row Height should not be VARIABLE, as it is a constant value.
      cogEditGrid1.DataGridView.Rows[e.RowIndex].Resizable =
                                   DataGridViewTriState.False;

      // When the row is added, select the row to be added.
      cogEditGrid1.DataGridView.Rows[e.RowIndex].Selected = true;

      // Change the Current Cell of Grid View.
      cogEditGrid1.DataGridView.CurrentCell =
      cogEditGrid1.DataGridView.Rows[e.RowIndex].Cells[1];
    }

    private void gridRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      if (mGroups == null)
        return;

      // Make sure that the row index is within a valid range
      if ((e.RowIndex < 0) || (e.RowIndex > mGroups.Count))
        return;

      DataGridView groupGrid = cogEditGrid1.DataGridView;

      // if there are no items left in the grid view, we
      // don't need to do anything else...
      if (groupGrid.RowCount <= 0)
        return;

      // After a delete the grid reports the index where the removed row was, so if the last row
      // went, e.g. row 4 of 5, RowIndex equals the new RowCount of 4 and the selection must step
      // back to row 3.
      int arrayIndex = e.RowIndex;

      // since RowIndex that is returned after the Row is Deleted is the 
      // index of next row, we need to modify and get the current row 
      // selected, which is the previous row of the current row
      if (e.RowIndex == groupGrid.RowCount)
      {
        arrayIndex--;
      }

      // Only select when the neighbouring row is not already selected, so the grid does not raise
      // a second SelectionChanged for a row that is already current.
      if (groupGrid.Rows[arrayIndex].Selected == false)
      {
        // When the row is deleted, select the row to be removed.
        groupGrid.Rows[arrayIndex].Selected = true;

        // Set the Current Cell of the Group Grid View too
        groupGrid.CurrentCell =
           groupGrid.Rows[arrayIndex].Cells[1];
      }
    }

    // This one is called when the selection is changed in the grid...
    private void gridSelectionChanged(object sender, EventArgs e)
    {
      // don't do anything if we don't have any listeners
      if (SelectedChanged == null) return;
      SelectedChanged(this, SelectedIndex);
    }

    // This one is called when the subject gets modified
    protected void OnSubjectModified()
    {
      if (SubjectModified == null) return;
      SubjectModified();
    }

    private string GenerateNewGroupName()
    {
      AssertSafe();

      string sReturnString;
      bool found;
      int index = 0;
      int modelCount = 0;
      string defaultModelName = GetLocalText("RkDefaultGroupNamePrefix");

      // With no subject the loop checks no names and the first candidate, prefix plus 0, is
      // returned.
      if (Subject!=null)
        modelCount = Subject.Count;
      // generate a new name
      do
      {
        found = false;
        // Candidates run prefix0, prefix1, ... and the first that matches no existing group name
        // is used; with groups named prefix0 and prefix2 this returns prefix1. Comparison is
        // case-sensitive.
        sReturnString = defaultModelName + index.ToString();
        ++index;

        // make sure it doesn't already exist
        for (int i = 0; i < modelCount; ++i)
        {
          if (string.Compare(sReturnString, Subject[i].Name) == 0)
          {
            found = true;
            break;
          }
        }
        // keep trying until we don't find a name conflict
      } while (found == true);

      return sReturnString;
    }

    private void gridToolStripAddClicked(object sender, CancelEventArgs e)
    {
      // Called from the toolstrip; adding does nothing until a subject is set.
      AssertSafe();

      if (mGroups == null)
        return;

      // create a new group
      CogColorExtractorColorGroup newGroup = new CogColorExtractorColorGroup();

      // generate a name
      newGroup.Name = GenerateNewGroupName();

      // place the item into the grid...
      cogEditGrid1.AddNewItemSafely(newGroup);
    }

    #endregion

    #region Subject / Child objet - Aware events

    /// <summary>
    /// Subscribes to collection events and to Changed on every group already present; must mirror
    /// UnsubscribeFromSubjectEvents, or handlers pile up or leak when the subject changes.
    /// </summary>
    private void SubscribeToSubjectEvents()
    {
      // not safe to subscribe to an object which first needs to be initialized
      if (mGroups == null)
        return;

      // subscribe to collection level events
      mGroups.Clearing += modelClearing;
      mGroups.Cleared += modelCleared;
      mGroups.InsertedItem += groupInserted;
      mGroups.RemovedItem += groupRemoved;
      mGroups.ReplacedItem += groupReplaced;
      mGroups.MovedItem += groupMoved;

      // subscribe to state-changed events of all the groups currently stored
      int groupCount = mGroups.Count;
      // Groups added later are picked up one by one in groupInserted and groupReplaced, so this
      // loop only covers the current contents.
      for (int i = 0; i < groupCount; ++i)
      {
        mGroups[i].Changed += groupChanged;
      }
    }

    /// <summary>
    /// Detaches using the same mGroups that was subscribed, so it must run before mGroups is
    /// replaced, which OnSubjectChanging does.
    /// </summary>
    private void UnsubscribeFromSubjectEvents()
    {
      // not safe to unsubscribe to an object which first needs to be initialized
      if (mGroups == null)
        return;

      // unsubscribe to collection level events
      mGroups.Clearing -= modelClearing;
      mGroups.Cleared -= modelCleared;
      mGroups.InsertedItem -= groupInserted;
      mGroups.RemovedItem -= groupRemoved;
      mGroups.ReplacedItem -= groupReplaced;
      mGroups.MovedItem -= groupMoved;

      // unsubscribe to state-changed events of all the groups currently stored
      int groupCount = mGroups.Count;
      for (int i = 0; i < groupCount; ++i)
      {
        mGroups[i].Changed -= groupChanged;
      }
    }


    private void modelClearing(object sender, EventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new EventHandler(modelClearing), new object[] { sender, e });
        return;
      }

      // Clearing arrives while the groups are still in the collection, which is the last chance to
      // detach Changed from each of them; Cleared then only reports the edit.
      using (mSafeFlag.StartUsing())
      {
        // unsubscribe to state-changed events of all the groups currently stored
        int groupCount = mGroups.Count;
        for (int i = 0; i < groupCount; ++i)
        {
          mGroups[i].Changed -= groupChanged;
        }
      }
    }

    private void modelCleared(object sender, EventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new EventHandler(modelCleared), new object[] { sender, e });
        return;
      }

      OnSubjectModified();
    }

    private void groupInserted(object sender, CogCollectionInsertEventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new CogCollectionInsertEventHandler(groupInserted), new object[] { sender, e });
        return;
      }
      using (mSafeFlag.StartUsing())
      {
        // register for changed events with the newly added group
        var group = (CogColorExtractorColorGroup)e.Value;
        // e.Value may not be a group, so a null cast result is skipped rather than subscribed.
        if (group != null)
        {
          group.Changed += groupChanged;
        }

        // inserting a group also currently selects that group
        SelectedIndex = e.Index;
      }
      OnSubjectModified();
    }

    private void groupRemoved(object sender, CogCollectionRemoveEventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new CogCollectionRemoveEventHandler(groupRemoved), new object[] { sender, e });
        return;
      }

      using (mSafeFlag.StartUsing())
      {
        // unregister for changed events with the removed group
        var group = (CogColorExtractorColorGroup)e.Value;
        if (group != null)
        {
          group.Changed -= groupChanged;
        }
      }
      OnSubjectModified();
    }

    private void groupReplaced(object sender, CogCollectionReplaceEventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new CogCollectionReplaceEventHandler(groupReplaced), new object[] { sender, e });
        return;
      }
      using (mSafeFlag.StartUsing())
      {
        var oldGroup = (CogColorExtractorColorGroup)e.OldValue;
        var newGroup = (CogColorExtractorColorGroup)e.NewValue;

        // unsubscribe to state-changed events of the group being replaced
        if (oldGroup != null)
        {
          // Detach the outgoing group before attaching the new one so a replaced group can no
          // longer raise SubjectModified from this control.
          oldGroup.Changed -= groupChanged;
        }

        // subscribe to state-changed events of the group being added due to replace
        if (newGroup != null)
        {
          newGroup.Changed += groupChanged;
        }
      }
      OnSubjectModified();
    }

    private void groupMoved(object sender, CogCollectionMoveEventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new CogCollectionMoveEventHandler(groupMoved), new object[] { sender, e });
        return;
      }
      // Moving only reorders groups, so no subscriptions change; listeners are still told the
      // model was edited.
      OnSubjectModified();
    }

    private void groupChanged(object sender, CogChangedEventArgs e)
    {
      // if this event happens to come in on the wrong thread, marshal the
      // event over to our control's thread.
      if (InvokeRequired)
      {
        Invoke(new CogChangedEventHandler(groupChanged), new object[] { sender, e });
        return;
      }
      OnSubjectModified();
    }

    #endregion

    #region Methods overridden from CogEditControlBaseV2

    protected override void OnSubjectChanging(EventArgs e)
    {
      // base behavior
      base.OnSubjectChanging(e);

      // detach from the subject we are about to leave...
      UnsubscribeFromSubjectEvents();
    }

    protected override void InitializeFromSubject()
    {
      // base behavior
      base.InitializeFromSubject();

      // save off the new subject...
      mGroups = Subject;

      // attach to the subject...
      SubscribeToSubjectEvents();

      // Initialize the Grid...
      cogEditGrid1.SetSubjectAndInitialize(Subject);

      // respond to the new subject info, as well as any
      // enable / disable changes
      SetupEnablement();
    }

    protected override void SubjectInUseChanged()
    {
      // base behavior
      base.SubjectInUseChanged();

      // respond to the new subject info, as well as any
      // enable / disable changes
      SetupEnablement();
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      // base behavior
      base.SubjectValuesChanged(sender, e);

      // have subject information change...
      if ((e.StateFlags & 2L) != 0L)
      {
        // respond to the new subject info, as well as any
        // enable / disable changes
        SetupEnablement();
      }
    }

    protected override void EnableDelegateQueuingChanged()
    {
      // base behavior
      base.EnableDelegateQueuingChanged();

      // respond to the new subject info, as well as any
      // enable / disable changes
      SetupEnablement();
    }

    // Does the work of enabling and disabling controls based on 
    // subject in use/not in use.
    private void SetupEnablement()
    {
      // While the model is in use the toolstrip and grid are locked and rows are drawn in control
      // colours, so a disabled grid does not look editable.
      bool subjectIsSafe = !SubjectInUse;

      cogEditGrid1.ForceDisableToolStrip = !subjectIsSafe;
      DataGridView groupGrid = cogEditGrid1.DataGridView;
      groupGrid.Enabled = subjectIsSafe;

      // setup row colors
      Color selectionBackColor = (subjectIsSafe) ?
            SystemColors.Highlight : SystemColors.ControlLight;
      Color selectionForeColor = (subjectIsSafe) ?
            SystemColors.HighlightText : SystemColors.ControlText;
      Color rowBackColor = (subjectIsSafe) ?
            SystemColors.Window : SystemColors.Control;

      // Colours are set per existing row, so rows added later keep the grid's defaults until
      // enablement runs again.
      foreach (DataGridViewRow row in groupGrid.Rows)
      {
        row.DefaultCellStyle.SelectionBackColor = selectionBackColor;
        row.DefaultCellStyle.SelectionForeColor = selectionForeColor;
        row.DefaultCellStyle.BackColor = rowBackColor;
      }

    }

    // Releases the designer components, detaches from the subject
    // and the grid events, and disposes the contained grid
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // unsubscribe to events
      UnsubscribeFromSubjectEvents();
      // Grid handlers are removed before the grid is disposed so no late event calls into this
      // disposed control.
      cogEditGrid1.DataGridView.SelectionChanged -= gridSelectionChanged;
      cogEditGrid1.DataGridView.RowsAdded -= gridRowAdded;
      cogEditGrid1.DataGridView.RowsRemoved -= gridRowRemoved;
      cogEditGrid1.ToolStripItemAddClicked -= gridToolStripAddClicked;
      // Dispose the contained components - not entirely necessary, though doesn't do any harm
      cogEditGrid1.Dispose();

      // allow our base class to do its usual
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.cogEditGrid1 = new CogEditGrid();
      this.SuspendLayout();
      // 
      // cogEditGrid1
      // 
      this.cogEditGrid1.AdditionMenu = null;
      this.cogEditGrid1.AutoScroll = true;
      this.cogEditGrid1.Dock = DockStyle.Fill;
      this.cogEditGrid1.ForceDisableAdd = false;
      this.cogEditGrid1.ForceDisableDown = false;
      this.cogEditGrid1.ForceDisableRemove = false;
      this.cogEditGrid1.ForceDisableToolStrip = false;
      this.cogEditGrid1.ForceDisableUp = false;
      this.cogEditGrid1.ItemWrapper = null;
      this.cogEditGrid1.Location = new Point(0, 0);
      this.cogEditGrid1.Name = "cogEditGrid1";
      this.cogEditGrid1.Size = new Size(306, 289);
      this.cogEditGrid1.TabIndex = 0;
      this.cogEditGrid1.ToolStripVisible = true;
      // 
      // CogColorExtractorColorModelEditV2
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.cogEditGrid1);
      this.Name = "CogColorExtractorColorModelEditV2";
      this.Size = new Size(306, 289);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
#pragma warning restore 1591
