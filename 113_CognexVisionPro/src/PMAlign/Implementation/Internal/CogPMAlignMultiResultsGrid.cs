using System;
using System.ComponentModel;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class CogPMAlignMultiResultsGrid : Cognex.VisionPro.CogEditControlBaseV2
    {
        #region Member variables

        // Wrapper objects to map results grid elements to results
        private Cognex.VisionPro.ICogIDSelector mIDSelector;
        /// <summary>
        /// Maps each row of the results array into the grid; column order here must match the order
        /// of values in RefreshGrdResults.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogResultsGridFacade mGrdResultsFacade;

        /// <summary>
        /// Pose rotation is in radians; for example π/2 × mRadToDeg gives 90 degrees.
        /// </summary>
        private readonly double mRadToDeg = 180.0 / Math.PI;
        #endregion


        #region Public methods
        /// <summary>
        /// Creates an instance of CogPMAlignMultiResultsGrid.
        /// </summary>
        public CogPMAlignMultiResultsGrid()
            : this(false, false)
        {
            // All of the initialization work is done in the other constructor.
        }

        /// <summary>
        /// Extension of constructor to support multithreaded use.
        /// </summary>
        /// <param name="subjectInUse">
        /// If it is possible that the GUI is SubjectInUse as it is being constructed;
        /// otherwise false.  In the normal case, this parameter is false.  This
        /// allows controls to safely use threads/delegates during construction.
        /// </param>
        /// <param name="enableDelegateQueuing">
        /// True to enable queuing of GUI delegates; otherwise false.
        /// </param>
        public CogPMAlignMultiResultsGrid(
            bool subjectInUse,
            bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Controls must exist before the label and grid are filled; localization runs last and
            // resets the count text to zero results.
            InitializeComponent();
            RefreshLblNumResults();
            InitializeGrdResults();
            RefreshGrdResults();
            LocalizeStrings();

            base.SubjectInUse = subjectInUse;
        }
        #endregion



        #region Public properties

        /// <summary>
        /// Gets or sets the results instance this user control will
        /// display.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute
        (DesignerSerializationVisibility.Hidden)]
        public new Cognex.VisionPro.PMAlign.CogPMAlignMultiResults Subject
        {
            get
            {
                return (Cognex.VisionPro.PMAlign.CogPMAlignMultiResults)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// Gets the ICogIDSelector interface on this editor for external synchronization.
        /// </summary>
        public Cognex.VisionPro.ICogIDSelector ResultSelector
        {
            get { return mIDSelector; }
        }
        #endregion


        #region Protected methods
        /// <summary>
        /// Overridden to support the updating of non-threadsafe
        /// display elements.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            OnNewResults();
        }

        /// <summary>
        /// Notify the GUI that it has a new set of results to display.
        /// </summary>
        protected virtual void OnNewResults()
        {
            RefreshLblNumResults();
            RefreshGrdResults();
            // Clears the selection so no row from the earlier results is left highlighted after
            // new results arrive.
            grdResults.ClearSelection();
        }
        #endregion


        #region Private methods
        /// <summary>
        /// Retrieves the specified string from the resource dictionary for the
        /// currently selected locale.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return Cognex.VisionPro.CogLocalizer.GetString(
                typeof(Cognex.VisionPro.PMAlign.Controls.Resources.CogResourceKeys), key);
        }


        private void LocalizeStrings()
        {
            // The resource string is a format with one placeholder for the result count.
            string sNumResults = LocalizeString("Rk1178");
            lblNumResults.Text = String.Format(sNumResults, 0);
        }

        private void RefreshLblNumResults()
        {
            AssertSafe();
            // With no subject, the label shows a count of zero results.
            if (Subject != null)
            {
                int nResults = (Subject.PMAlignResults != null) ? Subject.PMAlignResults.Count : 0;
                // One result uses its own singular string; every other count, zero included, goes
                // through the formatted plural string.
                if (nResults == 1)
                {
                    lblNumResults.Text = LocalizeString("Rk1242");
                }
                else
                {
                    string sNumResults = LocalizeString("Rk1178");
                    lblNumResults.Text = String.Format(sNumResults, nResults);
                }
            }
            else
            {
                lblNumResults.Text = String.Format(LocalizeString("Rk1178"), 0);
            }
        }

        private void InitializeGrdResults()
        {
            mIDSelector = new Cognex.VisionPro.Implementation.CogDataGridViewToIDSelectorAdapter(grdResults);

            mGrdResultsFacade = new Cognex.VisionPro.Implementation.CogResultsGridFacade(grdResults, false);
            // The header resource is split on '|' and must yield at least 16 names, or indexing
            // below throws.
            String[] resultGridHeader = (LocalizeString("RkMMGridResultsHeader")).Split('|');
            mGrdResultsFacade.AddIDColumn(resultGridHeader[0]);
            mGrdResultsFacade.AddColumn(resultGridHeader[1]);
            // Score, fit, coverage, clutter, the outside-region proportions and the coarse
            // threshold show three decimals; position, angle and scales show two.
            mGrdResultsFacade.AddColumn(resultGridHeader[2]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[3]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[4]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[5]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[6]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[7]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[8]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[9]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[10]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[11]).DefaultCellStyle.Format = "###0.00";
            mGrdResultsFacade.AddColumn(resultGridHeader[12]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[13]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[14]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(resultGridHeader[15]);
        }

        /// <summary>
        /// Updates the grid with values from the subject.  Since this can potentially
        /// change on every thread run, we will recompute the entire table every time it happens.
        /// </summary>
        private void RefreshGrdResults()
        {
            AssertSafe();

            int nResults;
            if (Subject != null && Subject.PMAlignResults != null)
            {
                CogPMAlignResult Result;

                Cognex.VisionPro.CogTransform2DLinear pose;
                String ModelName;

                nResults = Subject.PMAlignResults.Count;
                // A fresh array is built on every refresh, so the table is rebuilt in full and no
                // old row survives.
                object[,] valArray = new object[nResults, grdResults.Columns.Count];
                for (int i = 0; i < nResults; i++)
                {
                    Result = Subject.PMAlignResults[i];
                    pose = Result.GetPose();
                    // Every result's ModelID is expected to resolve in ResultItemCollection; this
                    // code has no check for a model that is missing.
                    ModelName = Subject.ResultItemCollection.GetItemByID(Result.ModelID).Name;

                    // Column 0 is the result's index in the results collection, which the ID
                    // selector uses to map rows back to results.
                    valArray[i, 0] = i;
                    valArray[i, 1] = ModelName;
                    valArray[i, 2] = Result.Score;
                    valArray[i, 3] = pose.TranslationX;
                    valArray[i, 4] = pose.TranslationY;
                    valArray[i, 5] = pose.Rotation * mRadToDeg;
                    valArray[i, 6] = Result.FitError;
                    valArray[i, 7] = Result.Coverage;
                    valArray[i, 8] = Result.Clutter;
                    valArray[i, 9] = pose.Scaling;
                    valArray[i, 10] = pose.ScalingX;
                    valArray[i, 11] = pose.ScalingY;
                    valArray[i, 12] = Result.OutsideRegionFeatureProportion;
                    valArray[i, 13] = Result.OutsideRegionAreaProportion;
                    valArray[i, 14] = Result.MaxCoarseAcceptThreshold;
                    valArray[i, 15] = Result.FineStage;
                }
                mGrdResultsFacade.PopulateGrid(valArray);
            }
            else
            {
                // No results means an empty grid rather than the previous rows.
                grdResults.Rows.Clear();
            }
        }
        #endregion
    }
}
