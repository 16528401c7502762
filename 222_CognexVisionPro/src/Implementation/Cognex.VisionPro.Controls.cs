namespace Cognex.VisionPro.Implementation {
  
  
  /// <summary>
  ///  Keeps two IDSelector controls in sync.
  /// </summary>
  /// <remarks>
  ///  <para>This object syncs two IDSelector objects.  If either one
  ///  changes its selection, the other will change its selection.</para>
  /// </remarks>
  public class CogSelectorBinding : System.IDisposable {
    
    private ICogIDSelector mSelector1;
    private ICogIDSelector mSelector2;
    
    /// <summary>
    ///  Creates a CogSelectorBinding object to keep two selectors in sync.
    /// </summary>
    /// <param name="selector"> The first ICogIDSelector to bind </param>
    /// <param name="selector2"> The second ICogIDSelector to bind </param>
    public CogSelectorBinding(ICogIDSelector selector, ICogIDSelector selector2) {
      if ((selector == null)) {
        throw new System.ArgumentNullException();
      }
     
      if ((selector2 == null)) {
        throw new System.ArgumentNullException();
      }
     
      mSelector1 = selector;
      mSelector2 = selector2;
      // Selector 1's ID wins at construction. The sync happens before either handler is attached,
      // so it raises nothing through this binding.
      if ((mSelector2.SelectedID != mSelector1.SelectedID)) {
        mSelector2.SelectedID = mSelector1.SelectedID;
      }
       
      mSelector1.SelectedIDChanged += new System.EventHandler(mSelector_SelectedIDChanged);
      mSelector2.SelectedIDChanged += new System.EventHandler(mSelector2_SelectedIDChanged);
    }
    
    public void Dispose(bool alsoDisposeSelector1, bool alsoDisposeSelector2) {
      // Handlers are removed first, so the binding is detached even when a requested dispose
      // throws because a selector is not IDisposable.
      mSelector1.SelectedIDChanged -= new System.EventHandler(mSelector_SelectedIDChanged);
      mSelector2.SelectedIDChanged -= new System.EventHandler(mSelector2_SelectedIDChanged);
      if (alsoDisposeSelector1) {
        if (!(mSelector1 is System.IDisposable)) {
          throw new System.ApplicationException();
        }
        
        ((System.IDisposable)(mSelector1)).Dispose();
      }
      
      if (alsoDisposeSelector2) {
        if (!(mSelector2 is System.IDisposable)) {
          throw new System.ApplicationException();
        }
        
        ((System.IDisposable)(mSelector2)).Dispose();
      }
    }
    
    private void SetSelectedID(int id) {
      if ((mSelector1.SelectedID != id)) {
        mSelector1.SelectedID = id;
      }
       
      if ((mSelector2.SelectedID != id)) {
        mSelector2.SelectedID = id;
      }
    }
    #region Event Handlers
    
    private void mSelector_SelectedIDChanged(object sender, System.EventArgs e) {
      // The inequality checks stop the two handlers from bouncing: once both selectors hold the
      // same ID, the second event does nothing.
      if ((mSelector2.SelectedID != mSelector1.SelectedID)) {
        mSelector2.SelectedID = mSelector1.SelectedID;
      }
    }
    
    private void mSelector2_SelectedIDChanged(object sender, System.EventArgs e) {
      if ((mSelector1.SelectedID != mSelector2.SelectedID)) {
        mSelector1.SelectedID = mSelector2.SelectedID;
      }
    }
    #endregion
    
    #region IDisposable Members
    
    /// <summary>
    /// Disposes the CogSelectorBinding object.  This method does not dispose either
    /// of the selectors this binding is bound to.
    /// </summary>
    public void Dispose() {
      Dispose(false, false);
    }
    #endregion
  }

  /// <summary>
  /// Adapts a CogGraphicCollection into an ICogIDSelector that picks
  /// up changes in which shape is selected in the LastRunRecord of a
  /// CogToolEditControl or in which shape is selected in the CurrentRecord.
  /// </summary>
  public class CogGraphicCollectionToIDSelectorAdapter : ICogIDSelector, System.IDisposable {
  
    /// <summary>
    /// Creates a new CogGraphicCollectionToIDSelectorAdapter.
    /// </summary>
    /// <param name="tec">The CogToolEditControl this adapter is working with.</param>
    /// <param name="recordPath">The path of the CogGraphicCollection containing the
    /// shapes to use in relation to the base record, where the base record is either
    /// LastRunRecord or CurrentRecord.
    /// </param>
    public CogGraphicCollectionToIDSelectorAdapter(Cognex.VisionPro.CogToolEditControlBaseV2 tec, string recordPath) {
      if ((tec == null)) {
        throw new System.ArgumentNullException();
      }
      
      // Checked before recordPath is validated, so a call from the wrong context fails first.
      tec.AssertSafe();
      if (string.IsNullOrEmpty(recordPath)) {
        throw new System.ArgumentNullException();
      }

      mTEC = tec;
      // "LastRun.A.B" splits into ["LastRun","A","B"]. The first segment picks the base record and
      // the rest are subrecord keys, so at least two segments are required.
      string[] path = ParseRecordPath(recordPath);
      if ((path.Length < 2)) {
        throw new System.ArgumentException();
      }
      
      if ((path[0] == "LastRun")) {
        mBaseRecordIsLastRun = true;
        mTEC.LastRunRecordChanged += new System.EventHandler(mTEC_RecordChanged);
      }
      else {
        if ((path[0] == "Current")) {
          mBaseRecordIsLastRun = false;
          mTEC.CurrentRecordChanged += new System.EventHandler(mTEC_RecordChanged);
        }
        else {
          // Only "LastRun" and "Current" are accepted as the first segment.
          throw new System.NotSupportedException();
        }
      }
      
      // The base-record segment is dropped: ["LastRun","A","B"] becomes ["A","B"].
      mRecordPath = new string[path.Length - 1];
      for (int i = 0; (i 
                  < (path.Length - 1)); i++) {
        mRecordPath[i] = path[(i 
                    + 1)];
      }
      
      // Handlers go on before the initial read, so a selection change after this point is seen.
      // The cache starts at -1, so SelectedIDChanged fires here only if a shape is already
      // selected.
      RegisterSelectionHandlers();
      SetSelectedID(GetIDOfSelectedShape());
      mTEC.SubjectChanged += new System.EventHandler(mTEC_SubjectChanged);
    }
    
    /// <summary>
    /// Disposes this CogGraphicCollectionToIDSelectorAdapter object.  You
    /// must explicitly call this method to remove the underlying event listeners
    /// this object has attached to the CogToolEditControl passed in to the
    /// constructor.
    /// </summary>
    public void Dispose() {
      if (mBaseRecordIsLastRun) {
        mTEC.LastRunRecordChanged -= new System.EventHandler(mTEC_RecordChanged);
      }
      else {
        mTEC.CurrentRecordChanged -= new System.EventHandler(mTEC_RecordChanged);
      }
      
      mTEC.SubjectChanged -= new System.EventHandler(mTEC_SubjectChanged);
      UnregisterSelectionHandlers();
    }
    
    /// <summary>
    /// The SelectedID that this CogGraphicCollectionToIDSelectorAdapter
    /// synchronizes to the CogGraphicCollection.
    /// </summary>
    public int SelectedID {
      get {
        // The handlers and the cached ID belong to the collection found at the last registration.
        // If the record path now resolves to a different collection object, or to null, the live
        // selection is read instead of the stale cache.
        if ((mCachedGraphicCollection != GetGraphicCollection())) {
          return GetIDOfSelectedShape();
        }
         
        return mCachedSelectedID;
      }
      set {
        if (mTEC.SubjectInUse) {
          // While the subject is in use, the set is queued with the value and applied later. A
          // read straight after a set can still return the old ID.
          mTEC.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new HandleSetSelectedIDDelegate(HandleSelectedIDSetter), value));
          return;
        }
        
        HandleSelectedIDSetter(value);
      }
    }
    
    /// <summary>
    /// Fires when the contents of SelectedID change
    /// </summary>
    public event System.EventHandler SelectedIDChanged;
    
    private delegate void HandleSetSelectedIDDelegate(int id);
    
    private void HandleSelectedIDSetter(int id) {
      mTEC.AssertSafe();
      if ((GetIDOfSelectedShape() != id)) {
        SetSelectedShape(id);
      }
       
      // The cache is taken from the shapes rather than from id. An ID that no shape carries
      // deselects every shape and leaves SelectedID at -1.
      SetSelectedID(GetIDOfSelectedShape());
    }
    #region Variables
    
    private Cognex.VisionPro.CogToolEditControlBaseV2 mTEC;
    private string[] mRecordPath;
    private bool mBaseRecordIsLastRun = true;
    private Cognex.VisionPro.CogGraphicCollection mCachedGraphicCollection;
    private int mCachedSelectedID = -1;
    #endregion
    
    #region Utility Methods
    
    private string[] ParseRecordPath(string recordPath) {
      return recordPath.Split(new char[] {
            '.'});
    }
    
    private Cognex.VisionPro.CogGraphicCollection GetGraphicCollection() {
      return GetGraphicCollection((mBaseRecordIsLastRun ? mTEC.LastRunRecord : mTEC.CurrentRecord), mRecordPath);
    }
    
    protected static Cognex.VisionPro.CogGraphicCollection GetGraphicCollection(Cognex.VisionPro.ICogRecord baseRecord, params string[] path) {
      Cognex.VisionPro.ICogRecord record = baseRecord;
      foreach (string s in path) {
        // Returns null as soon as a key is missing, so a record that has not been produced yet
        // yields no collection instead of an exception.
        if (((record == null) 
              || !record.SubRecords.ContainsKey(s))) {
          return null;
        }
         
        record = record.SubRecords[s];
      }
      
      // The content must be a CogGraphicCollection or null; any other content type throws
      // InvalidCastException.
      return ((Cognex.VisionPro.CogGraphicCollection)(record.Content));
    }
    #endregion
    
    #region Event Handlers
    private void mTEC_RecordChanged(object sender, System.EventArgs e) {
      // Handlers are moved from the old collection's shapes to the new one's before any selection
      // is touched. Otherwise shape changes made below would go unnoticed.
      UnregisterSelectionHandlers();
      RegisterSelectionHandlers();
      // The new record holds new shapes, so the previously cached ID is applied to them to carry
      // the selection over. The cache is then re-read; it becomes -1 when no shape in the new
      // collection has that ID.
      SetSelectedShape(mCachedSelectedID);
      SetSelectedID(GetIDOfSelectedShape());
    }
    
    private void RegisterSelectionHandlers() {
      mCachedGraphicCollection = GetGraphicCollection();
      if ((mCachedGraphicCollection != null)) {
        // Every item in the collection must be a CogCompositeShape, because the foreach casts each
        // one.
        foreach (Cognex.VisionPro.CogCompositeShape cogCompositeShape in mCachedGraphicCollection) {
          cogCompositeShape.Changed += new Cognex.VisionPro.CogChangedEventHandler(CompositeShape_Changed);
        }
      }
    }
    
    private void UnregisterSelectionHandlers() {
      if ((mCachedGraphicCollection != null)) {
        foreach (Cognex.VisionPro.CogCompositeShape cogCompositeShape in mCachedGraphicCollection) {
          cogCompositeShape.Changed -= new Cognex.VisionPro.CogChangedEventHandler(CompositeShape_Changed);
        }
        
        mCachedGraphicCollection = null;
      }
    }
    
    private void CompositeShape_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e) {
      Cognex.VisionPro.CogCompositeShape compositeShape = (sender as Cognex.VisionPro.CogCompositeShape);
      // Only changes with state flag 128 set are handled. Any other shape change leaves the cached
      // ID alone.
      if (((compositeShape != null) 
            && ((e.StateFlags & 128L) != 0L))) {
        // Moving the selection from shape 3 to shape 5 works in either event order. If 3 reports
        // deselected first, the ID goes 3, -1, 5. If 5 reports first, the ID goes 3, 5, and the
        // later deselect of 3 is ignored because 3 is no longer cached.
        if (((compositeShape.ID == mCachedSelectedID) 
              && !compositeShape.Selected)) {
          SetSelectedID(-1);
        }
        else {
          if (((compositeShape.ID != mCachedSelectedID) 
                && compositeShape.Selected)) {
            SetSelectedID(compositeShape.ID);
          }
        }
      }
    }
    
    private void mTEC_SubjectChanged(object sender, System.EventArgs e) {
      // This goes through the public setter, so it is queued while the subject is in use, and it
      // deselects every shape.
      SelectedID = -1;
    }
    
    protected virtual void OnSelectedIDChanged() {
      System.EventHandler handler = SelectedIDChanged;
      if ((handler != null)) {
        handler(this, System.EventArgs.Empty);
      }
    }
    #endregion
    
    #region Selection Manipulation
    private void SetSelectedShape(int id) {
      mTEC.AssertSafe();
      Cognex.VisionPro.CogGraphicCollection graphicCollection = GetGraphicCollection();
      if ((graphicCollection != null)) {
        foreach (Cognex.VisionPro.CogCompositeShape cogCompositeShape in graphicCollection) {
          // Selection is made exclusive: every shape is written, and only the one whose ID matches
          // stays selected.
          cogCompositeShape.Selected = (cogCompositeShape.ID == id);
        }
      }
    }
    
    private int GetIDOfSelectedShape() {
      Cognex.VisionPro.CogGraphicCollection graphicCollection = GetGraphicCollection();
      if ((graphicCollection != null)) {
        foreach (Cognex.VisionPro.CogCompositeShape cogCompositeShape in graphicCollection) {
          if (cogCompositeShape.Selected) {
            // The first selected shape wins if several are selected; -1 means none is selected or
            // the collection is missing.
            return cogCompositeShape.ID;
          }
        }
      }
      
      return -1;
    }
    #endregion
    
    private void SetSelectedID(int id) {
      // Fires only on a real change, so repeated reads of the same selection raise nothing.
      if ((id != mCachedSelectedID)) {
        mCachedSelectedID = id;
        OnSelectedIDChanged();
      }
    }
  }

  
  
  
  /// <summary>
  /// Allows a CogDataGridView control to function as an ICogIDSelector.  When attached
  /// to a CogDataGridView control using this class, the CogDataGridView control
  /// will use its first column as the ID column.  Only one row is selected at a time;
  /// setting the selected ID of this class to a row's ID will mark that row in the
  /// DataGridView control as selected.
  /// </summary>
  public class CogDataGridViewToIDSelectorAdapter : ICogIDSelector, System.IDisposable {
    /// <summary>
    /// Creates a new CogDataGridViewToIDSelectorAdapter object bound to
    /// the given datagridview control.  The datagridview control must have an
    /// ID column.
    /// </summary>
    /// <param name="grid"></param>
    public CogDataGridViewToIDSelectorAdapter(System.Windows.Forms.DataGridView grid) {
      if ((grid == null)) {
        throw new System.ArgumentNullException();
      }
      
      mGrid = grid;
      mGrid.SelectionChanged += new System.EventHandler(mGrid_SelectionChanged);
    }
    
    /// <summary>
    /// The ID of the currently selected graphic in the CogDataGridView bound
    /// to this object.  Clients can bind to the ID of the selected row.
    /// </summary>
    public int SelectedID {
      get {
        // The ID is the first cell of the first selected row. The getter returns -1 when there is
        // no selected row, no cell, or a value that is not a boxed int.
        bool invalidID = ((mGrid.SelectedRows.Count == 0) 
              || ((mGrid.SelectedRows[0].Cells.Count == 0) 
              || !(mGrid.SelectedRows[0].Cells[0].Value is int)));
        int id = (!invalidID ? ((int)(mGrid.SelectedRows[0].Cells[0].Value)) : -1);
        return id;
      }
      set {
        if ((value != SelectedID)) {
          InternalSetSelectedID(value);
        }
      }
    }
    
    /// <summary>
    /// Fires when the selection of the CogDataGridView changes
    /// </summary>
    public event System.EventHandler SelectedIDChanged;
    
    // Clean up after ourselves.
    /// <summary>
    /// Disposes this adapter object, deregistering any events it has registered.
    /// </summary>
    public void Dispose() {
      mGrid.SelectionChanged -= new System.EventHandler(mGrid_SelectionChanged);
    }
    
    // Raised whenever our bound DataGridView's selection changes.
    private void mGrid_SelectionChanged(object sender, System.EventArgs e) {
      // Changing the grid selection inside InternalSetSelectedID raises SelectionChanged again.
      // The flag stops that re-entry, and a user-made selection is re-applied as a single row.
      if (!mInSelectionChanged.InUse) {
        using (mInSelectionChanged.StartUsing()) {
          InternalSetSelectedID(SelectedID);
        }
      }
    }
    
    /// <summary>
    /// Fires SelectedIDChanged events.
    /// </summary>
    protected virtual void OnSelectedIDChanged() {
      System.EventHandler handler = SelectedIDChanged;
      if ((handler != null)) {
        handler(this, System.EventArgs.Empty);
      }
    }
    
    // Sets the selection of the grid without going through the public
    // SelectedID setter, so that the selection is also applied when the
    // requested ID equals the current one.  An ID of -1 means "no selection".
    private void InternalSetSelectedID(int id) {
      // Guards against re-entry when the grid raises SelectionChanged while the selection is being
      // changed here.
      if (!mInInternalSetSelectedID.InUse) {
        using (mInInternalSetSelectedID.StartUsing()) {
          // If the caller wants no graphic selected, clear the selection of the
          // grid
          if ((id == -1)) {
            mGrid.ClearSelection();
          }
          else {
            // If no row carries the requested ID, likewise clear
            // the selection.
            if ((GetRowWithID(id) == null)) {
              mGrid.ClearSelection();
              return;
            }
             
            bool shouldMarkRow = (id > -1);
            foreach (System.Windows.Forms.DataGridViewRow row in mGrid.SelectedRows) {
              bool shouldSelectRow = (GetIDOfRow(row) == id);
              if ((row.Selected != shouldSelectRow)) {
                row.Selected = shouldSelectRow;
              }
               
              if (shouldSelectRow) {
                shouldMarkRow = false;
              }
            }
             
            if (shouldMarkRow) {
              System.Windows.Forms.DataGridViewRow rowWithID = GetRowWithID(id);
              if ((rowWithID != null)) {
                rowWithID.Selected = true;
              }
            }
             
          }
           
          
          // Scrolls only for a visible grid, and only when the selected row is off screen.
          if (mGrid.Visible 
                      && ((mGrid.SelectedRows.Count > 0) 
                      && !mGrid.SelectedRows[0].Displayed)) {
            mGrid.FirstDisplayedScrollingRowIndex = mGrid.SelectedRows[0].Index;
          }
           
          // Raised on every pass that reaches this point, even when the grid selection ended up
          // unchanged.
          OnSelectedIDChanged();
        }
      }
    }
    
    private int GetIDOfRow(System.Windows.Forms.DataGridViewRow row) {
      if (!(row.Cells[0].Value is int)) {
        // -2 marks a row without an int ID, so it never matches a real ID or the -1 that means no
        // selection.
        return -2;
      }
       
      return ((int)(row.Cells[0].Value));
    }
    
    private System.Windows.Forms.DataGridViewRow GetRowWithID(int id) {
      // Negative IDs never match a row.
      if ((id > -1)) {
        foreach (System.Windows.Forms.DataGridViewRow row in mGrid.Rows) {
          if ((GetIDOfRow(row) == id)) {
            return row;
          }
        }
      }
      
      return null;
    }
    #region Variables
    private System.Windows.Forms.DataGridView mGrid;
    private Cognex.VisionPro.CogInUseFlag mInSelectionChanged = new Cognex.VisionPro.CogInUseFlag();
    private Cognex.VisionPro.CogInUseFlag mInInternalSetSelectedID = new Cognex.VisionPro.CogInUseFlag();
    #endregion
  }

 

  /// <summary>
  /// A generic base for the buttons present in CogToolPalette objects.
  /// </summary>
  /// <remarks>
  /// <para>To create new tools, subclass this class and implement the remaining abstract methods.
  /// Most tools will probably be subclasses of CogToolPaletteToolButton.</para>
  /// </remarks>
  public abstract class CogToolPaletteToolButtonBase : System.Windows.Forms.ToolStripMenuItem, ICogToolPaletteToolButton, System.ComponentModel.INotifyPropertyChanged {
    private bool mIsActive;

    /// <summary>
    /// Subclasses implement this method to do whatever they need to do in order to accept input.
    /// </summary>
    protected abstract void OnActivate();

    /// <summary>
    /// Subclasses implement this method to do whatever they need to do in order to stop accepting input.
    /// </summary>
    protected abstract void OnDeactivate();

    /// <summary>
    /// Returns the underlying tool this button represents.
    /// </summary>
    public abstract ICogToolPaletteTool Tool { get; }

    /// <summary>
    /// Initializes a new instance of the CogToolPaletteToolButtonBase class.
    /// </summary>
    protected CogToolPaletteToolButtonBase() {
      base.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
      base.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      base.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      Size = new System.Drawing.Size(152, 22);
    }

    /// <summary>
    /// Checks to make sure CheckOnClick is not true.
    /// </summary>
    protected override void OnClick(System.EventArgs e) {
      // Checked is kept equal to IsActive by Activate and Deactivate, so a click-toggled check
      // state would drift from it.
      if (CheckOnClick) {
        throw new System.NotSupportedException(CogToolStrip.LocalizeString("RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick"));
      }
      base.OnClick(e);
    }

    /// <summary>
    /// For internal use.  Called by the property setters to fire the PropertyChanged event.
    /// </summary>
    /// <param name="propertyName"></param>
    protected virtual void OnPropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null) {
        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    #region INotifyPropertyChanged Members

    /// <summary>
    /// Fires when the IsActive property changes.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    #endregion INotifyPropertyChanged Members

    /// <summary>
    /// Implemented explicitly to prevent type casting errors.
    /// </summary>
    System.Drawing.Image ICogToolPaletteToolButton.Image { get { return Image; } }

    /// <summary>
    /// Makes this button active, meaning the tool it represents takes input.
    /// </summary>
    /// <remarks>
    /// <para>Calling Activate on a button already active has no effect.</para>
    /// </remarks>
    public void Activate() {
      if (!mIsActive) {
        // OnActivate runs before the state changes. If it throws, the button stays inactive and
        // unchecked and no PropertyChanged is raised.
        OnActivate();
        mIsActive = true;
        Checked = true;
        OnPropertyChanged("IsActive");
      }
    }

    /// <summary>
    /// Returns true if this button is currently active (and the specific shape tool is accepting user input).
    /// </summary>
    public bool IsActive { get { return mIsActive; } }

    /// <summary>
    /// Makes this button inactive.  No more input will be accepted by this button.
    /// </summary>
    /// <remarks>
    /// <para>Calling Deactivate on a button already inactive has no effect.</para>
    /// </remarks>
    public void Deactivate() {
      if (mIsActive) {
        // OnDeactivate runs first for the same reason as in Activate: a throw leaves the button
        // active and checked.
        OnDeactivate();
        mIsActive = false;
        Checked = false;
        OnPropertyChanged("IsActive");
      }
    }

    #region ICogToolPaletteToolButton Members

    /// <summary>
    /// Implemented explicitly to prevent type casting errors.
    /// </summary>
    ICogToolPaletteTool ICogToolPaletteToolButton.Tool { get { return Tool; } }

    #endregion ICogToolPaletteToolButton Members
  }

  /// <summary>
  /// A base for simple tool palette toolbar buttons that put a fixed tool into the edit active interactions.
  /// </summary>
  public class CogToolPaletteToolButton : CogToolPaletteToolButtonBase {
    /// <summary>
    /// Initializes a new instance of the CogToolPaletteToolButton class with the given tool and master event.
    /// </summary>
    /// <remarks>
    /// <para>The button subscribes to the Changed event of args.</para>
    /// </remarks>
    /// <param name="tool"> The tool this button represents. </param>
    /// <param name="args"> The event the button synchronizes its Image and Text property to. </param>
    protected CogToolPaletteToolButton(ICogToolPaletteTool tool, Cognex.VisionPro.ICogChangedEvent args) {
      if ((tool == null)) {
        throw new System.ArgumentNullException("tool");
      }
      
      if ((args == null)) {
        throw new System.ArgumentNullException("args");
      }
      
      mTool = tool;
      mArgs = args;
      mArgs.Changed += mArgs_Changed;
    }

    /// <summary>
    /// Handles the Changed event of mArgs; subclasses override it to update the Image and Text properties.
    /// </summary>
    protected virtual void mArgs_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e) { }

    /// <summary>
    /// Disposes the tool button.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The tool is disabled before the button goes away, so it does not keep accepting input.
        if (IsActive) {
          Deactivate();
        }
        
        // Removing the handler keeps the longer-lived event source from holding this button alive.
        mArgs.Changed -= new Cognex.VisionPro.CogChangedEventHandler(mArgs_Changed);
      }
      
      base.Dispose(disposing);
    }

    /// <summary>
    /// Enables this tool.
    /// </summary>
    protected override void OnActivate() {
      mTool.Enabled = true;
    }

    /// <summary>
    /// Disables this tool.
    /// </summary>
    protected override void OnDeactivate() {
      mTool.Enabled = false;
    }

    #region Variables
    /// <summary>
    /// For internal use only.  The tool this button represents.
    /// </summary>
    protected readonly ICogToolPaletteTool mTool;

    /// <summary>
    /// For internal use only.  The event this button synchronizes its Image and Text properties to.
    /// </summary>
    protected readonly Cognex.VisionPro.ICogChangedEvent mArgs;
    #endregion

    /// <summary>
    /// Returns the underlying tool this button represents.
    /// </summary>
    public override ICogToolPaletteTool Tool { get { return mTool; } }
  }

}
