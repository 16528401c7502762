/*
 * Shows a LineMax result collection as a read-only table, with a count label above a grid holding
 * one row per result. The constructor builds the designer controls first, then adds the grid
 * columns and sets the starting label text. InitializeFromSubject clears and refills every row
 * each time it runs. Each row lists its values in the same order as the columns added in
 * InitializeResultsGrid, so a column added, removed or moved in one place must be matched in the
 * other. An ID-selector adapter over the grid is exposed through ResultSelector.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>
    /// Designer Control for the LineMaxResults object which provides a simple table
    /// of the results of a LineMax tool.
    /// </summary>
    internal partial class LineMaxResultsEdit : Cognex.VisionProUI.Controls.EditControlBase
    {
        #region Constructors

        /// <summary>
        /// Creates a LimaxResultEdit control
        /// </summary>
        public LineMaxResultsEdit()
            : this(false, false) { }

        /// <summary>
        /// Creates a LimaxResultEdit control
        /// </summary>
        /// <param name="subjectInUse">Whether or not the subject is already used by another designer for the same control</param>
        /// <param name="enableDelegateQueuing">Whether or not to enable delegate queuing</param>
        public LineMaxResultsEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // InitializeComponent must run first, because it creates _resultsGrid and
            // _numResultsControl, which the next two calls use.
            InitializeComponent();
            InitializeResultsGrid();
            LocalizeStrings();
            // The base constructor receives false here; the subjectInUse argument is applied
            // through this property instead.
            SubjectInUse = subjectInUse;
        }

        #endregion

        #region Automatic Properties

        /// <summary>
        /// Subject must be a LineMaxResults result class.
        /// </summary>
        private MivaNix.LineMax.LineMaxResults Subject
        {
            // Null when no subject is set; a subject of any other type makes the cast throw.
            get { return (MivaNix.LineMax.LineMaxResults)GetSubject(); }
        }

        /// <summary>
        /// Object driven by DataDropper and/or DataRecord.
        /// </summary>
        public Cognex.VisionProUI.Controls.Implementation.IIDSelector ResultSelector
        {
            get { return _idSelector; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Changes the value of the results grid when the LineMaxResults changes
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // Picks the singular resource only for exactly one result. Zero results, several
            // results or no subject all use the plural format; for example, a null subject shows
            // the plural text with 0.
            _numResultsControl.Text = string.Format(Subject == null || Subject.Count() != 1 ? Cognex.VisionProUI.LineMax.Properties.Resources.RkResultsCount : Cognex.VisionProUI.LineMax.Properties.Resources.RkResultCount, (Subject == null ? 0 : Subject.Count()));
            // Rows are cleared and refilled inside the scope returned by StartUsingDataGridView,
            // which ends when the using block is left, even on an exception.
            using (_resultsGridFacade.StartUsingDataGridView())
            {
                _resultsGrid.Rows.Clear();

                if (Subject != null)
                {
                    foreach (MivaNix.LineMax.LineMaxResult result in Subject)
                    {
                        MivaNix.LineSegment line = result.GetLineSegment();

                        // Values follow the column order: ID, the four end-point coordinates,
                        // inlier count, coverage, both angles in degrees, length, polarity,
                        // intensity, contrast, normalized contrast, RMS error and max error. For
                        // example, a TangentAngle of 0.5 shows as about 28.65.
                        _resultsGridFacade.AddRow(new object[] {result.ID,
                                                       line.StartX, line.StartY, line.EndX, line.EndY, result.Inliers.Count(),
                                                       result.Coverage, _degFromRad * result.TangentAngle, 
                                                       _degFromRad * result.NormalAngle, line.Length, result.Polarity, 
                                                       result.Intensity, result.Contrast, result.NormalizedContrast, 
                                                       result.RMSError, result.MaxError});
                    }
                }
            }
        }

        #endregion

        #region Private functions

        private void InitializeResultsGrid()
        {
            // The adapter wraps the same grid the facade fills, and it is disposed with this
            // control if it implements IDisposable.
            _idSelector = new DataGridViewToIDSelectorAdapter(_resultsGrid);

            _resultsGridFacade = new ResultsGridFacade(_resultsGrid, true);

            // The ID column comes first; the 15 AddColumn calls after it make 16 columns, matching
            // the 16 values added per row.
            _resultsGridFacade.AddIDColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkID);

            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkStartX, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkStartY, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkEndX, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkEndY, typeof(double));

            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkNumInliers, typeof(int));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkCoverage, typeof(double));

            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkTangentAngle, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkNormalAngle, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkLength, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkPolarity, typeof(string));

            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkIntensity, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkContrast, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkNormalizedContrast, typeof(double));

            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkRMSError, typeof(double));
            _resultsGridFacade.AddColumn(Cognex.VisionProUI.LineMax.Properties.Resources.RkMaxError, typeof(double));
        }

        private static string LocalizeString(string key)
        {
            return Cognex.VisionProUI.LineMax.Properties.Resources.ResourceManager.GetString(key);
        }

        private void LocalizeStrings()
        {
            // Starts with a count of 0 in the plural format until InitializeFromSubject rewrites
            // it.
            _numResultsControl.Text = string.Format(Cognex.VisionProUI.LineMax.Properties.Resources.RkResultsCount, 0);
        }

        #endregion

        #region Fields

        private ResultsGridFacade _resultsGridFacade;
        private IIDSelector _idSelector;

        /// <summary>
        /// Degrees per radian (180 divided by pi); for example, pi/2 radians times this value gives
        /// 90.
        /// </summary>
        private const double _degFromRad = 57.29577951308232;
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose of components;
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Disposed only when the selector's runtime type implements IDisposable.
                if (_idSelector is IDisposable)
                {
                    ((IDisposable)_idSelector).Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
