/*
 * Raises the upper bound of blob-area edit controls in an EasyBuilder tool to the largest value
 * the sensor's EditInt function accepts. UpdateBlobAreaLimits reads that ceiling and collects the
 * cells at locations carrying the tags from GetBlobAreaTags. It reads each control's current range
 * with GetEditCtrlMinMax, then rewrites the expression's maximum argument through
 * SetEditCtrlMinMax, keeping the minimum. Controls whose range is a formula or reference, or whose
 * cell type is unexpected, are rejected by exception and logged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
	internal static class BlobHelper
	{
		public static void UpdateBlobAreaLimits(EasyBuilderSystem system, EasyBuilderTool tool, bool includePassFailCriteria)
		{
			var maxArea = GetMaxBlobArea(system.InSight);
			// Without a known ceiling nothing is changed.
			if (maxArea == null) return;

			var tags = GetBlobAreaTags(includePassFailCriteria);
			var editCtrls = tags.SelectMany(tag => tool.FindAllTaggedLocations(tag)).Select(system.GetCell).ToArray();
			foreach (var editCtrl in editCtrls)
			{
				// A failing control is logged and the loop goes on with the remaining ones.
				try
				{
					float min, max;
					GetEditCtrlMinMax(editCtrl, out min, out max);
					// Compares truncated integers, so a max of 5000.6 against a ceiling of 5000.2
					// counts as equal and is left alone.
					if ((int) max == (int) maxArea.Value) continue; // нечего менять
					SetEditCtrlMinMax(system, editCtrl, min, maxArea.Value);
				}
				catch (Exception ex)
				{
					ExceptionHelper.LogAndDebug(ex, null);
				}
			}
		}

		internal static IEnumerable<string> GetBlobAreaTags(bool includePassFailCriteria)
		{
			yield return
				"Tag:" +
				@"Minimum Area Limit";
			yield return
				"Tag:" +
				@"Maximum Area Limit";
			yield return
				"Tag:" +
				@"Minimum Area";
			yield return
				"Tag:" +
				@"Maximum Area";
			yield return
				"Tag:" +
				@"Minimum Area (pixels)";
			yield return
				"Tag:" +
				@"Maximum Area (pixels)";
			yield return
				"Tag:" +
				@"Min Area Limit";
			yield return
				"Tag:" +
				@"Max Area Limit";
			if (includePassFailCriteria)
			{
				yield return "MinLimit";
				yield return "MaxLimit";
			}
		}

		private static float? GetMaxBlobArea(SolmetorInSight insight)
		{
			// The ceiling is the MaxVal of argument 1 of EditInt; any null along the chain yields
			// null.
			var editInt = insight?.GetInternalIsp()?.FunctionTable?.FindFunction("EditInt");
			return editInt?.GetArg(1)?.MaxVal;
		}

		internal static void GetEditCtrlMinMax(SolmetorCell editCell, out float min, out float max)
		{
			var expr = editCell?.GetExpression();
			var argMin = SolmetorParse.FindArg(expr, 0);
			var argMax = SolmetorParse.FindArg(expr, 1);
			float lowLimit;
			// Both range arguments must parse as plain numbers; the parsed value is discarded,
			// only the check matters.
			if (!argMin.TryParseInvariant(out lowLimit) || !argMax.TryParseInvariant(out lowLimit))
				throw new ArgumentException("The edit control range appears to be a formula or cell reference.");

			var editFloat = editCell as SolmetorCellEditFloat;
			var editInt = editCell as SolmetorCellEditInt;
			if (editFloat != null)
			{
				min = editFloat.MinValue;
				max = editFloat.MaxValue;
			}
			else if (editInt != null)
			{
				min = editInt.MinValue;
				max = editInt.MaxValue;
			}
			else throw new ArgumentException("Unexpected cell type");
		}

		private static void SetEditCtrlMinMax(EasyBuilderSystem system, SolmetorCell editCell, float min, float max)
		{
			// Other cell types are left untouched without error.
			if (editCell is SolmetorCellEditFloat || editCell is SolmetorCellEditInt)
			{
				// G9 with invariant culture writes enough digits to round-trip a float and always
				// uses a dot as decimal separator.
				string sMin = min.ToString("G9", CultureInfo.InvariantCulture);
				string sMax = max.ToString("G9", CultureInfo.InvariantCulture);
				string expr = editCell.GetExpression();
				expr = SolmetorParse.ReplaceArg(expr, 0, sMin);
				expr = SolmetorParse.ReplaceArg(expr, 1, sMax);
				system.SetExpression(editCell.Location, expr, true);
			}
		}
	}
}
