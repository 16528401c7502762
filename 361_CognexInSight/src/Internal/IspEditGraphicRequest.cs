/*
 * Holds a graphic together with the edit message kind chosen at construction. ApplyChanges sends
 * the edited graphic to the sensor through the ISP client using that kind. Afterwards, a graphic
 * located in the property sheet also re-runs the property-sheet expression.
 */
using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Wrapper for a 'continuous edit' graphic request so that user browser events can request either
	/// edit message.
	/// </summary>
	internal class IspEditGraphicRequest : ISolmetorEditGraphicRequest
	{
		private readonly SolmetorGraphic mGraphic;
		private readonly IspMsgType mRequestMessageType;
		private readonly SolmetorIspClient mIspClient;

		public IspEditGraphicRequest(SolmetorGraphic graphic, IspMsgType requestMessageType, SolmetorIspClient ispClient)
		{
			mRequestMessageType = requestMessageType;
			mGraphic = graphic;
			mIspClient = ispClient;
		}

		public SolmetorGraphic Graphic
		{
			get { return mGraphic; }
		}

		public void ApplyChanges(SolmetorGraphic modifiedGraphic)
		{
			if (modifiedGraphic == null)
				throw new ArgumentNullException("modifiedGraphic");

			var cell = mIspClient.Results.Cells[modifiedGraphic.CellLocation];
			// A hidden target cell rejects the change with a protection exception before anything
			// is sent, while a cell lookup that returns null is let through.
			if (cell != null && cell.Hidden)
			{
				throw new SolmetorCellProtectionException(Resources.InSight.ProtectedCell, modifiedGraphic.CellLocation);
			}

			// Only the two bead-path message kinds send anything. Any other kind skips the send
			// but still reaches the property-sheet step below.
			switch (mRequestMessageType)
			{
				case IspMsgType.BeadPathEdit:
					mIspClient.SendBeadPathGraphic(modifiedGraphic as SolmetorGraphicBeadPath);
					break;

				case IspMsgType.BeadPathEditInspectionAreas:
					mIspClient.SendBeadPathAreas(modifiedGraphic as SolmetorGraphicBeadPath);
					break;
			}

			if (modifiedGraphic.CellLocation == SolmetorCellLocation.PropertySheet)
			{
				var cellRow = mIspClient.Expressions[SolmetorCellLocation.PropertySheet];
				if (cellRow != null && !string.IsNullOrEmpty(cellRow.Expression))
					mIspClient.SendRunSingleRun(cellRow.Expression, false, true);
			}
		}
	}
}
