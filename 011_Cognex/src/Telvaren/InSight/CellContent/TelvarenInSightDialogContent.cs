/*
 * Turns a click on an In-Sight dialog cell into a dialog request sent to the device. A click that
 * comes within 300 ms of the previous click is ignored and traced as a warning.
 */
namespace Cognex.Telvaren.InSight.CellContent
{
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.InSight.Cell;
    using System;
    using System.Threading;
    using System.Windows.Forms;


    /// <summary>
    /// Behavior of dialog cells. Dialog cells show whatever editor is appropriate for their content when clicked.
    /// </summary>
    class TelvarenInSightDialogContent : TelvarenInSightButtonContent
    {

        private int _lastDialogRequestTickCount = 0;

        internal TelvarenInSightDialogContent(TelvarenInSightCell cell) : base(cell)
        {
        }

        SolmetorCellDialog Result { get { return (SolmetorCellDialog)SolmetorCellProperty.Value; } }

        public override void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Milliseconds since the last click; the first click is compared against zero. A
                // negative difference after TickCount wraps is accepted. E.g. clicks at 5000 and
                // 5200 give 200, so the second click is ignored.
                int lastTickCount = System.Environment.TickCount - _lastDialogRequestTickCount;
                // Restart after negative diff which indicates 
                // wrap around.
                if (lastTickCount < 0 || lastTickCount > 300)
                {
                    // The wizard title is cleared before each request is sent.
                    Cell.InSightSystem.WizardTitle = null;
                    InSight.GetInternalIsp().SendDialogEvent(Result.Location, 512, Result.Text, 0, true);
                    _lastDialogRequestTickCount = System.Environment.TickCount;
                }
                else
                {
                    TelvarenTrace.TraceWarning("Two dialog requests received too closely together - second request ignored.");
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Excepting while opening an In-Sight dialog\n" + ex.ToString());
            }
            finally
            {
                // The timestamp is refreshed even for ignored or failed clicks, so a burst of
                // rapid clicks keeps being ignored until a gap of more than 300 ms.
                _lastDialogRequestTickCount = System.Environment.TickCount;
            }

        }

    }


}
