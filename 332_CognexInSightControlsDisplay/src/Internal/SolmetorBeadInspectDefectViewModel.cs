/*
 * Turns bead inspection defects into flat rows, one for each defect, classification and parameter,
 * and keeps an existing row list in step with new results. Create and UpdateList walk the same
 * nesting, and a classification with no parameters still gives one row with a null parameter. Each
 * row caches its three inputs and the fixes the fixer offers for them. Update replaces all of
 * these and signals that every property changed, so a row that UpdateList matches keeps its
 * identity.
 */
using Cognex.Controls.ViewModel;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class SolmetorBeadInspectDefectViewModel : BaseNotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Cleared and refilled on each Update but never replaced, so a caller holding
        /// AvailableFixes sees the new fixes. FixEnabled is true when the list holds at least one
        /// fix.
        /// </summary>
        private readonly List<SolmetorBeadInspectDefectFixViewModel> mAvailableFixes = new List<SolmetorBeadInspectDefectFixViewModel>();

        private SolmetorBeadInspectDefect mDefect;
        private SolmetorBeadInspectDefectClassification mDefectClassification;
        /// <summary>
        /// Null for a row made from a classification with no parameters. Parameter, ActualValue and
        /// ExpectedRange turn that into an empty name, no value and an empty range.
        /// </summary>
        private SolmetorBeadInspectDefectParameter mDefectParameter;

        #endregion Private Fields

        #region Private Constructor

        /// <summary>
        /// Private so that rows come only from Create or UpdateList, which pass the three pieces
        /// taken from one defect's nesting.
        /// </summary>
        private SolmetorBeadInspectDefectViewModel(SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClassification, SolmetorBeadInspectDefectParameter defectParameter)
        {
            Update(defect, defectClassification, defectParameter);
        }

        #endregion Private Constructor

        #region Private Methods

        private void Update(SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClassification, SolmetorBeadInspectDefectParameter defectParameter)
        {
            mDefect = defect;
            mDefectClassification = defectClassification;
            mDefectParameter = defectParameter;

            // The fixer picks the applicable fixes from the new values. Clearing after the call
            // drops the fixes left from the previous defect.
            var availableFixes = SolmetorBeadInspectDefectFixer.GetAvailableFixes(mDefect, mDefectClassification, mDefectParameter);
            mAvailableFixes.Clear();
            mAvailableFixes.AddRange(availableFixes.Select(fix => new SolmetorBeadInspectDefectFixViewModel(fix)));

            // A null property name tells bound views that every property changed, since all of
            // them derive from the fields just replaced.
            FirePropertyChanged(null);
        }

        /// <summary>
        /// Rounds a value that lies outside the range away from it, to the given number of
        /// decimals, so a shown value never rounds back onto a bound. With precision 1, 4.96 under
        /// a minimum of 5.0 gives floor(49.6)/10 = 4.9, and 10.01 over a maximum of 10.0 gives
        /// ceil(100.1)/10 = 10.1. Values inside the range come back unchanged and unrounded.
        /// </summary>
        private static float RoundAwayFromRange(float value, float minValue, float maxValue, int precision = 1)
        {
            var result = value;
            if (value < minValue)
            {
                var scale = Math.Pow(10.0, precision);
                var rounded = Math.Floor(value * scale);
                result = (float)(rounded / scale);
            }
            else if (value > maxValue)
            {
                var scale = Math.Pow(10.0, precision);
                var rounded = Math.Ceiling(value * scale);
                result = (float)(rounded / scale);
            }
            return result;
        }

        #endregion Private Methods

        #region Public Properties

        public SolmetorBeadInspectDefect Defect => mDefect;
        public SolmetorBeadInspectDefectClassification DefectClassification => mDefectClassification;

        public bool IsMissingEdgeDefect
        {
            get
            {
                var isMissingEdgeDefect = false;
                switch (mDefectClassification.ClassificationId)
                {
                    case SolmetorBeadInspectDefectClassificationId.MissingEdge0:
                    case SolmetorBeadInspectDefectClassificationId.MissingEdge1:
                    case SolmetorBeadInspectDefectClassificationId.MissingEdges:
                        isMissingEdgeDefect = true;
                        break;
                }
                return isMissingEdgeDefect;
            }
        }

        public int DefectIndex
        {
            get { return mDefect.DefectIndex; }
        }

        public string Name
        {
            // Built only from the defect index, so every row from the same defect shows the same
            // name.
            get { return string.Format(InSightDisplay.BeadInspect_DefectName, DefectIndex); }
        }

        public string DefectType
        {
            get { return mDefectClassification.DefectType; }
        }

        public string Parameter
        {
            get { return mDefectParameter?.ParameterName ?? string.Empty; }
        }

        /// <summary>
        /// Null when the row has no parameter. Otherwise it is the actual value, rounded outward
        /// only when it falls outside the expected range.
        /// </summary>
        public float? ActualValue
        {
            get
            {
                float? value = null;
                if (mDefectParameter != null)
                {
                    value = RoundAwayFromRange(mDefectParameter.ActualValue, mDefectParameter.MinimumValue, mDefectParameter.MaximumValue);
                }
                return value;
            }
        }

        public string ExpectedRange
        {
            get
            {
                var range = string.Empty;
                if (mDefectParameter != null)
                {
                    // Both bounds print with one decimal in the current culture, with a dash and
                    // no spaces between them: 5 and 10 give "5.0-10.0".
                    range = $"{mDefectParameter.MinimumValue:F1}-{mDefectParameter.MaximumValue:F1}";
                }
                return range;
            }
        }

        public SolmetorGraphicRegion Bounds => mDefect.Bounds;
        public IEnumerable<SolmetorBeadInspectDefectFixViewModel> AvailableFixes => mAvailableFixes;

        public bool FixEnabled => mAvailableFixes.Any();

        public string TooltipText
        {
            get
            {
                // One line per defect measurement, in fixed order, joined with the platform
                // newline.
                var lines = new[]
                {
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Calipers, mDefect.FirstCaliperIndex, mDefect.LastCaliperIndex),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Area, mDefect.Area),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Thickness_Min, mDefect.MinimumBeadThickness),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Thickness_Max, mDefect.MaximumBeadThickness),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Coverage_Min, mDefect.MinimumCoverage),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Coverage_Max, mDefect.MaximumCoverage),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Contrast_FirstEdge, mDefect.Edge0Contrast),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_Contrast_SecondEdge, mDefect.Edge1Contrast),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_EdgeStepMax_FirstEdge, mDefect.Edge0MaximumStep),
                    string.Format(InSightDisplay.BeadInspect_Defect_Tooltip_EdgeStepMax_SecondEdge, mDefect.Edge1MaximumStep)
                };
                return lines.JoinToString(Environment.NewLine);
            }
        }

        internal SolmetorBeadInspectDefectClassificationId ClassificationId => mDefectClassification.ClassificationId;

        #endregion Public Properties

        #region Public Static Methods

        /// <summary>
        /// Lazy: nothing is built until the result is enumerated, and each enumeration creates new
        /// view models. A defect with two classifications, one with three parameters and one with
        /// none, yields four rows, the last with a null parameter.
        /// </summary>
        public static IEnumerable<SolmetorBeadInspectDefectViewModel> Create(IEnumerable<SolmetorBeadInspectDefect> defects)
        {
            foreach (var defect in defects)
            {
                foreach (var classification in defect.Classifications)
                {
                    foreach (var param in classification.Parameters.DefaultIfEmpty())
                    {
                        var vm = new SolmetorBeadInspectDefectViewModel(defect, classification, param);
                        yield return vm;
                    }
                }
            }
        }

        /// <summary>
        /// The defect object itself is not compared, so a new result with the same defect index,
        /// classification id and parameter name reuses the row.
        /// </summary>
        private static bool IsUpdateMatch(SolmetorBeadInspectDefectViewModel viewModel, SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification classification, SolmetorBeadInspectDefectParameter parameter)
        {
            if (viewModel.DefectIndex == defect.DefectIndex &&
                viewModel.DefectClassification.ClassificationId == classification.ClassificationId)
            {
                // Parameter turns null into empty, so a null parameter name is compared as empty
                // and a view model made without a parameter matches a null parameter again.
                return (viewModel.Parameter == (parameter?.ParameterName ?? string.Empty));
            }
            return false;
        }

        /// <summary>
        /// Update or Add or Remove view model instances in input IList existingViewModels considering current existing view models and all defects included.
        /// </summary>
        public static void UpdateList(IList<SolmetorBeadInspectDefectViewModel> existingViewModels, IEnumerable<SolmetorBeadInspectDefect> defects)
        {
            // updated holds the rows already claimed in this pass, so two new entries with the
            // same key update two distinct rows. added stays out of existingViewModels until the
            // loop ends, so new rows are never matched by later entries.
            var added = new List<SolmetorBeadInspectDefectViewModel>();
            var updated = new List<SolmetorBeadInspectDefectViewModel>();
            foreach (var defect in defects)
            {
                foreach (var classification in defect.Classifications)
                {
                    foreach (var parameter in classification.Parameters.DefaultIfEmpty())
                    {
                        // use FirstOrDefault in case there are two matches in current collection.
                        var found = existingViewModels.Except(updated).FirstOrDefault(vm => IsUpdateMatch(vm, defect, classification, parameter));
                        if (found != null)
                        {
                            // The row is refreshed in place and raises its own change events, so
                            // it need not be removed and added again.
                            found.Update(defect, classification, parameter);
                            updated.Add(found);
                        }
                        else
                        {
                            added.Add(new SolmetorBeadInspectDefectViewModel(defect, classification, parameter));
                        }
                    }
                }
            }

            // Every existing row not claimed has no counterpart in the new results, and with no
            // defects every row goes. This must be computed before the AddRange, because new rows
            // are not in updated and would be removed too.
            var toRemove = existingViewModels.Except(updated).ToArray();

            // New rows go to the end of the list, not to their position in the results. IList has
            // no AddRange or RemoveRange of its own, so these are extension methods.
            existingViewModels.AddRange(added);
            existingViewModels.RemoveRange(toRemove);
        }

        #endregion Public Static Methods
    }
}
