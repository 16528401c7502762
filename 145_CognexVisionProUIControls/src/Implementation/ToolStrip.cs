/*
 * Extends the WinForms tool strip into a tool palette built around one drop-down button whose menu
 * holds tool buttons, plus a shared undo/redo history. Items added to the strip or to any nested
 * drop-down are walked recursively, and the tool buttons found there are registered. Their tools'
 * transaction and command events feed the undo stack. Activating one registered button deactivates
 * the others, and the active button's tool decides CanCut and CanCopy while its image and
 * sub-control items are shown on the strip. Undo rebuilds state by raising RestoreData and
 * replaying every remaining undo command from oldest to newest, while redo re-executes only the
 * single command it pops.
 */
#region Using Directives

using Cognex.VisionProUI.Controls.Properties;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Cognex.VisionProUI.Controls.Implementation
{
	public class ToolStrip : System.Windows.Forms.ToolStrip
	{
		private ToolStripDropDownButton _toolStripDropDownButton1;

		public ToolStrip()
		{
			// This drop-down's menu is what ToolPaletteToolButtons exposes; adding it to Items
			// runs OnItemAdded, which hooks its DropDown events so tool buttons added to that menu
			// later get registered.
			_toolStripDropDownButton1 = new ToolStripDropDownButton ();
			_toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
			_toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			_toolStripDropDownButton1.Size = new Size (60, 22);
			_toolStripDropDownButton1.Text = Resources.RkImageMaskToolDropDownButtonCaption;
			_toolStripDropDownButton1.TextImageRelation = TextImageRelation.TextBeforeImage;
			Items.AddRange (new ToolStripItem[] {
                                            _toolStripDropDownButton1
                                        });
		}

		public event EventHandler CanCopyChanged;
		public event EventHandler CanCutChanged;
		public event EventHandler CanRedoChanged;
		public event EventHandler CanUndoChanged;
		/// <summary>
		/// Raised at the start of an undo, before the remaining undo commands are replayed on top
		/// of whatever state the handlers leave.
		/// </summary>
		public event EventHandler RestoreData;

		protected internal static string LocalizeString (string key)
		{
			return Resources.ResourceManager.GetString (key);
		}

		public string DropDownButtonToolTipText
		{
			get
			{
				return _toolStripDropDownButton1.ToolTipText;
			}
			set
			{
				_toolStripDropDownButton1.ToolTipText = value;
			}
		}

		public ToolStripItemCollection ToolPaletteToolButtons
		{
			get
			{
				return _toolStripDropDownButton1.DropDown.Items;
			}
		}

		public bool CanCut
		{
			get
			{
				// False when there is no active tool or the active tool does not implement cut
				// support.
				return _mActiveTool is IToolPaletteToolWithCutSupport && ((IToolPaletteToolWithCutSupport) _mActiveTool).CanCut;
			}
		}

		public bool CanCopy
		{
			get
			{
				return _mActiveTool is IToolPaletteToolWithCopySupport && ((IToolPaletteToolWithCopySupport) _mActiveTool).CanCopy;
			}
		}

		public bool CanUndo
		{
			get
			{
				// CanUndoChanged and CanRedoChanged are raised only when a stack count moves
				// between zero and one, which is exactly when these properties change value.
				return _mUndoStack.Count > 0;
			}
		}

		public bool CanRedo
		{
			get
			{
				return _mRedoStack.Count > 0;
			}
		}

		public void PerformCut ()
		{
			// Callers should check CanCut first, because calling this with no capable active tool
			// throws.
			if (!CanCut)
			{
				throw new ApplicationException ();
			}
			((IToolPaletteToolWithCutSupport) _mActiveTool).Cut ();
		}

		public void PerformCopy ()
		{
			if (!CanCopy)
			{
				throw new ApplicationException ();
			}
			((IToolPaletteToolWithCopySupport) _mActiveTool).Copy ();
		}

		public void PerformUndo ()
		{

			// RestoreData is raised only when there is something to undo, so undo on an empty
			// stack does nothing at all.
			if (_mUndoStack.Count > 0)
			{
				OnRestoreData ();
			}
      

			// Checked again because a RestoreData handler may itself empty the stacks, for example
			// by calling OnRestoreDataChanged.
			if (_mUndoStack.Count > 0)
			{

				ToolPaletteCommandArgs command = _mUndoStack.Pop ();
				// Stack.ToArray lists the newest entry first, so the loop runs from the last index
				// down to replay oldest to newest. Example: with A, B, C pushed, C is popped, the
				// array is [B, A], and A then B are executed.
				ToolPaletteCommandArgs[] commandTable = _mUndoStack.ToArray ();

				for (int i = commandTable.Length - 1; i >= 0 ; i--)
				{
					commandTable[i].Execute ();
				}

				_mRedoStack.Push (command);

				if (_mUndoStack.Count == 0)
				{
					OnCanUndoChanged ();
				}

				if (_mRedoStack.Count == 1)
				{
					OnCanRedoChanged ();
				}

			}
		}

		public void PerformRedo ()
		{
			if (_mRedoStack.Count > 0)
			{
				// Redo moves forward from the current state, so only the popped command runs, with
				// no RestoreData and no replay.
				ToolPaletteCommandArgs command = _mRedoStack.Pop ();
				command.Execute ();

				_mUndoStack.Push (command);

				if (_mUndoStack.Count == 1)
				{
					OnCanUndoChanged ();
				}

				if (_mRedoStack.Count == 0)
				{
					OnCanRedoChanged ();
				}

			}
		}

		public void OnBeginTransaction ()
		{
			// Transactions cannot nest; _mActiveTransaction is non-null exactly while one is open.
			if (null != _mActiveTransaction)
			{
				throw new NotSupportedException (Resources.RkImageMaskTransactionsCannotOverlap);
			}
			_mActiveTransaction = new Queue<ToolPaletteCommandArgs> ();
		}

		public void OnExecuteCommand (ToolPaletteCommandArgs e)
		{
			// LogOnly commands are recorded but not run now; they still run when undo replays them
			// or redo re-executes them.
			if (!e.LogOnly)
			{
				e.Execute ();
			}

			// Inside a transaction commands are queued rather than pushed, and the redo stack is
			// left untouched until the transaction ends.
			if (null != _mActiveTransaction)
			{
				_mActiveTransaction.Enqueue (e);
			}
			else
			{
				_mUndoStack.Push (e);
        
				// Any newly recorded command discards the redo history, since those commands were
				// recorded against a state that no longer exists.
				bool redoInvalidated = _mRedoStack.Count > 0;
				if (redoInvalidated)
				{
					_mRedoStack.Clear ();
				}
        
				if (_mUndoStack.Count == 1)
				{
					OnCanUndoChanged ();
				}
        
				if (redoInvalidated)
				{
					OnCanRedoChanged ();
				}
			}
		}

		public void OnEndTransaction ()
		{
			if (null == _mActiveTransaction)
			{
				throw new ApplicationException (Resources.RkImageMaskEndBeforeStartError);
			}
			// The queued commands, already executed as they arrived, become one undo entry whose
			// execution replays them in arrival order through ProcessCommandQueue, so a single
			// undo or redo covers the whole transaction. An empty transaction still pushes an
			// entry and clears redo.
			ToolPaletteCommandArgs args = new ToolPaletteCommandArgs (new ExecuteDelegate (ProcessCommandQueue), new object[] { _mActiveTransaction });
			_mUndoStack.Push (args);
			bool redoInvalidated = _mRedoStack.Count > 0;
			if (redoInvalidated)
			{
				_mRedoStack.Clear ();
			}
			// Cleared before the events are raised, so a handler may open a new transaction
			// without hitting the overlap exception.
			_mActiveTransaction = null;
			if (_mUndoStack.Count == 1)
			{
				OnCanUndoChanged ();
			}
			if (redoInvalidated)
			{
				OnCanRedoChanged ();
			}
		}

		public void OnRestoreDataChanged ()
		{
			// Both counts are captured before clearing so that each event fires only for a stack
			// that was non-empty.
			bool undoInvalidated = _mUndoStack.Count > 0;
			bool redoInvalidated = _mRedoStack.Count > 0;
			if (undoInvalidated)
			{
				_mUndoStack.Clear ();
			}
			if (redoInvalidated)
			{
				_mRedoStack.Clear ();
			}
			if (undoInvalidated)
			{
				OnCanUndoChanged ();
			}
			if (redoInvalidated)
			{
				OnCanRedoChanged ();
			}
		}

		public void ActivateToolPaletteToolButton (IToolPaletteToolButton toolPaletteToolButton)
		{
			if (toolPaletteToolButton == null)
			{
				throw new ArgumentNullException ("toolPaletteToolButton");
			}
			// Keeps at most one registered button active by deactivating the others before
			// activating this one. A button that was never registered is still activated here but
			// is not tracked.
			foreach (IToolPaletteToolButton otherToolPaletteToolButton in _mRegisteredToolPaletteToolButtons)
			{
				if ((otherToolPaletteToolButton != toolPaletteToolButton) && otherToolPaletteToolButton.IsActive)
				{
					DeactivateToolPaletteToolButton (otherToolPaletteToolButton);
				}
			}
			if (!toolPaletteToolButton.IsActive)
			{
				toolPaletteToolButton.Activate ();
			}
		}

		protected virtual void OnRestoreData ()
		{
			EventHandler handler = RestoreData;
			if (null != handler)
			{
				handler (this, EventArgs.Empty);
			}
		}

		protected virtual void OnCanCutChanged ()
		{
			EventHandler handler = CanCutChanged;
			if (null != handler)
			{
				handler (this, EventArgs.Empty);
			}
		}

		protected virtual void OnCanCopyChanged ()
		{
			EventHandler handler = CanCopyChanged;
			if (null != handler)
			{
				handler (this, EventArgs.Empty);
			}
		}

		protected virtual void OnCanUndoChanged ()
		{
			EventHandler handler = CanUndoChanged;
			if (null != handler)
			{
				handler (this, EventArgs.Empty);
			}
		}

		protected virtual void OnCanRedoChanged ()
		{
			EventHandler handler = CanRedoChanged;
			if (null != handler)
			{
				handler (this, EventArgs.Empty);
			}
		}

		protected override void OnItemAdded (ToolStripItemEventArgs e)
		{
			// The item is handled before the base raises ItemAdded, so registration is complete by
			// the time outside subscribers hear of it.
			HandleItemAdded (e.Item);
			base.OnItemAdded (e);
		}

		protected override void OnItemRemoved (ToolStripItemEventArgs e)
		{
			HandleItemRemoved (e.Item);
			base.OnItemRemoved (e);
		}

		protected override void OnItemClicked (ToolStripItemClickedEventArgs e)
		{
			HandleItemClicked (e.ClickedItem);
			base.OnItemClicked (e);
		}

		private void itemContainer_ItemsChanging (object sender, EventArgs e)
		{
			// Before a sub-control container changes its item set, its current items are taken off
			// the strip; ItemsChanged then adds the new set.
			foreach (ToolStripItem item in ((IToolPaletteToolButtonWithSubControls) sender).Items)
			{
				Items.Remove(item);
			}
		}

		private void itemContainer_ItemsChanged (object sender, EventArgs e)
		{
			IToolPaletteToolButtonWithSubControls itemContainer = (IToolPaletteToolButtonWithSubControls) sender;
			Items.AddRange (itemContainer.Items);
		}

		private void DropDown_ItemAdded (object sender, ToolStripItemEventArgs e)
		{
			HandleItemAdded (e.Item);
		}

		private void DropDown_ItemRemoved (object sender, ToolStripItemEventArgs e)
		{
			HandleItemRemoved (e.Item);
		}

		private void DropDown_ItemClicked (object sender, ToolStripItemClickedEventArgs e)
		{
			HandleItemClicked (e.ClickedItem);
		}

		private void toolPaletteToolButton_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			// Only IsActive drives palette state; other property changes are ignored.
			if (e.PropertyName == "IsActive")
			{
				IToolPaletteToolButton toolPaletteToolButton = (IToolPaletteToolButton) sender;
				OnToolPaletteToolButtonIsActiveChanged (toolPaletteToolButton);
			}
		}

		private void toolPaletteToolButton_BeginTransaction (object sender, EventArgs e)
		{
			OnBeginTransaction ();
		}

		private void toolPaletteToolButton_ExecuteCommand (object sender, ToolPaletteCommandArgs e)
		{
			OnExecuteCommand (e);
		}

		private void toolPaletteToolButton_EndTransaction (object sender, EventArgs e)
		{
			OnEndTransaction ();
		}

		private void ProcessCommandQueue (object[] args)
		{
			// args[0] is the queue captured by OnEndTransaction for this entry.
			foreach (ToolPaletteCommandArgs command in (Queue<ToolPaletteCommandArgs>) args[0])
			{
				command.Execute ();
			}
		}

		private void OnToolPaletteToolButtonIsActiveChanged (IToolPaletteToolButton item)
		{
			if (item == null)
			{
				throw new ArgumentNullException ();
			}
			if (item.IsActive)
			{
				OnActiveToolPaletteToolChanged ((item.Tool));
				// Update button image
				_toolStripDropDownButton1.Image = item.Image;

				// Sub-control items of the active button are shown directly on this strip, and the
				// container's change events keep them in step while it stays active.
				if (item is IToolPaletteToolButtonWithSubControls)
				{
					IToolPaletteToolButtonWithSubControls itemContainer = (IToolPaletteToolButtonWithSubControls) item;
					itemContainer.ItemsChanging += new EventHandler (itemContainer_ItemsChanging);
					itemContainer.ItemsChanged += new EventHandler (itemContainer_ItemsChanged);
					Items.AddRange (itemContainer.Items);
				}
			}
			else
			{
				// The active tool is cleared only if it still belongs to this button, so a late
				// deactivation of an older button does not wipe a newer tool.
				if (item.Tool == _mActiveTool)
				{
					OnActiveToolPaletteToolChanged (null);
					// Clear button image
					_toolStripDropDownButton1.Image = null;
				}

				if (item is IToolPaletteToolButtonWithSubControls)
				{
					IToolPaletteToolButtonWithSubControls itemContainer = (IToolPaletteToolButtonWithSubControls) item;
					itemContainer.ItemsChanging -= new EventHandler (itemContainer_ItemsChanging);
					itemContainer.ItemsChanged -= new EventHandler (itemContainer_ItemsChanged);
					foreach (ToolStripItem itemContainerItem in itemContainer.Items)
					{
						if (Items.Contains (itemContainerItem))
						{
							Items.Remove (itemContainerItem);
						}
					}
				}
			}
		}

		private void OnActiveToolPaletteToolChanged (IToolPaletteTool tool)
		{
			// Captured before switching so that CanCutChanged and CanCopyChanged fire only when
			// the value flips. For example, moving between two tools that both allow cut raises
			// nothing.
			bool oldCanCut = CanCut;
			bool oldCanCopy = CanCopy;
			_mActiveTool = tool;
			if (CanCut != oldCanCut)
			{
				OnCanCutChanged ();
			}
			if (CanCopy != oldCanCopy)
			{
				OnCanCopyChanged ();
			}
		}

		private void HandleItemAdded (ToolStripItem item)
		{
			IToolPaletteToolButton toolPaletteToolButton = item as IToolPaletteToolButton;
			if (toolPaletteToolButton != null)
			{
				// Tool buttons must be menu items. A checked one is activated as soon as it is
				// added.
				if (!(item is ToolStripMenuItem))
				{
					throw new NotSupportedException (Resources.RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem);
				}
				RegisterToolPaletteToolButton (toolPaletteToolButton);
				if (((ToolStripMenuItem) item).Checked)
				{
					ActivateToolPaletteToolButton (toolPaletteToolButton);
				}
			}
			ToolStripDropDownItem toolStripDropDownItem = item as ToolStripDropDownItem;
			if (toolStripDropDownItem != null)
			{
				toolStripDropDownItem.DropDown.ItemAdded += new ToolStripItemEventHandler (DropDown_ItemAdded);
				toolStripDropDownItem.DropDown.ItemRemoved += new ToolStripItemEventHandler (DropDown_ItemRemoved);
				toolStripDropDownItem.DropDown.ItemClicked += new ToolStripItemClickedEventHandler (DropDown_ItemClicked);
				// Recurses into the drop-down's existing items, so nested menus at any depth are
				// registered and hooked.
				foreach (ToolStripItem dropDownItem in toolStripDropDownItem.DropDown.Items)
				{
					HandleItemAdded (dropDownItem);
				}
			}
		}

		private void HandleItemRemoved (ToolStripItem item)
		{
			IToolPaletteToolButton toolPaletteToolButton = item as IToolPaletteToolButton;
			if (toolPaletteToolButton != null)
			{
				UnregisterToolPaletteToolButton (toolPaletteToolButton);
			}
			ToolStripDropDownItem toolStripDropDownItem = item as ToolStripDropDownItem;
			if (toolStripDropDownItem != null)
			{
				toolStripDropDownItem.DropDown.ItemAdded -= new ToolStripItemEventHandler (DropDown_ItemAdded);
				toolStripDropDownItem.DropDown.ItemRemoved -= new ToolStripItemEventHandler (DropDown_ItemRemoved);
				toolStripDropDownItem.DropDown.ItemClicked -= new ToolStripItemClickedEventHandler (DropDown_ItemClicked);
				foreach (ToolStripItem dropDownItem in toolStripDropDownItem.DropDown.Items)
				{
					HandleItemRemoved (dropDownItem);
				}
			}
		}

		private void HandleItemClicked (ToolStripItem item)
		{
			IToolPaletteToolButton toolPaletteToolButton = item as IToolPaletteToolButton;
			// Clicks on tool buttons that were not registered through HandleItemAdded are ignored.
			if (toolPaletteToolButton != null && _mRegisteredToolPaletteToolButtons.Contains (toolPaletteToolButton))
			{
				ActivateToolPaletteToolButton (toolPaletteToolButton);
			}
		}

		private void DeactivateToolPaletteToolButton (IToolPaletteToolButton toolPaletteToolButton)
		{
			if (toolPaletteToolButton == null)
			{
				throw new ArgumentNullException ("toolPaletteToolButton");
			}
			if (toolPaletteToolButton.IsActive)
			{
				toolPaletteToolButton.Deactivate ();
			}
		}

		private void RegisterToolPaletteToolButton (IToolPaletteToolButton toolPaletteToolButton)
		{
			toolPaletteToolButton.PropertyChanged += new PropertyChangedEventHandler (toolPaletteToolButton_PropertyChanged);
			toolPaletteToolButton.Tool.BeginTransaction += new EventHandler (toolPaletteToolButton_BeginTransaction);
			toolPaletteToolButton.Tool.ExecuteCommand += new ToolPaletteCommandHandler (toolPaletteToolButton_ExecuteCommand);
			toolPaletteToolButton.Tool.EndTransaction += new EventHandler (toolPaletteToolButton_EndTransaction);
			_mRegisteredToolPaletteToolButtons.Add (toolPaletteToolButton);
		}

		private void UnregisterToolPaletteToolButton (IToolPaletteToolButton toolPaletteToolButton)
		{
			// Deactivation happens before the PropertyChanged handler is removed, so an IsActive
			// notification raised by it still reaches this strip and drops the active tool and its
			// sub-control items.
			if (toolPaletteToolButton.IsActive)
			{
				toolPaletteToolButton.Deactivate ();
			}
			toolPaletteToolButton.PropertyChanged -= new PropertyChangedEventHandler (toolPaletteToolButton_PropertyChanged);
			toolPaletteToolButton.Tool.BeginTransaction -= new EventHandler (toolPaletteToolButton_BeginTransaction);
			toolPaletteToolButton.Tool.ExecuteCommand -= new ToolPaletteCommandHandler (toolPaletteToolButton_ExecuteCommand);
			toolPaletteToolButton.Tool.EndTransaction -= new EventHandler (toolPaletteToolButton_EndTransaction);
			_mRegisteredToolPaletteToolButtons.Remove (toolPaletteToolButton);
		}

		// Data
		private List<IToolPaletteToolButton> _mRegisteredToolPaletteToolButtons = new List<IToolPaletteToolButton> ();
		/// <summary>
		/// Null when no transaction is open; otherwise collects commands until OnEndTransaction.
		/// </summary>
		private Queue<ToolPaletteCommandArgs> _mActiveTransaction;
		private IToolPaletteTool _mActiveTool;
		/// <summary>
		/// Holds commands that have already executed; undo pops the top one and replays the rest
		/// after RestoreData.
		/// </summary>
		private Stack<ToolPaletteCommandArgs> _mUndoStack = new Stack<ToolPaletteCommandArgs> ();
		private Stack<ToolPaletteCommandArgs> _mRedoStack = new Stack<ToolPaletteCommandArgs> ();
	}
}
