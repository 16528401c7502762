using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    /// <exclude/>
	/// <summary>
	/// A static class to maintain the state of block item selection.
	/// </summary>
	internal static class BlockSelection
	{
		#region Constructor


		/// <summary>
		/// Initializes static members of the <see cref="BlockSelection" /> class.
		/// </summary>
		static BlockSelection()
		{
			_selectedMultiple = new List<BlockItem>();
			// The static constructor subscribes once for the lifetime of the process.
			Host.Register.ComponentRemoving += OnComponentRemoving;
		}


		#endregion

		#region Event


		/// <summary>
		/// Occurs when selection changes.
		/// </summary>
		public static event EventHandler SelectionChanged;


		#endregion

		#region Property


		/// <summary>
		/// Gets the selected items.
		/// </summary>
		/// <value>The selected items.</value>
        public static BlockItem[] Multiple
		{
			get
			{
				// A copy is returned, so callers cannot alter the selection through it.
				return _selectedMultiple.ToArray();
			}
		}


		/// <summary>
		/// Gets the selected item.
		/// </summary>
		/// <value>The selected item.</value>
		public static BlockItem Single
		{
			get
			{
				// The earliest-added item is treated as the single selection.
				if (_selectedMultiple.Count > 0)
					return _selectedMultiple[0];

				return null;
			}
		}


		/// <summary>
		/// Gets the sequence editor.
		/// </summary>
		/// <value>The editor.</value>
		public static SequenceEditor CurrentEditor
		{
			get
			{
				return _sequenceEditor;
			}
		}


		#endregion

		#region Methods


		/// <summary>
		/// Clears the selection.
		/// </summary>
		public static void ClearSelection()
		{
			// Snapshot first, because DeselectFigure removes from _selectedMultiple and
			// enumerating the live list while it changes would throw InvalidOperationException.
			BlockItem[] oldVal = _selectedMultiple.ToArray();
			foreach (BlockItem element in oldVal)
				DeselectFigure(element);

			// A null sender signals that no particular block is involved.
			if (SelectionChanged != null)
				SelectionChanged(null, new EventArgs());
		}


		/// <summary>
		/// Selects the block.
		/// </summary>
		/// <param name="block">The block.</param>
		public static void SelectBlock(BlockItem block)
		{
			// This adds to the existing selection without clearing it. Callers wanting a fresh
			// selection call ClearSelection first.
			SelectFigure(block);

			// Two SelectBlock calls less than 500 ms apart count as a double click and open the
			// Properties tool window. The timestamp is stored only after this check, so the first
			// click always measures against the previous one. Before any click, the field holds
			// DateTime.MinValue, so the gap is huge and nothing opens.
			var duration = DateTime.Now - _timeLastClicked;
			if (duration.TotalMilliseconds < 500)
				DocumentManager.ShowToolWindow(ResourceService.GetString(StringId.ToolWindowProperties));

			_timeLastClicked = DateTime.Now;
			// Requires SelectEditor to have been called, otherwise _sequenceEditor is null here.
			_sequenceEditor.TakeFocus();

			if (SelectionChanged != null)
				SelectionChanged(block, new EventArgs());
		}


		/// <summary>
		/// Selects the given block.
		/// </summary>
		/// <param name="block">The block item that will be selected.</param>
		public static void SelectBlock(IBlock block)
		{
			// Prefers the editor showing the block's parent and falls back to the current editor
			// when none is found.
			SequenceEditor editor = DocumentManager.GetEditor(block.Parent, string.Empty) as SequenceEditor;

			if (editor == null)
			{
				SelectBlock(_sequenceEditor.GetBlockManager().GetBlockItem(block));
				return;
			}

			SelectBlock(editor.GetBlockManager().GetBlockItem(block));
		}


		/// <summary>
		/// Selects the editor.
		/// </summary>
		/// <param name="sequenceEditor">The sequence editor.</param>
		public static void SelectEditor(SequenceEditor sequenceEditor)
		{
			_sequenceEditor = sequenceEditor;
		}


		/// <summary>
		/// Selects the multiple.
		/// </summary>
		/// <param name="blocks">The blocks.</param>
		public static void SelectMultiple(BlockItem[] blocks)
		{
			// An empty array returns before the event, since blocks[0] would throw and nothing
			// changed.
			if (blocks.Length == 0)
				return;

			foreach (BlockItem selectedBlock in blocks)
				SelectFigure(selectedBlock);

			// The event sender is the first block of the batch.
			if (SelectionChanged != null)
				SelectionChanged(blocks[0], new EventArgs());
		}


		/// <summary>
		/// Selects the multiple.
		/// </summary>
		/// <param name="blocks">The blocks.</param>
		public static void SelectMultiple(IEnumerable<IBlock> blocks)
		{
			// Always resolves through the current editor, whatever the block's parent. ToArray
			// forces the lazy lookup before selection starts.
			var blockItems = blocks.Select(b => _sequenceEditor.GetBlockManager().GetBlockItem(b));

			SelectMultiple(blockItems.ToArray());
		}


		/// <summary>
		///  Selects the multiple block items.
		/// </summary>
		/// <param name="projectComponents">The project components.</param>
		public static void SelectMultiple(IEnumerable<IProjectComponent> projectComponents)
		{
			// Components that are not IBlock are skipped.
			SelectMultiple(projectComponents.OfType<IBlock>().ToArray());
		}

		/// <summary>
		/// Removes the given block item from the selection.
		/// </summary>
		public static void RemoveSelection(BlockItem element)
		{
			DeselectFigure(element);

			if (SelectionChanged != null)
				SelectionChanged(null, new EventArgs());
		}


		/// <summary>
		/// Deselects the figure.
		/// </summary>
		/// <param name="oldFigure">The old figure.</param>
		private static void DeselectFigure(BlockItem oldFigure)
		{
			_selectedMultiple.Remove(oldFigure);
			oldFigure.IsSelected = false;
		}


		/// <summary>
		/// Selects the figure.
		/// </summary>
		/// <param name="figure">The figure.</param>
		private static void SelectFigure(BlockItem figure)
		{
			// Duplicates are ignored, so each item appears at most once. That lets the single
			// Remove in DeselectFigure fully deselect it.
			if (_selectedMultiple.Contains(figure))
				return;

			_selectedMultiple.Add(figure);
			figure.IsSelected = true;
		}


		/// <summary>
		/// Called when a project component is removed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ComponentEventArgs" /> instance containing the event data.</param>
		private static void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			// Find the block that was removed (if any).
			if (e.Handle.GetComponent() is IBlock block)
			{
				// Find the selected BlockItem attached to this block.
				BlockItem blockItem = _selectedMultiple.FirstOrDefault(b => b.Subject == block);

				// Clear the selection from this BlockItem.
				if (blockItem != null)
					RemoveSelection(blockItem);
			}

			// Clear the selection from all BlockItems that no longer have a block.
			BlockItem[] orphanedItems = _selectedMultiple.Where(b => b.Subject == null).ToArray();

			// Snapshot taken because RemoveSelection mutates the list. The event is raised once
			// per removed item.
			foreach (BlockItem orphanedItem in orphanedItems)
				RemoveSelection(orphanedItem);
		}


		#endregion

		#region Data members


		/// <summary>
		/// The selected block items
		/// </summary>
		private static List<BlockItem> _selectedMultiple;

		/// <summary>
		/// The time of the last click.
		/// </summary>
		private static DateTime _timeLastClicked;

		/// <summary>
		/// The Current SequenceEditor.
		/// </summary>
		private static SequenceEditor _sequenceEditor;


		#endregion
	}
}
