/*
 * Prints the calibration grid drawn by the base generator onto pages of one landscape
 * PrintDocument. The page setup, preview and print dialogs are all bound to that same document, so
 * a setting made in one carries to the others. Each page is rendered in the PrintPage handler. It
 * sets the drawing bounds to the page margins, then draws the grid, then the spacing label and
 * axis arrows, then registration lines near the page edges. Printing errors are reported in
 * message boxes instead of being thrown to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
	// Prints a calibration grid.
	internal class GridPrinter : SolmetorCalibrateGridGenerator
	{
		public GridPrinter()
		{
			// Set up the print document
			mPrintDocument = new PrintDocument();
			mPrintDocument.DefaultPageSettings.Landscape = true;

			// Set up the dialogs
			mPageSetupDialog = new PageSetupDialog();
			// Pointing every dialog at the same document is what lets page setup choices show up
			// in the preview and in the printed output.
			mPageSetupDialog.Document = mPrintDocument;
			mPrintPreviewDialog = new PrintPreviewDialog();
			mPrintPreviewDialog.Document = mPrintDocument;
			mPrintDialog = new PrintDialog();
			mPrintDialog.Document = mPrintDocument;
			
			// Attach event handler
			mPrintDocument.PrintPage += new PrintPageEventHandler(mPrintDocument_PrintPage);
		}
		
		public PrintDocument PrintDocument
		{
			get { return mPrintDocument; }
		}
		
		public void ShowPageSetupDialog(Control owner)
		{
			mPageSetupDialog.ShowDialog(owner);
		}
		
		public void ShowPrintPreviewDialog(Control owner)
		{
			mPrintPreviewDialog.ShowDialog(owner);
		}
		
		public void ShowPrintDialog(Control owner)
		{
			// Print runs only when the user confirms the dialog; a failure from Print is shown as
			// a warning box with the exception message instead of propagating.
			if (mPrintDialog.ShowDialog(owner) == DialogResult.OK)
			{
				try
				{
					mPrintDocument.Print();
				}
				catch (Exception e)
				{
					Controls.Internal.SolmetorMessageBox.Show(e.Message, Strings.ErrorWhilePrinting(),
						Controls.Internal.SolmetorMessageBoxButtons.OK, 
						Controls.Internal.SolmetorMessageBoxIcons.Warning);
				}
			}
		}
		
		private void mPrintDocument_PrintPage(object o, PrintPageEventArgs e)
		{
			try
			{
				// The grid is centered on the margin rectangle; MarginBounds is in hundredths of
				// an inch, matching the base class default of 100 drawing units per inch.
				DrawingBounds = e.MarginBounds;
				Draw(e.Graphics);
				// This must follow Draw, because the axis arrows use the spacing and the half row
				// and column counts that Draw computes.
				DrawAnnotation(e);
				DrawRegistrationBox(e);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
				// Cancelling stops the print job after an exception on this page.
				e.Cancel = true;
			}
		}

		private void DrawRegistrationBox(PrintPageEventArgs e)
		{
			// At 100 units per inch the lines run half an inch in from each page edge; on an 1100
			// by 850 landscape page they sit at x 50 and 1050 and at y 50 and 800.
			int margin = 50;
			Rectangle marginRect = e.PageBounds;
			marginRect.Inflate(-margin, -margin);
			e.Graphics.DrawLine(Pens.Black, e.PageBounds.Left, marginRect.Top, e.PageBounds.Right, marginRect.Top);
			e.Graphics.DrawLine(Pens.Black , e.PageBounds.Left, marginRect.Bottom, e.PageBounds.Right, marginRect.Bottom);
			
			e.Graphics.DrawLine(Pens.Black, marginRect.Left, e.PageBounds.Top, marginRect.Left, e.PageBounds.Bottom);
			e.Graphics.DrawLine(Pens.Black, marginRect.Right, e.PageBounds.Top, marginRect.Right, e.PageBounds.Bottom);
		}

		private void DrawAnnotation(PrintPageEventArgs e)
		{	
			double originXFromPageCenter = DrawingUnitsToCalibrationUnits(OriginLocation.X -
				(e.PageBounds.X + e.PageBounds.Width / 2f));
			
			double originYFromPageCenter = DrawingUnitsToCalibrationUnits(OriginLocation.Y -
				(e.PageBounds.Y + e.PageBounds.Height / 2f));
			
			string spacingAnnotation = Strings.CalibrationGridSpacing(Spacing, Unit);
			
			Font regFont = new Font(Strings.NL("Arial"), 10);

			try
			{
				SizeF stringSize;
				stringSize = e.Graphics.MeasureString(spacingAnnotation, regFont);
				// The label is centered horizontally, with its bottom 50 units above the page
				// bottom, so it rests on the lower registration line.
				e.Graphics.DrawString(spacingAnnotation ,	regFont, Brushes.Black, 
					e.PageBounds.Left + (e.PageBounds.Width - stringSize.Width) / 2, 
					e.PageBounds.Bottom - 50 - stringSize.Height);
				
				if (GridType==SolmetorCalibrateGridType.Checkerboard ||
					GridType==SolmetorCalibrateGridType.Clipped)
				{
					// Element 0 is the positive X end of the horizontal axis and element 1 the top
					// end of the vertical axis; each arrow starts 15 units beyond that point and
					// is 15 units long.
					PointF[] extremities = GetAxisExtremities();
					e.Graphics.DrawLine(Pens.Black, extremities[0].X + 15, extremities[0].Y, extremities[0].X + 30, extremities[0].Y);
					e.Graphics.DrawLine(Pens.Black, extremities[0].X + 30, extremities[0].Y, extremities[0].X + 25, extremities[0].Y - 5);
					e.Graphics.DrawLine(Pens.Black, extremities[0].X + 30, extremities[0].Y, extremities[0].X + 25, extremities[0].Y + 5);
					e.Graphics.DrawString(Strings.NL("X"), regFont, Brushes.Black, extremities[0].X + 15, extremities[0].Y + 6);
					
					SizeF yStringSize = e.Graphics.MeasureString(Strings.NL("Y"), regFont);
					e.Graphics.DrawLine(Pens.Black, extremities[1].X, extremities[1].Y - 15, extremities[1].X, extremities[1].Y - 30);
					e.Graphics.DrawLine(Pens.Black, extremities[1].X, extremities[1].Y - 30, extremities[1].X - 5, extremities[1].Y - 25);
					e.Graphics.DrawLine(Pens.Black, extremities[1].X, extremities[1].Y - 30, extremities[1].X + 5, extremities[1].Y - 25);
					e.Graphics.DrawString(Strings.NL("Y"), regFont, Brushes.Black, extremities[1].X - 6 - yStringSize.Width, extremities[1].Y - 15 - yStringSize.Height);
				}
			}
			finally
			{
				if (regFont!=null)
					regFont.Dispose();
			}
		}

		private PrintDocument mPrintDocument;
		private PageSetupDialog mPageSetupDialog;
		private PrintPreviewDialog mPrintPreviewDialog;
		private PrintDialog mPrintDialog;
	}
}
