namespace Cognex.Telvaren.InSight.CellContent
{
	using System;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.InSight;

	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;
	using SolmetorCellSelect = Cognex.InSight.Cell.SolmetorCellSelect;

	/// <summary>
	/// TelvarenInSight Cell Content class for SolmetorCellSelect type cells. Select cells act
	/// just like buttons and casue our NotifyChange event to be fired.
	/// </summary>
	internal class TelvarenInSightSelectContent : TelvarenInSightButtonContent
	{
		/// <summary>
		/// Create a new content class for Select type cells.
		/// </summary>
		/// <param name="cell">The cell for which this class is providing support.</param>
		internal TelvarenInSightSelectContent( TelvarenInSightCell cell )
			: base( cell )
		{
		}

		private SolmetorCellSelect Result
		{
			get { return (SolmetorCellSelect) this.SolmetorCellProperty.Value; }
		}

		/// <summary>
		/// Handle clicking on this select cell.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Event arguments.</param>
		public override void OnClick( object sender, EventArgs e )
		{
			try
			{
				// A click on a cell that is not writable is ignored without any error.
				if ( this.IsWritable )
				{
					this.InSight.ClickSelect( this.Result.Location );
				}
			}
			catch ( Exception ex )
			{
				// Failures are logged and not rethrown, so a failed click never escapes from the
				// click handler.
				TelvarenTrace.TraceError( "Exception while clicking an In-Sight select button.\n" + ex.ToString() );
			}
		}
	}
}
