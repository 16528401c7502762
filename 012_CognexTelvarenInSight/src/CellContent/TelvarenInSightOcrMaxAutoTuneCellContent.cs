namespace Cognex.Telvaren.InSight.CellContent
{
	using System;

	using Cognex.Telvaren.InSight;

	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;

	/// <summary>
	/// TelvarenInSight Cell Content for SolmetorCellOcrMaxAutoTune type cells. Listens to click events on the
	/// corresponding In-Sight link so that it can fire appropriate events and causes the auto tune
	/// UI to appear if it hasn't been disabled.
	/// </summary>
	internal class TelvarenInSightOcrMaxAutoTuneCellContent : TelvarenInSightButtonContent
	{
		/// <summary>
		/// Create a new content class to provide support for the In-Sight OCR Max AutoTune cell.
		/// </summary>
		/// <param name="cell">The cell being supported by this content class.</param>
		internal TelvarenInSightOcrMaxAutoTuneCellContent( TelvarenInSightCell cell )
			: base( cell )
		{
		}

		/// <summary>
		/// Handle that cell being clicked.
		/// </summary>
		/// <param name="sender">The event's sender.</param>
		/// <param name="e">Event arguments.</param>
		public override void OnClick( object sender, EventArgs e )
		{
			// A click on a cell in error is ignored and sends nothing to the system.
			if ( this.Cell.SolmetorCell.Error )
			{
				return;
			}

			// The click is passed to the system as an event carrying the cell location.
			this.InSight.GetInternalIsp().SendOcrMaxAutoTuneClickEvent( this.SolmetorCellProperty.Value.Location );
		}
	}
}
