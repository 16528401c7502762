/*
 * Extension methods that raise the upper limit of tagged numeric edit-control cells to the maximum
 * the sensor firmware reports for the second argument of the EditInt function.
 * UpdateBlobAreaLimits feeds a fixed set of blob-area tags into
 * UpdateUpperLimitOfNumericCellControls. That method finds the tagged cells, reads each control's
 * range, and rewrites the cell expression when the maximum differs. When the firmware value is
 * unavailable, nothing is changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    internal static class NumericCellControlUpdater
    {
        public static void UpdateBlobAreaLimits(this EasyBuilderTool tool, EasyBuilderSystem system, bool includePassFailCriteria)
        {
            var tags = GetBlobAreaTags(includePassFailCriteria);
            tool.UpdateUpperLimitOfNumericCellControls(system, tags);
        }

        public static void UpdateUpperLimitOfNumericCellControls(this EasyBuilderTool tool, EasyBuilderSystem system, IEnumerable<string> easyTagsToUpdate)
        {
            var firmwareMaxValue = GetFirmwareMaxValue(system.InSight);
            // Without a firmware limit there is nothing to compare against, so no cell is touched.
            if (!firmwareMaxValue.HasValue)
            {
                return;
            }

            // Each tag can match several locations; locations with no cell, or whose cell is not
            // an edit control, are dropped, and ToArray evaluates the query once before any
            // expression is rewritten.
            var cells = easyTagsToUpdate
                .SelectMany(tool.FindAllTaggedLocations)
                .Select(system.GetCell)
                .Where(cell => cell?.IsEditCell == true)
                .ToArray();

            foreach (var editCell in cells)
            {
                // A failure on one cell is logged and the loop goes on with the next.
                try
                {
                    float currentMin;
                    float currentMax;
                    GetEditCtrlMinMax(editCell, out currentMin, out currentMax);
                    // Both sides are truncated to int before comparing, so 1000.7 against 1000
                    // counts as equal and the cell is left alone; when they differ, the current
                    // minimum is kept.
                    if ((int)currentMax != (int)firmwareMaxValue.Value)
                    {
                        SetEditCtrlMinMax(system, editCell, currentMin, firmwareMaxValue.Value);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.LogAndDebug(ex);
                }
            }
        }

        internal static IEnumerable<string> GetBlobAreaTags(bool includePassFailCriteria)
        {
            yield return "Tag:Minimum Area Limit";
            yield return "Tag:Maximum Area Limit";
            yield return "Tag:Minimum Area";
            yield return "Tag:Maximum Area";
            yield return "Tag:Minimum Area (pixels)";
            yield return "Tag:Maximum Area (pixels)";
            yield return "Tag:Min Area Limit";
            yield return "Tag:Max Area Limit";

            // MinLimit and MaxLimit are included only when the caller asks for pass/fail criteria.
            if (includePassFailCriteria)
            {
                yield return "MinLimit";
                yield return "MaxLimit";
            }
        }

        /// <summary>
        /// If the "EditInt" function is available, get the corresponding max value (32 bit signed int) from firmware.
        /// </summary>
        /// <returns>Returns the firmware value, or null if not available.</returns>
        private static float? GetFirmwareMaxValue(SolmetorInSight insight)
        {
            return insight?.GetInternalIsp()?.FunctionTable?.FindFunction("EditInt")?.GetArg(1)?.MaxVal;
        }

        internal static void GetEditCtrlMinMax(SolmetorCell editCell, out float min, out float max)
        {
            var expression = editCell?.GetExpression();
            var minStr = SolmetorParse.FindArg(expression, 0);
            var maxStr = SolmetorParse.FindArg(expression, 1);
            float value;
            // The parsed values are discarded; parsing only confirms that the first two arguments
            // are plain numbers, so ranges given as formulas or cell references raise an exception
            // instead of being overwritten.
            if (!minStr.TryParseInvariant(out value) ||
                !maxStr.TryParseInvariant(out value))
            {
                throw new ArgumentException("The edit control range appears to be a formula or cell reference.");
            }

            // The min and max returned come from the cell object's properties, not the parsed
            // text; only float and int edit cells are accepted.
            var floatCtrl = editCell as SolmetorCellEditFloat;
            if (floatCtrl != null)
            {
                min = floatCtrl.MinValue;
                max = floatCtrl.MaxValue;
            }
            else if (editCell is SolmetorCellEditInt intCtrl)
            {
                min = intCtrl.MinValue;
                max = intCtrl.MaxValue;
            }
            else
            {
                throw new ArgumentException("Unexpected cell type");
            }
        }

        private static void SetEditCtrlMinMax(EasyBuilderSystem system, SolmetorCell editCell, float min, float max)
        {
            // Cells of any other type are left unchanged.
            if (editCell is SolmetorCellEditFloat || editCell is SolmetorCellEditInt)
            {
                // G9 keeps enough digits to round-trip a float, and the invariant culture keeps
                // '.' as the decimal separator whatever the UI locale.
                var minStr = min.ToString("G9", CultureInfo.InvariantCulture);
                var maxStr = max.ToString("G9", CultureInfo.InvariantCulture);
                var expression = editCell.GetExpression();
                expression = SolmetorParse.ReplaceArg(expression, 0, minStr);
                expression = SolmetorParse.ReplaceArg(expression, 1, maxStr);
                system.SetExpression(editCell.Location, expression, true);
            }
        }
    }
}
