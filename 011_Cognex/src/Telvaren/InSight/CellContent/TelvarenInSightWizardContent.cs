/*
 * Opens an In-Sight wizard when its button cell is clicked, but ignores a click that comes within
 * about one second of the previous one. On an accepted click it stores the cell's text and
 * location as the system's wizard title and location, then sends a wizard event for that location
 * through the internal In-Sight interface. Exceptions are traced as errors, and the finally block
 * resets the time stamp after every click, accepted or refused.
 */
using Cognex.InSight;
using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.InSight.Cell;
using System.Runtime.CompilerServices;
using System.Threading;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal class TelvarenInSightWizardContent : TelvarenInSightButtonContent
	{
		private int _lastWizardRequestTickCount;
		private Cognex.InSight.Cell.SolmetorCellWizard Result
		{
			get
			{
				return (Cognex.InSight.Cell.SolmetorCellWizard)this.SolmetorCellProperty.Value;
			}
		}
		internal TelvarenInSightWizardContent(TelvarenInSightCell cell) : base(cell)
		{
		}
		public override void OnClick(object sender, EventArgs e)
		{
			try
			{
				int num = System.Environment.TickCount - this._lastWizardRequestTickCount;
				// A negative difference occurs when Environment.TickCount wraps around, and such a
				// click is accepted. A click 1500 ms after the stamp passes, while one 400 ms
				// after it is refused.
				if (num < 0 || num > 1000)
				{
					base.Cell.InSightSystem.WizardTitle = this.Result.Text;
					base.Cell.InSightSystem.WizardLocation = this.Result.Location;
					base.InSight.GetInternalIsp().SendWizardEvent(this.Result.Location);
				}
				else
				{
					TelvarenTrace.TraceWarning("Two wizard requests received too closely together - second request ignored.");
				}
				// Blocks the calling thread for 100 ms on each click that reaches this line,
				// accepted or refused.
				System.Threading.Thread.Sleep(100);
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Excepting while opening an In-Sight wizard\n" + ex.ToString());
			}
			finally
			{
				// The stamp resets even after a refused click, so clicks kept under one second
				// apart are all refused after the first.
				this._lastWizardRequestTickCount = System.Environment.TickCount;
			}
		}
	}
}
