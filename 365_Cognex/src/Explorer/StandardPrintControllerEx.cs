/*
 * Each of the four print-controller steps runs the standard controller's step inside a catch-all.
 * Any exception becomes e.Cancel = true, so the print loop is asked to stop instead of getting the
 * exception. Because no exception escapes, its details are lost, and the Cancel flag on the event
 * arguments is the only sign that a step failed.
 */
using System;
using System.Drawing.Printing;

namespace Cognex.Explorer
{
    /// <summary>
    /// This StandardPrintController derivative supports canceling an in-progress
    /// printing operation.
    /// </summary>
    public class StandardPrintControllerEx : StandardPrintController
    {
        #region StandardPrintController Overrides

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            try
            {
                base.OnStartPrint(document, e);
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            try
            {
                base.OnEndPrint(document, e);
            }
            catch(Exception)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// g starts as null and is set only when the base call succeeds. After a failure the caller
        /// therefore gets a null Graphics with Cancel already set, and must not draw on it.
        /// </summary>
        public override System.Drawing.Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = null;

            try
            {
                g = base.OnStartPage(document, e);
            }
            catch(Exception)
            {
                e.Cancel = true;
            }

            // Returns the base controller's Graphics unchanged on success.
            return g;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            try
            {
                base.OnEndPage(document, e);
            }
            catch(Exception)
            {
                e.Cancel = true;
            }
        }

        #endregion StandardPrintController Overrides
    }
}
