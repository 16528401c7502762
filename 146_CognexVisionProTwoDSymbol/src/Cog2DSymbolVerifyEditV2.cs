/*
 * Edit control for the 2D symbol verify tool. The settings and graphics tabs are bound to the tool
 * through property provider paths, and three result tabs plus an optional floating window show the
 * AIM, supplemental and IAQG dot results. A subject change, or a change carrying the result flag,
 * refreshes the result controls and rebuilds the maps between IAQG dot grid points and contour
 * segments. A new last-run record swaps in the contour graphic whose highlighted segment drives
 * selection. Picking a dot in either result grid, or highlighting a segment on the contour, paints
 * the matching segment pair blue and mirrors the choice to the other views through the shared
 * maps, pen keys and cached index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Controls;

using Cognex.VisionPro.TwoDSymbol.Implementation.Resources;

namespace Cognex.VisionPro.TwoDSymbol
{
	/// <summary>
	/// Unified edit control for 2DSymbol verify tool.
	/// </summary>
	[Obsolete]
	[ToolboxBitmap(typeof(Cog2DSymbolVerifyEditV2))]
	[ToolboxItem(true)]
	public class Cog2DSymbolVerifyEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Segment index currently painted with the selection pen, or -1 when nothing is selected;
		/// SetSelectedGraphics uses it to undo the previous highlight before painting a new one.
		/// </summary>
		private int mCachedIndex = -1;
		/// <summary>
		/// Pen keys returned by AddSimplePen in GetGraphics for the current contour; they stay -1
		/// until a contour has been found in a last-run record.
		/// </summary>
		private int mPenKeyBlue	= -1;
		private int mPenKeyNone = -1;
		/// <summary>
		/// Pen the selected segment had before it was repainted, as returned by
		/// ColorSelectedSegments; written back when the selection moves or is cleared.
		/// </summary>
		private int mPenKeyOld = -1;

		/// <summary>
		/// Contour graphic taken from the last-run record; null when the record holds no IAQG dot
		/// contour, in which case selection painting is skipped.
		/// </summary>
		private CogGeneralContour mGraphics = null;

		/// <summary>
		/// Results control inside the floating window; set by CreateFloatingResultsControl and
		/// reset to null when that window closes, so every use checks it first.
		/// </summary>
		private Cog2DSymbolVerifyResultCtl	ctrlFloatingResults;

		/// <summary>
		/// Indexed [row][column]; holds the segment index of each expected dot, or -1 for a grid
		/// point where no dot is expected.
		/// </summary>
		private int[][] mGridToSeg = null;
		/// <summary>
		/// Indexed by segment; each entry is a Point whose X is the row and Y the column, matching
		/// the Point(row, col) form passed to SetSelectedResult.
		/// </summary>
		private Point[] mSegToGrid = null;

		/// <summary>
		/// Designer component container; disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblShowInputImg;
		private System.Windows.Forms.CheckBox chkShowRegion;
		private System.Windows.Forms.RadioButton radShowInputImage2;
		private System.Windows.Forms.RadioButton radShowInputImage1;
		private System.Windows.Forms.RadioButton radShowInputImage;
		private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
		private System.Windows.Forms.ComboBox cboSymbology;
		private System.Windows.Forms.Label lblTopSymbology;
		private System.Windows.Forms.CheckBox chkMirrorImg;
		private System.Windows.Forms.CheckBox chkIAQGDot1;
		private System.Windows.Forms.CheckBox chkSupplemental;
		private System.Windows.Forms.CheckBox chkAIM1;
		private System.Windows.Forms.CheckBox chkIAQGDotInclude;
		private System.Windows.Forms.GroupBox grpMetrics;
		private System.Windows.Forms.CheckBox chkAIMComp;
		private System.Windows.Forms.ComboBox cboECCLvl;
		private System.Windows.Forms.Label lblTopECCLvl;
		private System.Windows.Forms.NumericUpDown numColumns;
		private System.Windows.Forms.Label lblLeftColumns;
		private System.Windows.Forms.NumericUpDown numRows;
		private System.Windows.Forms.Label lblLeftRows;
		private System.Windows.Forms.GroupBox grpDataMatrix;
		private System.Windows.Forms.ComboBox cboModel;
		private System.Windows.Forms.Label lblTopModel;
		private System.Windows.Forms.ComboBox cboGridSize;
		private System.Windows.Forms.Label lblTopGridSize;
		private System.Windows.Forms.GroupBox grpQRCode;
		private System.Windows.Forms.ComboBox cboPolarity;
		private System.Windows.Forms.Label lblTopPolarity;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgAIMResults;
		private System.Windows.Forms.TabPage tpgSupplementalResults;
		private System.Windows.Forms.TabPage tpgIAQGDotResults;
		private System.Windows.Forms.GroupBox grpIAQGDot;
		private System.Windows.Forms.CheckBox chkCombinedContour;
		private System.Windows.Forms.CheckBox chkShapeContour;
		private System.Windows.Forms.CheckBox chkSizeContour;
		private System.Windows.Forms.CheckBox chkLocationContour;
		private System.Windows.Forms.CheckBox chkCombinedMap;
		private System.Windows.Forms.CheckBox chkShapeMap;
		private System.Windows.Forms.CheckBox chkSizeMap;
		private System.Windows.Forms.CheckBox chkLocationMap;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Cog2DSymbolVerifyAimResultControl cog2DSymbolVerifyAimResultControl1;
		private Cog2DSymbolVerifySupplementalResultControl cog2DSymbolVerifySupplementalResultControl1;
		private Cog2DSymbolVerifyIAQGDotResultControl cog2DSymbolVerifyIAQGDotResultControl1;

		/// <summary>
		/// Delegate for setting subject.
		/// </summary>
		protected delegate void SubjectChangedDelegate(CogChangedEventArgs e);

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// after creating new instance set SubjectProperty for the actual edit control.
        /// </remarks>
        public Cog2DSymbolVerifyEditV2()
            : base(true)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Initialize lookup tables.
            InitializeCboSymbology();
            // These tables are built after InitializeComponent because they are stored on combo
            // boxes that it creates.
            InitializeCboECCLvl();
            InitializeCboGridSize();
            InitializeCboModel();
            InitializeCboPolarity();
            
            // Registrations.
            base.RegisterComponent(cog2DSymbolVerifyAimResultControl1);
            // The result controls are registered with the base control; the floating results
            // control goes through the same RegisterComponent call when it is created.
            base.RegisterComponent(cog2DSymbolVerifySupplementalResultControl1);
            base.RegisterComponent(cog2DSymbolVerifyIAQGDotResultControl1);
            // A dot picked in the docked IAQG dot grid is forwarded by this handler to the
            // floating grid and to the contour highlight.
            cog2DSymbolVerifyIAQGDotResultControl1.ResultSelected += new EventHandler<Cog2DSymbolVerifyIAQGDotResultControl.CogResultSelectedEventArgs>(cog2DSymbolVerifyIAQGDotResultControl1_ResultSelected);

            // Localize this control
            LocalizeGUI();
        }

        /// <summary>
        /// Initialize lookup table and attach it to cboSymbology.
        /// </summary>
        private void InitializeCboSymbology()
		{
			// Each table maps an enum constant to the text paired with it and is kept in the combo
			// box Tag; these entries use localized strings.
			Hashtable ht = new Hashtable();
			ht[Cog2DSymbolSymbologyConstants.DataMatrix]   = GString("Rk1046");
			ht[Cog2DSymbolSymbologyConstants.QRCode] = GString("Rk1043");
			this.cboSymbology.Tag = ht;
		}

		/// <summary>
		/// Initialize lookup table and attach it to cboECCLvl.
		/// </summary>
		private void InitializeCboECCLvl()
		{
			Hashtable ht = new Hashtable();
			// Keys are ECC level constants and each value is the level's number as text, for
			// example ECC140 maps to "140".
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC000]   = 0.ToString();
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC050] = 50.ToString();
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC080] = 80.ToString();
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC100] = 100.ToString();
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC140] = 140.ToString();
			ht[Cog2DSymbolDataMatrixECCLevelConstants.ECC200] = 200.ToString();
			this.cboECCLvl.Tag = ht;
		}

		/// <summary>
		/// Initialize lookup table and attach it to cboGridSize.
		/// </summary>
		private void InitializeCboGridSize()
		{
			// Values are the grid size as text; the twelve sizes run 11, 13, 15, 17 and then 21 to
			// 49 in steps of four.
			Hashtable ht = new Hashtable();
			ht[Cog2DSymbolQRCodeGridSizeConstants._11]   = 11.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._13] = 13.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._15] = 15.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._17] = 17.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._21] = 21.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._25] = 25.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._29] = 29.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._33] = 33.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._37] = 37.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._41] = 41.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._45] = 45.ToString();
			ht[Cog2DSymbolQRCodeGridSizeConstants._49] = 49.ToString();
			this.cboGridSize.Tag = ht;
		}

		/// <summary>
		/// Initialize lookup table and attach it to cboModel.
		/// </summary>
		private void InitializeCboModel()
		{
			Hashtable ht = new Hashtable();
			// Models 1 and 2 show their number, while the micro model gets a localized string.
			ht[Cog2DSymbolQRCodeModelConstants.Model1]   = 1.ToString();
			ht[Cog2DSymbolQRCodeModelConstants.Model2] = 2.ToString();
			ht[Cog2DSymbolQRCodeModelConstants.ModelMicro] = GString("Rk1172");

			this.cboModel.Tag = ht;
		}

		/// <summary>
		/// Initialize lookup table and attach it to cboPolarity.
		/// </summary>
		private void InitializeCboPolarity()
		{
			// Two polarity entries, each paired with a localized label.
			Hashtable ht = new Hashtable();
			ht[Cog2DSymbolPolarityConstants.Light2Dark]   = GString("Rk1112");
			ht[Cog2DSymbolPolarityConstants.Dark2Light] = GString("Rk1111");
			this.cboPolarity.Tag = ht;
		}

		/// <summary>
		/// get localized string
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private string GString(string key)
		{
			// Every lookup goes to the 2D symbol resource key table; the key strings are resource
			// identifiers, not display text.
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys), key);
		}

		/// <summary>
		/// localization
		/// </summary>
		private void LocalizeGUI()
		{
			// Runs after InitializeComponent, so these localized strings replace the placeholder
			// texts the designer code sets.
			tpgSettings.Text		= GString("Rk1037");
			tpgGraphics.Text		= GString("Rk1038");
			tpgAIMResults.Text		= GString("Rk1039");
			tpgSupplementalResults.Text = GString("Rk1040");
			tpgIAQGDotResults.Text	= GString("Rk1041");

			grpMetrics.Text			= GString("Rk1051");
			grpDataMatrix.Text		= GString("Rk1046");
			grpQRCode.Text			= GString("Rk1043");

			chkAIM1.Text			= GString("Rk1053");
			chkSupplemental.Text	= GString("Rk1054");
			chkIAQGDot1.Text		= GString("Rk1055");
			chkIAQGDotInclude.Text	= GString("Rk1052");

			lblTopSymbology.Text	= GString("Rk1057");
			lblLeftRows.Text		= GString("Rk1047");
			lblLeftColumns.Text		= GString("Rk1048");
			lblTopECCLvl.Text		= GString("Rk1049");
			lblTopGridSize.Text		= GString("Rk1044");
			lblTopModel.Text		= GString("Rk1045");
			lblTopPolarity.Text		= GString("Rk1042");

			chkAIMComp.Text			= GString("Rk1050");
			chkMirrorImg.Text		= GString("Rk1056");

			// Tool tips for Settings tab
			this.mToolTips.SetToolTip(this.grpMetrics, GString("Rk1117"));
			this.mToolTips.SetToolTip(this.grpDataMatrix, GString("Rk1116"));
			this.mToolTips.SetToolTip(this.grpQRCode, GString("Rk1115"));

			this.mToolTips.SetToolTip(this.chkAIM1, GString("Rk1127"));
			this.mToolTips.SetToolTip(this.chkSupplemental, GString("Rk1128"));
			this.mToolTips.SetToolTip(this.chkIAQGDot1, GString("Rk1129"));
			this.mToolTips.SetToolTip(this.chkIAQGDotInclude, GString("Rk1126"));

			// Each label and the editor it names receive the same tool tip key, so hovering over
			// either shows the same text.
			this.mToolTips.SetToolTip(this.lblTopSymbology, GString("Rk1131"));
			this.mToolTips.SetToolTip(this.lblLeftRows, GString("Rk1122"));
			this.mToolTips.SetToolTip(this.lblLeftColumns, GString("Rk1123"));
			this.mToolTips.SetToolTip(this.lblTopECCLvl, GString("Rk1124"));
			this.mToolTips.SetToolTip(this.lblTopGridSize, GString("Rk1120"));
			this.mToolTips.SetToolTip(this.lblTopModel, GString("Rk1121"));
			this.mToolTips.SetToolTip(this.lblTopPolarity, GString("Rk1119"));

			this.mToolTips.SetToolTip(this.chkAIMComp, GString("Rk1125"));
			this.mToolTips.SetToolTip(this.chkMirrorImg, GString("Rk1130"));

			this.mToolTips.SetToolTip(this.cboSymbology, GString("Rk1131"));
			this.mToolTips.SetToolTip(this.cboECCLvl, GString("Rk1124"));
			this.mToolTips.SetToolTip(this.cboGridSize, GString("Rk1120"));
			this.mToolTips.SetToolTip(this.cboModel, GString("Rk1121"));
			this.mToolTips.SetToolTip(this.cboPolarity, GString("Rk1119"));
			this.mToolTips.SetToolTip(this.numRows, GString("Rk1122"));
			this.mToolTips.SetToolTip(this.numColumns, GString("Rk1123"));

			// Diagnostic Graphics
			this.grpDiagnosticGraphics.Text		 = GString("Rk1058");
			this.lblShowInputImg.Text			 = GString("Rk1067");
			this.radShowInputImage1.Text		 = GString("Rk1062");
			this.radShowInputImage.Text			 = GString("Rk1061");
			this.radShowInputImage2.Text		 = GString("Rk1063");
			this.chkShowRegion.Text				 = GString("Rk1064");
			this.grpIAQGDot.Text				 = GString("Rk1055");
			this.chkLocationMap.Text			 = GString("Rk1060");
			this.chkSizeMap.Text				 = GString("Rk1066");
			this.chkShapeMap.Text				 = GString("Rk1065");
			this.chkCombinedMap.Text			 = GString("Rk1144");
			this.chkLocationContour.Text		 = GString("Rk1141");
			this.chkSizeContour.Text			 = GString("Rk1143");
			this.chkShapeContour.Text			 = GString("Rk1142");
			this.chkCombinedContour.Text		 = GString("Rk1145");

			// Tool tips for Graphics tab
			this.mToolTips.SetToolTip(this.grpDiagnosticGraphics, GString("Rk1059"));
			this.mToolTips.SetToolTip(this.lblShowInputImg, GString("RkPDF417Edit1021"));
			this.mToolTips.SetToolTip(this.radShowInputImage1, GString("Rk1136"));
			this.mToolTips.SetToolTip(this.radShowInputImage, GString("Rk1137"));
			this.mToolTips.SetToolTip(this.radShowInputImage2, GString("Rk1138"));
			this.mToolTips.SetToolTip(this.chkShowRegion, GString("Rk1133"));
			this.mToolTips.SetToolTip(this.chkLocationMap, GString("Rk1132"));
			this.mToolTips.SetToolTip(this.chkSizeMap, GString("Rk1135"));
			this.mToolTips.SetToolTip(this.chkShapeMap, GString("Rk1134"));
			this.mToolTips.SetToolTip(this.chkCombinedMap, GString("Rk1156"));
			this.mToolTips.SetToolTip(this.chkLocationContour, GString("Rk1153"));
			this.mToolTips.SetToolTip(this.chkSizeContour, GString("Rk1155"));
			this.mToolTips.SetToolTip(this.chkShapeContour, GString("Rk1154"));
			this.mToolTips.SetToolTip(this.chkCombinedContour, GString("Rk1157"));
		}

		/// <summary>
		/// Gets or sets the subject for this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Cog2DSymbolVerifyTool Subject
		{
			get
			{
				// Casts whatever the base holds; the setter goes through SetSubject, which leads
				// to InitializeFromSubject.
				return (Cog2DSymbolVerifyTool)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Called after the subject has been changed.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// Base initialization runs first, then the result tab is filled from the new subject's
			// result.
			base.InitializeFromSubject();

			SetupResultTab();
		}

		/// <summary>
		/// Handle subject events.
		/// </summary>
		/// <param name="sender">original sender.</param>
		/// <param name="e">Event arguments.</param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged (sender, e);

			// Only a change carrying the SfResult bit rebuilds the result tab and the grid/segment
			// maps; other changes leave them as they are.
			if((e.StateFlags & Cog2DSymbolVerifyTool.SfResult) != 0)
			{
				SetupResultTab();
			}
		}

		/// <summary>
		/// Creates the floating window's results control with the same subject-in-use mode and
		/// queuing setting as this control and registers it; OnFloatingResultsClosed unregisters
		/// it.
		/// </summary>
		protected override Control CreateFloatingResultsControl()
		{
			ctrlFloatingResults	= new Cog2DSymbolVerifyResultCtl(this.SubjectInUse, this.EnableDelegateQueuing);
			RegisterComponent(ctrlFloatingResults);
			return ctrlFloatingResults;
		}

		/// <summary>
		/// Override InitializeFloatingResults as settings this control is
		/// expensive.  By overriding, we can allow this to be done after the
		/// floating window appears.
		/// </summary>
		protected override void InitializeFloatingResults()
		{
			SetupFloatingResults();
		}

		/// <summary>
		/// Opens help
		/// </summary>
		protected override void OnHelpClick()
		{
			// Passes the control name, a localized title, the help file and the topic page.
			ShowBrowsigatorHelp("Cog2DSymbolVerifyEditV2", CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys), "RkBrowsigatorCog2DSymbolVerifyEditV2"), "ControlReference.chm", "Cognex2DSymbol.Verify.html");
		}

		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			base.OnFloatingResultsOpened (resultsControl);

			if(null != ctrlFloatingResults)
			{
				// The floating IAQG grid forwards its selections to the docked grid and the
				// contour through ctrlFloatingResults_ResultSelected.
				ctrlFloatingResults.IAQG.ResultSelected += new EventHandler<Cog2DSymbolVerifyIAQGDotResultControl.CogResultSelectedEventArgs>(ctrlFloatingResults_ResultSelected);
			}
		}

		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			// Unregistered before the base close; the double cast goes through object because the
			// parameter is typed as Control.
			UnregisterComponent((ICogMultithreadedComponent)(object)resultsControl);

			base.OnFloatingResultsClosed (resultsControl);

			if(null != ctrlFloatingResults)
			{
				// A new delegate with the same target and method removes the one added on open,
				// since delegate equality compares both.
				ctrlFloatingResults.IAQG.ResultSelected -= new EventHandler<Cog2DSymbolVerifyIAQGDotResultControl.CogResultSelectedEventArgs>(ctrlFloatingResults_ResultSelected);
			}

			// Cleared so later calls to SetupFloatingResults and the selection handlers skip the
			// closed window.
			ctrlFloatingResults = null;
		}


		/** 
		 * Event handling methods
		 **/

		private void ctrlFloatingResults_ResultSelected(object sender, Cog2DSymbolVerifyIAQGDotResultControl.CogResultSelectedEventArgs e)
		{
			// Select grid
			cog2DSymbolVerifyIAQGDotResultControl1.SetSelectedResult(new Point(e.Row, e.Col));

			// Convert grid to segment index
			int index = -1;
			// A cleared selection arrives as negative coordinates; (-1, -1) sums to -2, giving
			// index -1, which removes the highlight without reading mGridToSeg.
			if((e.Row + e.Col) < 0)
			{
				index = -1;
			}
			else
			{
				// A grid point with no expected dot yields -1 here as well, so selecting it only
				// clears the highlight.
				index = mGridToSeg[e.Row][e.Col];
			}

			// Select segment graphics
			SetSelectedGraphics(index);
		}

		/// <summary>
		/// Moves the blue highlight: the previously selected segment pair gets back its saved pen,
		/// then the new pair is painted blue and its former pen is kept in mPenKeyOld. An index of
		/// -1 only clears. Listeners are detached while the pens change, so Changed events raised
		/// meanwhile do not reach graphics_Changed, and are reattached afterwards.
		/// </summary>
		private void SetSelectedGraphics ( int index )
		{
			// Without a contour there is nothing to paint, and mCachedIndex is left as it is.
			if( null == mGraphics )
			{
				return;
			}

			DetachGraphicSelectedListners();

			if (-1 != mCachedIndex)
			{
				this.ColorSelectedSegments(mGraphics, mCachedIndex, mPenKeyOld);
				// Reset before the new index is applied so that a call with -1 leaves no stale
				// selection.
				mCachedIndex = -1;
			}

			if(-1 != index)
			{
				// Only the first segment's previous pen is kept, and both halves are later
				// restored with it. Example: with SegmentCount 6, index 1 paints segments 1 and 4
				// blue.
				mPenKeyOld = ColorSelectedSegments(mGraphics, index, mPenKeyBlue);
				mCachedIndex = index;
			}

			AttachGraphicSelectedListners();
		}


		private void cog2DSymbolVerifyIAQGDotResultControl1_ResultSelected(object sender, Cog2DSymbolVerifyIAQGDotResultControl.CogResultSelectedEventArgs e)
		{
			// Select grid
			if(null != this.ctrlFloatingResults)
			{
				// Keeps the floating grid in step with the docked grid while the window is open.
				ctrlFloatingResults.IAQG.SetSelectedResult(new Point(e.Row, e.Col));
			}

			// Convert grid to segment index
			int index = -1;
			// Same grid-to-segment conversion as in ctrlFloatingResults_ResultSelected.
			if ((e.Row + e.Col) < 0)
			{
				index = -1;
			}
			else
			{
				index = mGridToSeg[e.Row][e.Col];
			}

			// Select segment graphics
			SetSelectedGraphics(index);
		}


		/// <summary>
		/// Builds both maps from the IAQG dot result. The segment count comes from the combined
		/// contour the result creates. The segment list is treated as two equal halves covering the
		/// same dots, so segment i and segment i + totalSeg/2 map to one grid point. Both maps stay
		/// null when there is no result or no IAQG dot metrics.
		/// </summary>
		private void BuildGridSegmentMaps(Cog2DSymbolVerifyResult result)
		{
			AssertSafe();

			// Cleared first so a result without IAQG dot metrics leaves no maps from the previous
			// run.
			mGridToSeg = null;
			mSegToGrid = null;
			if((null == result) || (null == result.MetricsIAQGDot))
			{
				return;
			}

			Cog2DSymbolVerifyIAQGDotResult iaqgDotResult = result.MetricsIAQGDot;

			// mSegToGrid:  Assume that the first 1/2 of the segments and the last 1/2 of the segments map to the same grid points.
			// mGridToSeg:  Since some segments may be disabled, calculated grid->segment lookup table.

			// Initialization of primitive variables
			int[][]	gridToSeg = new int[iaqgDotResult.NumRows][];
			int		totalSeg  = iaqgDotResult.CreateResultContourGraphic(Cog2DSymbolVerifyIAQGDotContourGraphicConstants.CombinedContour).SegmentCount;

			// Initialization of complex objects
			Point[] segToGrid = new Point[totalSeg];
			// index1 counts every grid point visited and index2 counts those without an expected
			// dot; their difference is the number of expected dots seen so far, which becomes the
			// next segment index.
			int index1	= 0;
			Point[]	mp = new Point[totalSeg / 2];
			int index2	= 0;

			// First, sweep over all grid points (including disabled grid remembering enabled ones).
			for(int rix = 0; rix < iaqgDotResult.NumRows; rix++)
			{
				gridToSeg[rix] = new int[iaqgDotResult.NumColumns];
				for(int cix = 0; cix < iaqgDotResult.NumColumns; cix++)
				{
					// GetDotExpected takes the column first, while gridToSeg is indexed row first.
					if(false == iaqgDotResult.GetDotExpected(cix, rix))
					{
						index2++;
						gridToSeg[rix][cix] = -1;	// Mark it for disabled.
					}
					else
					{
						// Example on a 2 by 2 grid where only (0,1) has no expected dot: (0,0)
						// gets 0, (0,1) gets -1, (1,0) gets 2-1=1 and (1,1) gets 3-1=2, so mp
						// holds (0,0), (1,0), (1,1).
						gridToSeg[rix][cix] = index1 - index2;
						mp[index1 - index2] = new Point(rix, cix);
					}
					index1++;
				}
			}

			// Then, copy the grid points into both halves of the segment map.
			mp.CopyTo(segToGrid, 0);
			// With totalSeg 6 in the example above, entries 0 to 2 and 3 to 5 both hold (0,0),
			// (1,0), (1,1).
			mp.CopyTo(segToGrid, totalSeg / 2);

			// Save output as member variables.
			mGridToSeg = gridToSeg;
			mSegToGrid = segToGrid;
		}

		/// <summary>
		/// For all the children in the result tab.
		/// </summary>
		private void SetupResultTab()
		{
			AssertSafe();

			// result is null when there is no subject or the tool has no result, and each result
			// control then gets null.
			Cog2DSymbolVerifyResult result = (null != Subject) ? Subject.Result : null;

			// "Verifitication Grades"
			cog2DSymbolVerifyAimResultControl1.SetSubjectAndInitialize( (null != result) ? result.MetricsAIM : null) ;

			// "Decoded Data" and "Identification Characters"
			cog2DSymbolVerifySupplementalResultControl1.SetSubjectAndInitialize( (null != result) ? result.MetricsSupplemental : null) ;

			// IAQG Dot
			cog2DSymbolVerifyIAQGDotResultControl1.SetSubjectAndInitialize( (null != result) ? result.MetricsIAQGDot : null ) ;

			// The maps are rebuilt on every result change so that grid and segment indices match
			// the result currently shown.
			BuildGridSegmentMaps(result);

			// Runs last so the floating window copies the selection the docked IAQG grid holds
			// after its reinitialization.
			SetupFloatingResults();
		}

		private void SetupFloatingResults ( )
		{
			AssertSafe();

			if(null != ctrlFloatingResults)
			{
				// The floating control takes the whole result rather than its separate metric
				// parts.
				ctrlFloatingResults.SetSubjectAndInitialize( (null != this.Subject) ? this.Subject.Result : null ) ;
				ctrlFloatingResults.IAQG.SetSelectedResult(cog2DSymbolVerifyIAQGDotResultControl1.GetSelectedResultDot());
			}
		}

		/// <summary>
		/// Only a new last-run record swaps the contour; an update of the current record alone is
		/// left to the base.
		/// </summary>
		protected override void ToolRecordsUpdated ( bool currentRecordUpdated, bool lastRunRecordUpdated ) {
			base.ToolRecordsUpdated(currentRecordUpdated, lastRunRecordUpdated);

			// Update component from lastest result record
			if(lastRunRecordUpdated)
			{
				// Detaching and clearing act on the old contour before mGraphics is replaced. The
				// clear restores its pens and sets mCachedIndex to -1, so no segment index from
				// the old run carries over.
				DetachGraphicSelectedListners();

				// Clear existing selection
				SetSelectedGraphics(-1);

				// Attach to the new graphics
				mGraphics = GetGraphics(LastRunRecord);
				// The new contour is null when the record holds none, and the attach call then
				// returns without doing anything.
				AttachGraphicSelectedListners(mGraphics);
			}
            
		}


		/**
		 * Helper functions
		 **/

		private void DetachGraphicSelectedListners ()
		{
			// Counterpart of AttachGraphicSelectedListners: releases the highlight request and
			// removes the Changed handler; a null contour is skipped.
			if( null == mGraphics )
			{
				return;
			}

			// Turn off highlight
			mGraphics.HighlightRelinquish();

			// Detach event
			mGraphics.Changed -= new CogChangedEventHandler(graphics_Changed);
		}

		private void graphics_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{
			// Marshal cross-thread calls to the UI thread
			if (InvokeRequired)
			{
				// Invoke blocks until the handler has run on the UI thread with the same
				// arguments; the return keeps the rest from running on the calling thread.
				Invoke(new CogChangedEventHandler(graphics_Changed), new object[] {sender, e});
            
				return;
			}            

			// Only changes of the highlight index matter; other Changed events from the contour
			// are ignored.
			if((e.StateFlags & Cognex.VisionPro.CogGeneralContour.SfHighlightIndex) > 0)
			{
				// Convert to segment index
				CogGeneralContour gc = (CogGeneralContour)sender;
				// The highlighted segment gets the blue pens first; then its grid point is looked
				// up for the result grids.
				SetSelectedGraphics(gc.HighlightIndex);

				// Convert selected index
				Point gridIndex = new Point(-1, -1);
				// A negative or out-of-range index, or missing maps, leaves (-1, -1), which clears
				// the grid selection in both result controls.
				if(null != mSegToGrid && gc.HighlightIndex >= 0 && gc.HighlightIndex < mSegToGrid.Length)
				{
					gridIndex = mSegToGrid[gc.HighlightIndex];
				}
				// to IAQG Dot grid
				cog2DSymbolVerifyIAQGDotResultControl1.SetSelectedResult(gridIndex);
				if(null != ctrlFloatingResults)
				{
					ctrlFloatingResults.IAQG.SetSelectedResult(gridIndex);
				}
			}
		}

		/// <summary>
		/// Paints segment index and its partner in the other half with pen key color and returns
		/// the pen the first segment had before. Example with SegmentCount 6: halfPoint is 3, index
		/// 1 pairs with 4, and index 4 pairs with 1.
		/// </summary>
		private int ColorSelectedSegments(CogGeneralContour contour, int index, int color)
		{
			int halfPoint = contour.SegmentCount/2;

			CogGeneralContourSegmentIterator csi = contour.CreateSegmentIterator(index);
			int ret = csi.CustomPen;
			csi.CustomPen = color;

			if(index < halfPoint)
			{
				csi = contour.CreateSegmentIterator(index + halfPoint);
			}
			else
			{
				csi = contour.CreateSegmentIterator(index - halfPoint);
			}
			csi.CustomPen = color;

			return ret;
		}

		/// <summary>
		/// Requests highlighting on the contour and subscribes graphics_Changed; returns at once
		/// when there is no contour.
		/// </summary>
		private void AttachGraphicSelectedListners()
		{
			if( null == mGraphics )
			{
				return;
			}

			// Turn on highlight
			mGraphics.HighlightRequest();

			// Attach event
			mGraphics.Changed += new CogChangedEventHandler(graphics_Changed);
		}

		private void AttachGraphicSelectedListners(CogGeneralContour graphics)
		{
			if( null == mGraphics )
			{
				return;
			}

			// Turn on highlight
			mGraphics.HighlightRequest();

			// Attach event
			mGraphics.Changed += new CogChangedEventHandler(graphics_Changed);
		}

		/// <summary>
		/// Looks under the record's InputImage sub-record for an IAQG dot contour and takes the
		/// first one present in the order combined, shape, size, location. It returns null when the
		/// record, its sub-records or the InputImage entry are missing or empty. For a contour it
		/// finds, it adds a blue pen and a no-colour pen to the contour's own pens, stores their
		/// keys for SetSelectedGraphics, and sets the highlight colour to none.
		/// </summary>
		private CogGeneralContour GetGraphics(ICogRecord lastRunRecord)
		{
			CogGeneralContour ret = null;

			if (((null != lastRunRecord) && (null != lastRunRecord.SubRecords)) 
				&& ((lastRunRecord.SubRecords.ContainsKey("InputImage")) 
				&& (lastRunRecord.SubRecords["InputImage"].SubRecords.Count > 0)))
			{
				if (lastRunRecord.SubRecords["InputImage"].SubRecords.ContainsKey("IAQGDotCombinedContour"))
				{
					ret = (CogGeneralContour )lastRunRecord.SubRecords["InputImage"].SubRecords["IAQGDotCombinedContour"].Content;
				}
				else if (lastRunRecord.SubRecords["InputImage"].SubRecords.ContainsKey("IAQGDotShapeContour"))
				{
					ret = (CogGeneralContour )lastRunRecord.SubRecords["InputImage"].SubRecords["IAQGDotShapeContour"].Content;
				}
				else if (lastRunRecord.SubRecords["InputImage"].SubRecords.ContainsKey("IAQGDotSizeContour"))
				{
					ret = (CogGeneralContour )lastRunRecord.SubRecords["InputImage"].SubRecords["IAQGDotSizeContour"].Content;
				}
				else if (lastRunRecord.SubRecords["InputImage"].SubRecords.ContainsKey("IAQGDotLocationContour"))
				{
					ret = (CogGeneralContour )lastRunRecord.SubRecords["InputImage"].SubRecords["IAQGDotLocationContour"].Content;
				}
			}

			if (null != ret)
			{
				// Selection and default pens
				mPenKeyBlue	= ret.OwnedCustomPens.AddSimplePen(CogColorConstants.Blue	, 1, CogGraphicLineStyleConstants.Solid);
				mPenKeyNone	= ret.OwnedCustomPens.AddSimplePen(CogColorConstants.None	, 1, CogGraphicLineStyleConstants.Solid);
				
				// Default background
				ret.HighlightColor = CogColorConstants.None;
			}

			return ret;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit Dispose; then the base releases
			// its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog2DSymbolVerifyEditV2));
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.lblShowInputImg = new System.Windows.Forms.Label();
			this.chkShowRegion = new System.Windows.Forms.CheckBox();
			this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
			this.radShowInputImage = new System.Windows.Forms.RadioButton();
			this.cog2DSymbolVerifyAimResultControl1 = new Cog2DSymbolVerifyAimResultControl();
			this.tpgAIMResults = new System.Windows.Forms.TabPage();
			this.cog2DSymbolVerifySupplementalResultControl1 = new Cog2DSymbolVerifySupplementalResultControl();
			this.tpgSupplementalResults = new System.Windows.Forms.TabPage();
			this.cog2DSymbolVerifyIAQGDotResultControl1 = new Cog2DSymbolVerifyIAQGDotResultControl();
			this.tpgIAQGDotResults = new System.Windows.Forms.TabPage();
			this.lblTopPolarity = new System.Windows.Forms.Label();
			this.cboPolarity = new System.Windows.Forms.ComboBox();
			this.grpQRCode = new System.Windows.Forms.GroupBox();
			this.cboModel = new System.Windows.Forms.ComboBox();
			this.cboGridSize = new System.Windows.Forms.ComboBox();
			this.lblTopGridSize = new System.Windows.Forms.Label();
			this.lblTopModel = new System.Windows.Forms.Label();
			this.grpDataMatrix = new System.Windows.Forms.GroupBox();
			this.chkAIMComp = new System.Windows.Forms.CheckBox();
			this.cboECCLvl = new System.Windows.Forms.ComboBox();
			this.lblLeftColumns = new System.Windows.Forms.Label();
			this.numColumns = new System.Windows.Forms.NumericUpDown();
			this.lblLeftRows = new System.Windows.Forms.Label();
			this.numRows = new System.Windows.Forms.NumericUpDown();
			this.lblTopECCLvl = new System.Windows.Forms.Label();
			this.grpMetrics = new System.Windows.Forms.GroupBox();
			this.chkIAQGDot1 = new System.Windows.Forms.CheckBox();
			this.chkSupplemental = new System.Windows.Forms.CheckBox();
			this.chkAIM1 = new System.Windows.Forms.CheckBox();
			this.chkIAQGDotInclude = new System.Windows.Forms.CheckBox();
			this.chkMirrorImg = new System.Windows.Forms.CheckBox();
			this.lblTopSymbology = new System.Windows.Forms.Label();
			this.cboSymbology = new System.Windows.Forms.ComboBox();
			this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
			this.grpIAQGDot = new System.Windows.Forms.GroupBox();
			this.chkLocationMap = new System.Windows.Forms.CheckBox();
			this.chkCombinedMap = new System.Windows.Forms.CheckBox();
			this.chkShapeMap = new System.Windows.Forms.CheckBox();
			this.chkSizeMap = new System.Windows.Forms.CheckBox();
			this.chkLocationContour = new System.Windows.Forms.CheckBox();
			this.chkCombinedContour = new System.Windows.Forms.CheckBox();
			this.chkShapeContour = new System.Windows.Forms.CheckBox();
			this.chkSizeContour = new System.Windows.Forms.CheckBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.tpgAIMResults.SuspendLayout();
			this.tpgSupplementalResults.SuspendLayout();
			this.tpgIAQGDotResults.SuspendLayout();
			this.grpQRCode.SuspendLayout();
			this.grpDataMatrix.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRows)).BeginInit();
			this.grpMetrics.SuspendLayout();
			this.grpDiagnosticGraphics.SuspendLayout();
			this.grpIAQGDot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 442);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// sbpProcessingTime
			// 
			this.sbpProcessingTime.Text = "";
			// 
			// sbpTotalTime
			// 
			this.sbpTotalTime.Text = "";
			// 
			// mCogRecordsDisplay
			// 
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 414);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgAIMResults);
			this.tabControl.Controls.Add(this.tpgSupplementalResults);
			this.tabControl.Controls.Add(this.tpgIAQGDotResults);
			this.tabControl.Size = new System.Drawing.Size(489, 414);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgIAQGDotResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSupplementalResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgAIMResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.cboSymbology);
			this.tpgSettings.Controls.Add(this.chkMirrorImg);
			this.tpgSettings.Controls.Add(this.grpMetrics);
			this.tpgSettings.Controls.Add(this.grpDataMatrix);
			this.tpgSettings.Controls.Add(this.grpQRCode);
			this.tpgSettings.Controls.Add(this.cboPolarity);
			this.tpgSettings.Controls.Add(this.lblTopSymbology);
			this.tpgSettings.Controls.Add(this.lblTopPolarity);
			this.tpgSettings.Size = new System.Drawing.Size(481, 388);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 494);
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 283);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// lblShowInputImg
			// 
			this.lblShowInputImg.AutoSize = true;
			this.lblShowInputImg.Location = new System.Drawing.Point(7, 19);
			this.lblShowInputImg.Name = "lblShowInputImg";
			this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
			this.lblShowInputImg.TabIndex = 0;
			this.lblShowInputImg.Text = "~Show Input Image";
			// 
			// chkShowRegion
			// 
			this.chkShowRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowRegion, true);
			this.chkShowRegion.Location = new System.Drawing.Point(18, 43);
			this.mPropertyProvider.SetMask(this.chkShowRegion, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
			this.chkShowRegion.Name = "chkShowRegion";
			this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
			this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkShowRegion.TabIndex = 0;
			this.chkShowRegion.Text = "~Show Region";
			this.chkShowRegion.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage2
			// 
			this.radShowInputImage2.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
			this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
			this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
			this.radShowInputImage2.Name = "radShowInputImage2";
			this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
			this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.radShowInputImage2.TabIndex = 0;
			this.radShowInputImage2.Text = "~None";
			this.radShowInputImage2.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage1
			// 
			this.radShowInputImage1.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
			this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
			this.radShowInputImage1.Location = new System.Drawing.Point(153, 19);
			this.radShowInputImage1.Name = "radShowInputImage1";
			this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
			this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.radShowInputImage1.TabIndex = 0;
			this.radShowInputImage1.Text = "~Without Copy";
			this.radShowInputImage1.UseVisualStyleBackColor = true;
			// 
			// radShowInputImage
			// 
			this.radShowInputImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
			this.mElectricProvider.SetElectric(this.radShowInputImage, true);
			this.radShowInputImage.Location = new System.Drawing.Point(280, 19);
			this.radShowInputImage.Name = "radShowInputImage";
			this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
			this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.radShowInputImage.TabIndex = 0;
			this.radShowInputImage.Text = "~With Copy";
			this.radShowInputImage.UseVisualStyleBackColor = true;
			// 
			// cog2DSymbolVerifyAimResultControl1
			// 
			this.cog2DSymbolVerifyAimResultControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cog2DSymbolVerifyAimResultControl1.Location = new System.Drawing.Point(0, 0);
			this.cog2DSymbolVerifyAimResultControl1.Name = "cog2DSymbolVerifyAimResultControl1";
			this.cog2DSymbolVerifyAimResultControl1.Size = new System.Drawing.Size(481, 283);
			this.cog2DSymbolVerifyAimResultControl1.Subject = null;
			this.cog2DSymbolVerifyAimResultControl1.TabIndex = 0;
			// 
			// tpgAIMResults
			// 
			this.tpgAIMResults.Controls.Add(this.cog2DSymbolVerifyAimResultControl1);
			this.tpgAIMResults.Location = new System.Drawing.Point(4, 22);
			this.tpgAIMResults.Name = "tpgAIMResults";
			this.tpgAIMResults.Size = new System.Drawing.Size(481, 283);
			this.tpgAIMResults.TabIndex = 1;
			this.tpgAIMResults.Text = "AIM Results";
			// 
			// cog2DSymbolVerifySupplementalResultControl1
			// 
			this.cog2DSymbolVerifySupplementalResultControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cog2DSymbolVerifySupplementalResultControl1.Location = new System.Drawing.Point(0, 0);
			this.cog2DSymbolVerifySupplementalResultControl1.Name = "cog2DSymbolVerifySupplementalResultControl1";
			this.cog2DSymbolVerifySupplementalResultControl1.Size = new System.Drawing.Size(481, 283);
			this.cog2DSymbolVerifySupplementalResultControl1.Subject = null;
			this.cog2DSymbolVerifySupplementalResultControl1.TabIndex = 0;
			// 
			// tpgSupplementalResults
			// 
			this.tpgSupplementalResults.Controls.Add(this.cog2DSymbolVerifySupplementalResultControl1);
			this.tpgSupplementalResults.Location = new System.Drawing.Point(4, 22);
			this.tpgSupplementalResults.Name = "tpgSupplementalResults";
			this.tpgSupplementalResults.Size = new System.Drawing.Size(481, 283);
			this.tpgSupplementalResults.TabIndex = 1;
			this.tpgSupplementalResults.Text = "Supplemental Results";
			// 
			// cog2DSymbolVerifyIAQGDotResultControl1
			// 
			this.cog2DSymbolVerifyIAQGDotResultControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cog2DSymbolVerifyIAQGDotResultControl1.Location = new System.Drawing.Point(0, 0);
			this.cog2DSymbolVerifyIAQGDotResultControl1.Name = "cog2DSymbolVerifyIAQGDotResultControl1";
			this.cog2DSymbolVerifyIAQGDotResultControl1.Size = new System.Drawing.Size(481, 283);
			this.cog2DSymbolVerifyIAQGDotResultControl1.Subject = null;
			this.cog2DSymbolVerifyIAQGDotResultControl1.TabIndex = 0;
			// 
			// tpgIAQGDotResults
			// 
			this.tpgIAQGDotResults.Controls.Add(this.cog2DSymbolVerifyIAQGDotResultControl1);
			this.tpgIAQGDotResults.Location = new System.Drawing.Point(4, 22);
			this.tpgIAQGDotResults.Name = "tpgIAQGDotResults";
			this.tpgIAQGDotResults.Size = new System.Drawing.Size(481, 283);
			this.tpgIAQGDotResults.TabIndex = 1;
			this.tpgIAQGDotResults.Text = "IAQGDot Results";
			// 
			// lblTopPolarity
			// 
			this.lblTopPolarity.AutoSize = true;
			this.lblTopPolarity.Location = new System.Drawing.Point(18, 260);
			this.lblTopPolarity.Name = "lblTopPolarity";
			this.lblTopPolarity.Size = new System.Drawing.Size(51, 13);
			this.lblTopPolarity.TabIndex = 0;
			this.lblTopPolarity.Text = "~Polarity:";
			// 
			// cboPolarity
			// 
			this.cboPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboPolarity, true);
			this.cboPolarity.FormattingEnabled = true;
			this.cboPolarity.Location = new System.Drawing.Point(21, 276);
			this.cboPolarity.Name = "cboPolarity";
			this.mPropertyProvider.SetPath(this.cboPolarity, "RunParams.Polarity");
			this.cboPolarity.Size = new System.Drawing.Size(222, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.cboPolarity.TabIndex = 0;
			// 
			// grpQRCode
			// 
			this.grpQRCode.Controls.Add(this.cboModel);
			this.grpQRCode.Controls.Add(this.cboGridSize);
			this.grpQRCode.Controls.Add(this.lblTopGridSize);
			this.grpQRCode.Controls.Add(this.lblTopModel);
			this.grpQRCode.Location = new System.Drawing.Point(6, 193);
			this.grpQRCode.Name = "grpQRCode";
			this.grpQRCode.Size = new System.Drawing.Size(477, 60);
			this.grpQRCode.TabIndex = 3;
			this.grpQRCode.TabStop = false;
			this.grpQRCode.Text = "~QR Code";
			// 
			// cboModel
			// 
			this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboModel, true);
			this.cboModel.FormattingEnabled = true;
			this.cboModel.Location = new System.Drawing.Point(253, 30);
			this.cboModel.Name = "cboModel";
			this.mPropertyProvider.SetPath(this.cboModel, "RunParams.QRCodeModel");
			this.cboModel.Size = new System.Drawing.Size(217, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboModel, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.cboModel.TabIndex = 0;
			// 
			// cboGridSize
			// 
			this.cboGridSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboGridSize, true);
			this.cboGridSize.FormattingEnabled = true;
			this.cboGridSize.Location = new System.Drawing.Point(15, 30);
			this.cboGridSize.Name = "cboGridSize";
			this.mPropertyProvider.SetPath(this.cboGridSize, "RunParams.QRCodeGridSize");
			this.cboGridSize.Size = new System.Drawing.Size(220, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboGridSize, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.cboGridSize.TabIndex = 0;
			// 
			// lblTopGridSize
			// 
			this.lblTopGridSize.AutoSize = true;
			this.lblTopGridSize.Location = new System.Drawing.Point(13, 16);
			this.lblTopGridSize.Name = "lblTopGridSize";
			this.lblTopGridSize.Size = new System.Drawing.Size(59, 13);
			this.lblTopGridSize.TabIndex = 0;
			this.lblTopGridSize.Text = "~Grid Size:";
			// 
			// lblTopModel
			// 
			this.lblTopModel.AutoSize = true;
			this.lblTopModel.Location = new System.Drawing.Point(250, 16);
			this.lblTopModel.Name = "lblTopModel";
			this.lblTopModel.Size = new System.Drawing.Size(46, 13);
			this.lblTopModel.TabIndex = 0;
			this.lblTopModel.Text = "~Model:";
			// 
			// grpDataMatrix
			// 
			this.grpDataMatrix.Controls.Add(this.chkAIMComp);
			this.grpDataMatrix.Controls.Add(this.cboECCLvl);
			this.grpDataMatrix.Controls.Add(this.lblLeftColumns);
			this.grpDataMatrix.Controls.Add(this.numColumns);
			this.grpDataMatrix.Controls.Add(this.lblLeftRows);
			this.grpDataMatrix.Controls.Add(this.numRows);
			this.grpDataMatrix.Controls.Add(this.lblTopECCLvl);
			this.grpDataMatrix.Location = new System.Drawing.Point(6, 103);
			this.grpDataMatrix.Name = "grpDataMatrix";
			this.grpDataMatrix.Size = new System.Drawing.Size(477, 84);
			this.grpDataMatrix.TabIndex = 2;
			this.grpDataMatrix.TabStop = false;
			this.grpDataMatrix.Text = "~Data Matrix";
			// 
			// chkAIMComp
			// 
			this.chkAIMComp.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkAIMComp, true);
			this.chkAIMComp.Location = new System.Drawing.Point(267, 56);
			this.chkAIMComp.Name = "chkAIMComp";
			this.mPropertyProvider.SetPath(this.chkAIMComp, "RunParams.DataMatrixAIMComplianceEnabled");
			this.chkAIMComp.Size = new System.Drawing.Size(110, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkAIMComp, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkAIMComp.TabIndex = 0;
			this.chkAIMComp.Text = "~AIM Compliance";
			this.chkAIMComp.UseVisualStyleBackColor = true;
			// 
			// cboECCLvl
			// 
			this.cboECCLvl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboECCLvl, true);
			this.cboECCLvl.FormattingEnabled = true;
			this.cboECCLvl.Location = new System.Drawing.Point(15, 55);
			this.cboECCLvl.Name = "cboECCLvl";
			this.mPropertyProvider.SetPath(this.cboECCLvl, "RunParams.DataMatrixECCLevel");
			this.cboECCLvl.Size = new System.Drawing.Size(222, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboECCLvl, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.cboECCLvl.TabIndex = 0;
			// 
			// lblLeftColumns
			// 
			this.lblLeftColumns.AutoSize = true;
			this.lblLeftColumns.Location = new System.Drawing.Point(273, 17);
			this.lblLeftColumns.Name = "lblLeftColumns";
			this.lblLeftColumns.Size = new System.Drawing.Size(57, 13);
			this.lblLeftColumns.TabIndex = 0;
			this.lblLeftColumns.Text = "~Columns:";
			// 
			// numColumns
			// 
			this.mElectricProvider.SetElectric(this.numColumns, true);
			this.numColumns.Location = new System.Drawing.Point(360, 17);
			this.numColumns.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
			this.numColumns.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numColumns.Name = "numColumns";
			this.mPropertyProvider.SetPath(this.numColumns, "RunParams.DataMatrixColumns");
			this.numColumns.Size = new System.Drawing.Size(67, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numColumns, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.numColumns.TabIndex = 0;
			this.numColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numColumns.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
			// 
			// lblLeftRows
			// 
			this.lblLeftRows.AutoSize = true;
			this.lblLeftRows.Location = new System.Drawing.Point(12, 18);
			this.lblLeftRows.Name = "lblLeftRows";
			this.lblLeftRows.Size = new System.Drawing.Size(44, 13);
			this.lblLeftRows.TabIndex = 0;
			this.lblLeftRows.Text = "~Rows:";
			// 
			// numRows
			// 
			this.mElectricProvider.SetElectric(this.numRows, true);
			this.numRows.Location = new System.Drawing.Point(99, 18);
			this.numRows.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
			this.numRows.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numRows.Name = "numRows";
			this.mPropertyProvider.SetPath(this.numRows, "RunParams.DataMatrixRows");
			this.numRows.Size = new System.Drawing.Size(67, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRows, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.numRows.TabIndex = 0;
			this.numRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numRows.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
			// 
			// lblTopECCLvl
			// 
			this.lblTopECCLvl.AutoSize = true;
			this.lblTopECCLvl.Location = new System.Drawing.Point(13, 39);
			this.lblTopECCLvl.Name = "lblTopECCLvl";
			this.lblTopECCLvl.Size = new System.Drawing.Size(67, 13);
			this.lblTopECCLvl.TabIndex = 0;
			this.lblTopECCLvl.Text = "~ECC Level:";
			// 
			// grpMetrics
			// 
			this.grpMetrics.Controls.Add(this.chkIAQGDot1);
			this.grpMetrics.Controls.Add(this.chkSupplemental);
			this.grpMetrics.Controls.Add(this.chkAIM1);
			this.grpMetrics.Controls.Add(this.chkIAQGDotInclude);
			this.grpMetrics.Location = new System.Drawing.Point(6, 11);
			this.grpMetrics.Name = "grpMetrics";
			this.grpMetrics.Size = new System.Drawing.Size(477, 44);
			this.grpMetrics.TabIndex = 1;
			this.grpMetrics.TabStop = false;
			this.grpMetrics.Text = "~Metrics";
			// 
			// chkIAQGDot1
			// 
			this.chkIAQGDot1.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkIAQGDot1, true);
			this.chkIAQGDot1.Location = new System.Drawing.Point(204, 19);
			this.chkIAQGDot1.Name = "chkIAQGDot1";
			this.mPropertyProvider.SetPath(this.chkIAQGDot1, "RunParams.MetricsIAQGDotEnabled");
			this.chkIAQGDot1.Size = new System.Drawing.Size(79, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkIAQGDot1, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkIAQGDot1.TabIndex = 0;
			this.chkIAQGDot1.Text = "~IAQG Dot";
			this.chkIAQGDot1.UseVisualStyleBackColor = true;
			// 
			// chkSupplemental
			// 
			this.chkSupplemental.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkSupplemental, true);
			this.chkSupplemental.Location = new System.Drawing.Point(84, 19);
			this.chkSupplemental.Name = "chkSupplemental";
			this.mPropertyProvider.SetPath(this.chkSupplemental, "RunParams.MetricsSupplementalEnabled");
			this.chkSupplemental.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkSupplemental, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkSupplemental.TabIndex = 0;
			this.chkSupplemental.Text = "~Supplemental";
			this.chkSupplemental.UseVisualStyleBackColor = true;
			// 
			// chkAIM1
			// 
			this.chkAIM1.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkAIM1, true);
			this.chkAIM1.Location = new System.Drawing.Point(15, 19);
			this.chkAIM1.Name = "chkAIM1";
			this.mPropertyProvider.SetPath(this.chkAIM1, "RunParams.MetricsAIMEnabled");
			this.chkAIM1.Size = new System.Drawing.Size(52, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkAIM1, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkAIM1.TabIndex = 0;
			this.chkAIM1.Text = "~AIM";
			this.chkAIM1.UseVisualStyleBackColor = true;
			// 
			// chkIAQGDotInclude
			// 
			this.chkIAQGDotInclude.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkIAQGDotInclude, true);
			this.chkIAQGDotInclude.Location = new System.Drawing.Point(319, 19);
			this.chkIAQGDotInclude.Name = "chkIAQGDotInclude";
			this.mPropertyProvider.SetPath(this.chkIAQGDotInclude, "RunParams.MetricsIAQGDotIncludeShapeInGrades");
			this.chkIAQGDotInclude.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkIAQGDotInclude, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkIAQGDotInclude.TabIndex = 0;
			this.chkIAQGDotInclude.Text = "~IAQG Dot Include Shape";
			this.chkIAQGDotInclude.UseVisualStyleBackColor = true;
			// 
			// chkMirrorImg
			// 
			this.chkMirrorImg.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkMirrorImg, true);
			this.chkMirrorImg.Location = new System.Drawing.Point(273, 278);
			this.chkMirrorImg.Name = "chkMirrorImg";
			this.mPropertyProvider.SetPath(this.chkMirrorImg, "RunParams.MirrorImageEnabled");
			this.chkMirrorImg.Size = new System.Drawing.Size(91, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkMirrorImg, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkMirrorImg.TabIndex = 0;
			this.chkMirrorImg.Text = "~Mirror Image";
			this.chkMirrorImg.UseVisualStyleBackColor = true;
			// 
			// lblTopSymbology
			// 
			this.lblTopSymbology.AutoSize = true;
			this.lblTopSymbology.Location = new System.Drawing.Point(18, 59);
			this.lblTopSymbology.Name = "lblTopSymbology";
			this.lblTopSymbology.Size = new System.Drawing.Size(68, 13);
			this.lblTopSymbology.TabIndex = 0;
			this.lblTopSymbology.Text = "~Symbology:";
			// 
			// cboSymbology
			// 
			this.cboSymbology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSymbology, true);
			this.cboSymbology.FormattingEnabled = true;
			this.cboSymbology.Location = new System.Drawing.Point(21, 75);
			this.cboSymbology.Name = "cboSymbology";
			this.mPropertyProvider.SetPath(this.cboSymbology, "RunParams.Symbology");
			this.cboSymbology.Size = new System.Drawing.Size(220, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSymbology, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.cboSymbology.TabIndex = 0;
			// 
			// grpDiagnosticGraphics
			// 
			this.grpDiagnosticGraphics.Controls.Add(this.grpIAQGDot);
			this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
			this.grpDiagnosticGraphics.Controls.Add(this.chkShowRegion);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
			this.grpDiagnosticGraphics.Location = new System.Drawing.Point(11, 15);
			this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
			this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 216);
			this.grpDiagnosticGraphics.TabIndex = 0;
			this.grpDiagnosticGraphics.TabStop = false;
			this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// grpIAQGDot
			// 
			this.grpIAQGDot.Controls.Add(this.chkCombinedContour);
			this.grpIAQGDot.Controls.Add(this.chkShapeContour);
			this.grpIAQGDot.Controls.Add(this.chkSizeContour);
			this.grpIAQGDot.Controls.Add(this.chkLocationContour);
			this.grpIAQGDot.Controls.Add(this.chkCombinedMap);
			this.grpIAQGDot.Controls.Add(this.chkShapeMap);
			this.grpIAQGDot.Controls.Add(this.chkSizeMap);
			this.grpIAQGDot.Controls.Add(this.chkLocationMap);
			this.grpIAQGDot.Location = new System.Drawing.Point(6, 66);
			this.grpIAQGDot.Name = "grpIAQGDot";
			this.grpIAQGDot.Size = new System.Drawing.Size(455, 144);
			this.grpIAQGDot.TabIndex = 1;
			this.grpIAQGDot.TabStop = false;
			this.grpIAQGDot.Text = "~IAQGDot";
			// 
			// chkLocationMap
			// 
			this.chkLocationMap.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLocationMap, true);
			this.chkLocationMap.Location = new System.Drawing.Point(21, 33);
			this.mPropertyProvider.SetMask(this.chkLocationMap, 32);
			this.mPropertyProvider.SetMaskEnabled(this.chkLocationMap, true);
			this.chkLocationMap.Name = "chkLocationMap";
			this.mPropertyProvider.SetPath(this.chkLocationMap, "LastRunRecordDiagEnable");
			this.chkLocationMap.Size = new System.Drawing.Size(98, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLocationMap, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkLocationMap.TabIndex = 0;
			this.chkLocationMap.Text = "~Location Map";
			this.chkLocationMap.UseVisualStyleBackColor = true;
			// 
			// chkCombinedMap
			// 
			this.chkCombinedMap.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkCombinedMap, true);
			this.chkCombinedMap.Location = new System.Drawing.Point(21, 102);
			this.mPropertyProvider.SetMask(this.chkCombinedMap, 256);
			this.mPropertyProvider.SetMaskEnabled(this.chkCombinedMap, true);
			this.chkCombinedMap.Name = "chkCombinedMap";
			this.mPropertyProvider.SetPath(this.chkCombinedMap, "LastRunRecordDiagEnable");
			this.chkCombinedMap.Size = new System.Drawing.Size(104, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCombinedMap, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkCombinedMap.TabIndex = 3;
			this.chkCombinedMap.Text = "~Combined Map";
			this.chkCombinedMap.UseVisualStyleBackColor = true;
			// 
			// chkShapeMap
			// 
			this.chkShapeMap.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShapeMap, true);
			this.chkShapeMap.Location = new System.Drawing.Point(21, 79);
			this.mPropertyProvider.SetMask(this.chkShapeMap, 128);
			this.mPropertyProvider.SetMaskEnabled(this.chkShapeMap, true);
			this.chkShapeMap.Name = "chkShapeMap";
			this.mPropertyProvider.SetPath(this.chkShapeMap, "LastRunRecordDiagEnable");
			this.chkShapeMap.Size = new System.Drawing.Size(88, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShapeMap, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkShapeMap.TabIndex = 2;
			this.chkShapeMap.Text = "~Shape Map";
			this.chkShapeMap.UseVisualStyleBackColor = true;
			// 
			// chkSizeMap
			// 
			this.chkSizeMap.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkSizeMap, true);
			this.chkSizeMap.Location = new System.Drawing.Point(21, 56);
			this.mPropertyProvider.SetMask(this.chkSizeMap, 64);
			this.mPropertyProvider.SetMaskEnabled(this.chkSizeMap, true);
			this.chkSizeMap.Name = "chkSizeMap";
			this.mPropertyProvider.SetPath(this.chkSizeMap, "LastRunRecordDiagEnable");
			this.chkSizeMap.Size = new System.Drawing.Size(77, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkSizeMap, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkSizeMap.TabIndex = 1;
			this.chkSizeMap.Text = "~Size Map";
			this.chkSizeMap.UseVisualStyleBackColor = true;
			// 
			// chkLocationContour
			// 
			this.chkLocationContour.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLocationContour, true);
			this.chkLocationContour.Location = new System.Drawing.Point(250, 33);
			this.mPropertyProvider.SetMask(this.chkLocationContour, 512);
			this.mPropertyProvider.SetMaskEnabled(this.chkLocationContour, true);
			this.chkLocationContour.Name = "chkLocationContour";
			this.mPropertyProvider.SetPath(this.chkLocationContour, "LastRunRecordDiagEnable");
			this.chkLocationContour.Size = new System.Drawing.Size(111, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLocationContour, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkLocationContour.TabIndex = 4;
			this.chkLocationContour.Text = "~LocationContour";
			this.chkLocationContour.UseVisualStyleBackColor = true;
			// 
			// chkCombinedContour
			// 
			this.chkCombinedContour.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkCombinedContour, true);
			this.chkCombinedContour.Location = new System.Drawing.Point(250, 102);
			this.mPropertyProvider.SetMask(this.chkCombinedContour, 4096);
			this.mPropertyProvider.SetMaskEnabled(this.chkCombinedContour, true);
			this.chkCombinedContour.Name = "chkCombinedContour";
			this.mPropertyProvider.SetPath(this.chkCombinedContour, "LastRunRecordDiagEnable");
			this.chkCombinedContour.Size = new System.Drawing.Size(120, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCombinedContour, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkCombinedContour.TabIndex = 7;
			this.chkCombinedContour.Text = "~Combined Contour";
			this.chkCombinedContour.UseVisualStyleBackColor = true;
			// 
			// chkShapeContour
			// 
			this.chkShapeContour.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShapeContour, true);
			this.chkShapeContour.Location = new System.Drawing.Point(250, 79);
			this.mPropertyProvider.SetMask(this.chkShapeContour, 2048);
			this.mPropertyProvider.SetMaskEnabled(this.chkShapeContour, true);
			this.chkShapeContour.Name = "chkShapeContour";
			this.mPropertyProvider.SetPath(this.chkShapeContour, "LastRunRecordDiagEnable");
			this.chkShapeContour.Size = new System.Drawing.Size(104, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShapeContour, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkShapeContour.TabIndex = 6;
			this.chkShapeContour.Text = "~Shape Contour";
			this.chkShapeContour.UseVisualStyleBackColor = true;
			// 
			// chkSizeContour
			// 
			this.chkSizeContour.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkSizeContour, true);
			this.chkSizeContour.Location = new System.Drawing.Point(250, 56);
			this.mPropertyProvider.SetMask(this.chkSizeContour, 1024);
			this.mPropertyProvider.SetMaskEnabled(this.chkSizeContour, true);
			this.chkSizeContour.Name = "chkSizeContour";
			this.mPropertyProvider.SetPath(this.chkSizeContour, "LastRunRecordDiagEnable");
			this.chkSizeContour.Size = new System.Drawing.Size(93, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkSizeContour, Cognex.VisionPro.CogSubjectInUseModeConstants.Private);
			this.chkSizeContour.TabIndex = 5;
			this.chkSizeContour.Text = "~Size Contour";
			this.chkSizeContour.UseVisualStyleBackColor = true;
			// 
			// Cog2DSymbolVerifyEditV2
			// 
			this.Name = "Cog2DSymbolVerifyEditV2";
			this.Size = new System.Drawing.Size(748, 459);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			this.tpgGraphics.ResumeLayout(false);
			this.tpgAIMResults.ResumeLayout(false);
			this.tpgSupplementalResults.ResumeLayout(false);
			this.tpgIAQGDotResults.ResumeLayout(false);
			this.grpQRCode.ResumeLayout(false);
			this.grpQRCode.PerformLayout();
			this.grpDataMatrix.ResumeLayout(false);
			this.grpDataMatrix.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRows)).EndInit();
			this.grpMetrics.ResumeLayout(false);
			this.grpMetrics.PerformLayout();
			this.grpDiagnosticGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.PerformLayout();
			this.grpIAQGDot.ResumeLayout(false);
			this.grpIAQGDot.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
