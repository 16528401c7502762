using System;
using Cognex.InSight.Internal;

using Cognex.InSight.Cell;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An executable action that can be undone or redone.  This action clears the entire
	/// spreadsheet (cells and cell properties)
	/// </summary>
	[System.Runtime.InteropServices.Guid("14396B93-80C0-4D55-8731-3553CB03AD80")]
	public class UndoClearAllAction : UndoEntireSheetAction, IUndoAction
	{
		/// <summary>
		/// Kept for the Edit menu text.
		/// </summary>
		SolmetorCellRange m_CellRange;
		readonly UndoClearOpcTagsHelper m_TagHelper;   // saved tag content
		readonly SolmetorCellTagCollection m_Tags; // saved cell properties


		/// <summary>
		/// Cost of this action in terms of undo buffer size
		/// </summary>
		public override int Cost
		{
			get
			{
				int cost = base.Cost; // estimated overhead cost + uncompressed spreadsheet copy
				cost += m_TagHelper.Cost;
				cost += CostOf(m_Tags);
				return cost;
			}
		}

		/// <summary>
		/// Initializes a new instance of a clear-all action
		/// </summary>
		/// <param name="isp"></param>
		/// <param name="cellRange"></param>
		public UndoClearAllAction(SolmetorIspClient isp, SolmetorCellRange cellRange) : base(isp)
		{
			m_CellRange = cellRange;
			m_TagHelper = new UndoClearOpcTagsHelper(isp, cellRange);

			// Cell properties are saved only when the results hold a tag collection; otherwise
			// m_Tags stays null.
			if (isp.Results.CellTags != null)
			{
				// preserve all cell properties / formatting
				m_Tags = isp.Results.CellTags.ExtractCellTags(cellRange, false);
				// Formats, comments and privilege data are stripped from the copies, so sending
				// them on Redo resets those properties to empty.
				foreach (SolmetorCellTag tag in m_Tags)
				{
					// remove all content   (the easiest way is to send back empty strings)
					SolmetorCellFormat.ToTag(tag, null);
					SolmetorComment.ToTag(tag, null);
					SolmetorEasyTag.ToTag(tag, null);
					SolmetorUserDefinedPrivilegeTag.ToTag(tag, null);
					UndoClearContentsAction.PurgeContentFromTag(tag);
				}
			}
		}

		/// <summary>
		/// Returns the logical name of this action. The return value
		/// is used to refer to this action by name in the Edit menu.
		/// </summary>
		public string Text
		{
			get { return Resources.Strings.UndoActionClearAll(m_CellRange.ToString()); }
		}


		/// <summary>
		/// Restores the state of the spreadsheet as it was before the action
		/// </summary>
		public override void Redo()
		{
			// redo opc tag clear changes first
			m_TagHelper.Redo();

			// send properties (most importantly, formats)
			m_Isp.TagHandler.SendTagsAndGetNewResults(null, m_Tags, null, null, false);

			// do the command - send "clear" command will clear all content at once
			m_Isp.UndoHandler.SendClear(m_CellRange);
		}

	}
}
