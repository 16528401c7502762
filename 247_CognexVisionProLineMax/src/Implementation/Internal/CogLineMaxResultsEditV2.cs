/*
 * A Windows Forms edit control that shows line-finding results in a read-only grid, one row per
 * result, with a count label above the grid. The constructor builds the designer layout, adds the
 * grid columns through a facade and localizes the label. InitializeFromSubject later rebuilds the
 * rows from the current subject, and the order of its AddRow arguments must match the column order
 * set up here. The grid is also wrapped as an ID selector, which callers read through
 * ResultSelector and which is disposed with the control.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LineMax;
using Cognex.VisionPro.LineMax.Implementation;
using Cognex.VisionPro.LineMax.Controls;
using System.Linq;
using Cognex.VisionPro.LineMax.Controls.Resources;

#endregion Using Directives

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    internal partial class CogLineMaxResultsEditV2 : CogEditControlBaseV2
    {
        private CogResultsGridFacade _resultsGridFacade;
        private ICogIDSelector _idSelector;
        /// <summary>
        /// Multiplier from radians to degrees, applied to the tangent and normal angles before they
        /// are shown; for example, an angle of π/2 is shown as 90.
        /// </summary>
        private const double _degFromRad = 180 / Math.PI;

        public CogLineMaxResultsEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false as its first argument; subjectInUse is applied only after
        /// the grid and the label are set up.
        /// </summary>
        public CogLineMaxResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            InitializeResultsGrid();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        public ICogIDSelector ResultSelector
        {
            get { return _idSelector; }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // A subject with exactly one result uses the singular count format. Null, zero or
            // several results use the plural format, and a null subject is shown as 0.
            var resultsCount = (Subject != null && Subject.Count() == 1) ? LocalizeString(CogResourceKeys.RkResultCount) : LocalizeString(CogResourceKeys.RkResultsCount);
            _numResultsControl.Text = string.Format(resultsCount, Subject == null ? 0 : Subject.Count());

            // Rows are cleared and rebuilt inside the facade's using scope, which is disposed when
            // the block exits, even if adding a row throws.
            using (_resultsGridFacade.StartUsingDataGridView())
            {
                _resultsGrid.Rows.Clear();
                if (Subject != null)
                {
                    foreach (CogLineMaxResult r in Subject)
                    {
                        CogLineSegment lineSegment = r.GetLineSegment();
                        // The arguments follow the column order from InitializeResultsGrid: ID,
                        // start and end coordinates, inlier count, coverage, the two angles in
                        // degrees, length, polarity and the remaining measures.
                        _resultsGridFacade.AddRow(r.ID, lineSegment.StartX, lineSegment.StartY,
                            lineSegment.EndX, lineSegment.EndY, r.Inliers.Count(),
                            r.Coverage, _degFromRad * r.TangentAngle, _degFromRad * r.NormalAngle,
                            lineSegment.Length, r.Polarity, r.Intensity, r.Contrast, r.NormalizedContrast,
                            r.RMSError, r.MaxError);
                    }
                }
            }
        }

        private void InitializeResultsGrid()
        {
            // The selector adapter is kept so that ResultSelector can return it and Dispose can
            // release it.
            _idSelector = new CogDataGridViewToIDSelectorAdapter(_resultsGrid);
            _resultsGridFacade = new CogResultsGridFacade(_resultsGrid, true);
            _resultsGridFacade.AddIDColumn(LocalizeString(CogResourceKeys.RkID));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkStartX), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkStartY), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkEndX), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkEndY), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkNumInliers), typeof(int));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkCoverage), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkTangentAngle), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkNormalAngle), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkLength), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkPolarity), typeof(string));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkIntensity), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkContrast), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkNormalizedContrast), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkRMSError), typeof(double));
            _resultsGridFacade.AddColumn(LocalizeString(CogResourceKeys.RkMaxError), typeof(double));
        }

        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            // Shows the plural format with a count of 0 until a subject is loaded.
            _numResultsControl.Text = string.Format(LocalizeString(CogResourceKeys.RkResultsCount), 0);
        }

        private CogLineMaxResults Subject
        {
            // Casts whatever the base holds as the subject, so a subject of any other type throws
            // here.
            get { return (CogLineMaxResults)GetSubject(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The ID selector is disposed only if its runtime type implements IDisposable.
                if (_idSelector is IDisposable)
                {
                    ((IDisposable)_idSelector).Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
