/*
 * Event handlers of an OCVMax tool edit control that edit paragraph 0 of the tool's pattern and
 * its run params. The handlers cover the character alphabet, polarity, the text and its on-screen
 * position, the noise level, correlation registration, the font render params, training and
 * tuning. Each handler first checks that Subject exists and that UpdatingControl is false, so
 * events raised while the control refreshes itself are ignored. Programmatic changes to the
 * controls are made inside a ControlUpdate scope that is disposed afterwards. Both train buttons
 * share one toggle: an untrained pattern is trained, and optionally tuned, and a trained pattern
 * is untrained.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Display.Controls;
using Microsoft.VisualBasic;
using Cognex.VisionPro;
using Cognex.VisionPro.OCVMax;


namespace Cognex.VisionPro.OCVMax
{
	[System.ComponentModel.DesignTimeVisible(true),
	System.ComponentModel.ToolboxItem(true),
	System.Drawing.ToolboxBitmap(typeof(Cognex.VisionPro.OCVMax.CogOCVMaxEdit),
	"CogOCVMaxEdit.bmp")]
	public partial class CogOCVMaxEdit : Cognex.VisionPro.CogToolEditControlBase
	{
		#region Alphabet buttons

		/// <summary>
		/// Merges into the current alphabet every font key whose character is upper case, keeping
		/// the alphabet's existing keys. The result is the existing keys in sorted order, followed
		/// by the newly matched keys in the font's order. A key already in the alphabet is never
		/// added twice, so pressing the button again changes nothing.
		/// </summary>
		private void upperButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
				if (Iter != null)
				{
					CogOCVMaxFont Font = Iter.Font;
					if (Font != null)
					{
						int[] keys = Font.GetAvailableCharacterKeys();

						int[] existingKeys = Iter.GetAlphabetCharacterKeys();
						Array.Sort(existingKeys);
						ArrayList toAdd = new ArrayList(existingKeys);

                        for (int i = 0; i <= keys.Length - 1; i++)
						{
						    int key = keys[i];
						    int key1 = key;
						    // Keys above 65535 do not fit a char, so they are divided by 65536 and
						    // rounded before they are classified; for example 4259840 / 65536 =
						    // 65, which is tested as 'A'. The original key, not the reduced one,
						    // is what gets added.
						    if (key1 > 65535) key1 = (int) Math.Round(key1 / 65536D);
						    if (Char.IsUpper(Convert.ToChar(key1)))
							{
								if (!toAdd.Contains(key))
								{
									toAdd.Add(key);
								}
							}
						}
						// The array is sized to toAdd.Count, so CopyTo fills it completely with
						// the merged keys.
						int[] keysToAdd = new int[toAdd.Count - 1 + 1];
						toAdd.CopyTo(keysToAdd);
						Iter.SetAlphabet(keysToAdd);
					}
				}
			}
		}

		/// <summary>
		/// Same merge as the upper-case button, but it selects keys whose character is lower case.
		/// </summary>
		private void lowerButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
				if (Iter != null)
				{
					CogOCVMaxFont Font = Iter.Font;
					if (Font != null)
					{
						int[] keys = Font.GetAvailableCharacterKeys();

						int[] existingKeys = Iter.GetAlphabetCharacterKeys();
						Array.Sort(existingKeys);
						ArrayList toAdd = new ArrayList(existingKeys);
                        for (int i = 0; i <= keys.Length - 1; i++)
						{
						    int key = keys[i];
						    int key1 = key;
						    // Same reduction of keys above 65535 as in the upper-case handler, so
						    // both buttons classify a given key the same way.
						    if (key1 > 65535) key1 = (int) Math.Round(key1 / (double) 65536M);
                            if (Char.IsLower(Convert.ToChar(key1)))
							{
								if (!toAdd.Contains(key))
								{
									toAdd.Add(key);
								}
							}
						}
						int[] keysToAdd = new int[toAdd.Count - 1 + 1];
						toAdd.CopyTo(keysToAdd);
						Iter.SetAlphabet(keysToAdd);
					}
				}
			}
		}

		/// <summary>
		/// Same merge again, selecting keys whose character is a decimal digit.
		/// </summary>
		private void numbersButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
				if (Iter != null)
				{
					CogOCVMaxFont Font = Iter.Font;
					if (Font != null)
					{
						int[] keys = Font.GetAvailableCharacterKeys();

						int[] existingKeys = Iter.GetAlphabetCharacterKeys();
						Array.Sort(existingKeys);
						ArrayList toAdd = new ArrayList(existingKeys);

                        for (int i = 0; i <= keys.Length - 1; i++)
						{
						    int key = keys[i];
						    int key1 = key;
						    if (key1 > 65535)  key1 = (int) Math.Round(key1 / (double) 65536M);
						    if (Char.IsDigit(Convert.ToChar(key1))) 						    {
								if (!toAdd.Contains(key))
								{
									toAdd.Add(key);
								}
							}
						}
						int[] keysToAdd = new int[toAdd.Count - 1 + 1];
						toAdd.CopyTo(keysToAdd);
						Iter.SetAlphabet(keysToAdd);
					}
				}
			}
		}

		#endregion

		#region Wildcards

		/// <summary>
		/// Unlike the three alphabet buttons, this replaces the alphabet with the AllUnicode
		/// constant instead of merging into it. It does nothing until a font is loaded.
		/// </summary>
		private void allButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
				if (Iter != null && Iter.Font != null)
				{
					Iter.SetAlphabet(CogOCVMaxCharacterTypeConstants.AllUnicode);
				}
			}
		}

		#endregion

		#region Polarity & Train

		private void darkOnLightRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
				if (Iter != null)
				{
					// Interaction.IIf evaluates both arguments and returns object, hence the cast
					// back to the polarity enum; an unchecked button gives LightOnDark.
					Iter.Polarity = (CogOCVMaxPolarityConstants)(Interaction.IIf(darkOnLightRadioButton.Checked, CogOCVMaxPolarityConstants.DarkOnLight, CogOCVMaxPolarityConstants.LightOnDark));
				}
			}
		}

		private void performTraining()
		{
			if (Subject != null && Subject.Pattern != null && !Subject.Pattern.Trained)
			{
				if ((Subject.InputImage == null))
				{
					System.Windows.Forms.MessageBox.Show(GetLocalText("RkCannotTrainInputImageIsNull"), GetLocalText("RkTrainingFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else if ((Subject.Pattern.GetCharacterCount(0, 0) < 1))
				{
					System.Windows.Forms.MessageBox.Show(GetLocalText("RkCannotTrainNoTextPatternIsDefined"), GetLocalText("RkTrainingFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
					if (Iter != null)
					{
						if (Iter.GetAlphabetCharacterKeys().Length < 1)
						{
							System.Windows.Forms.MessageBox.Show(GetLocalText("RkCannotTrainAlphabetListIsEmpty"), GetLocalText("RkTrainingFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							// The checkbox is read once so that the cleanup after the try block
							// uses the same decision as the tuning step, even if an exception is
							// thrown in between.
							bool ImageTune = textTuneAfterTrainCheckbox.Checked;

							try
							{
								// A pose still at identity is replaced by an initial estimate from
								// the input image before training, so training does not run with
								// an unplaced pose.
								if (Iter.Pose.Identity(0))
								{
									Iter.Pose = this.mPoseHelper.InitialPoseEstimate(Subject.InputImage);
								}
								// The transform from the image's "." space to "#" is cast to a
								// linear transform; if it is not one, the cast throws and the
								// catch below reports it as a training failure.
								Subject.Pattern.TrainTransform = (CogTransform2DLinear)Subject.InputImage.GetTransform(".", "#");
								Subject.Pattern.Train();
								// Tuning runs only when training succeeded and the checkbox was
								// set. The flag set always holds the five paraffin flags; spot
								// size, spot spacing and center positions are added only when the
								// font uses them or is a highway font.
								if (Subject.Pattern.Trained & ImageTune)
								{
									Iter.TuneParams.Flags = CogOCVMaxTuneConstants.ParaffinSpotCount | CogOCVMaxTuneConstants.ParaffinWidth | CogOCVMaxTuneConstants.ParaffinHeight | CogOCVMaxTuneConstants.ParaffinBlobs | CogOCVMaxTuneConstants.ParaffinBlobVariance; // always tune these params since easy and often useful
									if ((Iter.Font.SpotSizeUsed))
									{ // if the font has used spot size, also tune the font's spot size
										Iter.TuneParams.Flags |= CogOCVMaxTuneConstants.SpotSize; 
									}
									if ((Iter.Font.SpotSpacingUsed))
									{ // if the font has used spot spacing, also tune the font's spot spacing
										Iter.TuneParams.Flags |= CogOCVMaxTuneConstants.SpotSpacingX | CogOCVMaxTuneConstants.SpotSpacingY; 
									}
									if ((Iter.Font.FontType == CogOCVMaxFontTypeConstants.Highway))
									{ // if the font is a highway font, also tune the font's center positions
										Iter.TuneParams.Flags |= CogOCVMaxTuneConstants.CenterPositions;
									}
									Subject.Pattern.TuneImage = Subject.InputImage;
									Subject.Pattern.TuneRegion = Subject.Region;
									// Tuning gets a copy of the tool's run params, so turning off
									// the timeout here leaves the tool's own timeout setting
									// unchanged.
									CogOCVMaxRunParams runParams = new CogOCVMaxRunParams(Subject.RunParams);
									runParams.TimeoutEnabled = false; // disable the timeout since this is a dynamic programming search, which will likely not succeed before the timeout
									Subject.Pattern.TuneRunParams = runParams;
									Subject.Pattern.Tune(0);
									if (Subject.Pattern.Tuned)
									{
										// the OCVMax tool takes this opportunity to copy the pattern's tuned run params back to the tool's run params - results in a very intuitive user interface model!
										bool TimeoutEnabled = Subject.RunParams.TimeoutEnabled;
										// The whole RunParams object is replaced by the tuned one,
										// so the timeout-enabled flag saved just before is written
										// back afterwards and only the timeout value comes from
										// tuning.
										Subject.RunParams = Subject.Pattern.GetTunedRunParams();
										Subject.RunParams.Timeout = Subject.Pattern.TunedRunTimeout;
										Subject.RunParams.TimeoutEnabled = TimeoutEnabled; // make sure to keep the timeout-enabled setting
									}
								}
							}
							catch (Exception exc)
							{
								// Any exception from pose estimation, the cast, training or tuning
								// ends the attempt here and is shown to the user; the pattern
								// keeps whatever state the failing call left it in.
								System.Windows.Forms.MessageBox.Show(exc.Message, GetLocalText("RkTrainingFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}

							// Clears the tune image and region whenever tuning was requested,
							// whether training succeeded, failed or threw, so the pattern does not
							// keep these references after the attempt.
							if (ImageTune)
							{
								Subject.Pattern.TuneImage = null;
								Subject.Pattern.TuneRegion = null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Untrains only a trained pattern and reports any exception from Untrain in a message box
		/// instead of letting it propagate.
		/// </summary>
		private void performUntraining()
		{
			if (Subject != null && Subject.Pattern.Trained)
			{
				try
				{
					Subject.Pattern.Untrain();
				}
				catch (Exception exc)
				{
					System.Windows.Forms.MessageBox.Show(exc.Message, GetLocalText("RkUntrainingFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Toggles training: a trained pattern is untrained, anything else goes through
		/// performTraining with its checks. The tab control is disabled and a wait cursor is shown
		/// while the work runs.
		/// </summary>
		private void fontTrainButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				// The ControlUpdate scope stays open for the whole train or untrain call and is
				// disposed only after the tab control and cursor are restored.
				IDisposable disposable = ControlUpdate();
				Cursor = Cursors.WaitCursor;
				this.tabControl1.Enabled = false;
				if (Subject.Pattern.Trained)
				{
					performUntraining();
				}
				else
				{
					performTraining();
				}
				this.tabControl1.Enabled = true;
				Cursor = Cursors.Default;
				disposable.Dispose();
			}
		}
		#endregion

		#region Settings

		/// <summary>
		/// Returns true only when every character of sText is among the font's available keys; an
		/// empty string is valid and a null font is not. The loop stops at the first character that
		/// is missing.
		/// </summary>
		private bool TextIsValid(string sText, CogOCVMaxFont aFont)
		{
			if (aFont == null)
			{
				return false;
			}
			bool legal = true; // until proven otherwise
			int[] keys = aFont.GetAvailableCharacterKeys();
			// Array.IndexOf returns one less than the lower bound when a key is absent, so
			// comparing against keyBase detects a missing character.
			int keyBase = keys.GetLowerBound(0);
			for (int i = 0; i <= sText.Length - 1; i++)
			{
				// Each character is compared by its UTF-16 code, so only characters up to 65535
				// can match, unlike the alphabet buttons, which also reduce larger keys.
				int key = Convert.ToInt32(sText[i]);
				if (Array.IndexOf(keys, key) < keyBase)
				{
					legal = false; // e.g., not in the font list
					break; // out of for loop
				}
			}
			return legal;
		}

		private void stringTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if (!UpdatingControl && Subject != null && Subject.Pattern != null)
			{
				string sNew = stringTextBox.Text;
				CogOCVMaxCharacterIterator CharIter = Subject.Pattern.CreateCharacterIterator(0, 0, 0);
				if (CharIter != null)
				{
					int count = Subject.Pattern.GetCharacterCount(0, 0);
					// The array holds exactly the current characters, so sOld equals the box text
					// when nothing was edited and the text is then left alone.
					char[] charsOld = new char[count];
					for (int i = 0; i <= count - 1; i++)
					{
						charsOld[i] = CharIter.GetDisplayCharacter();
						CharIter.MoveToNext();
					}
					string sOld = new string(charsOld);
					// string.Compare here is culture-sensitive and only its zero or non-zero
					// result is used to decide whether the text changed.
					if (string.Compare(sNew, sOld) != 0)
					{
					    CogOCVMaxParagraphIterator IterA = Subject.Pattern.CreateParagraphIterator(0);
					    if (IterA != null && IterA.Font != null)
						{	
							// The old text is put back inside a ControlUpdate scope, the same way
							// as other programmatic control changes in this file, before the
							// failure message quotes the rejected text.
							if (!TextIsValid(sNew, IterA.Font))
							{
								IDisposable disposable = ControlUpdate();
								stringTextBox.Text = sOld;
								disposable.Dispose();
								string Quote = (Strings.ChrW(34)).ToString(); // "
								System.Windows.Forms.MessageBox.Show(GetLocalText("RkErrorSettingPatternText") + Environment.NewLine + Quote + sNew + Quote, GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else
							{
								// The new text is added first and the line at index 0 is removed
								// afterwards, and the run params' arrangement is then taken from
								// the changed pattern.
								Subject.Pattern.AddText(sNew, Subject.Pattern.CreateLineIterator(0, -1)); // note that this sets the pattern to its default arrangement
								Subject.Pattern.RemoveLine(Subject.Pattern.CreateLineIterator(0, 0));
								Subject.RunParams.SetArrangementFromPattern(Subject.Pattern); // make sure to update the run params' arrangement
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same logic as the lost-focus handler, run when the key pressed counts as a newline, so
		/// pressing Enter commits the text without leaving the box; the two copies must be changed
		/// together.
		/// </summary>
		private void stringTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!UpdatingControl && Subject != null && Subject.Pattern != null && KeyPressIsNewline(e))
			{
				string sNew = stringTextBox.Text;
				CogOCVMaxCharacterIterator CharIter = Subject.Pattern.CreateCharacterIterator(0, 0, 0);
				if (CharIter != null)
				{
					int count = Subject.Pattern.GetCharacterCount(0, 0);
					char[] charsOld = new char[count];
					for (int i = 0; i <= count - 1; i++)
					{
						charsOld[i] = CharIter.GetDisplayCharacter();
						CharIter.MoveToNext();
					}
					string sOld = new string(charsOld);
					if (string.Compare(sNew, sOld) != 0)
					{
						CogOCVMaxParagraphIterator IterA = Subject.Pattern.CreateParagraphIterator(0);
                        if (IterA != null && IterA.Font != null)
						{	
							if (!TextIsValid(sNew, IterA.Font))
							{
								IDisposable disposable = ControlUpdate();
								stringTextBox.Text = sOld;
								disposable.Dispose();
								string Quote = (Strings.ChrW(34)).ToString(); // "
								System.Windows.Forms.MessageBox.Show(GetLocalText("RkErrorSettingPatternText") + Environment.NewLine + Quote + sNew + Quote, GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else
							{
								Subject.Pattern.AddText(sNew, Subject.Pattern.CreateLineIterator(0, -1)); // note that this sets the pattern to its default arrangement
								Subject.Pattern.RemoveLine(Subject.Pattern.CreateLineIterator(0, 0));
								Subject.RunParams.SetArrangementFromPattern(Subject.Pattern); // make sure to update the run params' arrangement
							}
						}
					}
				}
			}
		}

		private void adjustPositionButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && Subject.InputImage != null && Subject.Pattern != null && Subject.Pattern.GetCharacterCount(0, 0) > 0 && !UpdatingControl)
			{ // must have an InputImage to base the adjust position image upon
			    CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
                if (Iter != null)
				{
					if (Iter.Font == null)
					{
						System.Windows.Forms.MessageBox.Show(GetLocalText("RkCannotAdjustPositionMustLoadFontFirst"), GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						IDisposable disposable = ControlUpdate();

						// An ordinal match with the localized "adjust" caption selects the first
						// state; the caption is then switched to the "lock" text, which selects
						// the second state on the next click.
						if (string.CompareOrdinal(adjustPositionButton.Text, GetLocalText("RkAdjustPosition")) == 0)
						{
							Cursor = Cursors.WaitCursor;

							stringTextBox.Enabled = false;
							addedCharacterSpacingXLabel.Enabled = false;
							addedCharacterSpacingXNumericUpDown.Enabled = false;
							addedCharacterSpacingYLabel.Enabled = false;
							addedCharacterSpacingYNumericUpDown.Enabled = false;
							spotSizeScaleLabel.Enabled = false;
							spotSizeScaleNumericUpDown.Enabled = false;
							addedStrokeWidthLabel.Enabled = false;
							addedStrokeWidthNumericUpDown.Enabled = false;
							spotSpacingScaleXLabel.Enabled = false;
							spotSpacingScaleXNumericUpDown.Enabled = false;
							spotSpacingScaleYLabel.Enabled = false;
							spotSpacingScaleYNumericUpDown.Enabled = false;
							noiseLevelComboBox.Enabled = false;
							registrationModeCheckBox.Enabled = false;
							textTuneAfterTrainCheckbox.Enabled = false;
							textTrainButton.Enabled = false;
							tabPageSettings.Enabled = false;
							wildcardsTabPage.Enabled = false;
							imageParamsTabPage.Enabled = false;
							characterParamsTabPage.Enabled = false;
							advancedParamsTabPage.Enabled = false;
							resultsTabPage.Enabled = false;

							// TextGraphicsFill runs before the interactive flag is set, and the
							// flag is set only when it leaves a text graphic in mTextGraphic.
							this.TextGraphicsFill();
							if (mTextGraphic != null)
							{
								mTextGraphic.Interactive = true;
							}
							
							adjustPositionButton.Text = GetLocalText("RkLockPosition");
							Cursor = Cursors.Default;
						}
						else
						{
							// The spot size and spot spacing controls are re-enabled only when the
							// font uses spot size or spot spacing, so those settings stay
							// unavailable for fonts that ignore them.
							bool UsingThresholdOverride = Iter.Font.SpotSizeUsed;
							bool UsingSpotSpacingScale = Iter.Font.SpotSpacingUsed;
							// The final pose is computed from the graphic the user moved, before
							// the graphic is made non-interactive again.
							Iter.Pose = mPoseHelper.FinalPoseComplete(mTextGraphic);
							mTextGraphic.Interactive = false;
							addedCharacterSpacingXLabel.Enabled = true;
							addedCharacterSpacingXNumericUpDown.Enabled = true;
							addedCharacterSpacingYLabel.Enabled = true;
							addedCharacterSpacingYNumericUpDown.Enabled = true;
							spotSizeScaleLabel.Enabled = UsingThresholdOverride;
							spotSizeScaleNumericUpDown.Enabled = UsingThresholdOverride;
							addedStrokeWidthLabel.Enabled = true;
							addedStrokeWidthNumericUpDown.Enabled = true;
							spotSpacingScaleXLabel.Enabled = UsingSpotSpacingScale;
							spotSpacingScaleXNumericUpDown.Enabled = UsingSpotSpacingScale;
							spotSpacingScaleYLabel.Enabled = UsingSpotSpacingScale;
							spotSpacingScaleYNumericUpDown.Enabled = UsingSpotSpacingScale;
							// The noise level combo is re-enabled only while registration mode is
							// off.
							noiseLevelComboBox.Enabled = !registrationModeCheckBox.Checked;
							registrationModeCheckBox.Enabled = true;
							textTuneAfterTrainCheckbox.Enabled = true;
							textTrainButton.Enabled = true;
							tabPageSettings.Enabled = true;
							wildcardsTabPage.Enabled = true;
							imageParamsTabPage.Enabled = true;
							characterParamsTabPage.Enabled = true;
							advancedParamsTabPage.Enabled = true;
							resultsTabPage.Enabled = true;
							stringTextBox.Enabled = true;

							adjustPositionButton.Text = GetLocalText("RkAdjustPosition");
						}
						disposable.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Maps the selected noise level to a score mode: index 0 gives IgnoreThreshold, index 1
		/// gives Subset, and any other index gives Exhaustive.
		/// </summary>
		private void noiseLevelComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				switch (noiseLevelComboBox.SelectedIndex)
				{
					case 0 /* lowest */:
						{
							Subject.Pattern.ScoreMode = CogOCVMaxScoreModeConstants.IgnoreThreshold;
							break;
						}

					case 1 /* average */:
						{
							Subject.Pattern.ScoreMode = CogOCVMaxScoreModeConstants.Subset;
							break;
						}

					// The default branch also covers an index of -1, so an empty selection gives
					// Exhaustive.
					default /* highest */:
						{
							Subject.Pattern.ScoreMode = CogOCVMaxScoreModeConstants.Exhaustive;
							break;
						}
				}
			}
		}
		#endregion

		#region Image Params

		/// <summary>
		/// Clears the Shear, ScaleAniso and RotationAniso bits from the DOF enable mask and leaves
		/// every other bit as it was.
		/// </summary>
		private void CorrelationDOFEnable(CogOCVMaxSearchParams srchParams)
		{
			// zero out un-necessary ops
			srchParams.DOFEnable &= ~CogOCVMaxDOFConstants.Shear;
			srchParams.DOFEnable &= ~CogOCVMaxDOFConstants.ScaleAniso;
			srchParams.DOFEnable &= ~CogOCVMaxDOFConstants.RotationAniso;
		}

		/// <summary>
		/// Pins shear to 0 and both scale axes to 1 in their current, minimum and maximum values,
		/// so each of these ranges collapses to one value.
		/// </summary>
		private void CorrelationUnusedDOFSet(CogOCVMaxSearchParams srchParams)
		{
			// don't waste time with sr dof's not used
			srchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Current, 0);
			srchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Min, 0);
			srchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Max, 0);
			srchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Current, 1);
			srchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Min, 1);
			srchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Max, 1);
			srchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Current, 1);
			srchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Min, 1);
			srchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Max, 1);
		}

		/// <summary>
		/// Copies the pattern's current uniform scale and rotation into the search params, then
		/// clamps the params' min and max into the pattern's range. For example, a pattern scale
		/// range of 0.9 to 1.1 turns a run range of 0.8 to 1.2 into 0.9 to 1.1, while a run range
		/// of 0.95 to 1.05 is left alone.
		/// </summary>
		private void CorrelationUsedDOFSet(CogOCVMaxSearchParams runParams)
		{
			// pattern may have loosened its DOF, so catchup
			runParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Current, Subject.Pattern.GetDOFScale(CogOCVMaxDOFAttributeConstants.Current));
			runParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Current, Subject.Pattern.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Current));
			double PatMinSRScale = Subject.Pattern.GetDOFScale(CogOCVMaxDOFAttributeConstants.Min);
			double PatMaxSRScale = Subject.Pattern.GetDOFScale(CogOCVMaxDOFAttributeConstants.Max);
			double PatMinSRRotation = Subject.Pattern.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Min);
			double PatMaxSRRotation = Subject.Pattern.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Max);
			double minSRScale = runParams.GetDOFScale(CogOCVMaxDOFAttributeConstants.Min);
			double maxSRScale = runParams.GetDOFScale(CogOCVMaxDOFAttributeConstants.Max);
			double minSRRotation = runParams.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Min);
			double maxSRRotation = runParams.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Max);

			// Each bound is only ever narrowed toward the pattern's limit, never widened.
			if (minSRScale < PatMinSRScale)
			{
				runParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Min, PatMinSRScale);
			}
			if (maxSRScale > PatMaxSRScale)
			{
				runParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Max, PatMaxSRScale);
			}
			if (minSRRotation < PatMinSRRotation)
			{
				runParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Min, PatMinSRRotation);
			}
			if (maxSRRotation > PatMaxSRRotation)
			{
				runParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Max, PatMaxSRRotation);
			}
		}

		/// <summary>
		/// Turning registration mode off restores Full character registration. Turning it on
		/// switches to Correlation and adjusts the image, start pose and key search params of the
		/// tool's run params.
		/// </summary>
		private void registrationModeCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				if ((registrationModeCheckBox.Checked == false))
				{
					Subject.Pattern.CharacterRegistration = CogOCVMaxCharacterRegistrationConstants.Full;
				}
				else
				{
					// The search params are adjusted only on an actual switch to Correlation; if
					// the pattern already uses Correlation, the run params are not touched.
					if ((CogOCVMaxCharacterRegistrationConstants.Correlation != Subject.Pattern.CharacterRegistration))
					{
						Subject.Pattern.CharacterRegistration = CogOCVMaxCharacterRegistrationConstants.Correlation;

						// Each of the three search param sets gets the same three steps in the
						// same order: clear the enable bits, pin the unused DOFs, then clamp scale
						// and rotation to the pattern.
						CorrelationDOFEnable(Subject.RunParams.ImageSearchParams);
						CorrelationDOFEnable(Subject.RunParams.StartPoseSearchParams);
						CorrelationDOFEnable(Subject.RunParams.KeySearchParams);

						CorrelationUnusedDOFSet(Subject.RunParams.ImageSearchParams);
						CorrelationUnusedDOFSet(Subject.RunParams.StartPoseSearchParams);
						CorrelationUnusedDOFSet(Subject.RunParams.KeySearchParams);
							
						CorrelationUsedDOFSet(Subject.RunParams.ImageSearchParams);
						CorrelationUsedDOFSet(Subject.RunParams.StartPoseSearchParams);
						CorrelationUsedDOFSet(Subject.RunParams.KeySearchParams);
					}
				}
			}
		}


		/// <summary>
		/// Same train or untrain toggle as the font train button, with the same control locking.
		/// </summary>
		private void textTrainButton_Click(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				IDisposable disposable = ControlUpdate();
				Cursor = Cursors.WaitCursor;
				this.tabControl1.Enabled = false;
				if (Subject.Pattern.Trained)
				{
					performUntraining();
				}
				else
				{
					performTraining();
				}
				this.tabControl1.Enabled = true;
				Cursor = Cursors.Default;
				disposable.Dispose();
			}
		}
		#endregion

		#region Character Params
		private void AddedCharacterSpacingXSetFromControl()
		{   // NOTE: assumes Subject != null
			// Convert.ToInt32 rounds the decimal to the nearest integer, with ties going to the
			// even value (2.5 gives 2), before the pixel count is converted using the paragraph's
			// pose. Every caller checks Subject first.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.CharacterSpacingAddedX = CharacterSpacingFromPixels(Convert.ToInt32(addedCharacterSpacingXNumericUpDown.Value), Iter.Pose);
		}

		/// <summary>
		/// The value is applied on value change, on losing focus and on a newline key press, so it
		/// reaches the pattern however the edit ends.
		/// </summary>
		private void addedCharacterSpacingXNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedCharacterSpacingXSetFromControl();
			}
		}

		private void addedCharacterSpacingXNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedCharacterSpacingXSetFromControl();
			}
		}

		private void addedCharacterSpacingXNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				AddedCharacterSpacingXSetFromControl();
			}
		}

		private void AddedCharacterSpacingYSetFromControl()
		{ // NOTE: assumes Subject != null
			// Same rounding and pose-based conversion as the X spacing, applied to the Y spacing.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.CharacterSpacingAddedY = CharacterSpacingFromPixels(Convert.ToInt32(addedCharacterSpacingYNumericUpDown.Value), Iter.Pose);
		}

		private void addedCharacterSpacingYNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedCharacterSpacingYSetFromControl();
			}
		}

		private void addedCharacterSpacingYNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedCharacterSpacingYSetFromControl();
			}
		}

		private void addedCharacterSpacingYNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				AddedCharacterSpacingYSetFromControl();
			}
		}
		#endregion

		#region Advanced Params

		private void SpotSizeScaleSetFromControl()
		{   // NOTE: assumes Subject != null
			// The scale goes straight from decimal to double, with no rounding or pose conversion,
			// unlike the spacing and stroke width values.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.SpotSizeScale = Convert.ToDouble(spotSizeScaleNumericUpDown.Value); 
		}

		private void spotSizeScaleNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSizeScaleSetFromControl();
			}
		}

		private void spotSizeScaleNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSizeScaleSetFromControl();
			}
		}

		private void spotSizesScaleNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				SpotSizeScaleSetFromControl();
			}
		}

		private void AddedStrokeWidthSetFromControl()
		{   // NOTE: assumes Subject != null
			// Rounds the control value to whole pixels and converts it to a stroke width using the
			// paragraph's pose, in the same way as the spacing values.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.StrokeWidthAdded = StrokeWidthFromPixels(Convert.ToInt32(addedStrokeWidthNumericUpDown.Value), Iter.Pose);
		}

		private void addedStrokeWidthNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedStrokeWidthSetFromControl();
			}
		}

		private void addedStrokeWidthNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				AddedStrokeWidthSetFromControl();
			}
		}

		private void addedStrokeWidthNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				AddedStrokeWidthSetFromControl();
			}
		}

		private void SpotSpacingScaleXSetFromControl()
		{ // NOTE: assumes Subject != null
			// Writes the X spot spacing scale directly as a double; like the other setters it
			// relies on its callers having checked Subject.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.SpotSpacingScaleX = Convert.ToDouble(spotSpacingScaleXNumericUpDown.Value);
		}

		private void spotSpacingScaleXNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSpacingScaleXSetFromControl();
			}
		}

		private void spotSpacingScaleXNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSpacingScaleXSetFromControl();
			}
		}

		private void spotSpacingScaleXNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				SpotSpacingScaleXSetFromControl();
			}
		}

		private void SpotSpacingScaleYSetFromControl()
		{ // NOTE: assumes Subject != null
			// Writes the Y spot spacing scale directly as a double, mirroring the X setter.
			CogOCVMaxParagraphIterator Iter = Subject.Pattern.CreateParagraphIterator(0);
			if (Iter != null)
				Iter.FontRenderParams.SpotSpacingScaleY = Convert.ToDouble(spotSpacingScaleYNumericUpDown.Value);
		}

		private void spotSpacingScaleYNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSpacingScaleYSetFromControl();
			}
		}

		private void spotSpacingScaleYNumericUpDown_LostFocus(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl)
			{
				SpotSpacingScaleYSetFromControl();
			}
		}

		private void spotSpacingScaleYNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Subject != null && !UpdatingControl && KeyPressIsNewline(e))
			{
				SpotSpacingScaleYSetFromControl();
			}
		}
		#endregion

		/// <summary>
		/// Acts only when the radio button becomes checked. It resets the run pose to a newly
		/// constructed linear transform and clears the region, so position shifting is not combined
		/// with a run-time pose.
		/// </summary>
		private void positionShiftRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !UpdatingControl && positionShiftRadioButton.Checked)
			{ // do not allow use of both meta-DOF AND runtime pose
				Subject.RunParams.RunPose = new CogTransform2DLinear(); // zero it out since run-time pose is disabled
				Subject.Region = null; // zero region out since run-time pose is disabled
			}
		}
	}
}
