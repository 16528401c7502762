/*
 * Builds the display side of an OCVMax tool editor and turns its font and alphabet controls into
 * edits of the tool's pattern. The fill methods read Subject's pattern, run parameters and result
 * into grids, numeric boxes and text boxes, each under a ControlUpdate scope that is disposed by
 * hand on every exit. The event handlers return early while UpdatingControl is true. Otherwise
 * they rebuild the pattern from an imported font or change the alphabet of paragraph 0 through a
 * fresh paragraph iterator. Character keys above 65535 are divided by 65536 and rounded before
 * they become a char. For example, 4,259,840 gives 65 and 4,299,840 gives 65.61, which rounds to
 * 66.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCVMax;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionPro.OCVMax
{
	public partial class CogOCVMaxEdit : CogToolEditControlBase
	{
		/// <summary>
		/// Builds a confusion grid from paragraph 0. It has one column per alphabet key, one row
		/// per search key, and each cell holds GetConfusion(searchKey, alphabetKey). Without a
		/// subject, a pattern, training, an iterator or a font, the grid is emptied instead.
		/// </summary>
		private void ConfusionTableFill()
		{
			IDisposable disposable = base.ControlUpdate();
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = null;
			bool noConfusionData = false;
			if (Subject is null)
			{
				noConfusionData = true;
			}
			else if (Subject.Pattern is null)
			{
				noConfusionData = true;
			}
			else if (!Subject.Pattern.Trained)
			{
				noConfusionData = true;
			}
			else
			{
				cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
				if (cogOCVMaxParagraphIterator is null)
				{
					noConfusionData = true;
				}
				else if (cogOCVMaxParagraphIterator.Font is null)
				{
					noConfusionData = true;
				}
			}
			if (noConfusionData)
			{
				// The grid is rebound to an empty table only when something is bound, so an
				// already empty grid is just refreshed.
				if (confusionDataGrid.DataSource is not null)
				{
					confusionDataGrid.SetDataBinding(new DataTable(), "");
					confusionDataGrid.TableStyles.Clear();
				}
				confusionDataGrid.Refresh();
				// The scope is disposed by hand here and at the end, so any new exit path must
				// dispose it too.
				disposable.Dispose();
				return;
			}
			int[] confusionAlphabetCharacterKeys = cogOCVMaxParagraphIterator.GetConfusionAlphabetCharacterKeys();
			int[] confusionSearchCharacterKeys = cogOCVMaxParagraphIterator.GetConfusionSearchCharacterKeys();
			int alphabetCount = confusionAlphabetCharacterKeys.Length;
			int searchCount = confusionSearchCharacterKeys.Length;
			Type stringType = "".GetType();
			DataTable dataTable = new DataTable("ConfusionTable");
			// Column 0 holds the row label; alphabet columns follow, so alphabet index k lands in
			// column k + 1.
			DataColumn column = new DataColumn("Char", stringType);
			column.Caption = GetLocalText("RkChar");
			dataTable.Columns.Add(column);
			int lastAlphabetIndex = alphabetCount - 1;
			for (int i = 0; i <= lastAlphabetIndex; i++)
			{
				int alphabetKey = confusionAlphabetCharacterKeys[i];
				int charCode = alphabetKey;
				if (charCode > 65535)
				{
					charCode = (int)Math.Round((double)charCode / 65536.0);
				}
				char c = Convert.ToChar(charCode);
				string caption;
				// The blank test comes before the renderable test, so a blank key shows as <SP>. A
				// key whose char can't be rendered shows as its raw number, such as <4259840>.
				if (cogOCVMaxParagraphIterator.Font.IsBlank(alphabetKey))
				{
					caption = "<SP>";
				}
				else if (!IsRenderableUnicode(c))
				{
					caption = "<" + alphabetKey.ToString() + ">";
				}
				else
				{
					caption = c.ToString();
				}
				// Columns are named by the decimal key, not the caption, so two keys that round to
				// the same char still get distinct column names.
				string columnName = alphabetKey.ToString();
				column = new DataColumn(columnName, stringType);
				column.Caption = caption;
				dataTable.Columns.Add(column);
			}
			int lastSearchIndex = searchCount - 1;
			for (int j = 0; j <= lastSearchIndex; j++)
			{
				int key = confusionSearchCharacterKeys[j];
				int searchCharCode = key;
				if (searchCharCode > 65535)
				{
					searchCharCode = (int)Math.Round((double)searchCharCode / 65536.0);
				}
				char searchChar = Convert.ToChar(searchCharCode);
				string rowLabel;
				// Row labels follow the same blank, unrenderable and plain order as the column
				// captions.
				if (cogOCVMaxParagraphIterator.Font.IsBlank(key))
				{
					rowLabel = "<SP>";
				}
				else if (!IsRenderableUnicode(searchChar))
				{
					rowLabel = "<" + key.ToString() + ">";
				}
				else
				{
					rowLabel = searchChar.ToString();
				}
				DataRow row = dataTable.NewRow();
				row[0] = rowLabel;
				int lastColumnIndex = alphabetCount - 1;
				for (int k = 0; k <= lastColumnIndex; k++)
				{
					int columnKey = confusionAlphabetCharacterKeys[k];
					double confusion = cogOCVMaxParagraphIterator.GetConfusion(key, columnKey);
					// Cells are stored as strings with two decimals; a confusion of 0.456 is
					// stored as "0.46".
					string value = confusion.ToString("0.00");
					int columnIndex = k + 1;
					row[columnIndex] = value;
				}
				dataTable.Rows.Add(row);
			}
			dataTable.AcceptChanges();
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			dataGridTableStyle.MappingName = dataTable.TableName;
			delegateGetColorRowCol cellColorGetter = ConfusionCellBad;
			// One colored style is made per table column, label column included, and each gets its
			// own index l and ConfusionCellBad as the color source.
			int lastStyleIndex = dataTable.Columns.Count - 1;
			for (int l = 0; l <= lastStyleIndex; l++)
			{
				DataGridColoredTextBoxColumn dataGridColoredTextBoxColumn = new DataGridColoredTextBoxColumn(base.Font, cellColorGetter, l);
				dataGridColoredTextBoxColumn.HeaderText = dataTable.Columns[l].Caption;
				dataGridColoredTextBoxColumn.MappingName = dataTable.Columns[l].ColumnName;
				dataGridColoredTextBoxColumn.Width = 45;
				dataGridColoredTextBoxColumn.ReadOnly = true;
				dataGridTableStyle.GridColumnStyles.Add(dataGridColoredTextBoxColumn);
			}
			// Styles are replaced before binding so the new table's MappingName matches a style
			// when the data arrives.
			confusionDataGrid.TableStyles.Clear();
			confusionDataGrid.TableStyles.Add(dataGridTableStyle);
			confusionDataGrid.SetDataBinding(dataTable, "");
			confusionDataGrid.Refresh();
			disposable.Dispose();
		}

		/// <summary>
		/// Copies the key search parameters and the paragraph 0 thresholds into the character tab.
		/// It runs only when the run parameters hold exactly one paragraph with exactly one line;
		/// otherwise the controls keep their old values.
		/// </summary>
		private void CharacterParamsTabFill(bool updateConfusionTable)
		{
			if (Subject is null)
			{
				return;
			}
			if (Subject.RunParams.GetParagraphCount() != 1)
			{
				return;
			}
			if (Subject.RunParams.GetLineCount(0) != 1)
			{
				return;
			}
			IDisposable disposable = base.ControlUpdate();
			CogOCVMaxSearchParams keySearchParams = Subject.RunParams.KeySearchParams;
			characterShiftXNumericUpDown.Value = (decimal)keySearchParams.UncertaintyX;
			characterShiftYNumericUpDown.Value = (decimal)keySearchParams.UncertaintyY;
			characterAcceptThresholdNumericUpDown.Value = (decimal)keySearchParams.AcceptThreshold;
			CogOCVMaxDOFConstants dofEnable = keySearchParams.DOFEnable;
			// DOFEnable is read as bit flags: 1 is angle, 2 is uniform scale, 4 is scale X, 8 is
			// scale Y and 16 is shear. A value of 5 checks angle and scale X only.
			characterAngleCheckBox.Checked = ((int)dofEnable & 1) != 0;
			// Angle and shear uncertainties are stored in radians and shown in degrees through
			// RadToDeg.
			characterAngleNumericUpDown.Value = (decimal)RadToDeg(keySearchParams.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Uncertainty));
			characterScaleUniformCheckBox.Checked = ((int)dofEnable & 2) != 0;
			characterScaleUniformNumericUpDown.Value = (decimal)keySearchParams.GetDOFScale(CogOCVMaxDOFAttributeConstants.Uncertainty);
			characterScaleXCheckBox.Checked = ((int)dofEnable & 4) != 0;
			characterScaleXNumericUpDown.Value = (decimal)keySearchParams.GetDOFScaleX(CogOCVMaxDOFAttributeConstants.Uncertainty);
			characterScaleYCheckBox.Checked = ((int)dofEnable & 8) != 0;
			characterScaleYNumericUpDown.Value = (decimal)keySearchParams.GetDOFScaleY(CogOCVMaxDOFAttributeConstants.Uncertainty);
			characterShearCheckBox.Checked = ((int)dofEnable & 16) != 0;
			characterShearNumericUpDown.Value = (decimal)RadToDeg(keySearchParams.GetDOFShear(CogOCVMaxDOFAttributeConstants.Uncertainty));
			confusionThresholdNumericUpDown.Value = (decimal)Subject.RunParams.GetConfusionThreshold(0);
			confidenceThresholdNumericUpDown.Value = (decimal)Subject.RunParams.GetConfidenceThreshold(0);
			// Callers that are about to refresh the confusion grid themselves can pass false to
			// skip the rebuild.
			if (updateConfusionTable)
			{
				ConfusionTableFill();
			}
			disposable.Dispose();
		}

		/// <summary>
		/// The parameterless form always rebuilds the confusion grid.
		/// </summary>
		private void CharacterParamsTabFill()
		{
			CharacterParamsTabFill(true);
		}

		/// <summary>
		/// Copies timeout, early-accept, early-fail, contrast and XY overlap values into the
		/// advanced tab, then enables boxes to match the radio buttons.
		/// </summary>
		private void AdvancedParamsTabFill()
		{
			if (Subject is null)
			{
				return;
			}
			IDisposable disposable = base.ControlUpdate();
			timeoutEnabledCheckBox.Checked = Subject.RunParams.TimeoutEnabled;
			// The timeout box is editable only while its checkbox is checked.
			timeoutNumericUpDown.Enabled = timeoutEnabledCheckBox.Checked;
			timeoutNumericUpDown.Value = (decimal)Subject.RunParams.Timeout;
			earlyAcceptThresholdNumericUpDown.Value = (decimal)Subject.RunParams.EarlyAcceptThreshold;
			earlyFailThresholdNumericUpDown.Value = (decimal)Subject.RunParams.EarlyFailThreshold;
			startPoseSearchContrastThresholdNumericUpDown.Value = (decimal)Subject.RunParams.StartPoseSearchParams.ContrastThreshold;
			startPoseSearchXYOverlapNumericUpDown.Value = (decimal)Subject.RunParams.StartPoseSearchParams.XYOverlap;
			imageSearchContrastThresholdNumericUpDown.Value = (decimal)Subject.RunParams.ImageSearchParams.ContrastThreshold;
			imageSearchXYOverlapNumericUpDown.Value = (decimal)Subject.RunParams.ImageSearchParams.XYOverlap;
			keySearchContrastThresholdNumericUpDown.Value = (decimal)Subject.RunParams.KeySearchParams.ContrastThreshold;
			keySearchXYOverlapNumericUpDown.Value = (decimal)Subject.RunParams.KeySearchParams.XYOverlap;
			bool startPoseContrast = startPoseSearchContrastThresholdRadioButton.Checked;
			bool startPoseOverlap = startPoseSearchXYOverlapRadioButton.Checked;
			bool imageContrast = imageSearchContrastThresholdRadioButton.Checked;
			bool imageOverlap = imageSearchXYOverlapRadioButton.Checked;
			bool keyContrast = keySearchContrastThresholdRadioButton.Checked;
			bool keyOverlap = keySearchXYOverlapRadioButton.Checked;
			bool contrastIndividually = contrastThresholdSetIndividuallyRadioButton.Checked;
			bool overlapIndividually = xyOverlapSetIndividuallyRadioButton.Checked;
			// A per-search box is editable when its own radio button is chosen or when the
			// matching "set individually" button is chosen; otherwise it stays read-only.
			startPoseSearchContrastThresholdNumericUpDown.Enabled = startPoseContrast || contrastIndividually;
			startPoseSearchXYOverlapNumericUpDown.Enabled = startPoseOverlap || overlapIndividually;
			imageSearchContrastThresholdNumericUpDown.Enabled = imageContrast || contrastIndividually;
			imageSearchXYOverlapNumericUpDown.Enabled = imageOverlap || overlapIndividually;
			keySearchContrastThresholdNumericUpDown.Enabled = keyContrast || contrastIndividually;
			keySearchXYOverlapNumericUpDown.Enabled = keyOverlap || overlapIndividually;
			disposable.Dispose();
		}

		/// <summary>
		/// Picks starting radio buttons for the advanced tab from the current values. When the
		/// three contrast thresholds, or the three overlaps, are equal, one shared control is
		/// chosen. That is start-pose search if paragraph 0 has a pose and image search if not.
		/// </summary>
		private void AdvancedParamsTabInitialSelection()
		{
			if (Subject is null)
			{
				return;
			}
			if (Subject.RunParams is null)
			{
				return;
			}
			if (Subject.RunParams.StartPoseSearchParams is null)
			{
				return;
			}
			if (Subject.RunParams.ImageSearchParams is null)
			{
				return;
			}
			if (Subject.RunParams.KeySearchParams is null)
			{
				return;
			}
			// Skipped while the control is updating, so it doesn't change radio buttons in the
			// middle of a fill.
			if (base.UpdatingControl)
			{
				return;
			}
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
			if (cogOCVMaxParagraphIterator is null)
			{
				return;
			}
			IDisposable disposable = base.ControlUpdate();
			bool hasPose = cogOCVMaxParagraphIterator.Pose is not null;
			// Start pose is compared with image, then with key; both equal means all three match.
			// The comparison is exact double equality, so 0.1 and 0.1000001 count as different.
			bool sameContrast = true;
			if (Subject.RunParams.StartPoseSearchParams.ContrastThreshold != Subject.RunParams.ImageSearchParams.ContrastThreshold)
			{
				sameContrast = false;
			}
			else if (Subject.RunParams.StartPoseSearchParams.ContrastThreshold != Subject.RunParams.KeySearchParams.ContrastThreshold)
			{
				sameContrast = false;
			}
			bool sameOverlap = true;
			if (Subject.RunParams.StartPoseSearchParams.XYOverlap != Subject.RunParams.ImageSearchParams.XYOverlap)
			{
				sameOverlap = false;
			}
			else if (Subject.RunParams.StartPoseSearchParams.XYOverlap != Subject.RunParams.KeySearchParams.XYOverlap)
			{
				sameOverlap = false;
			}
			if (sameContrast)
			{
				// Only the contrast branch clears the "set individually" contrast button; the
				// overlap branch sets its radio button without touching the overlap counterpart.
				contrastThresholdSetIndividuallyRadioButton.Checked = false;
				if (hasPose)
				{
					startPoseSearchContrastThresholdRadioButton.Checked = true;
					// The CheckedChanged handler is called directly, with a null sender, so its
					// side effects run even if the button was already checked.
					startPoseSearchContrastThreshold_CheckedChanged(null, new EventArgs());
				}
				else
				{
					imageSearchContrastThresholdRadioButton.Checked = true;
					imageSearchContrastThreshold_CheckedChanged(null, new EventArgs());
				}
			}
			if (sameOverlap)
			{
				if (hasPose)
				{
					startPoseSearchXYOverlapRadioButton.Checked = true;
					startPoseSearchXYOverlap_CheckedChanged(null, new EventArgs());
				}
				else
				{
					imageSearchXYOverlapRadioButton.Checked = true;
					imageSearchXYOverlap_CheckedChanged(null, new EventArgs());
				}
			}
			disposable.Dispose();
		}

		/// <summary>
		/// Turns violation flags into short codes, always in the order A, X, Y, S, SX, SY, SH,
		/// separated by ", ". Flag 1 is A, 16384 is X, 32768 is Y, 2 is S, 4 is SX, 8 is SY and 16
		/// is SH. For example, 1 | 4 | 32768 gives "A, Y, SX". No set flag gives the localized
		/// "RkOK" text.
		/// </summary>
		private string DiagStringFromViolations(CogOCVMaxDOFConstants iV)
		{
			string text = "";
			bool angleViolated = ((int)iV & 1) != 0;
			bool xViolated = ((int)iV & 16384) != 0;
			bool yViolated = ((int)iV & 32768) != 0;
			bool scaleViolated = ((int)iV & 2) != 0;
			bool scaleXViolated = ((int)iV & 4) != 0;
			bool scaleYViolated = ((int)iV & 8) != 0;
			bool shearViolated = ((int)iV & 16) != 0;
			if (angleViolated)
			{
				// The first code added has no leading comma because the text is still empty at
				// that point.
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "A", ", A"))));
			}
			if (xViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "X", ", X"))));
			}
			if (yViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "Y", ", Y"))));
			}
			if (scaleViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "S", ", S"))));
			}
			if (scaleXViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "SX", ", SX"))));
			}
			if (scaleYViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "SY", ", SY"))));
			}
			if (shearViolated)
			{
				text = Conversions.ToString(Operators.ConcatenateObject(text, RuntimeHelpers.GetObjectValue(Interaction.IIf(text.Length < 1, "SH", ", SH"))));
			}
			if (Operators.CompareString(text, "", false) == 0)
			{
				text = GetLocalText("RkOK");
			}
			return text;
		}

		/// <summary>
		/// Shows the overall status, score and diagnostics, plus one grid row per character of the
		/// first line of the first paragraph. Other paragraphs and lines are not shown.
		/// </summary>
		private void ResultsTabFill()
		{
			IDisposable disposable = base.ControlUpdate();
			// The grid is cleared before the null check, so with no subject it stays empty while
			// the three text boxes keep their previous text.
			characterResultsDataGrid.DataSource = null;
			characterResultsDataGrid.TableStyles.Clear();
			if (Subject is null)
			{
				disposable.Dispose();
				return;
			}
			resultsStatusTextBox.Text = "";
			resultsScoreTextBox.Text = "";
			resultsDiagnosticsTextBox.Text = "";
			DataTable dataTable = new DataTable("Character Results Table")
			{
				CaseSensitive = true
			};
			Type stringType = "".GetType();
			dataTable.Columns.Add(GetLocalText("RkChar"), stringType);
			dataTable.Columns.Add(GetLocalText("RkStatus"), stringType);
			dataTable.Columns.Add(GetLocalText("RkScore"), stringType);
			dataTable.Columns.Add(GetLocalText("RkConfusedWidth"), stringType);
			dataTable.Columns.Add(GetLocalText("RkConfusionScore"), stringType);
			dataTable.Columns.Add(GetLocalText("RkDiagnostics"), stringType);
			CogOCVMaxResult result = Subject.Result;
			if (result is not null)
			{
				// TimedOut is tested first, so a timed-out result reads as timed out even if
				// Verified is also set.
				if (result.TimedOut)
				{
					resultsStatusTextBox.Text = GetLocalText("RkTimedOut");
				}
				else if (result.Verified)
				{
					resultsStatusTextBox.Text = GetLocalText("RkVerified");
				}
				else
				{
					resultsStatusTextBox.Text = GetLocalText("RkFailed");
				}
				resultsScoreTextBox.Text = result.VerificationScore.ToString("0.00");
				if (result.ParagraphResults.Length < 1)
				{
					resultsDiagnosticsTextBox.Text = GetLocalText("RkNoMatchFound");
				}
				else
				{
					CogOCVMaxParagraphResult cogOCVMaxParagraphResult = result.ParagraphResults[0];
					resultsDiagnosticsTextBox.Text = DiagStringFromViolations(cogOCVMaxParagraphResult.VerificationFullViolations);
					if (cogOCVMaxParagraphResult.LineResults.Length > 0)
					{
						CogOCVMaxLineResult cogOCVMaxLineResult = cogOCVMaxParagraphResult.LineResults[0];
						// One value array is reused for every row. Each row sets all six entries,
						// and Rows.Add copies them into a new row, so no value leaks from one row
						// to the next.
						object[] rowValues = new object[6];
						int lastIndex = unchecked(cogOCVMaxLineResult.CharacterResults.Length - 1);
						for (int i = 0; i <= lastIndex; i++)
						{
							CogOCVMaxCharacterResult cogOCVMaxCharacterResult = cogOCVMaxLineResult.CharacterResults[i];
							int characterKey = cogOCVMaxCharacterResult.CharacterKey;
							int charCode;
							// A negative key means no character, so the cell is left empty.
							if (characterKey < 0)
							{
								rowValues[0] = "";
							}
							else
							{
								charCode = characterKey;
								if (charCode > 65535)
								{
									charCode = (int)Math.Round((double)charCode / 65536.0);
								}
								try
								{
									char c = Convert.ToChar(charCode);
									// Here the renderable test comes before the space test, the
									// reverse of the confusion grid's order. Any conversion error
									// falls back to the raw key, such as <70>.
									if (IsRenderableUnicode(c))
									{
										rowValues[0] = c.ToString();
									}
									else if (Operators.CompareString(Conversions.ToString(c), " ", false) == 0)
									{
										rowValues[0] = "<SP>";
									}
									else
									{
										rowValues[0] = "<" + characterKey.ToString() + ">";
									}
								}
								catch (Exception ex)
								{
									ProjectData.SetProjectError(ex);
									rowValues[0] = "<" + characterKey.ToString() + ">";
									ProjectData.ClearProjectError();
								}
							}
							rowValues[1] = cogOCVMaxCharacterResult.VerificationStatus.ToString();
							rowValues[2] = cogOCVMaxCharacterResult.VerificationScore.ToString("0.00");
							int[] confusionKeys = cogOCVMaxCharacterResult.ConfusionKeys;
							// Only the first confusion candidate is shown. With no candidate the
							// cell reads the localized "RkNone", and with no score it reads "0.0".
							if (confusionKeys.Length > 0)
							{
								int confusionKey = confusionKeys[0];
								charCode = confusionKey;
								if (charCode > 65535)
								{
									charCode = (int)Math.Round((double)charCode / 65536.0);
								}
								char confusionChar = Convert.ToChar(charCode);
								if (IsRenderableUnicode(confusionChar))
								{
									rowValues[3] = confusionChar.ToString();
								}
								else if (Operators.CompareString(Conversions.ToString(confusionChar), " ", false) == 0)
								{
									rowValues[3] = "<SP>";
								}
								else
								{
									rowValues[3] = "<" + confusionKey.ToString() + ">";
								}
							}
							else
							{
								rowValues[3] = GetLocalText("RkNone");
							}
							double[] confusionScores = cogOCVMaxCharacterResult.ConfusionScores;
							rowValues[4] = ((confusionScores.Length > 0) ? confusionScores[0].ToString("0.00") : "0.0");
							rowValues[5] = DiagStringFromViolations(cogOCVMaxCharacterResult.VerificationKeyViolations);
							dataTable.Rows.Add(rowValues);
						}
					}
				}
			}
			// Column styles map by the localized column names, so headers and mappings always
			// agree with the table.
			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle
			{
				MappingName = dataTable.TableName
			};
			DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[0].ColumnName,
				MappingName = dataTable.Columns[0].ColumnName,
				ReadOnly = true,
				Width = 40
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
			DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[1].ColumnName,
				MappingName = dataTable.Columns[1].ColumnName,
				ReadOnly = true,
				Width = 60
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn2);
			DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[2].ColumnName,
				MappingName = dataTable.Columns[2].ColumnName,
				ReadOnly = true,
				Width = 40
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn3);
			DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[3].ColumnName,
				MappingName = dataTable.Columns[3].ColumnName,
				ReadOnly = true,
				Width = 85
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn4);
			DataGridTextBoxColumn dataGridTextBoxColumn5 = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[4].ColumnName,
				MappingName = dataTable.Columns[4].ColumnName,
				ReadOnly = true,
				Width = 90
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn5);
			DataGridTextBoxColumn dataGridTextBoxColumn6 = new DataGridTextBoxColumn
			{
				HeaderText = dataTable.Columns[5].ColumnName,
				MappingName = dataTable.Columns[5].ColumnName,
				ReadOnly = true,
				Width = 150
			};
			dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn6);
			characterResultsDataGrid.TableStyles.Clear();
			characterResultsDataGrid.TableStyles.Add(dataGridTableStyle);
			// The view blocks adding and deleting rows, and each column style is read-only, so the
			// grid only displays results.
			DataView dataView = new DataView(dataTable)
			{
				AllowNew = false,
				AllowDelete = false
			};
			characterResultsDataGrid.DataSource = dataView;
			disposable.Dispose();
		}

		/// <summary>
		/// Imports a font into TheFont and swallows any exception, so callers must check
		/// TheFont.Imported afterwards. An empty FontName picks the one-argument Import for
		/// single-font files.
		/// </summary>
		private void SafelyImportFont(ref CogOCVMaxFont TheFont, string FileName, string FontName)
		{
			try
			{
				if (Operators.CompareString(FontName, "", false) == 0)
				{
					TheFont.Import(FileName);
				}
				else
				{
					TheFont.Import(FileName, FontName);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Lets the user pick a font file, imports its first font name and, on success, rebuilds
		/// the pattern around that font with ValidCharacters as the alphabet.
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			if (Subject is null)
			{
				return;
			}
			if (base.UpdatingControl)
			{
				return;
			}
			using OpenFileDialog openFileDialog = new OpenFileDialog();
			string currentFile = selectedFontFileTextBox.Text;
			// The dialog opens in the folder of the file already chosen, but only when that folder
			// is non-empty and still exists.
			if (Operators.CompareString(currentFile, "", false) != 0)
			{
				string directoryName = Path.GetDirectoryName(currentFile);
				if (Operators.CompareString(directoryName, "", false) != 0 && Directory.Exists(directoryName))
				{
					openFileDialog.InitialDirectory = directoryName;
				}
			}
			openFileDialog.Filter = string.Concat(GetLocalText("RkFontFiles"), " (.fnt;.ttf;.ttc;.ffn;.cst;.vf;.pfb;.xcl;.ocf;.ocm)|*.fnt;*.ttf;*.ttc;*.ffn;*.cst;*.vf;*.pfb;*.xcl;*.ocf;*.ocm|", GetLocalText("RkAllFiles"), " (*.*)|*.*");
			openFileDialog.Title = GetLocalText("RkSelectFontFile");
			if (openFileDialog.ShowDialog() != DialogResult.OK || Operators.CompareString(openFileDialog.FileName, "", false) == 0)
			{
				return;
			}
			string fileName = openFileDialog.FileName;
			string[] fontNames;
			try
			{
				// A file whose font names can't be read shows an error box and leaves the tool
				// unchanged.
				fontNames = CogOCVMaxFont.GetAvailableFontNames(fileName);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				MessageBox.Show(string.Format(GetLocalText("RkCouldNotFetchFont"), fileName), GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ProjectData.ClearProjectError();
				return;
			}
			if (fontNames.Length < 1)
			{
				return;
			}
			CogOCVMaxFont cogOCVMaxFont = new CogOCVMaxFont();
			SafelyImportFont(ref cogOCVMaxFont, fileName, fontNames[0]);
			// The display label replaces the empty name only after the import, so Import still
			// receives the empty string and takes its single-file form.
			if (Operators.CompareString(fontNames[0], "", false) == 0)
			{
				fontNames[0] = GetLocalText("RkSingleFontFile");
			}
			// Nothing changes unless the import succeeded and the current pattern yields a
			// paragraph 0 iterator.
			if (!(cogOCVMaxFont.Imported && Subject.Pattern.CreateParagraphIterator(0) is not null))
			{
				return;
			}
			// The file box and font combo are set inside a ControlUpdate scope, before the pattern
			// is rebuilt.
			IDisposable disposable = base.ControlUpdate();
			selectedFontFileTextBox.Text = fileName;
			selectedFontComboBox.Items.Clear();
			selectedFontComboBox.Items.AddRange(fontNames);
			selectedFontComboBox.SelectedIndex = 0;
			selectedFontComboBox.SelectedItem = fontNames[0];
			disposable.Dispose();
			((CogSerializableChangedEventComponentBase)Subject).SuspendChangedEvent();
			Subject.Pattern = new CogOCVMaxPattern();
			Subject.RunParams = new CogOCVMaxRunParams();
			CogOCVMaxTool cogOCVMaxTool = Subject;
			PrepareToolStructure(ref cogOCVMaxTool);
			// PrepareToolStructure takes the tool by ref, so Subject is reassigned from the
			// variable in case it was replaced.
			Subject = cogOCVMaxTool;
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
			cogOCVMaxParagraphIterator.Font = cogOCVMaxFont;
			cogOCVMaxParagraphIterator.SetAlphabet(CogOCVMaxCharacterTypeConstants.ValidCharacters);
			((CogSerializableChangedEventComponentBase)Subject).ResumeAndRaiseChangedEvent();
		}

		/// <summary>
		/// Imports the chosen font from the file in the file box and, on success, rebuilds the
		/// pattern the same way browseButton_Click does. A failed import leaves the tool as it was.
		/// </summary>
		private void selectedFontComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!(Subject is null) && !base.UpdatingControl)
			{
				string filename = selectedFontFileTextBox.Text;
				string fontname = Conversions.ToString(selectedFontComboBox.SelectedItem);
				CogOCVMaxFont cogOCVMaxFont = new CogOCVMaxFont();
				SafelyImportFont(ref cogOCVMaxFont, filename, fontname);
				if (cogOCVMaxFont.Imported && Subject.Pattern.CreateParagraphIterator(0) is not null)
				{
					((CogSerializableChangedEventComponentBase)Subject).SuspendChangedEvent();
					Subject.Pattern = new CogOCVMaxPattern();
					Subject.RunParams = new CogOCVMaxRunParams();
					CogOCVMaxTool cogOCVMaxTool = Subject;
					PrepareToolStructure(ref cogOCVMaxTool);
					Subject = cogOCVMaxTool;
					CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
					cogOCVMaxParagraphIterator.Font = cogOCVMaxFont;
					cogOCVMaxParagraphIterator.SetAlphabet(CogOCVMaxCharacterTypeConstants.ValidCharacters);
					((CogSerializableChangedEventComponentBase)Subject).ResumeAndRaiseChangedEvent();
				}
			}
		}

		/// <summary>
		/// Draws the selected character of the list into characterDisplay, or the font's default
		/// blank character when nothing is selected. The display uses the font render settings of
		/// paragraph 0.
		/// </summary>
		private void characterCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Subject is null)
			{
				return;
			}
			if (base.UpdatingControl)
			{
				return;
			}
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
			if (cogOCVMaxParagraphIterator is null)
			{
				return;
			}
			CogOCVMaxFont font = cogOCVMaxParagraphIterator.Font;
			if (font is null)
			{
				return;
			}
			int[] availableCharacterKeys = font.GetAvailableCharacterKeys();
			int selectedIndex = characterCheckedListBox.SelectedIndex;
			// The render parameters are copied, so the grey swap below changes only this preview.
			// For example, with foreground 200 and background 50, Normal polarity renders
			// foreground 50 on background 200, and any other polarity renders 200 on 50.
			CogOCVMaxFontRenderParams cogOCVMaxFontRenderParams = new CogOCVMaxFontRenderParams(cogOCVMaxParagraphIterator.FontRenderParams);
			int minGrey = Math.Min(cogOCVMaxFontRenderParams.ForegroundGrey, cogOCVMaxFontRenderParams.BackgroundGrey);
			int maxGrey = Math.Max(cogOCVMaxFontRenderParams.ForegroundGrey, cogOCVMaxFontRenderParams.BackgroundGrey);
			cogOCVMaxFontRenderParams.ForegroundGrey = Conversions.ToByte(Interaction.IIf(cogOCVMaxParagraphIterator.Polarity == CogOCVMaxPolarityConstants.Normal, minGrey, maxGrey));
			cogOCVMaxFontRenderParams.BackgroundGrey = Conversions.ToByte(Interaction.IIf(cogOCVMaxParagraphIterator.Polarity == CogOCVMaxPolarityConstants.Normal, maxGrey, minGrey));
			IDisposable disposable = base.ControlUpdate();
			if (selectedIndex == -1)
			{
				if (font.HasBlank)
				{
					object defaultBlankCharacter = font.GetDefaultBlankCharacter();
					characterDisplay.Image = font.RenderImage(Conversions.ToString(defaultBlankCharacter), new CogTransform2DLinear(), cogOCVMaxFontRenderParams);
					characterDisplay.Fit(tightly: false);
				}
			}
			else
			{
				// The list index is used directly as an index into the font's available keys, so
				// the list must keep the same order as GetAvailableCharacterKeys.
				int charCode = availableCharacterKeys[selectedIndex];
				if (charCode > 65535)
				{
					charCode = (int)Math.Round((double)charCode / 65536.0);
				}
				string text = Conversions.ToString(Convert.ToChar(charCode));
				CogOCVMaxPoseHelper cogOCVMaxPoseHelper = new CogOCVMaxPoseHelper
				{
					Font = font,
					FontRenderParams = cogOCVMaxFontRenderParams
				};
				cogOCVMaxPoseHelper.SetText(text);
				CogImage8Grey cogImage8Grey = new CogImage8Grey();
				// A scratch image of 320 by 480 is allocated only so InitialPoseEstimate has an
				// image to size the pose against; it is dropped after rendering.
				cogImage8Grey.Allocate(320, 480);
				CogTransform2DLinear pose = cogOCVMaxPoseHelper.InitialPoseEstimate(cogImage8Grey);
				characterDisplay.Image = font.RenderImage(text, pose, cogOCVMaxFontRenderParams);
				characterDisplay.Fit(tightly: false);
				cogImage8Grey = null;
			}
			disposable.Dispose();
		}

		/// <summary>
		/// Adds the toggled character's key to the paragraph 0 alphabet or removes it. e.NewValue
		/// is the state the item is about to take.
		/// </summary>
		private void characterCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (Subject is null)
			{
				return;
			}
			if (base.UpdatingControl)
			{
				return;
			}
			int index = e.Index;
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
			if (cogOCVMaxParagraphIterator is null)
			{
				return;
			}
			CogOCVMaxFont font = cogOCVMaxParagraphIterator.Font;
			if (font is null)
			{
				return;
			}
			int key = font.GetAvailableCharacterKeys()[index];
			int charCode = key;
			if (charCode > 65535)
			{
				charCode = (int)Math.Round((double)charCode / 65536.0);
			}
			char character = Convert.ToChar(charCode);
			bool isChecked = e.NewValue == CheckState.Checked;
			int[] alphabetCharacterKeys = cogOCVMaxParagraphIterator.GetAlphabetCharacterKeys();
			// After sorting, a newly added key is appended at the end, so the new alphabet is
			// sorted except possibly its last entry.
			Array.Sort(alphabetCharacterKeys);
			ArrayList arrayList = new ArrayList();
			arrayList.AddRange(alphabetCharacterKeys);
			if (isChecked)
			{
				// Keys are added only if absent and removed only if present, so repeated checks
				// never duplicate or fail.
				if (!arrayList.Contains(key))
				{
					arrayList.Add(key);
					// The array length works out to arrayList.Count.
					int[] alphabet = new int[arrayList.Count - 1 + 1];
					arrayList.CopyTo(alphabet);
					cogOCVMaxParagraphIterator.SetAlphabet(alphabet);
				}
			}
			else if (arrayList.Contains(key))
			{
				arrayList.Remove(key);
				int[] alphabet2 = new int[arrayList.Count - 1 + 1];
				arrayList.CopyTo(alphabet2);
				cogOCVMaxParagraphIterator.SetAlphabet(alphabet2);
			}
			// SelectedIndex is set last, so the index decides the selection and the preview
			// follows the toggled item.
			characterCheckedListBox.SelectedItem = character;
			characterCheckedListBox.SelectedIndex = index;
		}

		/// <summary>
		/// Resets the paragraph 0 alphabet to ValidCharacters when an iterator and font exist; it
		/// does not empty the alphabet.
		/// </summary>
		private void clearButton_Click(object sender, EventArgs e)
		{
			if (Subject is null)
			{
				return;
			}
			if (base.UpdatingControl)
			{
				return;
			}
			CogOCVMaxParagraphIterator cogOCVMaxParagraphIterator = Subject.Pattern.CreateParagraphIterator(0);
			if (!(cogOCVMaxParagraphIterator is null) && cogOCVMaxParagraphIterator.Font is not null)
			{
				cogOCVMaxParagraphIterator.SetAlphabet(CogOCVMaxCharacterTypeConstants.ValidCharacters);
			}
		}
	}
}
