/*
 * Shows a set of ID decode results as a read-only grid, with a label above it that gives the
 * result count and the decode status. The constructor builds the designer controls first, then
 * InitializeGrdResults adds 28 columns in a fixed order that the Col* constants mirror, and hides
 * every metrics column. Each time InitializeFromSubject runs, the label is rewritten and the grid
 * is cleared. AdjustMetricsColumnVisibility then reveals only the metrics columns that some result
 * fills, and BuildResRow turns each result into an object array indexed by those constants. The
 * display converters map result enums to localized text through CogLocalizer.
 */
#pragma warning disable 1591
namespace Cognex.VisionPro.ID.Implementation.Internal
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.ID.Implementation.Resources;

    /// <summary>
    /// Edit control whose subject is a CogIDResults collection; it exposes row selection to callers
    /// through ResultSelector.
    /// </summary>
    internal class CogIDResultsEditV2 : CogEditControlBaseV2
    {


        //===========================================================
        // Constructors
        //===========================================================
        #region Constructor
        public CogIDResultsEditV2()
            :
            this(false, false)
        {
        }
        /// <summary>
        /// The order matters: InitializeComponent creates grdResults and lblNumResults,
        /// InitializeGrdResults needs the grid to exist, and LocalizeStrings overwrites the
        /// designer label text. subjectInUse is not passed to the base constructor; it is applied
        /// through the SubjectInUse property only after the grid is fully built.
        /// </summary>
        public CogIDResultsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            :
            base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            InitializeGrdResults();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }
        #endregion Constructor

        //===========================================================
        // Public Methods
        //===========================================================
        #region Public_Methods
        public ICogIDSelector ResultSelector
        {
            get
            {
                // Returns the grid adapter created in InitializeGrdResults, so after construction
                // this is the same non-null object for the life of the control.
                return mIDSelector;
            }
        }

        #endregion Public_Methods

        //===========================================================
        // Column Indices
        //===========================================================
        #region Column_Indices
        private const int ColID = 0;
        /// <summary>
        /// Each value must equal the position at which InitializeGrdResults adds that column, since
        /// rows are filled and columns are hidden by these indices. The metrics columns run without
        /// a gap from ColOverallGrade (9) to ColFinderPatternDefects (27), and several loops rely
        /// on that range.
        /// </summary>
        private const int ColSymbologyType = 1;
        private const int ColDecodedString = 2;
        private const int ColCenterX = 3;
        private const int ColCenterY = 4;
        private const int ColAngle = 5;
        private const int ColPPM = 6;
        private const int ColSymbologySubType = 7;
        private const int ColMirrored = 8;
        private const int ColOverallGrade = 9;
        private const int ColModulation = 10;
        private const int ColAxialNonUniformity = 11;
        private const int ColPrintGrowth = 12;
        private const int ColUEC = 13;
        private const int ColSymbolContrast = 14;
        private const int ColFixedPatternDamage = 15;
        private const int ColGridNonUniformity = 16;
        private const int ColExtremeReflectance = 17;
        private const int ColReflectanceMargin = 18;
        private const int ColSignalToNoiseRatio = 19;
        private const int ColHorizontalMarkGrowth = 20;
        private const int ColVerticalMarkGrowth = 21;
        private const int ColDataMatrixCellWidth = 22;
        private const int ColDataMatrixCellHeight = 23;
        private const int ColHorizontalMarkMisplacement = 24;
        private const int ColVerticalMarkMisplacement = 25;
        private const int ColCellDefects = 26;
        private const int ColFinderPatternDefects = 27;
        /// <summary>
        /// Total column count, which sizes the array that BuildResRow returns; it is one past the
        /// last index, 27.
        /// </summary>
        private const int ColCount = 28;
        #endregion Column_Indices

        //===========================================================
        // Private Methods
        //===========================================================
        #region Private_Methods
        private const string METRICS_NOT_CALCULATED = "";

        /// <summary>
        /// Scans every result and sets a flag for each metrics set (AIMDPM, ISO15415, SEMIT10) that
        /// at least one result carries, then shows each metrics column only when a set that fills
        /// it in BuildResRow is present. With a null or empty collection all three flags stay false
        /// and every metrics column is hidden. For example, a single result carrying only SEMIT10
        /// metrics shows 13 metrics columns: the four shared ones from axial non-uniformity to
        /// symbol contrast, plus the nine SEMI-only ones.
        /// </summary>
        private void AdjustMetricsColumnVisibility(CogIDResults aResults)
        {
            bool bIncludeAIMDPMMetrics = false;
            bool bIncludeISO15415Metrics = false;
            bool bIncludeSEMIT10Metrics = false;

            // A null subject is treated as zero results, so the loop is skipped rather than
            // dereferencing null.
            int nResults = (aResults == null) ? 0 : aResults.Count;
            for (int r = 0; r < nResults; r++)
            {
                CogIDResult aRes = aResults[r];
                CogIDResultDecoded aDec = aRes.DecodedData;
                if (aDec.ProcessControlMetricsAIMDPM != null)
                {
                    bIncludeAIMDPMMetrics = true;
                }
                if (aDec.ProcessControlMetricsISO15415 != null)
                {
                    bIncludeISO15415Metrics = true;
                }
                if (aDec.ProcessControlMetricsSEMIT10 != null)
                {
                    bIncludeSEMIT10Metrics = true;
                }
            }
            // These groupings have to stay in step with BuildResRow. Overall grade, modulation,
            // fixed pattern damage and grid non-uniformity are filled only by AIMDPM or ISO15415.
            // Axial non-uniformity, print growth, UEC and symbol contrast are also filled by
            // SEMIT10. The remaining columns belong to a single metrics set.
            grdResults.Columns[ColOverallGrade].Visible = bIncludeAIMDPMMetrics|| bIncludeISO15415Metrics ;
            grdResults.Columns[ColModulation].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics;
            grdResults.Columns[ColAxialNonUniformity].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics || bIncludeSEMIT10Metrics;
            grdResults.Columns[ColPrintGrowth].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics || bIncludeSEMIT10Metrics;
            grdResults.Columns[ColUEC].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics || bIncludeSEMIT10Metrics;
            grdResults.Columns[ColSymbolContrast].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics || bIncludeSEMIT10Metrics;
            grdResults.Columns[ColFixedPatternDamage].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics;
            grdResults.Columns[ColGridNonUniformity].Visible = bIncludeAIMDPMMetrics || bIncludeISO15415Metrics;
            grdResults.Columns[ColExtremeReflectance].Visible = bIncludeISO15415Metrics;
            grdResults.Columns[ColReflectanceMargin].Visible = bIncludeISO15415Metrics;
            grdResults.Columns[ColSignalToNoiseRatio].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColHorizontalMarkGrowth].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColVerticalMarkGrowth].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColHorizontalMarkMisplacement].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColVerticalMarkMisplacement].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColDataMatrixCellWidth].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColDataMatrixCellHeight].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColCellDefects].Visible = bIncludeSEMIT10Metrics;
            grdResults.Columns[ColFinderPatternDefects].Visible = bIncludeSEMIT10Metrics;
        }
        /// <summary>
        /// Maps the letter grades A, B, C, D and F to their letter. Any other value, including an
        /// undefined grade, yields METRICS_NOT_CALCULATED, so the cell shows as empty.
        /// </summary>
        private string StringFromGrade(CogIDProcessControlMetricsGradeConstants eGrade)
        {
            string s = "";
            switch (eGrade)
            {
                case CogIDProcessControlMetricsGradeConstants.A: s = "A"; break;
                case CogIDProcessControlMetricsGradeConstants.B: s = "B"; break;
                case CogIDProcessControlMetricsGradeConstants.C: s = "C"; break;
                case CogIDProcessControlMetricsGradeConstants.D: s = "D"; break;
                case CogIDProcessControlMetricsGradeConstants.F: s = "F"; break;
                default: s = METRICS_NOT_CALCULATED; break;
            }
            return s;
        }
        /// <summary>
        /// Formats with two fixed decimals using the current culture, e.g. 0.456 becomes "0.46", or
        /// "0,46" under a culture that uses a comma separator.
        /// </summary>
        private string StringFromScore(double dScore)
        {
            string s = String.Format("{0:F2}", dScore);
            return s;
        }
        /// <summary>
        /// Combines the letter and the two-decimal score, e.g. grade B with 0.1234 gives "B /
        /// 0.12". A non-letter grade leaves the left side empty, giving " / 0.12".
        /// </summary>
        private string StringFromGradeAndScore(CogIDProcessControlMetricsGradeConstants eGrade, double dScore)
        {
            string s = String.Format("{0} / {1:F2}", StringFromGrade(eGrade), dScore);
            return s;
        }
        /// <summary>
        /// Builds one grid row as an object array indexed by the Col* constants. The base columns
        /// always get values. The four numeric ones stay doubles, rounded, to match their
        /// typeof(double) columns. The metrics blocks run in the order AIMDPM, ISO15415, SEMIT10,
        /// so when a result carries more than one set, the later set overwrites the columns they
        /// share.
        /// </summary>
        private object[] BuildResRow(CogIDResult aRes)
        {
            object[] aResRow = new object[ColCount];
            CogIDResultDecoded aDec = aRes.DecodedData;
            aResRow[ColID] = aRes.ID;
            aResRow[ColSymbologyType] = SymbologyToString(aDec.Symbology);
            aResRow[ColDecodedString] = aDec.DecodedString;
            // Rounding is for display only, e.g. a CenterX of 123.456 is stored as 123.5 and an
            // angle of 1.23456 as 1.23.
            aResRow[ColCenterX] = Math.Round(aRes.CenterX, 1);
            aResRow[ColCenterY] = Math.Round(aRes.CenterY, 1);
            aResRow[ColAngle] = Math.Round(aRes.Angle, 2);
            aResRow[ColPPM] = Math.Round(aRes.PixelPerModule, 2);
            aResRow[ColSymbologySubType] = SymbologySubTypeToString(aDec.Symbology, aDec.SymbologySubtype);
            aResRow[ColMirrored] = MirroredToString(aDec.Mirrored);

            // Initialize these to METRICS_NOT_CALCULATED
            for (int c = ColOverallGrade; c <= ColFinderPatternDefects; c++)
            {
                // Every metrics cell starts as a string, so cells for absent metrics sets, or
                // cells a set does not fill, show blank.
                aResRow[c] = METRICS_NOT_CALCULATED;
            }

            // AIMDPM fills eight columns. Modulation and fixed pattern damage get a grade only,
            // print growth gets a score only, and the rest get both as "grade / score".
            if (aDec.ProcessControlMetricsAIMDPM != null)
            {
                CogIDProcessControlMetricsAIMDPM aMetrics = aDec.ProcessControlMetricsAIMDPM;
                aResRow[ColOverallGrade] = StringFromGrade(aMetrics.OverallGrade);
                aResRow[ColModulation] = StringFromGrade(aMetrics.ModulationGrade);
                aResRow[ColAxialNonUniformity] = StringFromGradeAndScore(aMetrics.AxialNonUniformityGrade, aMetrics.AxialNonUniformity);
                aResRow[ColPrintGrowth] = StringFromScore(aMetrics.PrintGrowth);
                aResRow[ColUEC] = StringFromGradeAndScore(aMetrics.UECGrade, aMetrics.UEC);
                aResRow[ColSymbolContrast] = StringFromGradeAndScore(aMetrics.SymbolContrastGrade, aMetrics.SymbolContrast);
                aResRow[ColFixedPatternDamage] = StringFromGrade(aMetrics.FixedPatternDamageGrade);
                aResRow[ColGridNonUniformity] = StringFromGradeAndScore(aMetrics.GridNonUniformityGrade, aMetrics.GridNonUniformity);
            }
            // ISO15415 fills the same eight columns as AIMDPM, replacing any AIMDPM values, and
            // also fills the two reflectance columns that only it uses.
            if (aDec.ProcessControlMetricsISO15415 != null)
            {
                CogIDProcessControlMetricsISO15415 aMetrics = aDec.ProcessControlMetricsISO15415;
                aResRow[ColOverallGrade] = StringFromGrade(aMetrics.OverallGrade);
                aResRow[ColModulation] = StringFromGrade(aMetrics.ModulationGrade);
                aResRow[ColAxialNonUniformity] = StringFromGradeAndScore(aMetrics.AxialNonUniformityGrade, aMetrics.AxialNonUniformity);
                aResRow[ColPrintGrowth] = StringFromScore(aMetrics.PrintGrowth);
                aResRow[ColUEC] = StringFromGradeAndScore(aMetrics.UECGrade, aMetrics.UEC);
                aResRow[ColSymbolContrast] = StringFromGradeAndScore(aMetrics.SymbolContrastGrade, aMetrics.SymbolContrast);
                aResRow[ColFixedPatternDamage] = StringFromGrade(aMetrics.FixedPatternDamageGrade);
                aResRow[ColGridNonUniformity] = StringFromGradeAndScore(aMetrics.GridNonUniformityGrade, aMetrics.GridNonUniformity);
                // An extreme reflectance grade whose integer value is -1 is shown as the literal
                // text "Undefined". It is checked before StringFromGrade, because that method
                // would otherwise turn it into an empty cell.
                bool bUndefined = ((int)aMetrics.ExtremeReflectanceGrade == -1);
                aResRow[ColExtremeReflectance] = (bUndefined) ? "Undefined" : StringFromGrade(aMetrics.ExtremeReflectanceGrade);
                aResRow[ColReflectanceMargin] = StringFromGrade(aMetrics.ReflectanceMarginGrade);
            }
            // SEMIT10 supplies scores only, with no grades. For the four columns it shares with
            // the other sets, it replaces their "grade / score" text with a bare two-decimal
            // score.
            if (aDec.ProcessControlMetricsSEMIT10 != null)
            {
                CogIDProcessControlMetricsSEMIT10 aMetrics = aDec.ProcessControlMetricsSEMIT10;
                aResRow[ColAxialNonUniformity] = StringFromScore(aMetrics.AxialNonUniformity);
                aResRow[ColPrintGrowth] = StringFromScore(aMetrics.PrintGrowth);
                aResRow[ColUEC] = StringFromScore(aMetrics.UEC);
                aResRow[ColSymbolContrast] = StringFromScore(aMetrics.SymbolContrast);
                aResRow[ColSignalToNoiseRatio] = StringFromScore(aMetrics.SignalToNoiseRatio);
                aResRow[ColHorizontalMarkGrowth] = StringFromScore(aMetrics.HorizontalMarkGrowth);
                aResRow[ColVerticalMarkGrowth] = StringFromScore(aMetrics.VerticalMarkGrowth);
                aResRow[ColDataMatrixCellWidth] = StringFromScore(aMetrics.DataMatrixCellWidth);
                aResRow[ColDataMatrixCellHeight] = StringFromScore(aMetrics.DataMatrixCellHeight);
                aResRow[ColHorizontalMarkMisplacement] = StringFromScore(aMetrics.HorizontalMarkMisplacement);
                aResRow[ColVerticalMarkMisplacement] = StringFromScore(aMetrics.VerticalMarkMisplacement);
                aResRow[ColCellDefects] = StringFromScore(aMetrics.CellDefects);
                aResRow[ColFinderPatternDefects] = StringFromScore(aMetrics.FinderPatternDefects);
            }
            return aResRow;
        }

        /// <summary>
        /// Rebuilds the whole display from the current subject. The label uses the RkResult format
        /// only when exactly one result exists, and RkNumResults otherwise, including null, where
        /// the count argument is 0. For example, three results format RkNumResults with 3. When a
        /// subject exists, its status text is appended after three spaces.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            string fmtRes = (Subject == null || Subject.Count != 1) ?
                LocalizeString(CogIDControlsResourceKeys.RkNumResults) :
                LocalizeString(CogIDControlsResourceKeys.RkResult);
            lblNumResults.Text = String.Format(fmtRes, (Subject == null) ? 0 : Subject.Count);
            if(Subject != null)
            { 
                // Only CogIDTimeoutConstants.Okay gives the OK text; any other status value is
                // reported with the timed-out text.
                if(Subject.Status == CogIDTimeoutConstants.Okay)
                    lblNumResults.Text += "   " + LocalizeString(CogIDControlsResourceKeys.RkResultsStatusOKay);
                else
                    lblNumResults.Text += "   " + LocalizeString(CogIDControlsResourceKeys.RkResultsStatusTimedOut);
            }

            // All grid changes happen inside the scope object returned by StartUsingDataGridView.
            // The using block disposes it when the block exits, including when an exception is
            // thrown.
            using (mGrdResultsFacade.StartUsingDataGridView())
            {
                // Clearing first means the rows of a previous subject never mix with new ones.
                // Column visibility is settled before rows are added.
                grdResults.Rows.Clear();

                // Based on whether any of the result metrics objects are 
                // not null, some columns may need to be visible.
                AdjustMetricsColumnVisibility(Subject);

                // Rows are added in the collection's index order, so grid row r shows Subject[r].
                int nRes = (Subject == null) ? 0 : Subject.Count;
                for (int r = 0; r < nRes; r++)
                {
                    CogIDResult aRes = Subject[r];
                    object[] aResRow = BuildResRow(aRes);
                    mGrdResultsFacade.AddRow(aResRow);
                }
            }
        }
        #region InitGrdResults

        /// <summary>
        /// Creates the selector adapter over the grid, then defines every column through the
        /// facade. Column type typeof(double) is used only for the four numeric base columns; all
        /// others hold strings. It finishes by hiding all metrics columns and setting cell
        /// alignment, so a new control shows only the base columns until a subject reveals more.
        /// </summary>
        private void InitializeGrdResults()
        {
            // The order these columns are initialized here define which 
            // ordinal index column will be at.  Therefore we should NOT re-order
            // these columns since that will break the running applications.
            // To get around this, BuildResRow and AdjustMetricsVisiblity in this
            // class need to be modified.

            mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);

            // The facade must exist before any column is added. AddIDColumn comes first, which is
            // what puts the ID column at index 0 (ColID).
            mGrdResultsFacade = new CogResultsGridFacade(grdResults, true);
            mGrdResultsFacade.AddIDColumn(LocalizeString(CogIDControlsResourceKeys.RkID));
            // Base Columns
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkSymbology), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkDecodedString), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkCenterX), typeof(double));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkCenterY), typeof(double));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkAngle), typeof(double));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkPPM), typeof(double));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkSubtype), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkMirroredCol), typeof(string));
            // AIMDPM or ISO15415 Column
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkOverallGrade), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkModulation), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkAxialNonUniformity), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkPrintGrowth), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkUEC), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkSymbolContrast), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkFixedPatternDamage), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkGridNonUniformity), typeof(string));
            // ISO-only Columns
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkExtremeReflectance), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkReflectanceMargin), typeof(string));
            // SEMI T10 Columns
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkSignalToNoiseRatio), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkHorizontalMarkGrowth), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkVerticalMarkGrowth), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkDataMatrixCellWidth), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkDataMatrixCellHeight), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkHorizontalMarkMisplacement), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkVerticalMarkMisplacement), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkCellDefects), typeof(string));
            mGrdResultsFacade.AddColumn(LocalizeString(CogIDControlsResourceKeys.RkFinderPatternDefects), typeof(string));

            // Hides all 19 metrics columns (indices 9 to 27). AdjustMetricsColumnVisibility is the
            // only code shown here that makes them visible again.
            using (mGrdResultsFacade.StartUsingDataGridView())
            {
                for (int c = ColOverallGrade; c <= ColFinderPatternDefects; c++)
                {
                    grdResults.Columns[c].Visible = false;
                }
                // Content alignment on everything but the ID Column - 
                // Numbers & Strings
                for (int c = ColSymbologyType; c <= ColFinderPatternDefects; c++)
                {
                    // Setting the style on each column's CellTemplate affects cells created from
                    // it, so rows added later by InitializeFromSubject pick up left alignment. The
                    // ID column at index 0 is left as it is.
                    grdResults.Columns[c].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }
        #endregion InitGrdResults

        #region Display String Converters
        /// <summary>
        /// Returns the localized display name for each listed symbology. Any value not listed falls
        /// to the default and shows the generic unknown-symbology text.
        /// </summary>
        private static string SymbologyToString(CogIDSymbologyConstants symbology)
        {
            switch (symbology)
            {
                case CogIDSymbologyConstants.I2Of5:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDI2Of5);
                case CogIDSymbologyConstants.Code39:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDCode39);
                case CogIDSymbologyConstants.Code128:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDCode128);
                case CogIDSymbologyConstants.Code93:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDCode93);
                case CogIDSymbologyConstants.UpcEan:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDUpcEan);
                case CogIDSymbologyConstants.FourState:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDFourState);
                case CogIDSymbologyConstants.Postnet:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDPostnet);
                case CogIDSymbologyConstants.Planet:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDPlanet);
                case CogIDSymbologyConstants.DataBar:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDDataBar);
                case CogIDSymbologyConstants.Codabar:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDCodabar);
                case CogIDSymbologyConstants.Pharmacode:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDPharmacode);
                case CogIDSymbologyConstants.PDF417:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDPDF417);
                case CogIDSymbologyConstants.DataMatrix:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDDataMatrix);
                case CogIDSymbologyConstants.QRCode:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDQRCode);
                case CogIDSymbologyConstants.EANUCCComposite:
                    return LocalizeString(CogIDControlsResourceKeys.RkCogIDEANUCCComposite);
                default:
                    return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbology);
            }
        }

        /// <summary>
        /// Returns an empty string when the subtype is None, before the symbology is even
        /// considered. Otherwise the long subtype is cast to the enum that belongs to that
        /// symbology. Values without a case give the unknown-subtype text. A non-None subtype on a
        /// symbology with no table here, such as Code39, drops out of the switch to the
        /// unknown-symbology text at the end.
        /// </summary>
        private static string SymbologySubTypeToString(CogIDSymbologyConstants symbology, long subtype)
        {
            if (subtype == (long)CogIDSymbologySubtypeConstants.None)
            {
                return "";
            }
            switch (symbology)
            {
                case CogIDSymbologyConstants.UpcEan:
                    switch ((CogIDUpcEanTypeConstants)subtype)
                    {
                        case CogIDUpcEanTypeConstants.AddOnOnly2: return LocalizeString(CogIDControlsResourceKeys.RkAddOn2);
                        case CogIDUpcEanTypeConstants.AddOnOnly5: return LocalizeString(CogIDControlsResourceKeys.RkAddOn5);
                        // Main packages
                        case CogIDUpcEanTypeConstants.EAN8: return LocalizeString(CogIDControlsResourceKeys.RkEAN8);
                        case CogIDUpcEanTypeConstants.EAN8AndAddOn2: return LocalizeString(CogIDControlsResourceKeys.RkEAN8AndAddOn2);
                        case CogIDUpcEanTypeConstants.EAN8AndAddOn5: return LocalizeString(CogIDControlsResourceKeys.RkEAN8AndAddOn5);
                        case CogIDUpcEanTypeConstants.EAN13: return LocalizeString(CogIDControlsResourceKeys.RkEAN13);
                        case CogIDUpcEanTypeConstants.EAN13AndAddOn2: return LocalizeString(CogIDControlsResourceKeys.RkEAN13AndAddOn2);
                        case CogIDUpcEanTypeConstants.EAN13AndAddOn5: return LocalizeString(CogIDControlsResourceKeys.RkEAN13AndAddOn5);
                        case CogIDUpcEanTypeConstants.UPCA: return LocalizeString(CogIDControlsResourceKeys.RkUPCA);
                        case CogIDUpcEanTypeConstants.UPCAAndAddOn2: return LocalizeString(CogIDControlsResourceKeys.RkUPCAAndAddOn2);
                        case CogIDUpcEanTypeConstants.UPCAAndAddOn5: return LocalizeString(CogIDControlsResourceKeys.RkUPCAAndAddOn5);
                        case CogIDUpcEanTypeConstants.UPCE: return LocalizeString(CogIDControlsResourceKeys.RkUPCE);
                        case CogIDUpcEanTypeConstants.UPCEAndAddOn2: return LocalizeString(CogIDControlsResourceKeys.RkUPCEAndAddOn2);
                        case CogIDUpcEanTypeConstants.UPCEAndAddOn5: return LocalizeString(CogIDControlsResourceKeys.RkUPCEAndAddOn5);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                   }
                case CogIDSymbologyConstants.FourState:
                    switch ((CogIDFourStateTypeConstants)subtype)
                    {
                        case CogIDFourStateTypeConstants.AusPost: return LocalizeString(CogIDControlsResourceKeys.RkAustraliaPost);
                        case CogIDFourStateTypeConstants.UPU: return LocalizeString(CogIDControlsResourceKeys.RkUPU);
                        case CogIDFourStateTypeConstants.JapanPost: return LocalizeString(CogIDControlsResourceKeys.RkJapanPost);
                        case CogIDFourStateTypeConstants.IMB: return LocalizeString(CogIDControlsResourceKeys.RkIntelligentMailBarcode);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                    }
                case CogIDSymbologyConstants.DataBar:
                    switch ((CogIDResultDataBarTypeConstants)subtype)
                    {
                        case CogIDResultDataBarTypeConstants.ClassicDataBar: return LocalizeString(CogIDControlsResourceKeys.RkDataBar);
                        case CogIDResultDataBarTypeConstants.ClassicDataBarLimited: return LocalizeString(CogIDControlsResourceKeys.RkLimited);
                        case CogIDResultDataBarTypeConstants.ClassicDataBarExpanded: return LocalizeString(CogIDControlsResourceKeys.RkExpanded);
                        // Composite variants are shown as the base DataBar label joined to the 2D
                        // composite label with " + ".
                        case CogIDResultDataBarTypeConstants.ClassicDataBar2DComposite: return LocalizeString(CogIDControlsResourceKeys.RkDataBar) + " + " + LocalizeString(CogIDControlsResourceKeys.Rk2DComposite);
                        case CogIDResultDataBarTypeConstants.ClassicDataBarLimited2DComposite: return LocalizeString(CogIDControlsResourceKeys.RkLimited) + " + " + LocalizeString(CogIDControlsResourceKeys.Rk2DComposite);
                        case CogIDResultDataBarTypeConstants.ClassicDataBarExpanded2DComposite: return LocalizeString(CogIDControlsResourceKeys.RkExpanded) + " + " + LocalizeString(CogIDControlsResourceKeys.Rk2DComposite);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                    }
                case CogIDSymbologyConstants.PDF417:
                    switch ((CogIDPDFTypeConstants)subtype)
                    {
                        case CogIDPDFTypeConstants.PDF417: return LocalizeString(CogIDControlsResourceKeys.RkCogIDPDF417);
                        case CogIDPDFTypeConstants.MicroPDF417: return LocalizeString(CogIDControlsResourceKeys.RkMicroPDF417);
                        case CogIDPDFTypeConstants.PDF417AndMicroPDF417: return LocalizeString(CogIDControlsResourceKeys.RkPDF417AndMicroPDF417);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                    }
                    // Code 128 shares this subtype enum  -- so does QR
                case CogIDSymbologyConstants.Code128:
                    // Only the QRCodeEAN128 value is recognized for Code128 and is shown as the
                    // Code128 label plus the 2D composite label. Any other non-None Code128
                    // subtype returns the unknown-symbology text rather than the unknown-subtype
                    // text.
                    if (subtype == (long)CogIDResultQRCodeModelConstants.QRCodeEAN128)
                    {
                        return LocalizeString(CogIDControlsResourceKeys.RkCogIDCode128) + " + " + LocalizeString(CogIDControlsResourceKeys.Rk2DComposite);
                    }
                    return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbology);
                case CogIDSymbologyConstants.QRCode:
                    switch ((CogIDResultQRCodeModelConstants)subtype)
                    {
                        case CogIDResultQRCodeModelConstants.QRCodeMicro: return LocalizeString(CogIDControlsResourceKeys.RkMicro);
                        case CogIDResultQRCodeModelConstants.QRCodeModel1: return LocalizeString(CogIDControlsResourceKeys.RkModel1);
                        case CogIDResultQRCodeModelConstants.QRCodeModel2: return LocalizeString(CogIDControlsResourceKeys.RkModel2);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                    }
                case CogIDSymbologyConstants.Postnet:
                    switch ((CogIDPostnetTypeConstants)subtype)
                    {
                        case CogIDPostnetTypeConstants.Postnet: return LocalizeString(CogIDControlsResourceKeys.RkPostnet);
                        case CogIDPostnetTypeConstants.Cepnet: return LocalizeString(CogIDControlsResourceKeys.RkCepnet);
                        default: return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbologySubtype);
                    }
            }
            // Reached only for symbologies with no case in the switch above, since every case
            // returns.
            return LocalizeString(CogIDControlsResourceKeys.RkUnknownSymbology);
        }

        /// <summary>
        /// Maps True and False to localized text. Unknown, and any value outside the enum, both
        /// give the localized unknown text.
        /// </summary>
        private static string MirroredToString(CogIDMirroredConstants mirrored)
        {
            string s = "";
            switch (mirrored)
            {
                case CogIDMirroredConstants.False: s = LocalizeString(CogIDControlsResourceKeys.RkFalse); break;
                case CogIDMirroredConstants.True: s = LocalizeString(CogIDControlsResourceKeys.RkTrue); break;
                case CogIDMirroredConstants.Unknown:
                default: s = LocalizeString(CogIDControlsResourceKeys.RkUnknown); break;
            }
            return s;
        }
        #endregion Display String Converters

        /// <summary>
        /// All display text goes through this lookup: the key is resolved against the resources
        /// tied to the CogIDControlsResourceKeys type.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(
                typeof(CogIDControlsResourceKeys), key);
        }

        /// <summary>
        /// Replaces the designer placeholder label text with the localized plural count format
        /// filled with 0, so the label is correct before any subject arrives.
        /// </summary>
        private void LocalizeStrings()
        {
            this.lblNumResults.Text = String.Format(LocalizeString(CogIDControlsResourceKeys.RkNumResults), 0);
        }
        #endregion Private_Methods

        //===========================================================
        // Private Fields and Properties
        //===========================================================
        #region Private_Fields_and_Properties
        private CogIDResults Subject
        {
            // Casts the base class's subject to CogIDResults. A null subject stays null, and the
            // callers above test for null. A subject of any other type would make the cast throw
            // InvalidCastException.
            get
            {
                return (CogIDResults)GetSubject();
            }
        }
        #endregion Private_Fields_and_Properties

        //===========================================================
        // Disposer
        //===========================================================
        #region Disposer
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true. The container is checked
            // for null, and the selector is disposed only if its runtime type implements
            // IDisposable. The base class is disposed last, after this control's own objects.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (mIDSelector is IDisposable)
                {
                    ((IDisposable)mIDSelector).Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposer

#region Windows_Form_Designer_generated_code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNumResults = new System.Windows.Forms.Label();
            this.grdResults = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNumResults);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(490, 25);
            this.panel1.TabIndex = 0;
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
            // CogIDResultsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.panel1);
            this.Name = "CogIDResultsEditV2";
            this.Size = new System.Drawing.Size(490, 261);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            this.ResumeLayout(false);

        }
#endregion Windows_Form_Designer_generated_code


        /// <summary>
        /// Component container released in Dispose when it is non-null.
        /// </summary>
        System.ComponentModel.IContainer components;

        //===========================================================
        // Private Fields and Properties
        //===========================================================
        #region Private_Fields_and_Properties
        private CogResultsGridFacade mGrdResultsFacade;
        /// <summary>
        /// Adapter that maps grid selection to the ID selector interface; it is created once in
        /// InitializeGrdResults and disposed with the control.
        /// </summary>
        private ICogIDSelector mIDSelector;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblNumResults;
        /// <summary>
        /// Results grid, whose columns are addressed only by the Col* indices, so its column order
        /// must not change independently of those constants.
        /// </summary>
        private System.Windows.Forms.DataGridView grdResults;
        #endregion Private_Fields_and_Properties
    }
}
#pragma warning restore 1591
