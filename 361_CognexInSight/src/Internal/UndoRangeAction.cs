/*
 * Base for undo actions that back up whole cell ranges. SaveState copies each range's cells into a
 * byte backup, and Undo pastes every backup back and then runs the sheet once. Subclasses supply
 * Redo, which Do calls. SaveState must run before Undo so that each range has its backup.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Internal
{
	public abstract class UndoRangeAction : UndoAction
	{
		protected readonly SolmetorInSight m_InSight;
		protected readonly StoredRange[] StoredRanges;

		protected UndoRangeAction(SolmetorInSight inSight, SolmetorCellRange range) : this(inSight, new SolmetorCellRange[] { range }) { }
		protected UndoRangeAction(SolmetorInSight inSight, IEnumerable<SolmetorCellRange> ranges)
		{
			m_InSight = inSight;
			// The ranges are copied into an array once, so the given sequence is enumerated only
			// here.
			StoredRanges = ranges.Select(r => new StoredRange(r)).ToArray();

		}

		public virtual void SaveState()
		{
			// Assigns through the array index because StoredRange is a struct, and a foreach
			// iteration variable cannot be assigned to.
			for (int i = 0; i < StoredRanges.Length; ++i)
			{
				StoredRanges[i].BackupData = InSight.CogSocket.Sheet.CopyCells(StoredRanges[i].Range);
			}
		}

		public virtual void Do()
		{
			Redo();
		}

		public abstract void Redo();

		public virtual void Undo()
		{
			for (int i = 0; i < StoredRanges.Length; ++i)
			{
				m_InSight.PasteCells(StoredRanges[i].Range, StoredRanges[i].BackupData, false, false);
			}
			m_InSight.CogSocket.Sheet.Run(true);
		}
		
		protected SolmetorInSight InSight
		{
			get { return m_InSight; }
		}

		protected struct StoredRange
		{
			public readonly SolmetorCellRange Range;
			public byte[] BackupData;
			public StoredRange(SolmetorCellRange range)
			{
				Range = range;
				BackupData = null;
			}
		}
	}
}
