/*
 * Hosts a drop-down of tool palette buttons and keeps the buttons and their tools wired to a
 * shared undo/redo history. Items added anywhere in the strip, including nested drop-downs, pass
 * through HandleItemAdded, which registers palette buttons and hooks their Tool's transaction and
 * command events. Activating a button deactivates the other registered ones. A button's IsActive
 * change updates the active tool, the drop-down image and the sub-control items shown on the
 * strip. Tool commands are executed and pushed onto the undo stack, or queued while a transaction
 * is open and pushed as one entry when it ends. Undo works by restoring the data through
 * RestoreData and replaying the commands that remain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation
{
  public class CogToolStrip : ToolStrip
  {
    /// <summary>
    /// Its DropDown.Items is exposed as ToolPaletteToolButtons, and its Image follows the image of
    /// the active button.
    /// </summary>
    ToolStripDropDownButton toolStripDropDownButton1;
    /// <summary>
    /// Buttons whose events this strip has hooked; HandleItemClicked activates only buttons in this
    /// list.
    /// </summary>
    List<ICogToolPaletteToolButton> mRegisteredToolPaletteToolButtons;

    public CogToolStrip()
    {
      toolStripDropDownButton1 = new ToolStripDropDownButton();
      mRegisteredToolPaletteToolButtons = new List<ICogToolPaletteToolButton>();
      toolStripDropDownButton1.ImageTransparentColor = global::System.Drawing.Color.Magenta;
      toolStripDropDownButton1.Name = "toolStripDropDownButton1";
      toolStripDropDownButton1.Size = new global::System.Drawing.Size(60, 22);
      toolStripDropDownButton1.Text = LocalizeString("RkImageMaskToolDropDownButtonCaption");
      toolStripDropDownButton1.TextImageRelation = global::System.Windows.Forms.TextImageRelation.TextBeforeImage;
      // ToolStrip routes this add through OnItemAdded, which hooks the button's DropDown events,
      // so buttons added later to ToolPaletteToolButtons are registered too.
      this.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
        toolStripDropDownButton1});
    }

    public string DropDownButtonToolTipText
    {
      get { return this.toolStripDropDownButton1.ToolTipText; }
      set { this.toolStripDropDownButton1.ToolTipText = value; }
    }

    public ToolStripItemCollection ToolPaletteToolButtons
    {
      get { return this.toolStripDropDownButton1.DropDown.Items; }
    }


    /// <summary>
    /// Other active buttons are deactivated before the target is activated, so the old button's
    /// IsActive handling can clear its sub-items and active tool before the new ones are applied.
    /// </summary>
    public void ActivateToolPaletteToolButton(ICogToolPaletteToolButton toolPaletteToolButton)
    {
      if (toolPaletteToolButton == null)
        throw new ArgumentNullException("toolPaletteToolButton");

      foreach (ICogToolPaletteToolButton item in this.mRegisteredToolPaletteToolButtons)
      {
        // This compares references, so a different button that compares equal is still
        // deactivated.
        if (!object.ReferenceEquals(item, toolPaletteToolButton))
        {
          if (item.IsActive)
            this.DeactivateToolPaletteToolButton(item);
        }
      }
      if (!toolPaletteToolButton.IsActive)
        toolPaletteToolButton.Activate();
    }
    void DeactivateToolPaletteToolButton(ICogToolPaletteToolButton toolPaletteToolButton)
    {
      if (toolPaletteToolButton == null)
        throw new ArgumentNullException("toolPaletteToolButton");

      if (toolPaletteToolButton.IsActive)
        toolPaletteToolButton.Deactivate();
    }

    /// <summary>
    /// Tool must be non-null, because its events are subscribed here.
    /// </summary>
    void RegisterToolPaletteToolButton(ICogToolPaletteToolButton toolPaletteToolButton)
    {
      toolPaletteToolButton.PropertyChanged += toolPaletteToolButton_PropertyChanged;
      toolPaletteToolButton.Tool.BeginTransaction += toolPaletteToolButton_BeginTransaction;
      toolPaletteToolButton.Tool.ExecuteCommand += toolPaletteToolButton_ExecuteCommand;
      toolPaletteToolButton.Tool.EndTransaction += toolPaletteToolButton_EndTransaction;
      this.mRegisteredToolPaletteToolButtons.Add(toolPaletteToolButton);
    }
    /// <summary>
    /// Deactivation happens before the handlers are removed, so the IsActive change still reaches
    /// this strip while it is hooked.
    /// </summary>
    void UnregisterToolPaletteToolButton(ICogToolPaletteToolButton toolPaletteToolButton)
    {
      if (toolPaletteToolButton.IsActive)
        toolPaletteToolButton.Deactivate();
      toolPaletteToolButton.PropertyChanged -= toolPaletteToolButton_PropertyChanged;
      toolPaletteToolButton.Tool.BeginTransaction -= toolPaletteToolButton_BeginTransaction;
      toolPaletteToolButton.Tool.ExecuteCommand -= toolPaletteToolButton_ExecuteCommand;
      toolPaletteToolButton.Tool.EndTransaction -= toolPaletteToolButton_EndTransaction;
      this.mRegisteredToolPaletteToolButtons.Remove(toolPaletteToolButton);
    }


    #region Undo and Redo Members
    /// <summary>
    /// The top of the stack is the most recent command; each entry's Execute is replayed during
    /// undo.
    /// </summary>
    Stack<CogToolPaletteCommandArgs> mUndoStack = new Stack<CogToolPaletteCommandArgs>();
    Stack<CogToolPaletteCommandArgs> mRedoStack = new Stack<CogToolPaletteCommandArgs>();
    /// <summary>
    /// Non-null only between OnBeginTransaction and OnEndTransaction; it holds commands in the
    /// order they ran.
    /// </summary>
    Queue<CogToolPaletteCommandArgs> mActiveTransaction;

    public bool CanCut
    {
      get
      {
        // Returns false when no tool is active or the active tool lacks cut support.
        ICogToolPaletteToolWithCutSupport target = this.mActiveTool as ICogToolPaletteToolWithCutSupport;
        return target != null && target.CanCut;
      }
    }

    public bool CanCopy
    {
      get
      {
        ICogToolPaletteToolWithCopySupport target = this.mActiveTool as ICogToolPaletteToolWithCopySupport;
        return target != null && target.CanCopy;
      }
    }

    public bool CanUndo
    {
      get { return this.mUndoStack.Count > 0; }
    }

    public bool CanRedo
    {
      get { return this.mRedoStack.Count > 0; }
    }

    public event EventHandler RestoreData;
    public event EventHandler CanCutChanged;
    public event EventHandler CanCopyChanged;
    public event EventHandler CanUndoChanged;
    public event EventHandler CanRedoChanged;

    public void PerformCut()
    {
      // Callers should check CanCut or follow CanCutChanged first, because calling this while
      // CanCut is false throws.
      if (!this.CanCut)
        throw new ApplicationException();

      ICogToolPaletteToolWithCutSupport target = (ICogToolPaletteToolWithCutSupport)this.mActiveTool;
      target.Cut();
    }

    public void PerformCopy()
    {
      if (!this.CanCopy)
        throw new ApplicationException();

      ICogToolPaletteToolWithCopySupport target = (ICogToolPaletteToolWithCopySupport)this.mActiveTool;
      target.Copy();
    }

    /// <summary>
    /// Undo does not invert a command. It resets the data through RestoreData, drops the top entry,
    /// then re-executes the rest from oldest to newest.
    /// </summary>
    public void PerformUndo()
    {
      if (this.mUndoStack.Count > 0)
      {
        // RestoreData handlers must reset the data to its starting state, because the remaining
        // commands are replayed on top of it.
        this.OnRestoreData();

        // Undo the most recent command
        CogToolPaletteCommandArgs element = this.mUndoStack.Pop();

        // Re-execute all other commands
        CogToolPaletteCommandArgs[] commands = this.mUndoStack.ToArray();
        // ToArray lists entries top-first, so walking backward runs the oldest first. For example,
        // with stack [C3, C2, C1] and C3 popped, the array is [C2, C1] and C1 runs before C2.
        for (int i = commands.Length - 1; i >= 0; i--)
          commands[i].Execute();

        this.mRedoStack.Push(element);

        if (this.mUndoStack.Count == 0)
          this.OnCanUndoChanged();
        if (this.mRedoStack.Count == 1)
          this.OnCanRedoChanged();
      }
    }

    public void PerformRedo()
    {
      // The popped command runs directly on the current data, which undo left in the state
      // produced by the remaining entries.
      if (mRedoStack.Count > 0)
      {
        // Redo the most recent undo
        CogToolPaletteCommandArgs element = this.mRedoStack.Pop();
        element.Execute();
        this.mUndoStack.Push(element);

        if (this.mUndoStack.Count == 1)
          this.OnCanUndoChanged();
        if (this.mRedoStack.Count == 0)
          this.OnCanRedoChanged();
      }
    }

    public void OnBeginTransaction()
    {
      if (this.mActiveTransaction != null)
        throw new NotSupportedException(LocalizeString("RkImageMaskTransactionsCannotOverlap"));

      this.mActiveTransaction = new Queue<CogToolPaletteCommandArgs>();
    }

    /// <summary>
    /// LogOnly commands are recorded without being run here, but undo's replay still calls their
    /// Execute.
    /// </summary>
    public void OnExecuteCommand(CogToolPaletteCommandArgs e)
    {
      if (!e.LogOnly)
        e.Execute();

      // While a transaction is open, commands only queue; the stacks and redo history stay
      // untouched until OnEndTransaction.
      if (this.mActiveTransaction != null)
      {
        this.mActiveTransaction.Enqueue(e);
      }
      else
      {
        // A new command makes the redo history obsolete, so the redo stack is cleared.
        this.mUndoStack.Push(e);

        bool clearedRedos = this.mRedoStack.Count > 0;
        if (clearedRedos)
          this.mRedoStack.Clear();

        if (this.mUndoStack.Count == 1)
          this.OnCanUndoChanged();
        if (clearedRedos)
          this.OnCanRedoChanged();
      }
    }

    /// <summary>
    /// Wraps the queued commands in one entry whose action is ProcessCommandQueue, so a single undo
    /// or redo covers the whole transaction; an empty transaction still adds an entry.
    /// </summary>
    public void OnEndTransaction()
    {
      if (this.mActiveTransaction == null)
        throw new ApplicationException(LocalizeString("RkImageMaskEndBeforeStartError"));

      CogToolPaletteCommandArgs transactionElement = new CogToolPaletteCommandArgs(this.ProcessCommandQueue, new object[] { this.mActiveTransaction });
      this.mUndoStack.Push(transactionElement);

      bool clearedRedos = this.mRedoStack.Count > 0;
      if (clearedRedos)
        this.mRedoStack.Clear();

      // Resetting this lets the next OnBeginTransaction succeed instead of throwing.
      this.mActiveTransaction = null;

      if (this.mUndoStack.Count == 1)
        this.OnCanUndoChanged();
      if (clearedRedos)
        this.OnCanRedoChanged();
    }

    /// <summary>
    /// Empties both histories and raises change events only for the stacks that held entries.
    /// </summary>
    public void OnRestoreDataChanged()
    {
      bool undoCleared = this.mUndoStack.Count > 0;
      bool redoCleared = this.mRedoStack.Count > 0;

      if (undoCleared)
        this.mUndoStack.Clear();
      if (redoCleared)
        this.mRedoStack.Clear();

      if (undoCleared)
        this.OnCanUndoChanged();
      if (redoCleared)
        this.OnCanRedoChanged();
    }

    /// <summary>
    /// args[0] is the queue captured in OnEndTransaction; it replays in FIFO order, which matches
    /// the original execution order.
    /// </summary>
    private void ProcessCommandQueue(object[] args)
    {
      foreach (CogToolPaletteCommandArgs element in (Queue<CogToolPaletteCommandArgs>)args[0])
        element.Execute();
    }

    protected virtual void OnRestoreData()
    {
      if (this.RestoreData != null)
        this.RestoreData(this, EventArgs.Empty);
    }

    protected virtual void OnCanCutChanged()
    {
      if (this.CanCutChanged != null)
        this.CanCutChanged(this, EventArgs.Empty);
    }

    protected virtual void OnCanCopyChanged()
    {
      if (this.CanCopyChanged != null)
        this.CanCopyChanged(this, EventArgs.Empty);
    }

    protected virtual void OnCanUndoChanged()
    {
      if (this.CanUndoChanged != null)
        this.CanUndoChanged(this, EventArgs.Empty);
    }

    protected virtual void OnCanRedoChanged()
    {
      if (this.CanRedoChanged != null)
        this.CanRedoChanged(this, EventArgs.Empty);
    }
    #endregion

    #region Tool and Tool Button related events
    /// <summary>
    /// Reached through PropertyChanged when a registered button reports "IsActive".
    /// </summary>
    private void OnToolPaletteToolButtonIsActiveChanged(ICogToolPaletteToolButton item)
    {
      if (item == null)
        throw new ArgumentNullException();

      if (item.IsActive)
      {
        this.OnActiveToolPaletteToolChanged(item.Tool);
        this.toolStripDropDownButton1.Image = item.Image;
        ICogToolPaletteToolButtonWithSubControls buttonItem = item as ICogToolPaletteToolButtonWithSubControls;
        if (buttonItem != null)
        {
          buttonItem.ItemsChanging += this.itemContainer_ItemsChanging;
          buttonItem.ItemsChanged += this.itemContainer_ItemsChanged;
          // These items go onto this strip's top-level Items, so OnItemAdded also processes them.
          this.Items.AddRange(buttonItem.Items);
        }
      }
      else
      {
        // The active tool is cleared only if it belongs to this button, so a stale deactivation
        // cannot wipe a tool that is already active.
        if (object.ReferenceEquals(item.Tool, this.mActiveTool))
        {
          this.OnActiveToolPaletteToolChanged(null);
          this.toolStripDropDownButton1.Image = null;
        }
        ICogToolPaletteToolButtonWithSubControls buttonItem = item as ICogToolPaletteToolButtonWithSubControls;
        if (buttonItem != null)
        {
          buttonItem.ItemsChanging -= this.itemContainer_ItemsChanging;
          buttonItem.ItemsChanged -= this.itemContainer_ItemsChanged;
          foreach (ToolStripItem swap in buttonItem.Items)
          {
            // Only sub-items still present on the strip are removed.
            if (this.Items.Contains(swap))
              this.Items.Remove(swap);
          }
        }
      }
    }
    /// <summary>
    /// CanCut and CanCopy are read before and after the swap, and events are raised only on a real
    /// flip. For example, a cut-capable tool replaced by null turns true into false and raises
    /// CanCutChanged.
    /// </summary>
    private void OnActiveToolPaletteToolChanged(ICogToolPaletteTool tool)
    {
      bool oldCanCut = this.CanCut, oldCanCopy = this.CanCopy;
      this.mActiveTool = tool;

      if (this.CanCut != oldCanCut)
        this.OnCanCutChanged();
      if (this.CanCopy != oldCanCopy)
        this.OnCanCopyChanged();
    }

    /// <summary>
    /// Paired with itemContainer_ItemsChanged: the button's current sub-items are taken off the
    /// strip before its list changes, and the new set is added afterwards.
    /// </summary>
    private void itemContainer_ItemsChanging(object sender, EventArgs e)
    {
      ICogToolPaletteToolButtonWithSubControls parent = (ICogToolPaletteToolButtonWithSubControls)sender;
      foreach (ToolStripItem item in parent.Items)
        this.Items.Remove(item);
    }

    private void itemContainer_ItemsChanged(object sender, EventArgs e)
    {
      ICogToolPaletteToolButtonWithSubControls parent = (ICogToolPaletteToolButtonWithSubControls)sender;
      this.Items.AddRange(parent.Items);
    }
    #endregion

    #region ToolStrip overrides
    /// <summary>
    /// Top-level additions come through this override, and nested drop-down additions come through
    /// DropDown_ItemAdded; both share HandleItemAdded.
    /// </summary>
    protected override void OnItemAdded(ToolStripItemEventArgs e)
    {
      this.HandleItemAdded(e.Item);
      base.OnItemAdded(e);
    }
    void DropDown_ItemAdded(object sender, ToolStripItemEventArgs e)
    {
      this.HandleItemAdded(e.Item);
    }
    /// <summary>
    /// A palette button that is not a ToolStripMenuItem throws. A button that is already Checked is
    /// activated as soon as it is registered. Existing drop-down children are handled recursively,
    /// and the hooked ItemAdded covers later ones.
    /// </summary>
    void HandleItemAdded(ToolStripItem item)
    {
      ICogToolPaletteToolButton toolPaletteToolButton = item as ICogToolPaletteToolButton;
      if (toolPaletteToolButton != null)
      {
        if (!(item is ToolStripMenuItem))
          throw new NotSupportedException(CogToolStrip.LocalizeString("RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem"));

        this.RegisterToolPaletteToolButton(toolPaletteToolButton);
        if (((ToolStripMenuItem)item).Checked)
          this.ActivateToolPaletteToolButton(toolPaletteToolButton);
      }

      ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
      if (dropDownItem != null)
      {
        dropDownItem.DropDown.ItemAdded += DropDown_ItemAdded;
        dropDownItem.DropDown.ItemRemoved += DropDown_ItemRemoved;
        dropDownItem.DropDown.ItemClicked += DropDown_ItemClicked;

        foreach (ToolStripItem subItem in dropDownItem.DropDown.Items)
          this.HandleItemAdded(subItem);
      }
    }

    protected override void OnItemRemoved(ToolStripItemEventArgs e)
    {
      this.HandleItemRemoved(e.Item);
      base.OnItemRemoved(e);
    }
    void DropDown_ItemRemoved(object sender, ToolStripItemEventArgs e)
    {
      this.HandleItemRemoved(e.Item);
    }
    /// <summary>
    /// Mirrors HandleItemAdded: it unregisters the item, which deactivates it first, then unhooks
    /// and recurses through drop-down children.
    /// </summary>
    void HandleItemRemoved(ToolStripItem item)
    {
      ICogToolPaletteToolButton toolPaletteToolButton = item as ICogToolPaletteToolButton;
      if (toolPaletteToolButton != null)
        this.UnregisterToolPaletteToolButton(toolPaletteToolButton);

      ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
      if (dropDownItem != null)
      {
        dropDownItem.DropDown.ItemAdded -= DropDown_ItemAdded;
        dropDownItem.DropDown.ItemRemoved -= DropDown_ItemRemoved;
        dropDownItem.DropDown.ItemClicked -= DropDown_ItemClicked;

        foreach (ToolStripItem subItem in dropDownItem.DropDown.Items)
          this.HandleItemRemoved(subItem);
      }
    }

    protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
    {
      this.HandleItemClicked(e.ClickedItem);
      base.OnItemClicked(e);
    }
    void DropDown_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      this.HandleItemClicked(e.ClickedItem);
    }
    /// <summary>
    /// A click only activates; clicking the active button again does not deactivate it.
    /// </summary>
    void HandleItemClicked(ToolStripItem item)
    {
      ICogToolPaletteToolButton toolPaletteToolButton = item as ICogToolPaletteToolButton;
      if (toolPaletteToolButton != null && this.mRegisteredToolPaletteToolButtons.Contains(toolPaletteToolButton))
        this.ActivateToolPaletteToolButton(toolPaletteToolButton);
    }
    #endregion

    #region ICogToolPaletteToolButton related events
    private void toolPaletteToolButton_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Other property changes are ignored; only IsActive affects the active tool and the
      // sub-items.
      if (e.PropertyName == "IsActive")
      {
        ICogToolPaletteToolButton toolPaletteTool = (ICogToolPaletteToolButton)sender;
        OnToolPaletteToolButtonIsActiveChanged(toolPaletteTool);
      }
    }

    private void toolPaletteToolButton_BeginTransaction(object sender, EventArgs e)
    {
      this.OnBeginTransaction();
    }

    private void toolPaletteToolButton_ExecuteCommand(object sender, CogToolPaletteCommandArgs e)
    {
      this.OnExecuteCommand(e);
    }

    private void toolPaletteToolButton_EndTransaction(object sender, EventArgs e)
    {
      this.OnEndTransaction();
    }
    #endregion

    /// <summary>
    /// The Tool of the active button, or null; CanCut and CanCopy are derived from it.
    /// </summary>
    ICogToolPaletteTool mActiveTool;

    /// <summary>
    /// Looks up the key among the CogControlsResourceKeys resources through CogLocalizer.
    /// </summary>
    protected internal static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);

    }
  }
}
