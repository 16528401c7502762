/*
 * Shows the channels of a CogDataAnalysis subject in a grid, one CogStatistics per row. The
 * columns hold the index, name and current value, then four limit check boxes, each followed by
 * its limit value, then the nominal value. Four nested cell types each subscribe to their
 * channel's Changed event and redraw when their own flag bit appears. The outer control builds the
 * columns, renumbers rows on add and remove, and binds name cells after a reload. It unhooks every
 * cell from its channel before the subject changes and on disposal.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

#endregion

namespace Cognex.VisionPro.Implementation.Internal
{
  #region CogDataAnalysisChannelsEdit class
  /// <summary>
  /// Hosts the CogEditGrid cegChannels and the label lblStaleValues. The columns are built in code,
  /// and the nested cell classes depend on their positions 0 through 11.
  /// </summary>
  internal class CogDataAnalysisChannelsEdit : CogEditControlBaseV2
  {
    #region CogGridViewDataAnalysisNameCell class
    /// <summary>
    /// Cell of the Name column. Its value is its row's CogStatistics, shown by Name, and an edit
    /// renames the channel through SetKey on the operator. Unlike the other cells, it finds its
    /// channel itself from the parent's Subject and its own RowIndex.
    /// </summary>
    private class CogGridViewDataAnalysisNameCell : DataGridViewTextBoxCell
    {
      #region Private members

      /// <summary>
      /// Parent control. Assign it only through SetParent, which also moves the subscriptions to
      /// the parent's SubjectChanged and SubjectInUseChangedEvent.
      /// </summary>
      private CogDataAnalysisChannelsEdit mDataAnalysisChannelsEdit;
      /// <summary>
      /// Operator taken from the parent's Subject; it is null until a parent with a subject is set.
      /// </summary>
      private CogDataAnalysis mDataAnalysisOperator;
      /// <summary>
      /// Channel at this cell's row. Its Changed event is hooked for as long as the cell holds it.
      /// </summary>
      private CogStatistics mDataAnalysisChannel;
      /// <summary>
      /// The grid's shared editing TextBox, held only between InitializeEditingControl and
      /// DetachEditingControl and null otherwise.
      /// </summary>
      private TextBox mCellEditor;
      /// <summary>
      /// Set while mCellEditor_BackColorChanged resets the color, so that the BackColorChanged
      /// event raised by the reset does not recurse.
      /// </summary>
      private Boolean mResettingBackColor;

      #endregion

      #region Construction and Initialization

      public CogGridViewDataAnalysisNameCell()
      {
      }

      /// <summary>
      /// Used for the column's template cell. Grid rows get their cells through Clone, which passes
      /// this parent on to each copy.
      /// </summary>
      internal CogGridViewDataAnalysisNameCell(CogDataAnalysisChannelsEdit parent)
        : this()
      {
        this.SetParent(parent);
      }

      #region IDisposable overrides

      /// <summary>
      /// SetParent(null) drops both parent subscriptions and, through
      /// SetDataAnalysisOperator(null), the channel subscription. The explicit unhook that follows
      /// also releases the channel.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          this.SetParent(null);
          this.UnhookChannelChangedEvent();
        }
        base.Dispose(disposing);
      }

      #endregion

      #endregion

      #region Overriden CogGridViewCell methods

      #region Overriden DataGridViewTextBoxCell methods

      /// <summary>
      /// The editor is made read-only while the parent's subject is in use. Key presses into an
      /// editable editor change its back color through the hooked handler.
      /// </summary>
      public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
      {
        mCellEditor = (TextBox)DataGridView.EditingControl;
        mCellEditor.ReadOnly = this.mDataAnalysisChannelsEdit.SubjectInUse;
        mCellEditor.BackColorChanged += new EventHandler(mCellEditor_BackColorChanged);
        mCellEditor.KeyPress += new KeyPressEventHandler(mCellEditor_KeyPress);
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      }

      /// <summary>
      /// Undoes InitializeEditingControl. The handlers come off because the grid reuses the TextBox
      /// for other cells, and the back color reset stops the not-written color from carrying over
      /// to them.
      /// </summary>
      public override void DetachEditingControl()
      {
        if (mCellEditor != null)
        {
          mCellEditor.BackColorChanged -= new EventHandler(mCellEditor_BackColorChanged);
          mCellEditor.KeyPress -= new KeyPressEventHandler(mCellEditor_KeyPress);

          mCellEditor.ResetBackColor();
        }
        mCellEditor = null;
        base.DetachEditingControl();
      }

      /// <summary>
      /// base.Clone builds the copy through the parameterless constructor, so the copy has no
      /// parent. Setting the parent here subscribes the copy to the parent's events and binds it to
      /// its row's channel.
      /// </summary>
      public override object Clone()
      {
        object clone = base.Clone();
        ((CogGridViewDataAnalysisNameCell)clone).SetParent(this.mDataAnalysisChannelsEdit);
        return clone;
      }

      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                  TypeConverter valueTypeConverter,
                                                  TypeConverter formattedValueTypeConverter,
                                                  DataGridViewDataErrorContexts context)
      {
        // Anything that is not a CogStatistics, including null when no channel is bound, shows as
        // empty text.
        if (!(value is CogStatistics))
        {
          return "";
        }
        return ((CogStatistics)value).Name;
      }

      /// <summary>
      /// Ignores rowIndex and returns the bound channel. The grid therefore reads the channel
      /// object itself, and GetFormattedValue turns it into its name.
      /// </summary>
      protected override object GetValue(int rowIndex)
      {
        return this.mDataAnalysisChannel;
      }

      /// <summary>
      /// Commits an edited name. For an empty name or a key that SetKey rejects, it shows a message
      /// box, redraws the cell and puts the channel's current name back into the editor. It returns
      /// true on every path except when rowIndex is -1 or no operator is bound. Example: renaming
      /// row 2 to a key already in use throws CogCollectionDuplicateKeyException, and row 2's old
      /// name comes back into the editor.
      /// </summary>
      protected override bool SetValue(int rowIndex, object value)
      {
        // Restore the original value of the cell, as interacting with the grid is always
        // a delayed operation.
        if (mCellEditor != null)
        {
          mCellEditor.ResetBackColor();
        }

        bool success = false;

        // A row index of -1 means a shared or template row, which has no channel to rename.
        if ((rowIndex != -1) && (mDataAnalysisOperator != null))
        {
          // A null value counts as an empty name and takes the message path below.
          string newKey = (value == null) ? "" : value.ToString();
          // Some special cases
          if (newKey.Equals(""))
          {
            MessageBox.Show(LocalizeString("RkDataAnalysisEdit1065"), LocalizeString("RkDataAnalysisEdit1103"));
          }
          else
          {
            try
            {
              // rowIndex is used directly as the channel's position in the operator, the same way
              // SetDataAnalysisOperator picks the channel for this cell.
              mDataAnalysisOperator.SetKey(rowIndex, newKey);
              success = true;
            }
            catch (Exception exc)
            {
              if (exc is CogCollectionDuplicateKeyException)
              {
                // If the user wants to set an existing key
                MessageBox.Show(LocalizeString("RkDataAnalysisEdit1059"), LocalizeString("RkDataAnalysisEdit1103"));
              }
              else
              {
                // Electric value not set.  Let the user know why.
                MessageBox.Show(exc.Message, LocalizeString("RkDataAnalysisEdit1103"));
              }
            }
          }

          // On failure, redraws the cell from the unchanged channel and overwrites the typed text.
          // It then marks the commit as handled, so the method still returns true.
          if (!success)
          {
            if (mDataAnalysisChannelsEdit != null)
            {
              mDataAnalysisChannelsEdit.cegChannels.DataGridView.UpdateCellValue(ColumnIndex, RowIndex);
            }

            if ((mCellEditor != null) && (mDataAnalysisChannel != null))
            {
              mCellEditor.Text = mDataAnalysisChannel.Name;
            }

            success = true;
          }
        }

        return success;
      }

      #endregion

      #endregion

      #region Event handlers

      /// <summary>
      /// Keeps an open editor's ReadOnly in step with the parent's SubjectInUse; it does nothing
      /// when no editor is open.
      /// </summary>
      private void mDataAnalysisChannelsEdit_SubjectInUseChangedEvent(object sender, EventArgs e)
      {
        if (mCellEditor != null)
        {
          mCellEditor.ReadOnly = ((CogDataAnalysisChannelsEdit)sender).SubjectInUse;
        }
      }

      // Need to be subject safe, because it results from a user action
      void Safe_mDataAnalysisChannelsEdit_SubjectChanged(object sender, EventArgs e)
      {
        // While the parent's subject is in use, the rebind is queued on the parent's loop-safe
        // delegate queue instead of running at once. Otherwise it runs immediately.
        if (mDataAnalysisChannelsEdit != null && mDataAnalysisChannelsEdit.SubjectInUse)
        {
          mDataAnalysisChannelsEdit.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
            new DelegateQueueItem(new EventHandler(mDataAnalysisChannelsEdit_SubjectChanged), new object[] {sender, e}));
        }
        else
        {
          this.mDataAnalysisChannelsEdit_SubjectChanged(sender, e);
        }
      }

      /// <summary>
      /// Rebinds to the parent's current Subject, or to no operator when there is no parent.
      /// </summary>
      void mDataAnalysisChannelsEdit_SubjectChanged(object sender, EventArgs e)
      {
        this.SetDataAnalysisOperator((this.mDataAnalysisChannelsEdit != null) ? this.mDataAnalysisChannelsEdit.Subject : null);
      }

      private void mDataAnalysisChannel_Changed(object sender, CogChangedEventArgs e)
      {
        // Redraws only when the event's flags contain bit 131072 and the cell sits in a grid. This
        // cell ignores every other change of the channel.
        if (((e.StateFlags & 131072L) != 0) && (this.DataGridView != null))
        {
          this.RefreshCell();
        }
      }

      /// <summary>
      /// Marks the editor with UserChangeNotWrittenBackColor on each key press while it is
      /// editable. SetValue and DetachEditingControl clear the color again.
      /// </summary>
      private void mCellEditor_KeyPress(object sender, KeyPressEventArgs e)
      {
        if (!((TextBox)sender).ReadOnly)
        {
          ((TextBox)sender).BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
        }
      }

      private void mCellEditor_BackColorChanged(object sender, EventArgs e)
      {
        // Back color will be changed when editing by keyboard input.
        //   If cell is readonly, restore the backcolor.
        if (((TextBox)sender).ReadOnly && !mResettingBackColor)
        {
          // The flag is set before ResetBackColor because that call raises BackColorChanged again.
          // The finally block clears the flag even if the reset throws.
          mResettingBackColor = true;
          try
          {
            ((TextBox)sender).ResetBackColor();
          }
          finally
          {
            mResettingBackColor = false;
          }
        }
      }
      
      #endregion

      #region Private methods
      /// <summary>
      /// Moves both parent subscriptions from the old parent to the new one, then rebinds to the
      /// new parent's Subject. Passing null leaves the cell with no operator and no channel.
      /// </summary>
      private void SetParent(CogDataAnalysisChannelsEdit parent)
      {
        if (mDataAnalysisChannelsEdit != null)
        {
          mDataAnalysisChannelsEdit.SubjectChanged -= new EventHandler(this.Safe_mDataAnalysisChannelsEdit_SubjectChanged);
          mDataAnalysisChannelsEdit.SubjectInUseChangedEvent -= new EventHandler(mDataAnalysisChannelsEdit_SubjectInUseChangedEvent);
        }

        mDataAnalysisChannelsEdit = parent;

        if (mDataAnalysisChannelsEdit != null)
        {
          mDataAnalysisChannelsEdit.SubjectChanged += new EventHandler(this.Safe_mDataAnalysisChannelsEdit_SubjectChanged);
          mDataAnalysisChannelsEdit.SubjectInUseChangedEvent += new EventHandler(mDataAnalysisChannelsEdit_SubjectInUseChangedEvent);
        }

        this.SetDataAnalysisOperator((this.mDataAnalysisChannelsEdit != null) ? this.mDataAnalysisChannelsEdit.Subject : null);
      }

      /// <summary>
      /// Picks the channel at this cell's row. The result is null when there is no operator or when
      /// the row lies past the operator's end.
      /// </summary>
      private void SetDataAnalysisOperator(CogDataAnalysis op)
      {
        mDataAnalysisOperator = op;
        // mDataAnalysisOperator is assigned first because GetClampedRowIndex checks the row
        // against that operator's Count.
        this.SetDataAnalysisChannel((mDataAnalysisOperator != null) && (GetClampedRowIndex() != -1) ? mDataAnalysisOperator[GetClampedRowIndex()] : null);
      }

      /// <summary>
      /// Returns RowIndex only when it names an existing channel. Example: with 3 channels, row 2
      /// gives 2 and row 3 gives -1. A RowIndex of -1 also comes back as -1.
      /// </summary>
      private int GetClampedRowIndex()
      {
        if ((mDataAnalysisOperator == null) || (this.RowIndex >= mDataAnalysisOperator.Count))
        {
          return -1;
        }
        return this.RowIndex;
      }

      /// <summary>
      /// Moves the Changed subscription from the old channel to the new one, redrawing the cell
      /// between the two steps.
      /// </summary>
      private void SetDataAnalysisChannel(CogStatistics stats)
      {
        if (mDataAnalysisChannel != null)
        {
          mDataAnalysisChannel.Changed -= new CogChangedEventHandler(mDataAnalysisChannel_Changed);
        }
        mDataAnalysisChannel = stats;
        this.RefreshCell();
        if (mDataAnalysisChannel != null)
        {
          mDataAnalysisChannel.Changed += new CogChangedEventHandler(mDataAnalysisChannel_Changed);
        }
      }

      /// <summary>
      /// Drops the channel and its subscription but keeps the operator and the parent. A later
      /// OnCellLoaded or subject change binds the cell again.
      /// </summary>
      public void UnhookChannelChangedEvent()
      {
        if (mDataAnalysisChannel != null)
        {
          mDataAnalysisChannel.Changed -= new CogChangedEventHandler(mDataAnalysisChannel_Changed);
          mDataAnalysisChannel = null;
        }
      }

      /// <summary>
      /// Redraws only when the cell is in a grid with a valid column and row. When called from a
      /// thread other than the grid's, it re-enters itself through Invoke, so UpdateCellValue
      /// always runs on the grid's thread.
      /// </summary>
      private void RefreshCell()
      {
        if ((this.DataGridView != null) && (ColumnIndex != -1) && (GetClampedRowIndex() != -1))
        {
          if (DataGridView.InvokeRequired)
          {
            DataGridView.Invoke(new MethodInvoker(this.RefreshCell));
            return;
          }

          DataGridView.UpdateCellValue(ColumnIndex, GetClampedRowIndex());
        }
      }
      
      #endregion

      #region Internal methods

      /// <summary>
      /// Called by the parent once rows are built or added and the cell has its final RowIndex, to
      /// bind it to the channel at that row.
      /// </summary>
      internal void OnCellLoaded()
      {
        this.SetDataAnalysisOperator((this.mDataAnalysisChannelsEdit != null) ? mDataAnalysisChannelsEdit.Subject : null);
      }

      #endregion
    }
    #endregion

    #region CogGridViewDataAnalysisValueCell class
    /// <summary>
    /// Current-value cell, bound to its channel through the column's Path. It appends a " *" marker
    /// while the channel reports CurrentValueIsInvalid and picks its tooltip to match.
    /// </summary>
    private class CogGridViewDataAnalysisValueCell : CogGridViewCogNumericUpDownCell
    {
      #region Private members

      /// <summary>
      /// Starts true, so values stay marked until a safe subject change or a flagged Changed event
      /// reads the channel.
      /// </summary>
      private Boolean mCurrentValueIsInvalid = true;

      #endregion

      #region Construction and Initialization

      public CogGridViewDataAnalysisValueCell()
      {
      }

      #endregion

      #region Overriden CogGridViewCogNumericUpDownCell methods

      /// <summary>
      /// Empty text stays empty, with no marker. Example: base text "12.5" shows as "12.5 *" while
      /// the flag is set and as "12.5" when it is clear. The tooltip is chosen again on every
      /// format.
      /// </summary>
      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, 
                                                  TypeConverter valueTypeConverter, 
                                                  TypeConverter formattedValueTypeConverter, 
                                                  DataGridViewDataErrorContexts context)
      {
        String formattedValue = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context).ToString();
        if (!String.IsNullOrEmpty(formattedValue) && (mCurrentValueIsInvalid))
        {
          this.ToolTipText = LocalizeString("RkDataAnalysisEdit1042");
          return String.Format("{0} *", formattedValue);
        }
        else
        {
          this.ToolTipText = LocalizeString("RkDataAnalysisEdit1041");
          return formattedValue;
        }
      }

      #endregion

      #region IDisposable Overrides

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          UnhookChannelChangedEvent();
        }

        base.Dispose(disposing);
      }

      #endregion   

      #region Public methods

      /// <summary>
      /// After base handling, unhooks Changed from the subject the cell still holds.
      /// </summary>
      protected override void OnSubjectChanging(bool guaranteedSafe)
      {
        base.OnSubjectChanging(guaranteedSafe);

        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }
      }

      /// <summary>
      /// Hooks the new subject. CurrentValueIsInvalid is read only when guaranteedSafe; otherwise
      /// the marker keeps its old state until a flagged Changed event. The flag is updated before
      /// base.OnSubjectChanged runs.
      /// </summary>
      protected override void OnSubjectChanged(bool guaranteedSafe)
      {
        if (Subject != null)
        {
          Subject.Changed += new CogChangedEventHandler(Subject_Changed);
        }

        if (guaranteedSafe)
        {
          CogStatistics elec = (CogStatistics)Subject;

          if (elec != null)
          {
            mCurrentValueIsInvalid = elec.CurrentValueIsInvalid;
          }
        }

        base.OnSubjectChanged(guaranteedSafe);
      }

      /// <summary>
      /// Called by the parent to release the channel. It removes the handler and clears Subject.
      /// </summary>
      public void UnhookChannelChangedEvent()
      {
        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }

        Subject = null;
      }

      #endregion

      #region Event handlers
      private void Subject_Changed(object sender, CogChangedEventArgs e)
      {
        // Only events whose flags contain bit 524288 reread CurrentValueIsInvalid and redraw the
        // cell.
        if ((e.StateFlags & 524288L) != 0)
        {
          CogStatistics elec = (CogStatistics)Subject;
          mCurrentValueIsInvalid = elec.CurrentValueIsInvalid;

          RefreshCell();
        }
      }
      
      #endregion

      #region Private methods
      /// <summary>
      /// Same thread-marshalled redraw as in the name cell, except that RowIndex is used without
      /// clamping.
      /// </summary>
      private void RefreshCell()
      {
        if ((DataGridView != null) && (ColumnIndex != -1) && (RowIndex != -1))
        {
          if (DataGridView.InvokeRequired)
          {
            DataGridView.Invoke(new MethodInvoker(this.RefreshCell));
            return;
          }

          DataGridView.UpdateCellValue(ColumnIndex, RowIndex);
        }
      }
      #endregion
    }
    #endregion

    #region CogGridViewDataAnalysisLimitEnabledCell class
    /// <summary>
    /// Check box for one of the four limit-enabled flags. ColumnIndex picks which flag it mirrors
    /// (3, 5, 7 or 9), so the cell depends on the column order set in InitializeCegChannels.
    /// </summary>
    private class CogGridViewDataAnalysisLimitEnabledCell : CogGridViewCheckBoxCell
    {
      #region Private members

      private bool mShowTooltips;
      /// <summary>
      /// Last value read for this column's enabled flag; it is used only to choose the tooltip.
      /// </summary>
      private bool mIsChecked;

      #endregion

      #region Construction and Initialization

      public CogGridViewDataAnalysisLimitEnabledCell()
      {
      }

      #endregion

      #region Public methods
      /// <summary>
      /// Setting it recomputes the tooltip at once. The parent sets it on every row whenever the
      /// parent's own ShowToolTips changes.
      /// </summary>
      public bool ShowToolTips
      {
        get { return mShowTooltips; }
        set
        {
          mShowTooltips = value;
          RefreshToolTips();
        }
      }

      /// <summary>
      /// The tooltip is empty when tips are off or no channel is bound. Otherwise the key depends
      /// on the column and the checked state; for example, column 5 checked gives key
      /// RkDataAnalysisEdit1051. Any other column keeps its current tooltip.
      /// </summary>
      private void RefreshToolTips()
      {
        if (!mShowTooltips || Subject == null)
        {
          ToolTipText = String.Empty;
          return;
        }

        if (ColumnIndex == 3) // RejectLowEnabled
          ToolTipText = LocalizeString(mIsChecked ? "RkDataAnalysisEdit1045" : "RkDataAnalysisEdit1046");
        else if (ColumnIndex == 5) // WarnLowEnabled
          ToolTipText = LocalizeString(mIsChecked ? "RkDataAnalysisEdit1051" : "RkDataAnalysisEdit1052");
        else if (ColumnIndex == 7) // WarnHighEnabled
          ToolTipText = LocalizeString(mIsChecked ? "RkDataAnalysisEdit1057" : "RkDataAnalysisEdit1058");
        else if (ColumnIndex == 9) // RejectHighEnabled
          ToolTipText = LocalizeString(mIsChecked ? "RkDataAnalysisEdit1063" : "RkDataAnalysisEdit1064");
      }
      #endregion

      #region IDisposable Overrides

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          UnhookChannelChangedEvent();
        }

        base.Dispose(disposing);
      }

      #endregion   

      #region Public methods
      protected override void OnSubjectChanging(bool guaranteedSafe)
      {
        base.OnSubjectChanging(guaranteedSafe);

        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }
      }

      /// <summary>
      /// Base handling runs before RefreshIsChecked, and the flag is read only when guaranteedSafe.
      /// </summary>
      protected override void OnSubjectChanged(bool guaranteedSafe)
      {
        if (Subject != null)
        {
          Subject.Changed += new CogChangedEventHandler(Subject_Changed);
        }

        base.OnSubjectChanged(guaranteedSafe);

        if (guaranteedSafe)
        {
          RefreshIsChecked();
        }
      }

      public void UnhookChannelChangedEvent()
      {
        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }

        Subject = null;
      }
      #endregion

      #region Private methods
      /// <summary>
      /// Reads the flag that matches ColumnIndex, or false with no channel, then refreshes the
      /// tooltip. A column outside 3, 5, 7 and 9 keeps its previous value.
      /// </summary>
      private void RefreshIsChecked()
      {
        CogStatistics limits = (CogStatistics)Subject;

        if (limits == null)
          mIsChecked = false;
        else if (ColumnIndex == 3) // RejectLowEnabled
          mIsChecked = limits.RejectLowLimitEnabled;
        else if (ColumnIndex == 5) // WarnLowEnabled
          mIsChecked = limits.WarnLowLimitEnabled;
        else if (ColumnIndex == 7) // WarnHighEnabled
          mIsChecked = limits.WarnHighLimitEnabled;
        else if (ColumnIndex == 9) // RejectHighEnabled
          mIsChecked = limits.RejectHighLimitEnabled;

        RefreshToolTips();
      }
      
      #endregion
      
      #region Event handlers
      private void Subject_Changed(object sender, CogChangedEventArgs e)
      {
        // Maps the column to the flag bit it listens for: 3 to 512, 5 to 128, 7 to 256, 9 to 1024.
        // In any other column the mask stays 0 and no event causes a refresh. Example: in column
        // 7, an event whose flags include 256 rereads WarnHighLimitEnabled.
        long columnSpecficFlags = 0;

        if (ColumnIndex == 3) // RejectLowEnabled
          columnSpecficFlags = 512L;
        else if (ColumnIndex == 5)  // WarnLowEnabled
          columnSpecficFlags = 128L;
        else if (ColumnIndex == 7) // WarnHighEnabled
          columnSpecficFlags = 256L;
        else if (ColumnIndex == 9) // RejectHighEnabled
          columnSpecficFlags = 1024L;

        if ((e.StateFlags & columnSpecficFlags) != 0)
        {
          RefreshIsChecked();
        }
      }
      #endregion

    }
    #endregion

    #region CogGridViewDataAnalysisLimitValueCell class
    /// <summary>
    /// Limit value cell for columns 4, 6, 8 and 10. It is read-only and shows empty text while the
    /// enabled flag paired with its column is off.
    /// </summary>
    private class CogGridViewDataAnalysisLimitValueCell : CogGridViewCogNumericUpDownCell
    {
      #region Private members

      private bool mShowTooltips;

      #endregion

      #region Construction and Initialization

      public CogGridViewDataAnalysisLimitValueCell()
      {
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Setting it recomputes the tooltip at once; the parent pushes the value to every row.
      /// </summary>
      public bool ShowToolTips
      {
        get { return mShowTooltips; }
        set
        {
          mShowTooltips = value;
          RefreshToolTips();
        }
      }

      /// <summary>
      /// Overridden so that every ReadOnly change, including those from RefreshReadOnly, also
      /// updates the tooltip, which differs for read-only and editable cells.
      /// </summary>
      public override bool ReadOnly
      {
        get { return base.ReadOnly; }
        set
        {
          base.ReadOnly = value;
          RefreshToolTips();
        }
      }

      /// <summary>
      /// Column 4 uses key RkDataAnalysisEdit1049 when read-only and RkDataAnalysisEdit1048 when
      /// editable. The editable keys are the same ones ShowToolTipsChanged gives the columns.
      /// </summary>
      private void RefreshToolTips()
      {
        if (!mShowTooltips || Subject == null)
        {
          ToolTipText = string.Empty;
          return;
        }

        if (this.ColumnIndex == 4)  // RejectLow
          ToolTipText = LocalizeString(this.ReadOnly ? "RkDataAnalysisEdit1049" : "RkDataAnalysisEdit1048");
        else if (this.ColumnIndex == 6) // WarnLow
          ToolTipText = LocalizeString(this.ReadOnly ? "RkDataAnalysisEdit1055" : "RkDataAnalysisEdit1054");
        else if (this.ColumnIndex == 8) // WarnHigh
          ToolTipText = LocalizeString(this.ReadOnly ? "RkDataAnalysisEdit1061" : "RkDataAnalysisEdit1060");
        else if (this.ColumnIndex == 10) // RejectHigh
          ToolTipText = LocalizeString(this.ReadOnly ? "RkDataAnalysisEdit1067" : "RkDataAnalysisEdit1066");
      }
      #endregion

      #region Overrides CogGridViewCogNumericUpDownCell Methods

      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, 
                                                  TypeConverter valueTypeConverter, 
                                                  TypeConverter formattedValueTypeConverter, 
                                                  DataGridViewDataErrorContexts context)
      {
        // Returns blank text while read-only, so a disabled limit shows no number.
        if (!ReadOnly)
          return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        else
          return string.Empty;
      }

      #endregion

      #region IDisposable Overrides

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          UnhookChannelChangedEvent();
        }

        base.Dispose(disposing);
      }
      #endregion

      #region Public methods

      protected override void OnSubjectChanging(bool guaranteedSafe)
      {
        base.OnSubjectChanging(guaranteedSafe);

        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }
      }

      /// <summary>
      /// After base handling, and only when guaranteedSafe, derives ReadOnly from the channel and
      /// redraws so the number appears or blanks.
      /// </summary>
      protected override void OnSubjectChanged(bool guaranteedSafe)
      {
        if (Subject != null)
        {
          Subject.Changed += new CogChangedEventHandler(Subject_Changed);
        }

        base.OnSubjectChanged(guaranteedSafe);

        if (guaranteedSafe)
        {
          RefreshReadOnly();
          RefreshCell();
        }
      }

      public void UnhookChannelChangedEvent()
      {
        if (Subject != null)
        {
          Subject.Changed -= new CogChangedEventHandler(Subject_Changed);
        }

        Subject = null;
      }
      
      #endregion

      #region Private methods
      /// <summary>
      /// ReadOnly is true with no channel or when the paired enabled flag is false. Column 4 pairs
      /// with RejectLowLimitEnabled, 6 with WarnLowLimitEnabled, 8 with WarnHighLimitEnabled and 10
      /// with RejectHighLimitEnabled; other columns are left unchanged.
      /// </summary>
      private void RefreshReadOnly()
      {
        CogStatistics limits = (CogStatistics)Subject;
        if (limits == null)
          ReadOnly = true;
        else if (this.ColumnIndex == 4)
          ReadOnly = limits.RejectLowLimitEnabled == false;
        else if (this.ColumnIndex == 6)
          ReadOnly = limits.WarnLowLimitEnabled == false;
        else if (this.ColumnIndex == 8)
          ReadOnly = limits.WarnHighLimitEnabled == false;
        else if (this.ColumnIndex == 10)
          ReadOnly = limits.RejectHighLimitEnabled == false;
      }
      #endregion

      #region Event handlers
      private void Subject_Changed(object sender, CogChangedEventArgs e)
      {
        // Listens for the same bit as the check box to its left (column 4 uses 512, like column
        // 3), so a change reported for the paired enabled flag updates ReadOnly and redraws.
        long columnSpecficFlags = 0;

        if (this.ColumnIndex == 4)  // RejectLowLimitEnabled
          columnSpecficFlags = 512L;
        else if (this.ColumnIndex == 6) // WarnLowEnabled
          columnSpecficFlags = 128L;
        else if (this.ColumnIndex == 8) // WarnHighEnabled
          columnSpecficFlags = 256L;
        else if (this.ColumnIndex == 10) // RejectHighEnabled
          columnSpecficFlags = 1024L;

        if ((e.StateFlags & columnSpecficFlags) != 0)
        {
          RefreshReadOnly();
          RefreshCell();
        }
      }

      /// <summary>
      /// Redraws this cell on the grid's thread, re-entering itself through Invoke when called from
      /// another thread.
      /// </summary>
      private void RefreshCell()
      {
        if ((DataGridView != null) && (ColumnIndex != -1) && (RowIndex != -1))
        {
          if (DataGridView.InvokeRequired)
          {
            DataGridView.Invoke(new MethodInvoker(this.RefreshCell));
            return;
          }

          DataGridView.UpdateCellValue(ColumnIndex, RowIndex);
        }
      }
      #endregion
    }
    #endregion
        
    /// <summary>
    /// Columns in grid order. After InitializeCegChannels they sit at positions 0 (colN) through 11
    /// (colNominal).
    /// </summary>
    private DataGridViewColumn colN = new DataGridViewTextBoxColumn();
    private DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
    private CogGridViewCogNumericUpDownColumn colValue = new CogGridViewCogNumericUpDownColumn();
    private CogGridViewCheckBoxColumn colRejectLowEnabled = new CogGridViewCheckBoxColumn();
    private CogGridViewCogNumericUpDownColumn colRejectLow = new CogGridViewCogNumericUpDownColumn();
    private CogGridViewCheckBoxColumn colWarnLowEnabled = new CogGridViewCheckBoxColumn();
    private CogGridViewCogNumericUpDownColumn colWarnLow = new CogGridViewCogNumericUpDownColumn();
    private CogGridViewCheckBoxColumn colWarnHighEnabled = new CogGridViewCheckBoxColumn();
    private CogGridViewCogNumericUpDownColumn colWarnHigh = new CogGridViewCogNumericUpDownColumn();
    private CogGridViewCheckBoxColumn colRejectHighEnabled = new CogGridViewCheckBoxColumn();
    private CogGridViewCogNumericUpDownColumn colRejectHigh = new CogGridViewCogNumericUpDownColumn();
    private CogGridViewCogNumericUpDownColumn colNominal = new CogGridViewCogNumericUpDownColumn();

    /// <summary>
    /// Raised after SubjectInUse changes. Each name cell subscribes through SetParent to update its
    /// open editor.
    /// </summary>
    internal event EventHandler SubjectInUseChangedEvent; 

    #region Construction and Initialization

    public CogDataAnalysisChannelsEdit() : this(false, false)
    {
    }

    /// <summary>
    /// Order matters. InitializeComponent creates cegChannels and lblStaleValues, which the next
    /// two calls use, and SubjectInUse is set last so that SubjectInUseChanged finds the columns
    /// already in place.
    /// </summary>
    public CogDataAnalysisChannelsEdit(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      this.InitializeComponent();
      this.InitializeCegChannels();
      this.LocalizeStrings();
      this.SubjectInUse = subjectInUse;
    }
        #endregion

    #region Public Properties

    /// <summary>
    /// Typed view of the base subject. The setter goes through SetSubject so the base class handles
    /// the change.
    /// </summary>
    public CogDataAnalysis Subject
    {
      get
      {
        return (CogDataAnalysis)GetSubject();
      }
      set
      {
        this.SetSubject(value);
      }
    }

    #endregion

    #region Overridden CogEditControlBaseV2 members

    protected override void InitializeFromSubject()
    {
      // After the grid reloads rows for the new subject, each name cell in column 1 is told to
      // bind. Name cells find their channel by row index rather than through the grid.
      base.InitializeFromSubject();

      this.cegChannels.SetSubjectAndInitialize(this.Subject);

      DataGridView dgvChannels = cegChannels.DataGridView;
      if (dgvChannels != null)
      {
        for (int index = 0; index < dgvChannels.Rows.Count; index++)
        {
          ((CogGridViewDataAnalysisNameCell)dgvChannels[1, index]).OnCellLoaded();
        }
      }

      // Remove any selection since we reloaded with a new subject
      // and the indices of any selected row may no longer be valid.
      dgvChannels.ClearSelection();
    }

    protected override void SubjectInUseChanged()
    {
      // Disables the grid's tool strip while the subject is in use. After base handling, it
      // notifies name cells through SubjectInUseChangedEvent.
      this.cegChannels.ForceDisableToolStrip = this.SubjectInUse;

      base.SubjectInUseChanged();

      if (SubjectInUseChangedEvent != null)
      {
        SubjectInUseChangedEvent(this, EventArgs.Empty);
      }
    }

    protected override void ShowToolTipsChanged()
    {
      // Column tooltips come from fixed keys, or are empty when tips are off. Each row's cells are
      // then brought in line through RefreshCellsTips.
      base.ShowToolTipsChanged();

      RefreshTip(colN, "RkDataAnalysisEdit1039");
      RefreshTip(colName, "RkDataAnalysisEdit1040");
      RefreshTip(colValue, "RkDataAnalysisEdit1041");
      RefreshTip(colRejectLowEnabled, "RkDataAnalysisEdit1044");
      RefreshTip(colRejectLow, "RkDataAnalysisEdit1048");
      RefreshTip(colWarnLowEnabled, "RkDataAnalysisEdit1050");
      RefreshTip(colWarnLow, "RkDataAnalysisEdit1054");
      RefreshTip(colWarnHighEnabled, "RkDataAnalysisEdit1056");
      RefreshTip(colWarnHigh, "RkDataAnalysisEdit1060");
      RefreshTip(colRejectHighEnabled, "RkDataAnalysisEdit1062");
      RefreshTip(colRejectHigh, "RkDataAnalysisEdit1066");
      RefreshTip(colNominal, "RkDataAnalysisEdit1068");
      
      foreach(DataGridViewRow row in cegChannels.DataGridView.Rows)
      {
        RefreshCellsTips(row);
      }
    }

    /// <summary>
    /// The N, Name and Nominal cells copy their column's tooltip, while the limit cells compute
    /// their own from ShowToolTips. The Value cell is not touched because it sets its tooltip while
    /// formatting.
    /// </summary>
    private void RefreshCellsTips(DataGridViewRow row)
    {
      row.Cells[colN.Index].ToolTipText = colN.ToolTipText;
      row.Cells[colName.Index].ToolTipText = colName.ToolTipText;

      ((CogGridViewDataAnalysisLimitEnabledCell)row.Cells[colRejectLowEnabled.Index]).ShowToolTips = ShowToolTips;
      ((CogGridViewDataAnalysisLimitValueCell)row.Cells[colRejectLow.Index]).ShowToolTips = ShowToolTips;

      ((CogGridViewDataAnalysisLimitEnabledCell)row.Cells[colWarnLowEnabled.Index]).ShowToolTips = ShowToolTips;
      ((CogGridViewDataAnalysisLimitValueCell)row.Cells[colWarnLow.Index]).ShowToolTips = ShowToolTips;

      ((CogGridViewDataAnalysisLimitEnabledCell)row.Cells[colWarnHighEnabled.Index]).ShowToolTips = ShowToolTips;
      ((CogGridViewDataAnalysisLimitValueCell)row.Cells[colWarnHigh.Index]).ShowToolTips = ShowToolTips;

      ((CogGridViewDataAnalysisLimitEnabledCell)row.Cells[colRejectHighEnabled.Index]).ShowToolTips = ShowToolTips;
      ((CogGridViewDataAnalysisLimitValueCell)row.Cells[colRejectHigh.Index]).ShowToolTips = ShowToolTips;

      row.Cells[colNominal.Index].ToolTipText = colNominal.ToolTipText;
    }

    #endregion

    #region Private Members

    #region Initialization methods
    /// <summary>
    /// Builds all twelve columns and adds them to the grid. The order of adding fixes the indices
    /// the cell classes test: 0 N, 1 Name, 2 Value, then the pairs 3-4, 5-6, 7-8 and 9-10 for
    /// reject low, warn low, warn high and reject high, and 11 Nominal. Reordering the columns
    /// breaks those checks.
    /// </summary>
    private void InitializeCegChannels()
    {
      cegChannels.ToolStripItemAddClicked += cegChannels_ToolStripItemAddClicked;

      #region N
      colN.HeaderText = LocalizeString("Rk3003");
      colN.ToolTipText = "";
      colN.ReadOnly = true;
      colN.Width = 20;
      colN.ValueType = typeof(Int32);
      colN.SortMode = DataGridViewColumnSortMode.NotSortable;
      colN.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colN.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

      colN.CellTemplate.Style.BackColor = SystemColors.Control;
      colN.CellTemplate.Style.SelectionBackColor = System.Drawing.SystemColors.Control;
      colN.CellTemplate.Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      colN.Frozen = true;
      #endregion

      #region Name
      // The template holds this control as parent, and every row's cell is a Clone that keeps it.
      colName.CellTemplate = new CogGridViewDataAnalysisNameCell(this);
      colName.HeaderText = LocalizeString("RkDataAnalysisEditName");
      colName.ToolTipText = "";
      colName.Width = 110;
      colName.SortMode = DataGridViewColumnSortMode.NotSortable;
      colName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      #endregion

      #region Value
      colValue.CellTemplate = new CogGridViewDataAnalysisValueCell();
      colValue.HeaderText = LocalizeString("RkDataAnalysisEditValue");
      colValue.Path = "CurrentValue";
      colValue.ToolTipText = "";
      colValue.Electric = true;
      colValue.Width = 90;
      colValue.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
      colValue.SortMode = DataGridViewColumnSortMode.NotSortable;
      colValue.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      #endregion

      #region Rejection and Warning Columns
      
      // The four arrays are parallel: entry ix of each belongs to the same limit.
      CogGridViewCheckBoxColumn[] enabledColumns = new CogGridViewCheckBoxColumn[] {colRejectLowEnabled, colWarnLowEnabled, colWarnHighEnabled, colRejectHighEnabled};
      CogGridViewCogNumericUpDownColumn[] valueColumns = new CogGridViewCogNumericUpDownColumn[] {colRejectLow, colWarnLow, colWarnHigh, colRejectHigh};
      string[] columnKeys = new string[] {"RejectLowLimit", "WarnLowLimit", "WarnHighLimit", "RejectHighLimit"};
      string[] columnValueHeaderText = new string[] {LocalizeString("RkDataAnalysisEditRejectLow"), 
                                                     LocalizeString("RkDataAnalysisEditWarnLow"), 
                                                     LocalizeString("RkDataAnalysisEditWarnHigh"), 
                                                     LocalizeString("RkDataAnalysisEditRejectHigh")};

      for (int ix = 0; ix < enabledColumns.Length; ++ix)
      {
        // Each column gets its own template cell, so ShowToolTips is set per column.
        CogGridViewDataAnalysisLimitEnabledCell enCell = new CogGridViewDataAnalysisLimitEnabledCell();
        enCell.ShowToolTips = ShowToolTips;
        enabledColumns[ix].CellTemplate = enCell;
        enabledColumns[ix].HeaderText = ">>";
        // Example: for ix 0, the check box column binds to "RejectLowLimitEnabled" and the value
        // column to "RejectLowLimit".
        enabledColumns[ix].Path = String.Format("{0}Enabled", columnKeys[ix]);
        enabledColumns[ix].ToolTipText = "";
        enabledColumns[ix].Electric = true;
        enabledColumns[ix].Width = 20;
        enabledColumns[ix].SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
        enabledColumns[ix].SortMode = DataGridViewColumnSortMode.NotSortable;
        enabledColumns[ix].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        enabledColumns[ix].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

        CogGridViewDataAnalysisLimitValueCell valueCell = new CogGridViewDataAnalysisLimitValueCell();
        valueCell.ShowToolTips = ShowToolTips;
        valueColumns[ix].CellTemplate = valueCell;
        valueColumns[ix].HeaderText = columnValueHeaderText[ix];
        valueColumns[ix].Path = columnKeys[ix];
        valueColumns[ix].ToolTipText = "";
        valueColumns[ix].Electric = true;
        valueColumns[ix].Width = 80;
        valueColumns[ix].SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
        valueColumns[ix].SortMode = DataGridViewColumnSortMode.NotSortable;
        valueColumns[ix].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        valueColumns[ix].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      }

      #endregion
      
      #region Nominal
      colNominal.HeaderText = LocalizeString("RkDataAnalysisEditNominal");
      colNominal.Path = "NominalValue";
      colNominal.ToolTipText = "";
      colNominal.Electric = true;
      colNominal.Width = 75;
      colNominal.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
      colNominal.SortMode = DataGridViewColumnSortMode.NotSortable;
      colNominal.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      colNominal.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      #endregion

      #region Add Columns to Grid
      DataGridView grid = cegChannels.DataGridView;

      grid.RowHeadersVisible = false;
      grid.MultiSelect = false;
      grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      grid.ShowCellToolTips = false;

      grid.Columns.Add(colN);
      grid.Columns.Add(colName);
      grid.Columns.Add(colValue);
      // Adds each enabled column directly before its value column, which yields indices 3 through
      // 10.
      for(int ix = 0; ix < enabledColumns.Length; ++ix)
      {
        grid.Columns.Add(enabledColumns[ix]);
        grid.Columns.Add(valueColumns[ix]);
      }
      grid.Columns.Add(colNominal);
      #endregion

      // Row events keep the N column numbered and give new rows their tooltips and name binding.
      grid.RowsAdded += new DataGridViewRowsAddedEventHandler(cegChannels_RowsAdded);
      grid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(cegChannels_RowsRemoved);

      // The grid takes this control's queuing and in-use settings before RegisterComponent.
      cegChannels.EnableDelegateQueuing = this.EnableDelegateQueuing;
      cegChannels.SubjectInUse = this.SubjectInUse;
      this.RegisterComponent(cegChannels, false, true);
    }

    private void cegChannels_ToolStripItemAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Adds a channel under an unused key, then selects the last grid row.
      Subject.AddNew(ConstructDefaultChannelKey(), -1);
      
      DataGridView grid = this.cegChannels.DataGridView;
      grid.Rows[grid.Rows.Count - 1].Selected = true;
    }

    /// <summary>
    /// Tries "Channel n" for n from the current Count upward and returns the first key not found.
    /// Example: with keys "Channel 0", "Channel 1" and "Channel 3", Count is 3, "Channel 3" is
    /// taken and "Channel 4" is returned. The second loop tries n below Count, and the last line is
    /// the result when every tried key is taken.
    /// </summary>
    private string ConstructDefaultChannelKey()
    {
      // Start by trying to create a key that isn't used
      for (uint i = (uint)Subject.Count;
           i < UInt32.MaxValue; ++i)
      {
        String key = String.Format("Channel {0}", i);
        if (Subject.IndexOfKey(key) == -1)
        {
          return key;
        }
      }
      // All the keys after the current Count are taken.  
      // Look forward for a key that isn't used
      for (uint i = 0; i < (uint)Subject.Count; ++i)
      {
        String key = String.Format("Channel {0}", i);
        if (Subject.IndexOfKey(key) == -1)
        {
          return key;
        }
      }

      return String.Format("Channel {0}", UInt32.MaxValue);
    }

    #endregion

    #region Event Handlers

    private void cegChannels_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
    {
      // Sets each new row's height and tooltips, then renumbers every row, because an insert
      // shifts the numbers of the rows below it.
      DataGridView dgv = cegChannels.DataGridView;

      for (int i = e.RowIndex; i < (e.RowIndex + e.RowCount); ++i)
      {
        dgv.Rows[i].Height = 18;
        RefreshCellsTips(dgv.Rows[i]);
      }

      PopulateNumColumn();

      // Need this extra call to work around a problem DataGridView.  
      // The row has been added, but isn't marked yet as unshared, so DataErrorDialog's
      // shared cell protection keeps the Name cell of the most recently added row
      // from having SetValue called on it yet.
      ((CogGridViewDataAnalysisNameCell)dgv[1, e.RowIndex]).OnCellLoaded();
    }

    private void cegChannels_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
    {
      // A removal shifts the later rows up, so all the numbers are rewritten.
      PopulateNumColumn();
    }

    /// <summary>
    /// Writes each row's index into column 0. For example, after row 1 of 3 is removed, the
    /// remaining rows read 0 and 1.
    /// </summary>
    private void PopulateNumColumn()
    {
      DataGridView dgv = cegChannels.DataGridView;

      foreach (DataGridViewRow row in dgv.Rows)
      {
        row.Cells[0].Value = row.Index;
      }
    }

    /// <summary>
    /// Unhooks every cell from its channel before the subject is replaced, so no cell keeps
    /// listening to channels of the old subject.
    /// </summary>
    protected override void OnSubjectChanging(EventArgs e)
    {
      base.OnSubjectChanging(e);

      if (Subject != null)
      {
        UnhookAllChannelChangedEvents();
      }
    }

    /// <summary>
    /// Calls the unhook method of whichever of the four cell types each cell is. Cells of other
    /// types, such as those in the N and Nominal columns, are skipped.
    /// </summary>
    private void UnhookAllChannelChangedEvents()
    {
      DataGridView dgv = cegChannels.DataGridView;

      foreach (DataGridViewRow row in dgv.Rows)
      {
        foreach (DataGridViewCell cell in row.Cells)
        {
          CogGridViewDataAnalysisNameCell cogDataAnalysisName = cell as CogGridViewDataAnalysisNameCell;
          CogGridViewDataAnalysisValueCell cogDataAnalysisValue = cell as CogGridViewDataAnalysisValueCell;
          CogGridViewDataAnalysisLimitEnabledCell cogDataAnalysisEnabled = cell as CogGridViewDataAnalysisLimitEnabledCell;
          CogGridViewDataAnalysisLimitValueCell cogDataAnalysisLimit = cell as CogGridViewDataAnalysisLimitValueCell;

          if (cogDataAnalysisName != null)
          {
            cogDataAnalysisName.UnhookChannelChangedEvent();
          }
          else if (cogDataAnalysisValue != null)
          {
            cogDataAnalysisValue.UnhookChannelChangedEvent();
          }
          else if (cogDataAnalysisEnabled != null)
          {
            cogDataAnalysisEnabled.UnhookChannelChangedEvent();
          }
          else if (cogDataAnalysisLimit != null)
          {
            cogDataAnalysisLimit.UnhookChannelChangedEvent();
          }
        }
      }
    }

    #endregion

    #region Helper methods

    private static String LocalizeString(string key)
    {
      // Looks up the resource string for key under CogControlsResourceKeys through CogLocalizer.
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // Replaces the label's designer text with its localized form.
      lblStaleValues.Text = LocalizeString("RkDataAnalysisEdit1107");
    }

    private void RefreshTip(DataGridViewColumn col, string key)
    {
      // Sets an empty tooltip when tips are off, so turning tips off clears the column tooltips.
      col.ToolTipText = ShowToolTips ? LocalizeString(key) : string.Empty;
    }

    #endregion

    #region Designer code

    private System.ComponentModel.IContainer components;

    #region IDisposable Overrides

    protected override void Dispose(bool disposing)
    {
      // Unhooks every cell from its channel before disposing the designer components and the base
      // control.
      if (disposing)
      {
        UnhookAllChannelChangedEvents();

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Designer layout: the label docks to the bottom and the grid fills the remaining space.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblStaleValues = new System.Windows.Forms.Label();
      this.cegChannels = new Cognex.VisionPro.Implementation.CogEditGrid();
      this.SuspendLayout();
      // 
      // lblStaleValues
      // 
      this.lblStaleValues.AutoSize = true;
      this.lblStaleValues.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.lblStaleValues.Location = new System.Drawing.Point(0, 237);
      this.lblStaleValues.Name = "lblStaleValues";
      this.lblStaleValues.Size = new System.Drawing.Size(316, 13);
      this.lblStaleValues.TabIndex = 0;
      this.lblStaleValues.Text = "~* Indicates values that have not been updated since the last run";
      // 
      // cegChannels
      // 
      this.cegChannels.AdditionMenu = null;
      this.cegChannels.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cegChannels.ForceDisableAdd = false;
      this.cegChannels.ForceDisableDown = false;
      this.cegChannels.ForceDisableRemove = false;
      this.cegChannels.ForceDisableToolStrip = false;
      this.cegChannels.ForceDisableUp = false;
      this.cegChannels.ItemWrapper = null;
      this.cegChannels.Location = new System.Drawing.Point(0, 0);
      this.cegChannels.Name = "cegChannels";
      this.cegChannels.Size = new System.Drawing.Size(632, 237);
      this.cegChannels.TabIndex = 1;
      this.cegChannels.ToolStripElectric = false;
      this.cegChannels.ToolStripVisible = true;
      // 
      // CogDataAnalysisChannelsEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cegChannels);
      this.Controls.Add(this.lblStaleValues);
      this.Name = "CogDataAnalysisChannelsEdit";
      this.Size = new System.Drawing.Size(632, 250);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.Label lblStaleValues;

    /// <summary>
    /// Grid with tool strip; its DataGridView holds all the columns built in InitializeCegChannels.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogEditGrid cegChannels;

    #endregion

    #endregion
  }
  #endregion
}
