/*
 * Turns a click on a dialog button cell into a dialog event sent through the In-Sight internal
 * interface, clearing the system's wizard title first. A click within 300 ms of the previous one
 * is dropped with a trace warning and a 100 ms sleep. Exceptions are traced, not rethrown.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.CellContent
{
    internal class TelvarenInSightDialogContent : TelvarenInSightButtonContent
    {
        internal TelvarenInSightDialogContent(TelvarenInSightCell cell)
            : base(cell)
        {
        }

        private SolmetorCellDialog Result
        {
            get { return (SolmetorCellDialog)SolmetorCellProperty.Value; }
        }

        public override void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                // TickCount is in milliseconds, and a negative difference counts as long enough.
                // The finally block also stamps ignored clicks, so clicks at 0, 200 and 400 ms
                // send only once: the second click moves the mark to 200, which leaves the third
                // only 200 ms after it.
                int deltaTicks = System.Environment.TickCount - this._lastDialogRequestTickCount;
                if (deltaTicks < 0 || deltaTicks > 300)
                {
                    Cell.InSightSystem.WizardTitle = null;
                    this.InSight.GetInternalIsp().SendDialogEvent(this.Result.Location,
                        512, 
                        this.Result.Text, 
                        0, 
                        true);
                    this._lastDialogRequestTickCount = System.Environment.TickCount;
                }
                else
                {
                    TelvarenTrace.TraceWarning("Two dialog requests received too closely together - second request ignored.");
                    System.Threading.Thread.Sleep(100);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Excepting while opening an In-Sight dialog\n" + ex.ToString());
            }
            finally
            {
                this._lastDialogRequestTickCount = System.Environment.TickCount;
            }
        }

        private int _lastDialogRequestTickCount;
    }
}
