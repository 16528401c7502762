/*
 * Reads and writes OCRMax tuning parameters through the spreadsheet cells that the tool's function
 * arguments point to, rather than through the tool itself. The OCRMax expression comes from the
 * cell at the given location. The OCRMaxSettings expression comes from the settings cell, but only
 * when that cell's function is OCRMaxSettings. Each argument is resolved to an int or float edit,
 * list box, check box, or a switch over a list box; a numeric constant, or an argument that
 * resolves to none of these, counts as read-only. UpdateSettings first writes spacing values into
 * OCRMax arguments, then copies matching arguments from a generated OCRMaxSettings expression into
 * the camera cells, writing a cell only when its value differs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
	internal sealed class OCRMaxExpressionEditor : SolmetorOcrMaxExpressionEditorBase, ISolmetorOcrMaxExpressionEditor
	{
		#region ctors
		// when OCRMax is configured by us, we have to query the cells for the parameters (instead
		// of calling into OCRMax.
		public OCRMaxExpressionEditor(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation)
            : base(inSight, ocrMaxLocation, () => GetOcrMaxExpression(inSight, ocrMaxLocation))
		{ }

		/// <summary>
		/// Returns an empty string rather than null when the location holds no cell, so later
		/// checks only need IsNullOrEmpty.
		/// </summary>
		private static string GetOcrMaxExpression(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation)
		{
			var cell = inSight.Results.Cells[ocrMaxLocation];
			return cell == null ? String.Empty : cell.Expression;
		}
		#endregion

		#region Property accessors

		/// <summary>
		/// Empty when the settings location is invalid, holds no cell, or holds a cell calling some
		/// other function; callers then report settings parameters as read-only and with no
		/// references.
		/// </summary>
		private string OcrMaxSettingsExpression
		{
			get
			{
				SolmetorCell ocrMaxSettingCell = null;
				if (this.OcrMaxSettingsLocation.IsValid)
				{
					ocrMaxSettingCell = InSight.GetInternalIsp().Results.Cells[this.OcrMaxSettingsLocation];
				}

				if (ocrMaxSettingCell != null)
				{
					// first check the function is really a call to OCRMaxSettings; otherwise
					// the settings are not retrieved from this cell
					SolmetorFunction foundInCell = InSight.GetInternalIsp().FunctionTable.FindFunction(ocrMaxSettingCell.Expression);
					SolmetorFunction expectedFunction = InSight.GetInternalIsp().FunctionTable.FindFunction("OCRMaxSettings");
					// Functions are compared as function table entries, so a cell calling any
					// other function, including OCRMax itself, fails the check.
					if (foundInCell != expectedFunction)
					{
						// should not attempt to retrieve OCRMaxSettings but OCRMax instead
						ocrMaxSettingCell = null;
					}
				}

				return ocrMaxSettingCell == null ? String.Empty : ocrMaxSettingCell.Expression;
			}
		}
		#endregion

		#region Read/write functions

		/// <summary>
		/// Resolves an argument expression to the cell a write should target. That is the
		/// referenced cell itself if it is an int edit, float edit, list box or check box. It is
		/// the list box named by the first argument if the referenced cell holds a switch
		/// expression. Non-references, missing cells, other cell kinds and any exception all give
		/// Invalid.
		/// </summary>
		private SolmetorCellLocation DereferenceEditControl(string argumentExpression)
		{
			try
			{
				// if argument is a cell reference -- get that cell, else this is invalid
				var argument = SolmetorCellLocation.TryParse(argumentExpression);
				if (!argument.IsValid)
				{
					return SolmetorCellLocation.Invalid;
				}

				var cell = InSight.Results.Cells[argument];
				if (cell == null)
				{
					return SolmetorCellLocation.Invalid;
				}

				// we can support direct hookups to edit controls or their expressions
				if (cell is SolmetorCellEditInt || cell is SolmetorCellEditFloat || cell is SolmetorCellListBox || cell is SolmetorCellCheckBox)
				{
					return argument;
				}

				if (!String.IsNullOrEmpty(cell.Expression))
				{
					var identifier = SolmetorParse.FindIdentifier(cell.Expression);
					// Case-insensitive, so "Switch" and "switch" both match.
					if (String.Compare(identifier, "switch", true, CultureInfo.InvariantCulture) == 0)
					{
						string argExpr = SolmetorParse.FindArg(cell.Expression, 0);

						SolmetorCellLocation argumentLocation = SolmetorCellLocation.TryParse(argExpr);
						if (argumentLocation.IsValid)
						{
							cell = InSight.Results.Cells[argumentLocation];
							if (cell is SolmetorCellListBox)
							{
								return argumentLocation;
							}
						}
					}
				}
				return SolmetorCellLocation.Invalid;
			}
			catch (Exception) { return SolmetorCellLocation.Invalid; }
		}

		/// <summary>
		/// The expression searched depends on whether the parameter belongs to OCRMax or to
		/// OCRMaxSettings. Arguments that do not resolve to a writable control stay in the result
		/// as Invalid rather than being dropped, so the array has one entry per related argument.
		/// </summary>
		public SolmetorCellLocation[] GetParameterReferences(SolmetorOcrMaxAutoTune.LockableParameter parameter)
		{
			string ocrMaxExpression = IsOCRMaxParameter(parameter) ? OcrMaxExpression : OcrMaxSettingsExpression;
			if (String.IsNullOrEmpty(ocrMaxExpression)) return new SolmetorCellLocation[] {};

			var locaArgs = FindArguments(ocrMaxExpression, parameter);
			// If there are no related arguments, return a zero-length list
			if (locaArgs == null || locaArgs.Length == 0) return new SolmetorCellLocation[] { };

			var arguments = new SolmetorCellLocation[locaArgs.Length];
			for (int i = 0; i < locaArgs.Length; i++)
			{
				// The argument text is looked up by help ID here, while IsParameterReadOnly reads
				// it by argument index.
				var argExpression = ParseArgumentExpression(ocrMaxExpression, locaArgs[i].HelpID);
				arguments[i] = DereferenceEditControl(argExpression);
			}
			return arguments;
		}

		// an argument is considered read-only if it is a constant expression OR a non-readable cell
		private bool IsArgumentReadOnly(string argumentExpression)
		{
			var isConstantExpr = IsNumericConstant(argumentExpression);
			if (isConstantExpr) return true;

			var argument = DereferenceEditControl(argumentExpression);
			return !argument.IsValid;
		}

		// an argument is considered read-only if it is a constant expression OR a non-readable cell
		private bool IsArgumentReadOnly(string expression, int argumentHelpId)
		{
			var argument = FindArgument(expression, argumentHelpId);
            // An argument absent from the expression's function counts as read-only, so
            // UpdateOcrMax skips it.
            if (argument == null) return true;

			var argExpression = SolmetorParse.FindArg(expression, argument.Index);
			return IsArgumentReadOnly(argExpression);
		}

		// requires that argument is writable, which we check in other functions
		private void UpdateArgument(string expression, SolmetorFunctionArg argument, string newValue)
		{
			// Constants and non-reference text are rechecked here and skipped silently, so calling
			// this on a read-only argument changes nothing.
			var argExpression = SolmetorParse.FindArg(expression, argument.Index);
			if (IsNumericConstant(argExpression)) return;

			var editLocation = SolmetorCellLocation.TryParse(argExpression);
			if (!editLocation.IsValid) return;

			var editControl = InSight.Results.Cells[editLocation];
			// Each branch parses newValue with the invariant culture and writes only when the
			// parsed value differs from the cell's current value. A parse or write failure is
			// caught and logged, so later arguments in the caller are still updated.
			try
			{
				if (editControl is SolmetorCellEditInt)
				{
					var editValue = int.Parse(newValue, CultureInfo.InvariantCulture);
					if (editValue != (editControl as SolmetorCellEditInt).Value)
					{
						InSight.SetInteger(editLocation, editValue);
					}
				}
				else if (editControl is SolmetorCellEditFloat)
				{
					var editValue = float.Parse(newValue, CultureInfo.InvariantCulture);
					if (editValue != (editControl as SolmetorCellEditFloat).Value)
					{
						InSight.SetFloat(editLocation, editValue);
					}
				}
				else if (editControl is SolmetorCellListBox)
				{
					var editValue = Int32.Parse(newValue, CultureInfo.InvariantCulture);
					if (editValue != (editControl as SolmetorCellListBox).Value)
					{
						InSight.SetListBoxIndex(editLocation, editValue);
					}
				}
				else if (editControl is SolmetorCellCheckBox)
				{
					var editValue = Int32.Parse(newValue, CultureInfo.InvariantCulture);
					// Any nonzero integer checks the box, and 0 clears it.
					var isChecked = editValue != 0;
					if (isChecked != (editControl as SolmetorCellCheckBox).Checked)
					{
						InSight.SetCheckBox(editLocation, isChecked);
					}
				}
				else if (!String.IsNullOrEmpty(editControl.Expression))
				{
					// maybe its some sort of switch structure
					var identifier = SolmetorParse.FindIdentifier(editControl.Expression);
					if (String.Compare(identifier, "switch", true, CultureInfo.InvariantCulture) == 0)
					{
						// Read the argument expression that tells what listbox this switch is based on; should be
						// the first argument to the expression.  Likely the same as the edit location, but we can't be sure.
						var switchExpression = editControl.Expression;
						// Despite its name, this holds the switch's first argument, which is
						// expected to reference the list box.
						var newExpression = SolmetorParse.FindArg(editControl.Expression, 0);

						SolmetorCellLocation argumentLocation = SolmetorCellLocation.TryParse(newExpression);
						if (argumentLocation.IsValid)
						{
							editControl = InSight.Results.Cells[argumentLocation];
							if (editControl is SolmetorCellListBox)
							{
								// Found the list box, now find the matching item using the given ID/net value.
								// The expression format is (Switch ... from to result ...)
								var insertValue = int.Parse(newValue, CultureInfo.InvariantCulture);
								// Pairs start at argument 2; in each pair, "from" is a list box
								// index and "to" is the value the switch yields. Example: with
								// pairs (0, 10) and (1, 20) and newValue "20", the second pair
								// matches and the list box is set to index 1.
								var argumentIndex = 2;

								while (true)
								{
									var thisFrom = Int32.Parse(SolmetorParse.FindArg(switchExpression, argumentIndex));
									var thisTo = Int32.Parse(SolmetorParse.FindArg(switchExpression, argumentIndex + 1));

									if (thisTo == insertValue)
									{
										// this is it!
										if (thisFrom != (editControl as SolmetorCellListBox).Value)
										{
											InSight.SetListBoxIndex(argumentLocation, thisFrom);
										}
										break;
									}

									argumentIndex += 2;
								}
							}
						}
					}
				}
			}
			catch (Exception ex) { ExceptionHelper.Log(ex); }
		}

		private void UpdateArgument(string expression, int helpId, string newValue)
		{
			// An unknown help ID is ignored without logging.
			var argument = FindArgument(expression, helpId);
            if (argument == null) return;

			UpdateArgument(expression, argument, newValue);
		}

		/// <summary>
		/// Each of the four spacing values goes to the OCRMax argument with its help ID, and only
		/// if that argument is writable; null spacing settings leave the tool untouched. Values are
		/// formatted with the invariant culture to match the parsing in UpdateArgument.
		/// </summary>
		private void UpdateOcrMax(SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments)
		{
			try
			{
				var expression = OcrMaxExpression;
				if (spacingArguments != null)
				{
					if (!IsArgumentReadOnly(expression, 318247673))
					{
                        UpdateArgument(expression, 318247673, spacingArguments.InsertMode.ToString(CultureInfo.InvariantCulture));
					}
					if (!IsArgumentReadOnly(expression, 4858))
					{
                        UpdateArgument(expression, 4858, spacingArguments.ScoreMode.ToString(CultureInfo.InvariantCulture));
					}
					if (!IsArgumentReadOnly(expression, 4859))
					{
                        UpdateArgument(expression, 4859, spacingArguments.SpaceMinWidth.ToString(CultureInfo.InvariantCulture));
					}
					if (!IsArgumentReadOnly(expression, 4860))
					{
						UpdateArgument(expression, 4860, spacingArguments.SpaceMaxWidth.ToString(CultureInfo.InvariantCulture));
					}
				}
			}
			catch (Exception ex) { ExceptionHelper.Log(ex); }
		}

		/// <summary>
		/// Copies values from a generated OCRMaxSettings expression into the arguments of the
		/// on-camera settings cell. Arguments are matched by help ID rather than position, so the
		/// two expressions may order them differently. On-camera arguments with no counterpart keep
		/// their values. Either expression being empty makes this a no-op.
		/// </summary>
		private void UpdateOcrMaxSettings(string newExpression)
		{
			try
			{
				if (String.IsNullOrEmpty(newExpression)) return;

				var expression = OcrMaxSettingsExpression;
				if (String.IsNullOrEmpty(expression)) return;

				// FindFunction is given whole expressions here and yields the function each one
				// calls.
				var onCameraSettings = InSight.GetInternalIsp().FunctionTable.FindFunction(expression);
				var generatedSettings = InSight.GetInternalIsp().FunctionTable.FindFunction(newExpression);

				for (int i = 0; i < onCameraSettings.NumberOfArgs; i++)
				{
					var argument = onCameraSettings.GetArg(i);
					var newArg = FindArgument(generatedSettings, argument.HelpID);

					if (newArg != null)
					{
						var value = SolmetorParse.FindArg(newExpression, newArg.Index);
						UpdateArgument(expression, argument, value);
					}
				}
			}
			catch (Exception ex) { ExceptionHelper.Log(ex); }
		}

		/// <summary>
		/// True when the chosen expression is empty, when no argument maps to the parameter, or
		/// when any one of its arguments is read-only. A parameter spread over several arguments is
		/// writable only if all of them are.
		/// </summary>
		public bool IsParameterReadOnly(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
		{
			string ocrMaxExpression = IsOCRMaxParameter(lockableParameter) ? OcrMaxExpression : OcrMaxSettingsExpression;
			if (String.IsNullOrEmpty(ocrMaxExpression)) return true;

			var arguments = FindArguments(ocrMaxExpression, lockableParameter);
			if (arguments == null || arguments.Length == 0) return true;

			foreach (var argument in arguments)
			{
				var argExpression = SolmetorParse.FindArg(ocrMaxExpression, argument.Index);
				if (IsArgumentReadOnly(argExpression)) return true;
			}
			return false;
		}

		public SolmetorOcrMaxAutoTune.LockableParameter[] ReadOnlyParameters
		{
			get
			{
				var readonlyParams = new List<SolmetorOcrMaxAutoTune.LockableParameter>();
				// Every LockableParameter value is tested on each access, so the cell expressions
				// are re-read and re-parsed every time.
				foreach (SolmetorOcrMaxAutoTune.LockableParameter lockableParam in Enum.GetValues(typeof (SolmetorOcrMaxAutoTune.LockableParameter)))
				{
					if (IsParameterReadOnly(lockableParam))
					{
						readonlyParams.Add(lockableParam);
					}
				}
				return readonlyParams.ToArray();
			}
		}

		public bool GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParam, out string name, out string help)
		{
			// Exposes the base implementation as the interface member.
			return base.GetLocalizedNameAndHelpText(lockableParam, out name, out help);
		}

		public void UpdateSettings(string ocrMaxSettings, SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments)
		{
			// Both steps catch and log their own exceptions, so a failure while updating spacing
			// does not prevent the settings update.
			UpdateOcrMax(spacingArguments);
			UpdateOcrMaxSettings(ocrMaxSettings);
		}
		#endregion
	}
}
