/*
 * Supplies a WinForms control created up front with no parent for background work, and an abstract
 * undo step that snapshots the whole spreadsheet through the ISP client so Undo can restore it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// OrphanControl provides a base control object to use
	/// for background processing
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OrphanControl : Control
	{
		public static Control MainControl;

		protected override void OnParentChanged(EventArgs e)
		{
			if (Parent != null)
			{
				CreateParams.Parent = Parent.Handle;
				// Recreates the native handle only once a parent is set; a null parent just raises
				// the base event.
				RecreateHandle();
			}
			base.OnParentChanged(e);
		}

		public static OrphanControl CreateInstance()
		{
			OrphanControl thingo = new OrphanControl();
			// Creates the control before returning, so callers get it already created without ever
			// giving it a parent.
			thingo.CreateControl();
			return thingo;
		}
	}

	[System.Runtime.InteropServices.Guid("0A13D89F-ECA1-4C04-8603-EC8C13634F50")]
	public abstract class UndoEntireSheetAction : UndoAction
	{
		private readonly SolmetorCellRange m_Sheet;
		private byte[] m_BackupSheet;
		protected SolmetorIspClient m_Isp;

		public abstract void Redo();

		/// <summary>
		/// A fixed 128 plus the cost of the backup bytes that SaveState took.
		/// </summary>
		public virtual int Cost
		{
			get { return 128 + UndoAction.CostOf(m_BackupSheet); }
		}

		internal UndoEntireSheetAction(SolmetorIspClient isp)
		{
			m_Isp = isp;
			m_Sheet = new SolmetorCellRange(0, 0,
			                           m_Isp.ProcessorConstants.SpreadsheetTotalRows,
			                           m_Isp.ProcessorConstants.SpreadsheetColumns);
		}

		public virtual void SaveState()
		{
			m_BackupSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
		}

		public virtual void Do()
		{
			Redo();
		}

		/// <summary>
		/// SaveState must have run first; until then m_BackupSheet is null.
		/// </summary>
		public virtual void Undo()
		{
			m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
		}
	}
}
