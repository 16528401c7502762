/*
 * Shows a set of barcode results as a header panel, with a result count and a status, over a
 * read-only grid that has one row per result. The constructor builds the designer controls, then
 * defines the grid columns through the facade, then sets localized label text.
 * InitializeFromSubject rebuilds the labels and every grid row from the current subject. The order
 * of columns in InitializeGrdResults must match both the order of AddRow arguments and the fixed
 * cell indices used for grade coloring. The grid's ID selector is exposed through ResultSelector
 * and is disposed along with the control.
 */
using System.Windows.Forms;
using Cognex.VisionPro.Barcode.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	internal class CogBarcodeResultsEditV2 : Cognex.VisionPro.CogEditControlBaseV2
	{
		#region private state
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblNumResults;
		private System.Windows.Forms.Label lblStatusCaption;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.DataGridView grdResults;
		private CogResultsGridFacade mGrdResultsFacade;  // Provide slightly more convenient methods to populate data into the grdResults grid.
		/// <summary>
		/// Adapter over grdResults, created once in InitializeGrdResults and returned by
		/// ResultSelector.
		/// </summary>
		private ICogIDSelector mIDSelector;
		#endregion

		#region Lifetime
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The interface type alone does not show that the selector is disposable, so it is
				// tested at run time and disposed only when it implements IDisposable.
				if (mIDSelector is System.IDisposable)
				{
					((System.IDisposable)mIDSelector).Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblStatusCaption = new System.Windows.Forms.Label();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.lblNumResults = new System.Windows.Forms.Label();
			this.grdResults = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblStatusCaption);
			this.panel1.Controls.Add(this.txtStatus);
			this.panel1.Controls.Add(this.lblNumResults);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(490, 25);
			this.panel1.TabIndex = 0;
			// 
			// lblStatusCaption
			// 
			this.lblStatusCaption.AutoSize = true;
			this.lblStatusCaption.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblStatusCaption.Location = new System.Drawing.Point(240, 0);
			this.lblStatusCaption.Name = "lblStatusCaption";
			this.lblStatusCaption.Size = new System.Drawing.Size(47, 13);
			this.lblStatusCaption.TabIndex = 2;
			this.lblStatusCaption.Text = "~Status:";
			// 
			// txtStatus
			// 
			this.txtStatus.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtStatus.Location = new System.Drawing.Point(287, 0);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.Size = new System.Drawing.Size(203, 20);
			this.txtStatus.TabIndex = 1;
			// 
			// lblNumResults
			// 
			this.lblNumResults.AutoSize = true;
			this.lblNumResults.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNumResults.Location = new System.Drawing.Point(0, 0);
			this.lblNumResults.Name = "lblNumResults";
			this.lblNumResults.Size = new System.Drawing.Size(58, 13);
			this.lblNumResults.TabIndex = 0;
			this.lblNumResults.Text = "~0 Results";
			// 
			// grdResults
			// 
			this.grdResults.AllowUserToAddRows = false;
			this.grdResults.AllowUserToDeleteRows = false;
			this.grdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdResults.Location = new System.Drawing.Point(0, 25);
			this.grdResults.Name = "grdResults";
			this.grdResults.ReadOnly = true;
			this.grdResults.Size = new System.Drawing.Size(490, 236);
			this.grdResults.TabIndex = 1;
			// 
			// CogBarcodeResultsEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdResults);
			this.Controls.Add(this.panel1);
			this.Name = "CogBarcodeResultsEditV2";
			this.Size = new System.Drawing.Size(490, 261);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Construction
		/// <summary>
		/// Create a <see cref="CogBarcodeResultsEditV2"/> control.
		/// </summary>
		public CogBarcodeResultsEditV2() : this(false, false)
		{
		}

		/// <summary>
		/// Create a <see cref="CogBarcodeResultsEditV2"/> control.
		/// </summary>
		public CogBarcodeResultsEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			// Must run first, because InitializeGrdResults and LocalizeStrings both use controls
			// that are created here.
			InitializeComponent();
			this.InitializeGrdResults();
			// Replaces the designer's placeholder texts, such as "~Status:" and "~0 Results", with
			// localized strings.
			this.LocalizeStrings();
			// The base is passed false, and the real value is set only after the controls, the
			// columns and the facade exist.
			SubjectInUse = subjectInUse;
		}
		#endregion

		#region Public members
		/// <summary>
		/// Returns an object that can select the result in the graphics edit control corresponding to
		/// the results in this control.
		/// </summary>
		public ICogIDSelector ResultSelector
		{
			// Not null once construction finishes, because the constructor always calls
			// InitializeGrdResults.
			get { return mIDSelector; }
		}
		#endregion

		#region Overrides to support use via both the .NET control and the Demo dataset controls.
		/// <summary>
		/// Refresh the control according to the newly assigned <see cref="CogEditControlBaseV2.Subject"/>
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// Labels
			string lblResultsText = Subject == null || Subject.Count != 1 ? LocalizeString("Rk1056") : LocalizeString("RkResult");
			this.lblNumResults.Text = string.Format(lblResultsText, (Subject == null ? 0 : Subject.Count));
			// With no subject the status box is emptied rather than left showing the previous
			// status.
			this.txtStatus.Text = (Subject != null ? StatusToString(Subject.Status) : "");

			// Results grid
			using (mGrdResultsFacade.StartUsingDataGridView())
			{
				// All old rows are removed first, so a null subject leaves an empty grid. The
				// clear and the refill run inside the object returned by StartUsingDataGridView,
				// which is disposed when the block ends, even if a row throws.
				this.grdResults.Rows.Clear();
				if (Subject != null)
				{
					foreach (CogBarcodeResult result in Subject)
					{
						// decoded.Valid controls the symbology, subtype, string and print-quality
						// cells. A result that did not decode gets the RkFailedToDecode key in the
						// symbology column and blanks in the other three.
						ICogBarcodeResultDecoded decoded = result.OwnedDecoded;
						ICogBarcodeResultGraded graded = result.OwnedGraded;
						// Arguments follow the 29 columns in order: ID (0), symbology, subtype,
						// decoded string, status, print quality (5), center X, center Y, angle
						// (8), twelve grades (9 to 20), then four corner X/Y pairs (21 to 28). A
						// print quality of -1 is shown as a blank.
						DataGridViewRow dgvRow = mGrdResultsFacade.AddRow(
							result.ID,
							(decoded.Valid ? SymbologyToString(decoded.Symbology) : LocalizeString("RkFailedToDecode")),
							(decoded.Valid ? SymbologySubTypeToString(decoded.Symbology, decoded.SymbologySubtype) : ""),
							(decoded.Valid ? decoded.String : ""),
							StatusToString(result.Status),
							(decoded.Valid && decoded.PrintQuality != -1) ? decoded.PrintQuality.ToString() : "",
							result.CenterX,
							result.CenterY,
							result.Angle,
							GradeToString(graded.EdgeDetermination),
							GradeToString(graded.EdgeContrastMin),
							GradeToString(graded.ReflectanceMin),
							GradeToString(graded.Modulation),
							GradeToString(graded.Defects),
							GradeToString(graded.ReferenceDecode),
							GradeToString(graded.Decodability),
							GradeToString(graded.SymbolContrast),
							GradeToString(graded.ScanGrade),
							GradeToString(graded.UnusedErrorCorrection),
							GradeToString(graded.UniformIllumination),
							GradeToString(graded.ImageSharpness),
							result.Bounds0X,
							result.Bounds0Y,
							result.Bounds1X,
							result.Bounds1Y,
							result.Bounds2X,
							result.Bounds2Y,
							result.Bounds3X,
							result.Bounds3Y);
						// Cell indices 9 to 20 are the grade columns, from EdgeDetermination (9)
						// to ImageSharpness (20). Adding or moving a column in
						// InitializeGrdResults shifts these indices, so they must be updated to
						// match.
						dgvRow.Cells[9].Style.BackColor = CellBackColor(graded.EdgeDetermination);
						dgvRow.Cells[9].Style.SelectionBackColor = CellSelectionBackColor(graded.EdgeDetermination);
						dgvRow.Cells[10].Style.BackColor = CellBackColor(graded.EdgeContrastMin);
						dgvRow.Cells[10].Style.SelectionBackColor = CellSelectionBackColor(graded.EdgeContrastMin);
						dgvRow.Cells[11].Style.BackColor = CellBackColor(graded.ReflectanceMin);
						dgvRow.Cells[11].Style.SelectionBackColor = CellSelectionBackColor(graded.ReflectanceMin);
						dgvRow.Cells[12].Style.BackColor = CellBackColor(graded.Modulation);
						dgvRow.Cells[12].Style.SelectionBackColor = CellSelectionBackColor(graded.Modulation);
						dgvRow.Cells[13].Style.BackColor = CellBackColor(graded.Defects);
						dgvRow.Cells[13].Style.SelectionBackColor = CellSelectionBackColor(graded.Defects);
						dgvRow.Cells[14].Style.BackColor = CellBackColor(graded.ReferenceDecode);
						dgvRow.Cells[14].Style.SelectionBackColor = CellSelectionBackColor(graded.ReferenceDecode);
						dgvRow.Cells[15].Style.BackColor = CellBackColor(graded.Decodability);
						dgvRow.Cells[15].Style.SelectionBackColor = CellSelectionBackColor(graded.Decodability);
						dgvRow.Cells[16].Style.BackColor = CellBackColor(graded.SymbolContrast);
						dgvRow.Cells[16].Style.SelectionBackColor = CellSelectionBackColor(graded.SymbolContrast);
						dgvRow.Cells[17].Style.BackColor = CellBackColor(graded.ScanGrade);
						dgvRow.Cells[17].Style.SelectionBackColor = CellSelectionBackColor(graded.ScanGrade);
						dgvRow.Cells[18].Style.BackColor = CellBackColor(graded.UnusedErrorCorrection);
						dgvRow.Cells[18].Style.SelectionBackColor = CellSelectionBackColor(graded.UnusedErrorCorrection);
						dgvRow.Cells[19].Style.BackColor = CellBackColor(graded.UniformIllumination);
						dgvRow.Cells[19].Style.SelectionBackColor = CellSelectionBackColor(graded.UniformIllumination);
						dgvRow.Cells[20].Style.BackColor = CellBackColor(graded.ImageSharpness);
						dgvRow.Cells[20].Style.SelectionBackColor = CellSelectionBackColor(graded.ImageSharpness);
					}
				}
			} // end using
		}
		#endregion

		#region Grade background colors
		/// <summary>
		/// Shades the cells of Unknown grades, which GradeToString shows as blank, so they stand
		/// apart from graded cells.
		/// </summary>
		private static System.Drawing.Color CellBackColor(CogBarcodeGradeConstants grade)
		{
			return (grade == CogBarcodeGradeConstants.Unknown) ? System.Drawing.SystemColors.ControlLight : System.Drawing.SystemColors.Window;
		}
		/// <summary>
		/// Matching selection color, so an Unknown grade cell stays distinct while its row is
		/// selected.
		/// </summary>
		private static System.Drawing.Color CellSelectionBackColor(CogBarcodeGradeConstants grade)
		{
			return (grade == CogBarcodeGradeConstants.Unknown) ? System.Drawing.SystemColors.HotTrack : System.Drawing.SystemColors.Highlight;
		}
		#endregion

		#region Init grdResults
		/// <summary>
		/// Each call appends one column, so call order fixes the cell indices that
		/// InitializeFromSubject writes and colors. The single ID column from AddIDColumn is index
		/// 0, and it is the column the selector adapter works with.
		/// </summary>
		private void InitializeGrdResults()
		{
			mIDSelector = new CogDataGridViewToIDSelectorAdapter(this.grdResults);
			mGrdResultsFacade = new CogResultsGridFacade(grdResults, true);
			mGrdResultsFacade.AddIDColumn(LocalizeString("RkID"));
			mGrdResultsFacade.AddColumn(LocalizeString("RkSymbology"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkSubtype"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkDecodedString"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkStatus"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkPrintQuality"), typeof(int));
			mGrdResultsFacade.AddColumn(LocalizeString("RkCenterX"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkCenterY"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkAngle"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkEdgeDetermination"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkMinEdgeContrast"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkMinReflectance"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkModulation"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkDefects"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkReferenceDecode"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkDecodability"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkSymbolContrast"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkScanGrade"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkUnusedErrorCorrection"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkUniformIllumination"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkImageSharpness"), typeof(string));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds0X"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds0Y"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds1X"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds1Y"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds2X"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds2Y"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds3X"), typeof(double));
			mGrdResultsFacade.AddColumn(LocalizeString("RkBounds3Y"), typeof(double));
		}
		#endregion

		#region Convert CogBarcode enums to strings
		/// <summary>
		/// Maps thirteen named statuses to their own resource keys. Any other value falls through
		/// to Rk1121.
		/// </summary>
		private static string StatusToString(CogBarcodeStatusConstants status)
		{
			switch (status)
			{
				case CogBarcodeStatusConstants.DecodeChecksumErrors: return LocalizeString("Rk1112");
				case CogBarcodeStatusConstants.DecodeDoubleDecodeError: return LocalizeString("Rk1113");
				case CogBarcodeStatusConstants.DecodeFormatError: return LocalizeString("Rk1114");
				case CogBarcodeStatusConstants.Failed: return LocalizeString("Rk1115");
				case CogBarcodeStatusConstants.GradeFailedUndecoded: return LocalizeString("Rk1116");
				case CogBarcodeStatusConstants.GradeLowGradeError: return LocalizeString("Rk1117");
				case CogBarcodeStatusConstants.GradeReferenceError: return LocalizeString("Rk1118");
				case CogBarcodeStatusConstants.NoBarcode: return LocalizeString("Rk1119");
				case CogBarcodeStatusConstants.NotGradable: return LocalizeString("Rk1120");
				case CogBarcodeStatusConstants.Canceled:
					return LocalizeString("Rk1225");
				case CogBarcodeStatusConstants.DecodeTimeout:
					return LocalizeString("Rk1226");
				case CogBarcodeStatusConstants.LogoRuledOut:
					return LocalizeString("Rk1227");
				case CogBarcodeStatusConstants.CaptureFailedCancel:
					return LocalizeString("Rk1228");
				default:
					return LocalizeString("Rk1121");
			}
		}
		/// <summary>
		/// PDF shares the key Rk1241 with the Pdf417 subtype. An unlisted symbology gets Rk1129.
		/// </summary>
		private static string SymbologyToString(CogBarcodeSymbologyConstants symbology)
		{
			switch (symbology)
			{
				case CogBarcodeSymbologyConstants.Yes: return LocalizeString("Rk1122");
				case CogBarcodeSymbologyConstants.Aztec: return LocalizeString("Rk1123");
				case CogBarcodeSymbologyConstants.CSB: return LocalizeString("Rk1124");
				case CogBarcodeSymbologyConstants.UpcEan: return LocalizeString("Rk1125");
				case CogBarcodeSymbologyConstants.FourState: return LocalizeString("Rk1126");
				case CogBarcodeSymbologyConstants.Code93: return LocalizeString("Rk1127");
				case CogBarcodeSymbologyConstants.DataMatrix: return LocalizeString("Rk1128");
				case CogBarcodeSymbologyConstants.Maxi: return LocalizeString("Rk1137");
				case CogBarcodeSymbologyConstants.RSS: return LocalizeString("Rk1200");
				case CogBarcodeSymbologyConstants.Code11:
					return LocalizeString("Rk1234");
				case CogBarcodeSymbologyConstants.Codabar:
					return LocalizeString("Rk1238");
				case CogBarcodeSymbologyConstants.PDF:
					return LocalizeString("Rk1241");
				default: return LocalizeString("Rk1129");
			}
		}

		/// <summary>
		/// A subtype of 0 gives an empty string for every symbology, before the symbology is even
		/// checked. Otherwise the long value is cast to the subtype enum of that symbology's
		/// family. For example, PDF with MicroPdf417 gives Rk1243, and a value not in that family's
		/// enum gives Rk1224. A symbology with no subtype table, such as Code93 with any nonzero
		/// subtype, gives Rk1129, the same key as SymbologyToString's default.
		/// </summary>
		private static string SymbologySubTypeToString(CogBarcodeSymbologyConstants symbology, long subtype)
		{
			if (subtype == 0)
			{
				return "";
			}
			switch (symbology)
			{
				case CogBarcodeSymbologyConstants.FourState:
					{
						switch ((CogBarcodeFourStateTypeConstants)subtype)
						{
							case CogBarcodeFourStateTypeConstants.Australia: return LocalizeString("Rk1098");
							case CogBarcodeFourStateTypeConstants.USPS: return LocalizeString("Rk1099");
							case CogBarcodeFourStateTypeConstants.RoyalMail:
								return LocalizeString("Rk1235");
							default: return LocalizeString("Rk1224");
						}
					}
				case CogBarcodeSymbologyConstants.RSS:
					{
						switch ((CogBarcodeRSSTypeConstants)subtype)
						{
							case CogBarcodeRSSTypeConstants.Limited: return LocalizeString("Rk1203");
							case CogBarcodeRSSTypeConstants.Expanded: return LocalizeString("Rk1204");
							case CogBarcodeRSSTypeConstants.ExpandedStacked: return LocalizeString("Rk1205");
							default: return LocalizeString("Rk1224");
						}
					}
				case CogBarcodeSymbologyConstants.UpcEan:
					{
						switch ((CogBarcodeUpcEanTypeConstants)subtype)
						{
							case CogBarcodeUpcEanTypeConstants.UpcA: return LocalizeString("Rk1210");
							case CogBarcodeUpcEanTypeConstants.UpcE0: return LocalizeString("Rk1211");
							case CogBarcodeUpcEanTypeConstants.UpcE1: return LocalizeString("Rk1212");
							case CogBarcodeUpcEanTypeConstants.UpcE0Expanded: return LocalizeString("Rk1213");
							case CogBarcodeUpcEanTypeConstants.UpcE1Expanded: return LocalizeString("Rk1214");
							case CogBarcodeUpcEanTypeConstants.UpcACompositeCC_AB: return LocalizeString("Rk1215");
							case CogBarcodeUpcEanTypeConstants.UpcACompositeCC_C: return LocalizeString("Rk1216");
							case CogBarcodeUpcEanTypeConstants.UpcE0CompositeCC_AB: return LocalizeString("Rk1217");
							case CogBarcodeUpcEanTypeConstants.UpcE0CompositeCC_C: return LocalizeString("Rk1218");
							case CogBarcodeUpcEanTypeConstants.UpcE1CompositeCC_AB: return LocalizeString("Rk1219");
							case CogBarcodeUpcEanTypeConstants.UpcE1CompositeCC_C: return LocalizeString("Rk1220");
							case CogBarcodeUpcEanTypeConstants.Ean8: return LocalizeString("Rk1221");
							case CogBarcodeUpcEanTypeConstants.Ean13: return LocalizeString("Rk1222");
							case CogBarcodeUpcEanTypeConstants.Ean8Composite: return LocalizeString("Rk1223");
							default: return LocalizeString("Rk1224");
						}
					}
				case CogBarcodeSymbologyConstants.PDF:
					{
						switch ((CogBarcodePDFTypeConstants)subtype)
						{
							case CogBarcodePDFTypeConstants.Pdf417: return LocalizeString("Rk1241");
							case CogBarcodePDFTypeConstants.Pdf417Truncated: return LocalizeString("Rk1242");
							case CogBarcodePDFTypeConstants.MicroPdf417: return LocalizeString("Rk1243");
							default: return LocalizeString("Rk1224");
						}
					}
				default:
					{
						return LocalizeString("Rk1129");
					}
			}
		}
		/// <summary>
		/// Unknown returns an empty string rather than a key. GradeA through GradeF map to keys
		/// Rk1130 through Rk1134, in that order, and any other value gives Rk1135.
		/// </summary>
		private static string GradeToString(CogBarcodeGradeConstants grade)
		{
			switch (grade)
			{
				case CogBarcodeGradeConstants.Unknown: return string.Empty;
				case CogBarcodeGradeConstants.GradeF: return LocalizeString("Rk1134");
				case CogBarcodeGradeConstants.GradeD: return LocalizeString("Rk1133");
				case CogBarcodeGradeConstants.GradeC: return LocalizeString("Rk1132");
				case CogBarcodeGradeConstants.GradeB: return LocalizeString("Rk1131");
				case CogBarcodeGradeConstants.GradeA: return LocalizeString("Rk1130");
				default: return LocalizeString("Rk1135");
			}
		}
		#endregion

		#region Localized Strings
		/// <summary>
		/// Static so the static converters can call it. Every key is looked up against the
		/// CogResourceKeys type.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.Barcode.Controls.Resources.CogResourceKeys), key);
		}

		/// <summary>
		/// Initial state before any subject is set: the count label is formatted with 0 using the
		/// same key InitializeFromSubject uses for counts other than one. The status caption and
		/// the status box share one tooltip. mToolTips comes from the base control.
		/// </summary>
		private void LocalizeStrings()
		{
			this.lblNumResults.Text = string.Format(LocalizeString("Rk1056"), 0);
			this.lblStatusCaption.Text = LocalizeString("Rk1139");
			this.mToolTips.SetToolTip(this.lblStatusCaption, LocalizeString("Rk1142"));
			this.mToolTips.SetToolTip(this.txtStatus, LocalizeString("Rk1142"));
		}
		#endregion

		#region Convenience methods
		/// <summary>
		/// Casts the base subject to CogBarcodeResults. A null subject stays null, which
		/// InitializeFromSubject checks for, and a subject of any other type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private CogBarcodeResults Subject
		{
			get
			{
				return (CogBarcodeResults)this.GetSubject();
			}
		}
		#endregion
	}
}
