namespace Cognex.Telvaren.InSight.CellContent
{
	using System;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.InSight;

	using SolmetorCell = Cognex.InSight.Cell.SolmetorCell;
	using SolmetorCellWizard = Cognex.InSight.Cell.SolmetorCellWizard;

	/// <summary>
	/// TelvarenInSight Cell Content class for supporting SolmetorCellWizard wizard button cells. Provides
	/// support for listening for button clicks which need to cause our UI to appear (if it hasn't
	/// been disabled).
	/// </summary>
	internal class TelvarenInSightWizardContent : TelvarenInSightButtonContent
	{
		private int _lastWizardRequestTickCount;

		/// <summary>
		/// Create a new content class to provide support the In-Sight wizard cell.
		/// </summary>
		/// <param name="cell">The cell being supported by this content class.</param>
		internal TelvarenInSightWizardContent( TelvarenInSightCell cell )
			: base( cell )
		{
		}

		private SolmetorCellWizard Result
		{
			get { return (SolmetorCellWizard) this.SolmetorCellProperty.Value; }
		}

		/// <summary>
		/// Handle that cell being clicked.
		/// </summary>
		/// <param name="sender">The event's sender.</param>
		/// <param name="e">Event arguments.</param>
		public override void OnClick( object sender, EventArgs e )
		{
			try
			{
				try
				{
					// TickCount wraps around, so a negative gap also counts as enough time having
					// passed.
					int elapsed = Environment.TickCount - _lastWizardRequestTickCount;
					// A second request within 1000 ms of the previous one is dropped.
					if ( elapsed < 0 || elapsed > 1000 )
					{
						this.Cell.InSightSystem.WizardTitle = this.Result.Text;
						this.Cell.InSightSystem.WizardLocation = this.Result.Location;
						this.InSight.GetInternalIsp().SendWizardEvent( this.Result.Location );
					}
					else
					{
						TelvarenTrace.TraceWarning( "Two wizard requests received too closely together - second request ignored." );
					}

					// Let T2IS some time to complete the wizard
					System.Threading.Thread.Sleep( 100 );
				}
				catch ( Exception ex )
				{
					TelvarenTrace.TraceError( "Excepting while opening an In-Sight wizard\n" + ex.ToString() );
				}
			}
			finally
			{
				// Runs in finally, so the timestamp is refreshed after every click, including
				// ignored and failed ones.
				_lastWizardRequestTickCount = Environment.TickCount;
			}
		}
	}
}
