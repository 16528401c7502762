/*
 * Prints the calibration grid that the base generator draws, and adds a spacing caption, optional
 * axis arrows and a registration frame. One PrintDocument, landscape by default, is shared by the
 * page setup, preview and print dialogs, so settings changed in one carry into the others. Each
 * page is rendered by the PrintPage handler, which runs for both preview and printing. Errors from
 * preview, printing or page drawing are shown in a message box instead of propagating. Dispose
 * detaches the handler and disposes the dialogs and the document.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Explorer;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    /// <summary>
    /// This class encapsulates the printing stuff in <see cref="SolmetorCalibratedGridGeneratorDlg"/>
    /// </summary>
    internal sealed class SolmetorCalibratedGridPrinter : SolmetorCalibrateGridGenerator, IDisposable {
        private readonly PrintDocument mPrintDocument;      //the printer settings
        private readonly PageSetupDialog mPageSetupDialog;
        private readonly PrintPreviewDialog mPrintPreviewDialog;
        private readonly PrintDialog mPrintDialog;

        /// <summary>
        /// Construction
        /// </summary>
        public SolmetorCalibratedGridPrinter() {
            mPrintDocument = new PrintDocument();
            // Landscape is only the starting default; the page setup dialog can change it on the
            // shared document.
            mPrintDocument.DefaultPageSettings.Landscape = true;
            mPrintDocument.PrintController = new StandardPrintControllerEx();
            mPageSetupDialog = new PageSetupDialog();
            mPageSetupDialog.Document = mPrintDocument;
            mPrintPreviewDialog = new PrintPreviewDialog();
            mPrintPreviewDialog.Document = mPrintDocument;
            mPrintDialog = new PrintDialog();
            mPrintDialog.Document = mPrintDocument;
            // Every page that is rendered, for preview or for print, comes through this handler.
            mPrintDocument.PrintPage += new PrintPageEventHandler(mPrintDocument_PrintPage);
        }

        /// <summary>
        /// Returns the PrintDocument used internally
        /// </summary>
        public PrintDocument PrintDocument {
            get { return mPrintDocument; }
        }

        /// <summary>
        /// Shows Windows Print Setup dialog
        /// </summary>
        /// <param name="owner"></param>
        public void ShowPageSetupDialog(Control owner) {
            // Changes land in mPrintDocument's page settings, which preview and print then use.
            mPageSetupDialog.ShowDialog(owner);
        }

        /// <summary>
        /// Shows Print Preview dialog
        /// </summary>
        /// <param name="owner"></param>
        public void ShowPrintPreviewDialog(Control owner) {
            try {
                mPrintPreviewDialog.ShowDialog(owner);
            } catch (Exception ex) {
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorWhilePrinting, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Shows the Print dialog
        /// </summary>
        /// <param name="owner"></param>
        public void ShowPrintDialog(Control owner) {
            // The document is printed only when the user confirms with OK; cancelling the dialog
            // does nothing.
            if (mPrintDialog.ShowDialog(owner) == DialogResult.OK) {
                try {
                    mPrintDocument.Print();
                } catch (Exception ex) {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorWhilePrinting, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
            }
        }

        private void mPrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
            try {
                // DrawingBounds is taken from the page's margin rectangle before any drawing call.
                // The grid, the caption and the frame are then drawn in that order.
                DrawingBounds = e.MarginBounds;
                Draw(e.Graphics);
                DrawAnnotation(e);
                DrawRegistrationBox(e);
            } catch (Exception ex) {
                SolmetorMessageBox.Show(ex.Message);
                // Cancelling stops the print job after the error message, so no further pages are
                // requested.
                e.Cancel = true;
            }
        }

        private void DrawRegistrationBox(PrintPageEventArgs e) {
            // Inflating by -50 shrinks the page rectangle by 50 units on each side; print units
            // default to hundredths of an inch, so this is about half an inch. Example: an 1100 by
            // 850 page gives an inner rectangle from 50 to 1050 across and 50 to 800 down.
            int inflate = 50;
            Rectangle innerRect = e.PageBounds;
            innerRect.Inflate(-inflate, -inflate);
            // Each line runs the full page length along an inner edge, so the four lines cross
            // near the corners as registration marks.
            e.Graphics.DrawLine(Pens.Black, e.PageBounds.Left, innerRect.Top, e.PageBounds.Right, innerRect.Top);       //top line
            e.Graphics.DrawLine(Pens.Black, e.PageBounds.Left, innerRect.Bottom, e.PageBounds.Right, innerRect.Bottom); //bottom line
            e.Graphics.DrawLine(Pens.Black, innerRect.Left, e.PageBounds.Top, innerRect.Left, e.PageBounds.Bottom);     //left line
            e.Graphics.DrawLine(Pens.Black, innerRect.Right, e.PageBounds.Top, innerRect.Right, e.PageBounds.Bottom);   //right line
        }

        private void DrawAnnotation(PrintPageEventArgs e) {
            float offsetX = (float)DrawingUnitsToCalibrationUnits(OriginLocation.X - (e.PageBounds.X + (e.PageBounds.Width / 2f)));
            float offsetY = (float)DrawingUnitsToCalibrationUnits(OriginLocation.Y - (e.PageBounds.Y + (e.PageBounds.Height / 2f)));
            string msg= string.Format(InSightDisplay.CalibrationGridSpacing, Spacing, Unit);

            using (Font f = new Font("Arial", 10)) {
                SizeF size = e.Graphics.MeasureString(msg, f);
                // The caption is centred horizontally, with its bottom 50 units above the page
                // bottom, which puts it on the bottom frame line.
                e.Graphics.DrawString(msg, f, Brushes.Black, e.PageBounds.Left + (e.PageBounds.Width - size.Width) / 2f, e.PageBounds.Bottom - 50 - size.Height);//bottom line
                // Axis arrows are drawn only for the two world-offset grid types; pts[0] anchors
                // the X arrow and pts[1] the Y arrow.
                if (((GridType == SolmetorCalibrateGridType.WorldOffsetRotation) || (GridType == SolmetorCalibrateGridType.WorldOffset))) {
                    PointF[] pts = GetAxisExtremities();
                    //draw x axis
                    e.Graphics.DrawLine(Pens.Black, pts[0].X + 15, pts[0].Y, pts[0].X + 30, pts[0].Y);
                    // Two short strokes run back from the tip at +30 to +25, 5 units up and 5
                    // down, to form the arrowhead.
                    e.Graphics.DrawLine(Pens.Black, pts[0].X + 30, pts[0].Y, pts[0].X + 25, pts[0].Y - 5);
                    e.Graphics.DrawLine(Pens.Black, pts[0].X + 30, pts[0].Y, pts[0].X + 25, pts[0].Y + 5);
                    e.Graphics.DrawString("X", f, Brushes.Black, pts[0].X + 15, pts[0].Y + 6);
                    //draw y axis
                    SizeF ySize = e.Graphics.MeasureString("Y", f);
                    // The Y arrow points up the page, with its shaft from 15 to 30 units above the
                    // point and its label to the left of the shaft.
                    e.Graphics.DrawLine(Pens.Black, pts[1].X, pts[1].Y - 15, pts[1].X, pts[1].Y - 30);
                    e.Graphics.DrawLine(Pens.Black, pts[1].X, pts[1].Y - 30, pts[1].X - 5, pts[1].Y - 25);
                    e.Graphics.DrawLine(Pens.Black, pts[1].X, pts[1].Y - 30, pts[1].X + 5, pts[1].Y - 25);
                    e.Graphics.DrawString("Y", f, Brushes.Black, pts[1].X - 6 - ySize.Width, pts[1].Y - 15 - ySize.Height);
                }
            }
        }

        #region IDisposable Members

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing) {
            if (disposing) {
                if (mPageSetupDialog != null) {
                    mPageSetupDialog.Dispose();
                }
                if (mPrintDialog != null) {
                    mPrintDialog.Dispose();
                }
                if (mPrintDocument != null) {
                    // The handler is removed before the document is disposed.
                    mPrintDocument.PrintPage -= new PrintPageEventHandler(mPrintDocument_PrintPage);
                    mPrintDocument.Dispose();
                }
                if (mPrintPreviewDialog != null) {
                    mPrintPreviewDialog.Dispose();
                }
            }
        }
        /// <summary>
        /// The finalizer passes false, so it releases nothing; only an explicit Dispose frees the
        /// dialogs and the document.
        /// </summary>
        ~SolmetorCalibratedGridPrinter() {
            Dispose(false);
        }


        #endregion
    }
}
