/*
 * Prints and previews a display's grid through a PrintDocument and the standard print dialogs.
 * ComputeAllPageLayouts builds a separate off-screen display that copies the live display's
 * settings and results. It then picks the cell range to print, computes a scale and splits the
 * printed area into one rectangle per page. It runs at BeginPrint and also when the print dialog
 * opens, so the page count is known there. Each PrintPage event draws the rectangle for mPrintPage
 * with a page-number footer, and EndPrint disposes the off-screen display.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
	internal class SolmetorInSightDisplayPrinting : IDisposable
	{
		private readonly SolmetorInSightDisplay mDisplay;

		private SolmetorInSightDisplay mPrintDisplay;

		private int mPrintPage;

		private int mLastPrintPage;

		private int mPagesPrinted;

		private int mTotalPrintPages;

		/// <summary>
		/// Page rectangles in unscaled print-display coordinates; page n uses index n - 1.
		/// </summary>
		private Rectangle[] mPagePrintRegions;

		private SolmetorCellRange mPrintRange;

		private Size mTotalPrintSize;

		/// <summary>
		/// Scale applied to every page; it stays 1 unless only the active range is printed and it
		/// needs shrinking to fit.
		/// </summary>
		private float mPrintScale;

		private readonly PrintDocument mPrintDocument;

		private readonly PrintDialog mPrintDialog;

		private readonly PrintPreviewDialog mPrintPreviewDialog;

		private readonly PageSetupDialog mPageSetupDialog;

		private Rectangle mFooterBounds;

		private StringFormat mFooterFormat;

		private const int FooterHeight = 25;
		public SolmetorInSightDisplayPrinting(SolmetorInSightDisplay display)
		{
			mDisplay = display;
			mPrintDialog = new PrintDialog();
			mPrintDocument = new PrintDocument();
			mPrintPreviewDialog = new PrintPreviewDialog();
			mPageSetupDialog = new PageSetupDialog();
			mPrintDialog.AllowSelection = true;
			mPrintDialog.AllowSomePages = true;
			mPrintDialog.Document = mPrintDocument;
			mPrintPreviewDialog.AutoScrollMargin = new Size(0, 0);
			mPrintPreviewDialog.AutoScrollMinSize = new Size(0, 0);
			mPrintPreviewDialog.ClientSize = new Size(400, 300);
			mPrintPreviewDialog.Document = mPrintDocument;
			mPrintPreviewDialog.Enabled = true;
			mPrintPreviewDialog.Location = new Point(88, 88);
			mPrintPreviewDialog.MinimumSize = new Size(375, 250);
			mPrintPreviewDialog.Name = "mPrintPreviewDialog";
			mPrintPreviewDialog.TransparencyKey = Color.Empty;
			mPrintPreviewDialog.Visible = false;
			mPageSetupDialog.Document = mPrintDocument;
			// PrintDocument margins are in hundredths of an inch, so 50 is half an inch on each
			// side.
			mPrintDocument.DefaultPageSettings.Margins.Left = 50;
			mPrintDocument.DefaultPageSettings.Margins.Top = 50;
			mPrintDocument.DefaultPageSettings.Margins.Right = 50;
			mPrintDocument.DefaultPageSettings.Margins.Bottom = 50;
			mPrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
			mPrintDocument.PrintController = new StandardPrintControllerEx();
			mPrintDocument.BeginPrint += mPrintDocument_BeginPrint;
			mPrintDocument.EndPrint += mPrintDocument_EndPrint;
			mPrintDocument.PrintPage += mPrintDocument_PrintPage;
			mPrintDocument.QueryPageSettings += mPrintDocument_QueryPageSettings;
		}
		private void mPrintDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			ComputeAllPageLayouts();
		}
		private void mPrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
		}
		private void ComputeAllPageLayouts()
		{
			mPagesPrinted = 0;
			// A layout can be computed twice for one print (dialog and BeginPrint), so an earlier
			// print display is disposed first.
			if (mPrintDisplay != null)
			{
				mPrintDisplay.Dispose();
			}
			mPrintDisplay = new SolmetorInSightDisplay();
			mPrintDisplay.IsPrinting = true;
			mPrintDisplay.ShowImage = false;
			mPrintDisplay.ShowGraphics = false;
			mPrintDisplay.ShowScrollBars = false;
			mPrintDisplay.BackColor = Color.White;
			mPrintDisplay.ShowCustomView = false;
			mPrintDisplay.ShowGrid = true;
			mPrintDisplay.DialogRange = mDisplay.Controller.DialogRange;
			mPrintDisplay.GridScale = mDisplay.GridScale;
			mPrintDisplay.GridOpacity = 1.0;
			mPrintDisplay.ShowGridLines = !mDisplay.Controller.mShowCustomViewNow.Value;
			mPrintDisplay.SheetIndex = mDisplay.SheetIndex;
			// Dependency display settings and the function table are copied only when the
			// connected user has modify permission.
			if (SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.OPS"))
			{
				mPrintDisplay.ShowDependencyLevels = mDisplay.ShowDependencyLevels;
				mPrintDisplay.ShowDependencyErrorsOnly = mDisplay.ShowDependencyErrorsOnly;
				mPrintDisplay.Controller.mFunctionTable.Value = mDisplay.Controller.mFunctionTable.Value;
			}
			// The print display gets effectively unbounded size while it prepares to draw; its
			// bounds are set to the exact total print size at the end.
			mPrintDisplay.Bounds = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
			mPrintDisplay.ResultsInternal = mDisplay.Controller.Results;
			mPrintDisplay.Controller.PrepareToDraw();
			mPrintDisplay.CurrentCell = mDisplay.CurrentCell;
			mPrintDisplay.SelectedRange = mDisplay.SelectedRange;
			// When a dialog range is set or the custom view is shown, only the active range is
			// printed and may be scaled down to fit. Otherwise the non-empty part of the sheet
			// prints at full size across as many pages as needed.
			bool activeRangeOnly = !mDisplay.DialogRange.IsEmpty || mDisplay.Controller.mShowCustomViewNow.Value;
			switch (mPrintDocument.PrinterSettings.PrintRange)
			{
			case PrintRange.Selection:
				mPrintRange = mDisplay.SelectedRange;
				mPrintPage = 1;
				mLastPrintPage = int.MaxValue;
				break;
			case PrintRange.SomePages:
				if (activeRangeOnly)
				{
					mPrintRange = mDisplay.Controller.ActiveRange;
				}
				else
				{
					mPrintRange = mDisplay.Controller.GetNonEmptyRange();
				}
				mPrintPage = mPrintDocument.PrinterSettings.FromPage;
				mLastPrintPage = mPrintDocument.PrinterSettings.ToPage;
				break;
			default:
				if (activeRangeOnly)
				{
					mPrintRange = mDisplay.Controller.ActiveRange;
				}
				else
				{
					mPrintRange = mDisplay.Controller.GetNonEmptyRange();
				}
				mPrintPage = 1;
				mLastPrintPage = int.MaxValue;
				break;
			}
			// Total size is the range's size in sheet coordinates plus the headers and a border on
			// each side.
			mTotalPrintSize = mPrintDisplay.Controller.mGrid.CellToSheet(mPrintRange).Size + mPrintDisplay.Controller.HeaderSize + new Size(SolmetorInSightDisplayController.BorderWidth * 2, SolmetorInSightDisplayController.BorderWidth * 2);
			mPrintDisplay.GridOffset = mPrintRange.Location;
			mPrintScale = 1f;
			Rectangle bounds = mPrintDocument.DefaultPageSettings.Bounds;
			Margins margins = mPrintDocument.DefaultPageSettings.Margins;
			// The printable area is the page minus margins, with FooterHeight taken off the bottom
			// for the footer placed just below it.
			Rectangle rectangle = Rectangle.FromLTRB(bounds.Left + margins.Left, bounds.Top + margins.Top, bounds.Right - margins.Right, bounds.Bottom - margins.Bottom);
			rectangle.Height -= 25;
			mFooterBounds = new Rectangle(rectangle.Left, rectangle.Bottom, rectangle.Width, 25);
			if (mFooterFormat != null)
			{
				mFooterFormat.Dispose();
			}
			mFooterFormat = new StringFormat();
			mFooterFormat.Alignment = StringAlignment.Center;
			mFooterFormat.LineAlignment = StringAlignment.Center;
			float val;
			// Use the scale of the limiting dimension. Example: printable 750 by 975 against
			// content 1500 by 1000: the page ratio 1.3 exceeds 0.67, so width limits and val is
			// 750 / 1500 = 0.5.
			if ((float)rectangle.Height / (float)rectangle.Width > (float)mTotalPrintSize.Height / (float)mTotalPrintSize.Width)
			{
				val = (float)rectangle.Width / (float)mTotalPrintSize.Width;
			}
			else
			{
				val = (float)rectangle.Height / (float)mTotalPrintSize.Height;
			}
			if (activeRangeOnly && val < mPrintScale)
			{
				mPrintScale = val;
			}
			// Page size in unscaled units, so at scale 0.5 each page holds twice the content.
			Size size = new Size(Convert.ToInt32(rectangle.Width / mPrintScale), Convert.ToInt32(rectangle.Height / mPrintScale));
			int[] array = ComputePageSizes(mPrintDisplay.Controller.HeaderSize.Width + SolmetorInSightDisplayController.BorderWidth, mPrintDisplay.Controller.mSheet.ColumnSheetLocations, mPrintRange.Column, mPrintRange.LastColumn, size.Width);
			// The last column page and the last row page get room for the trailing border.
			array[array.Length - 1] += SolmetorInSightDisplayController.BorderWidth;
			int[] array2 = ComputePageSizes(mPrintDisplay.Controller.HeaderSize.Height + SolmetorInSightDisplayController.BorderWidth, mPrintDisplay.Controller.mSheet.RowSheetLocations, mPrintRange.Row, mPrintRange.LastRow, size.Height);
			array2[array2.Length - 1] += SolmetorInSightDisplayController.BorderWidth;
			mTotalPrintPages = array.Length * array2.Length;
			mLastPrintPage = Math.Min(mLastPrintPage, mTotalPrintPages);
			mPagePrintRegions = new Rectangle[mTotalPrintPages];
			int num = 0;
			int num2 = 0;
			for (int i = 0; i < array2.Length; i++)
			{
				int num3 = 0;
				for (int j = 0; j < array.Length; j++)
				{

				    int num4 = ((j > 0) ? 1 : 0);
				    int num5 = ((i > 0) ? 1 : 0);
				    // Pages after the first in a row or column start one unit earlier and are one
				    // unit larger, so neighbouring pages overlap by one unit. Column pages vary
				    // fastest: with 3 column pages, page 4 is the first column of the second row.
				    mPagePrintRegions[num] = new Rectangle(num3 - num4, num2 - num5, array[j] + num4, array2[i] + num5);
				    num3 += array[j];
				    num++;
				}
				num2 += array2[i];
			}
			mPrintDisplay.Bounds = new Rectangle(Point.Empty, mTotalPrintSize);
		}
		/// <summary>
		/// Splits the span from first to last into page lengths no longer than maxSize, breaking at
		/// index boundaries. sheetLocations[k] is where index k starts and sheetLocations[last + 1]
		/// is the end; the first page also holds the header. Example: locations 0, 100, 250, 300,
		/// first 0, last 2, header 20, maxSize 200: start -20, break at 100 for 120, then 100 to
		/// 300 fits for 200, giving {120, 200}. An index wider than a page is cut into maxSize
		/// slices. Any exception or empty result gives a single zero length.
		/// </summary>
		internal static int[] ComputePageSizes(int headerSize, int[] sheetLocations, int first, int last, int maxSize)
		{
			try
			{
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
				int num = sheetLocations[first] - headerSize;
				int num2 = first;
				int num3 = sheetLocations[last + 1];
				while (num < num3)
				{
					int num5 = num2 + 1;
					while (num5 <= last && sheetLocations[num5] <= num + maxSize)
					{
						num5++;
					}
					int num6;
					if (sheetLocations[num5] <= num + maxSize)
					{
						num6 = num3 - num;
					}
					else
					{
					    if (num5 - num2 > 1)
					    {
					        num6 = sheetLocations[num5 - 1] - num;
					        num2 = num5 - 1;
					    }
					    else
					    {
					        num6 = maxSize;
					    }
					}
					arrayList.Add(num6);
					num += num6;
				}
				if (arrayList.Count == 0)
				{
					return new int[1];
				}
				return (int[])arrayList.ToArray(typeof(int));
			}
			catch
			{
			}
			return new int[1];
		}
		private void mPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				using (Font footerFont = new Font("Arial", 9f))
				{
					// The footer is drawn before the transforms, so it stays in page coordinates
					// at full size.
					e.Graphics.DrawString(mPrintPage.ToString(CultureInfo.CurrentCulture) + " / " + mTotalPrintPages.ToString(CultureInfo.CurrentCulture), footerFont, Brushes.Black, mFooterBounds, mFooterFormat);
				}
				e.Graphics.ScaleTransform(mPrintScale, mPrintScale);
				// After scaling, the translation moves this page's region to the margin origin,
				// and the clip hides the rest of the grid.
				e.Graphics.TranslateTransform(e.MarginBounds.X - mPagePrintRegions[mPrintPage - 1].X, e.MarginBounds.Y - mPagePrintRegions[mPrintPage - 1].Y);
				e.Graphics.SetClip(mPagePrintRegions[mPrintPage - 1]);
				using (ISolmetorImageBuffer solmetorImageBuffer = SolmetorImageBuffer.FromGraphics(e.Graphics))
				{
					solmetorImageBuffer.PrintBuffer = true;
					mPrintDisplay.Controller.mGridBufferContents.Draw(solmetorImageBuffer, fullRepaint: true);
				}
				mPrintDisplay.Controller.mDependencyDrawing.Draw(e.Graphics);
			}
			catch (Exception ex)
			{
				SolmetorInSightDisplayController.TraceError(ex.Message);
			}
			// The counter advances even after a drawing error, so printing goes on to the next
			// page; it stops after mLastPrintPage.
			mPagesPrinted++;
			mPrintPage++;
			e.HasMorePages = (mPrintPage <= mLastPrintPage);
		}
		private void mPrintDocument_EndPrint(object sender, PrintEventArgs e)
		{
			mPrintDisplay.Dispose();
			mPrintDisplay = null;
		}
		public bool OpenPageSetupDialog()
		{
			return mPageSetupDialog.ShowDialog() == DialogResult.OK;
		}
		internal bool OpenPrintPreviewDialog()
		{
			// A selection of a single row or column prints all pages; any larger selection prints
			// just the selection.
			if (mDisplay.SelectedRange.Rows <= 1 || mDisplay.SelectedRange.Columns <= 1)
			{
				mPrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
			}
			else
			{
				mPrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
			}
			DialogResult dialogResult = DialogResult.Cancel;
			try
			{
				dialogResult = mPrintPreviewDialog.ShowDialog();
			}
			catch
			{
				// A failure to show the preview counts as a cancel.
				dialogResult = DialogResult.Cancel;
			}
			return dialogResult == DialogResult.OK;
		}
		internal bool OpenPrintDialog()
		{
			if (mDisplay.SelectedRange.Rows <= 1 || mDisplay.SelectedRange.Columns <= 1)
			{
				mPrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
			}
			else
			{
				mPrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
			}
			// Layout is computed now so the dialog can show the real page count; the page-range
			// choice is offered only when there is more than one page.
			ComputeAllPageLayouts();
			mPrintDocument.PrinterSettings.FromPage = 1;
			mPrintDocument.PrinterSettings.ToPage = mTotalPrintPages;
			mPrintDialog.AllowSomePages = (mTotalPrintPages > 1);
			return mPrintDialog.ShowDialog() == DialogResult.OK;
		}
		internal void Print()
		{
			mPrintDocument.Print();
		}
		public void Dispose()
		{
			if (mPrintDisplay != null)
			{
				mPrintDisplay.Dispose();
			}
			mPrintDocument.BeginPrint -= mPrintDocument_BeginPrint;
			mPrintDocument.EndPrint -= mPrintDocument_EndPrint;
			mPrintDocument.PrintPage -= mPrintDocument_PrintPage;
			mPrintDocument.QueryPageSettings -= mPrintDocument_QueryPageSettings;
			if (mFooterFormat != null)
			{
				mFooterFormat.Dispose();
			}
			if (mPrintPreviewDialog != null)
			{
				mPrintPreviewDialog.Dispose();
			}
			if (mPrintDialog != null)
			{
				mPrintDialog.Dispose();
			}
			if (mPageSetupDialog != null)
			{
				mPageSetupDialog.Dispose();
			}
			if (mPrintDocument != null)
			{
				mPrintDocument.Dispose();
			}
		}
	}
}
