/*
 * Offers and applies corrective actions for a bead inspection defect on one cell of the device.
 * GetAvailableFixes is static and decides from a defect's classification and parameter which fix
 * kinds to offer; an instance then applies a chosen one through Fix. The instance reads the cell's
 * expression text when it is built and keeps it current from the device's Expression event. Fix
 * posts that text with the defect, classification, parameter and fix ids as a JSON array. For a
 * parameter update, the reply's caliper index and value go into the supplied expression editor;
 * for the other fix kinds the editor is told to refresh. Dispose detaches the handler and drops
 * the device reference, after which Fix returns without doing anything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Cell;
using Cognex.InSight.Extensions;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [Guid("29DBF27A-38F2-4578-B6CD-316F3CEC6681")]
    [ComVisible(false)]
    public class SolmetorBeadInspectDefectFixer : IDisposable
    {
        #region Fields

        /// <summary>
        /// Device connection; Dispose sets it to null, and Fix and the event helpers test for null
        /// before using it.
        /// </summary>
        private SolmetorInSight mInSight;
        /// <summary>
        /// Target cell; PropertySheet selects the edit-cell resource path instead of a numbered
        /// cell tool path.
        /// </summary>
        private readonly SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Latest known expression text of the cell, sent as the last JSON argument of each fix;
        /// when null an empty string is sent instead.
        /// </summary>
        private string mCurrentExpression;

        #endregion

        #region Constructors

        public SolmetorBeadInspectDefectFixer(SolmetorInSight inSight, SolmetorCellLocation location)
        {
            mInSight = inSight;
            mCellLocation = location;
            // Seeded before subscribing so Fix has a value even if no Expression event arrives;
            // stays null when the device or its results are missing.
            mCurrentExpression = GetCellExpression(mInSight, mCellLocation);

            // Attaches only for a valid location or the property sheet; otherwise
            // mCurrentExpression keeps this initial value for the object's lifetime.
            SubscribeToEvents();
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            // Must run before mInSight is cleared, because unsubscribing needs the device to reach
            // the event source.
            UnsubscribeFromEvents();

            mInSight = null;
        }

        /// <summary>
        /// Lazily yields fixes in a fixed order: UpdateParameter, then UseFillEdges, then
        /// MaskCalipers; NoBeadPathFound yields nothing, and defectClass is only read once
        /// enumeration starts. Example: a TooWide defect whose parameter has ActualValue 12 yields
        /// UpdateParameter and MaskCalipers, while ActualValue -0.2 yields only MaskCalipers. A
        /// null defectParameter drops UpdateParameter.
        /// </summary>
        public static IEnumerable<SolmetorBeadInspectDefectFix> GetAvailableFixes(SolmetorBeadInspectDefect defect,
            SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter defectParameter)
        {
            if (defectClass.ClassificationId != SolmetorBeadInspectDefectClassificationId.NoBeadPathFound)
            {
                // Update parameter
                if (IncludeUpdateOption(defectClass, defectParameter))
                {
                    yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.UpdateParameter, defect, defectClass,
                        defectParameter);
                }

                // Extraction method
                if (IncludeFillEdgeOption(defectClass))
                {
                    yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.UseFillEdges, defect, defectClass);
                }

                // Mask calipers
                yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.MaskCalipers, defect, defectClass);
            }
        }

        /// <summary>
        /// Sends the chosen fix to the device and then updates the editor. It does nothing if fix
        /// is null, after Dispose, or while the device is offline. Any failure reaches the caller
        /// as a SolmetorNetworkException.
        /// </summary>
        public void Fix(SolmetorBeadInspectDefectFix fix, ISolmetorBeadInspectExpressionEditor expressionEditor)
        {
            if (fix == null || mInSight == null || mInSight.State == SolmetorInSightState.Offline)
            {
                return;
            }
            
            try
            {
                // The order is positional on the wire: defect index, classification id, parameter
                // index or -1 when there is none, fix id, then cell expression.
                object[] arguments = {
                    fix.Defect.DefectIndex,
                    (int) fix.Classification.ClassificationId,
                    fix.ParameterIndex.HasValue ? fix.ParameterIndex.GetValueOrDefault() : -1,
                    (int) fix.FixId,
                    mCurrentExpression ?? string.Empty
                };

                string requestBody = JsonConvert.SerializeObject(arguments);

                // Posts to this cell's clearDefectArg path; failures raised here are rewrapped or
                // passed through by the catch blocks below.
                object result = mInSight.GetInternalIsp().SystemResource.Post(ResourcePath, requestBody);
  
                if (fix.FixId == SolmetorBeadInspectDefectFixId.UpdateParameter)
                {
                    if (result != null)
                    {
                        string resultString = result.ToString();

                        // The reply must be a JSON int array holding a caliper index and a value;
                        // e.g. [4,120] sets editor argument 4 to 120, while [-1,120] changes
                        // nothing.
                        int[] results = JsonConvert.DeserializeObject<int[]>(resultString);
                        if (results.Length >= 2)
                        {
                            int caliperIndex = results[0];
                            int armValue = results[1];

                            // A negative index means the device reports no argument to update.
                            if (caliperIndex >= 0)
                            {
                                expressionEditor.SetArgumentValue(caliperIndex, armValue);
                            }
                        }
                        else
                        {
                            // Fewer than two numbers cannot be interpreted, so the reply counts as
                            // unexpected.
                            throw new SolmetorNetworkException(Resources.InSight.UnexpectedSensorResponse);
                        }

                    }
                    else
                    {
                        // An UpdateParameter fix needs a reply; without one the result is unknown.
                        throw new SolmetorNetworkException(Resources.InSight.UnexpectedSensorResponse);
                    }
                }
                else if (fix.FixId == SolmetorBeadInspectDefectFixId.MaskCalipers ||
                         fix.FixId == SolmetorBeadInspectDefectFixId.UseFillEdges)
                {
                    // These fix kinds return no value for the editor, so it is asked to refresh
                    // itself instead.
                    expressionEditor.ForceUpdate();
                }
            }
            catch (SolmetorNetworkException)
            {
                // Rethrown as is, so the general catch below does not wrap it a second time.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, such as a JSON parse error or a null expressionEditor,
                // becomes a SolmetorNetworkException built from the original exception.
                throw new SolmetorNetworkException(e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// True only for MissingFirstEdge and MissingSecondEdge; every other id falls through the
        /// switch and returns false.
        /// </summary>
        [SuppressMessage("ReSharper", "SwitchStatementMissingSomeCases")]
        private static bool IncludeFillEdgeOption(SolmetorBeadInspectDefectClassification defectClass)
        {
            bool includeFillEdgeOption = false;

            switch (defectClass.ClassificationId)
            {
                case SolmetorBeadInspectDefectClassificationId.MissingFirstEdge:
                case SolmetorBeadInspectDefectClassificationId.MissingSecondEdge:
                    includeFillEdgeOption = true;
                    break;
            }

            return includeFillEdgeOption;
        }

        /// <summary>
        /// Decides whether UpdateParameter is offered. A null parameter gives false. Width and fill
        /// defects need a positive ActualValue, e.g. 0.8 gives true but 0 or -0.3 gives false.
        /// NoBeadPathFound gives false, and any other classification gives true.
        /// </summary>
        [SuppressMessage("ReSharper", "SwitchStatementMissingSomeCases")]
        private static bool IncludeUpdateOption(SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter parameter)
        {
            bool includeUpdateOption = false;

            if (parameter != null)
            {
                switch (defectClass.ClassificationId)
                {
                    case SolmetorBeadInspectDefectClassificationId.UnderFill:
                    case SolmetorBeadInspectDefectClassificationId.TooNarrow:
                    case SolmetorBeadInspectDefectClassificationId.OverFill:
                    case SolmetorBeadInspectDefectClassificationId.TooWide:
                        // use percentages for bead width defects (value < 0)
                        includeUpdateOption = (parameter.ActualValue > 0);
                        break;

	                case SolmetorBeadInspectDefectClassificationId.NoBeadPathFound:
                        // n/a
                        includeUpdateOption = false;
                        break;

                    default:
	                    includeUpdateOption = true;
                        break;
                }
            }

            return includeUpdateOption;
        }

        /// <summary>
        /// Reads the expression from the property-sheet cell or from the results cell at
        /// cellLocation; returns null when the device, its results or the cell is missing.
        /// </summary>
        private static string GetCellExpression(SolmetorInSight insight, SolmetorCellLocation cellLocation)
        {
            string cellExpression = null;

            if ((insight != null) && (insight.Results != null))
            {
                SolmetorCell cell = null;

                if (cellLocation == SolmetorCellLocation.PropertySheet)
                {
                    cell = insight.Results.PropertySheetCell;
                }
                else
                {
                    cell = insight.Results.Cells[cellLocation];
                }

                if (cell != null)
                {
                    cellExpression = cell.GetExpression();
                }
            }

            return cellExpression;
        }

        /// <summary>
        /// The edit-cell path for the property sheet, otherwise the cell tool path with the
        /// location's string form; both end in clearDefectArg.
        /// </summary>
        private string ResourcePath
        {
            get
            {
                string resourcePath;

                if (mCellLocation == SolmetorCellLocation.PropertySheet)
                {
                    resourcePath = string.Format("/job/app/sheet/getEditCellData/{0}", "clearDefectArg");
                }
                else
                {
                    resourcePath = string.Format("/job/app/sheet/cells/{0}/tool/{1}", mCellLocation, "clearDefectArg");
                }
                
                return resourcePath;
            }
        }


        private void SubscribeToEvents()
        {
            // Removing first keeps a repeated call from attaching the handler twice.
            UnsubscribeFromEvents();

            if (mInSight != null)
            {
                if (mCellLocation.IsValid || (mCellLocation == SolmetorCellLocation.PropertySheet))
                {
                    mInSight.GetInternalIsp().Expression += InSight_Expression;
                }
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().Expression -= InSight_Expression;
            }
        }

        private void InSight_Expression(object sender, ExpressionEventArgs expressionEventArgs)
        {
            try
            {
                // Keeps only the latest expression; Fix reads it on its next call.
                mCurrentExpression = expressionEventArgs.Expression.Expression;
            }
            catch (Exception)
            {
                // Sink any exceptions that occur while handling events
            }
        }

        #endregion
    }
}
