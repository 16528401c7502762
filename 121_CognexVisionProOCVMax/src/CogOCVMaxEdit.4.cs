/*
 * Fills the OCVMax edit control's tabs from the subject tool's pattern and run parameters, and
 * builds the interactive text graphic shown over the input image. The fill methods open a
 * ControlUpdate scope, read paragraph 0 through a paragraph iterator and character iterators, push
 * the values into the tab's controls, and dispose the scope on each normal exit. Character keys
 * above 65535 are divided by 65536 before they become chars. Each key is then listed as the
 * character itself, as <SP> for a blank, or as <number> when it cannot be rendered.
 * ConfusionCellBad compares a confusion grid cell with the paragraph's confusion threshold.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Cognex.VisionPro;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace Cognex.VisionPro.OCVMax
{
    public partial class CogOCVMaxEdit : CogToolEditControlBase
    {
        #region Text Graphic Fill
        /// <summary>
        /// Rebuilds the text graphic only while the display shows the current input image record;
        /// with no subject it just drops the graphic reference. The alphabet of paragraph 0 becomes
        /// the pose helper's text, and TextGraphicsGenerate produces the graphic from the helper's
        /// state.
        /// </summary>
        private void TextGraphicsFill()
        {
            if (Subject == null)
            {
                mTextGraphic = null;
                return;
            }

            // For any other selected record the existing graphic is left as it is.
            if (string.Compare(cogToolDisplay1.SelectedRecordKey, "Current.InputImage") == 0)
            {
                IDisposable disposableObject = ControlUpdate();

                Cursor currentCursor = Cursor;
                Cursor = Cursors.WaitCursor;

                // The old graphic's Interactive flag is saved before removal so that a regenerated
                // graphic keeps the user's choice; with no previous graphic the new one starts
                // non-interactive.
                bool bInteractive = false;
                if (null != mTextGraphic)
                {
                    bInteractive = mTextGraphic.Interactive;
                }
                RemoveDisplayedTextGraphics();

                int iAlphabetCharacterCount = Subject.Pattern.GetCharacterCount(0, 0); // 0, 0 = paragraph, character

                CogOCVMaxParagraphIterator para = Subject.Pattern.CreateParagraphIterator(0);
                CogOCVMaxCharacterIterator charit = Subject.Pattern.CreateCharacterIterator(0, 0, 0); // 0, 0, 0 = paragraph, line, character

                // Any missing piece (no input image, paragraph, font, alphabet or character
                // iterator) leaves mTextGraphic null, so nothing is added to the display.
                if (Subject.InputImage == null)
                    mTextGraphic = null;
                else if (para == null)
                    mTextGraphic = null;
                else if (para.Font == null)
                    mTextGraphic = null;
                else if (iAlphabetCharacterCount < 1)
                    mTextGraphic = null;
                else if (charit == null)
                    mTextGraphic = null;
                else
                {
                    // The pose helper is created once and reused; its font and render params are
                    // refreshed on every call before the text is set.
                    if (mPoseHelper == null)
                        mPoseHelper = new CogOCVMaxPoseHelper();

                    mPoseHelper.Font = para.Font;
                    mPoseHelper.FontRenderParams = para.FontRenderParams;

                    char[] achAlphabet = new char[iAlphabetCharacterCount];
                    // Reads exactly iAlphabetCharacterCount display characters, advancing the
                    // iterator after each one, so the string length equals the counted alphabet
                    // size.
                    for (int i = 0; i < iAlphabetCharacterCount; ++i)
                    {
                        achAlphabet[i] = charit.GetDisplayCharacter();
                        charit.MoveToNext();
                    }

                    string sText = new string(achAlphabet);
                    mPoseHelper.SetText(sText);
                    // An identity pose (checked with zero tolerance) is treated as "no pose set
                    // yet", so one is estimated from the input image; any other pose is used as
                    // the helper's starting pose.
                    if (para.Pose.Identity(0.0))
                        mPoseHelper.InitialPoseEstimate(Subject.InputImage);
                    else
                        mPoseHelper.InitialPose = para.Pose;

                    mTextGraphic = TextGraphicsGenerate();
                    if (mTextGraphic != null)
                    {
                        mTextGraphic.Interactive = bInteractive;
                        // Added under the "TextGraphic" group name so the graphic can be found and
                        // removed again on the next rebuild.
                        cogToolDisplay1.Display.InteractiveGraphics.Add(mTextGraphic, "TextGraphic", true);
                    }
                }

                // The cursor is restored and the update scope closed on both the success and the
                // null-graphic paths.
                Cursor = currentCursor;
                disposableObject.Dispose();
            }
        }
        #endregion

        #region Font Fill

        // helper function to fill Available Font List with a new font filename
        private string[] GetAvailableFontNames(string sFileName)
        {
            // Starts as an empty array so callers get zero names, never null, when reading the
            // file fails.
            string[] asNames = new string[0];
            try
            {
                asNames = CogOCVMaxFont.GetAvailableFontNames(sFileName);
            }
            catch (Exception ex) 
            {
                // Any exception from reading the font file is recorded in and then cleared from
                // the Visual Basic error state, so the failure is swallowed and the empty array is
                // returned.
                ProjectData.SetProjectError((Exception)ex);
                Exception exception = ex;
                ProjectData.ClearProjectError();
            }
            return asNames;
        }  

        /// <summary>
        /// Refreshes the font tab only when the pattern has exactly one paragraph. Each early
        /// return disposes the update scope after the controls have already been cleared.
        /// </summary>
        private void FontTabFill()
        {
            // don't bother if tool's not ready for this...
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.GetParagraphCount() == 1)
            {
                // update the control with the tool's current parameters
                IDisposable disposableObject = ControlUpdate();

                // the "train/untrain" button says the opposite of the tool's training state
                fontTrainButton.Text = Conversions.ToString(Interaction.IIf(Subject.Pattern.Trained, GetLocalText("RkUntrain"), GetLocalText("RkTrain")));

                // clear the control
                characterCheckedListBox.Items.Clear();
                // A blank 320 by 480 grey image serves both as the placeholder for the character
                // display and as the image the pose helper estimates a pose against.
                CogImage8Grey imageGrey = new CogImage8Grey();
                imageGrey.Allocate(320, 480);
                selectedFontFileTextBox.Text = string.Empty;
                selectedFontComboBox.Items.Clear();
                characterDisplay.Image = imageGrey;

                // get the paragraph iterator            
                CogOCVMaxParagraphIterator paragraphIterator = Subject.Pattern.CreateParagraphIterator(0); // paragraph base index is always 0
                if (paragraphIterator == null)
                {
                    disposableObject.Dispose();
                    imageGrey = null;
                    return;
                }

                // set the polarity radio buttons
                darkOnLightRadioButton.Checked = Conversions.ToBoolean(Interaction.IIf(paragraphIterator.Polarity == CogOCVMaxPolarityConstants.DarkOnLight, true, false));
                // The two polarity buttons are set independently, so neither is checked for a
                // polarity other than these two.
                lightOnDarkRadioButton.Checked = Conversions.ToBoolean(Interaction.IIf(CogOCVMaxPolarityConstants.LightOnDark == paragraphIterator.Polarity, true, false));

                // Get the font object
                CogOCVMaxFont paraFont = paragraphIterator.Font;
                if (paraFont == null)
                {
                    disposableObject.Dispose();
                    imageGrey = null;
                    return;
                }

                // if the font object was imported, show the name of the 
                // file and the map of available fonts
                if (paraFont.Imported)
                {
                    // the selected font combobox contains the import file name and its relevant internal fonts
                    string sFileName = paraFont.ImportFileName;                    
                    selectedFontFileTextBox.Text = sFileName;
                    string sFontName = paraFont.FontName;
                    bool bFerrited = false;

                    // The file is read only when it still exists at the stored path. Otherwise the
                    // combo falls back to the single stored font name.
                    if (File.Exists(sFileName))
                    {
                        // if you can read the file, search the file for its internal fonts
                        // look at the current font name
                        string[] sNames = GetAvailableFontNames(sFileName);
                        int iNamesCount = sNames.Length;
                        int iFindIndex = -1; // assume not found yet
                        // Case-sensitive comparison with no early exit, so with duplicate names
                        // the last match wins; for example names {"A","B","A"} and font "A" give
                        // index 2.
                        for (int i = 0; i <= (iNamesCount - 1); i++)
                        {
                            if (Operators.CompareString(sNames[i], sFontName, false) == 0)
                            {
                                iFindIndex = i;
                            }
                        }
                        // can i find the current font name?
                        if (iFindIndex != -1)
                        {
                            // fill the combo w/ the names list from the file
                            selectedFontComboBox.Items.AddRange(sNames);
                            // Both SelectedIndex and SelectedItem are set to the same entry found
                            // in the file's name list.
                            selectedFontComboBox.SelectedIndex = iFindIndex;
                            selectedFontComboBox.SelectedItem = sNames[iFindIndex];
                            bFerrited = true;
                        }
                    }

                    // Reached when the file is missing, unreadable, or does not list the current
                    // font name.
                    if (!bFerrited)
                    {
                        // use the current font name itself if we
                        // (a) don't have a filename, or
                        // (b) we could not find the font file
                        if (Operators.CompareString(sFontName, "", false) == 0)
                        {
                            // An empty stored font name is replaced by the localized
                            // single-font-file label so the combo never shows a blank entry.
                            sFontName = GetLocalText("RkSingleFontFile");
                        }
                        selectedFontComboBox.Items.Add(sFontName);
                        selectedFontComboBox.SelectedIndex = 0;
                        selectedFontComboBox.SelectedItem = sFontName;
                    }
                }

                // get the available character keys of the selected font 
                int[] aiAvailableKeys = paraFont.GetAvailableCharacterKeys();
                // get the alphabet character keys of the selected paragraph
                int[] aiAlphabetKeys3 = paragraphIterator.GetAlphabetCharacterKeys();
                // sort the alphabet character keys of the paragraph for searching
                Array.Sort(aiAlphabetKeys3);

                // fill the checklistbox with the available character keys of the font
                // do not allow the user to check characters that are not
                // available in the font's available character keys.
                int iKeyCount = aiAvailableKeys.Length;
                // With no available keys the list stays empty and the display keeps the blank
                // image; continuing would index an empty array below.
                if (iKeyCount < 1)
                {
                    disposableObject.Dispose();
                    imageGrey = null;
                    return;
                }

                // One list item is added per available key in array order, so item index i always
                // corresponds to aiAvailableKeys[i]; the selection code below relies on this.
                for (int i = 0; i <= (iKeyCount - 1); i++)
                {
                    int iKey = aiAvailableKeys[i];
                    // An item is checked when its key also occurs in the paragraph's alphabet, so
                    // the check marks show which font characters the alphabet uses.
                    bool bKeyChecked = Conversions.ToBoolean(Interaction.IIf((Array.IndexOf(aiAlphabetKeys3, iKey)) >=0, true, false));
                    // Keys above 65535 cannot fit in a char and are divided by 65536 and rounded;
                    // for example 4259840 / 65536 = 65, which becomes 'A'.
                    if (iKey > 65535) 
                        iKey = (int)Math.Round(((double)iKey / 65536.0));
                    char charKey = Convert.ToChar(iKey);

                    // Blank characters get the visible <SP> label, since a space would be an
                    // invisible list entry.
                    if (paraFont.IsBlank(charKey))
                    {
                        characterCheckedListBox.Items.Add("<SP>", bKeyChecked);
                    }
                    else if (!IsRenderableUnicode(charKey))
                    {
                        // The label uses the reduced key, so 4259840 would show as <65> if that
                        // character were not renderable.
                        string sKey = "<" + iKey.ToString() + ">";
                        characterCheckedListBox.Items.Add(sKey, bKeyChecked);
                    }
                    else
                    {
                        characterCheckedListBox.Items.Add(charKey, bKeyChecked);
                    }
                }

                // The list was just rebuilt, so any out-of-range selection falls back to the first
                // item; iKeyCount is at least 1 here, so index 0 exists.
                int iChosen = characterCheckedListBox.SelectedIndex;
                if (iChosen < 0)
                    iChosen = 0;
                if (iChosen >= iKeyCount)
                    iChosen = 0;
                characterCheckedListBox.SelectedIndex = iChosen;

                {
                    // Uses the same reduction as the list fill so that the rendered character
                    // matches the selected item.
                    int iKey = aiAvailableKeys[characterCheckedListBox.SelectedIndex];
                    if (iKey > 65535)
                        iKey = (int)Math.Round(((double)iKey / 65536.0));
                    string sKey1 = Conversions.ToString(Convert.ToChar(iKey));

                    // render the selected character in the selected font and display it.
                    CogOCVMaxFontRenderParams fontRenderParams = new CogOCVMaxFontRenderParams(paragraphIterator.FontRenderParams);
                    // Set the fore and background to have some contrast based on the polarity.
                    int iLowerGS = Math.Min(fontRenderParams.ForegroundGrey, fontRenderParams.BackgroundGrey);
                    // The two grey levels are sorted so they can be reassigned by polarity:
                    // dark-on-light takes the darker value as foreground and light-on-dark the
                    // lighter. For example foreground 200 and background 50 under DarkOnLight
                    // become foreground 50 and background 200.
                    int iHigherGS = Math.Max(fontRenderParams.ForegroundGrey, fontRenderParams.BackgroundGrey);
                    // These grey changes are made only on the new render params object built for
                    // this preview.
                    fontRenderParams.ForegroundGrey = Conversions.ToByte(Interaction.IIf(paragraphIterator.Polarity == CogOCVMaxPolarityConstants.DarkOnLight, iLowerGS, iHigherGS));
                    fontRenderParams.BackgroundGrey = Conversions.ToByte(Interaction.IIf(paragraphIterator.Polarity == CogOCVMaxPolarityConstants.DarkOnLight, iHigherGS, iLowerGS));

                    // use a pose helper to get an initial pose estimate
                    CogOCVMaxPoseHelper pHelper = new CogOCVMaxPoseHelper();

                    // Setting up the helper or rendering can fail for a bad font; the catch shows
                    // an error box and leaves the blank image on display.
                    try
                    {
                        pHelper.Font = paraFont;
                        pHelper.FontRenderParams = fontRenderParams;
                        pHelper.SetText(sKey1);
                        // The pose is estimated against the blank grey image so the single
                        // rendered character is placed within an image of that size.
                        Cognex.VisionPro.CogTransform2DLinear pose = pHelper.InitialPoseEstimate(imageGrey);

                        // request just the image
                        characterDisplay.Image = paraFont.RenderImage(sKey1, pose, fontRenderParams);
                        // Fit rescales the display so that the rendered character image fills the
                        // view.
                        characterDisplay.Fit(false);
                    }
                    catch (Exception ex) //must have been a bad font; display a blank image
                    {
                        // The exception is recorded in and cleared from the Visual Basic error
                        // state, so nothing propagates beyond the message box.
                        ProjectData.SetProjectError((Exception)ex);
                        Exception exception1 = ex;
                        // use orig blank image instead
                        characterDisplay.Image = imageGrey;
                        MessageBox.Show(GetLocalText("RkErrorReadingText"), GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ProjectData.ClearProjectError();
                    }
                    finally
                    {
                        pHelper = null;
                    }
                }

                // close 'er up
                imageGrey = null;
                disposableObject.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the text tab for a single-paragraph pattern: the alphabet string, the noise
        /// level and registration mode, and the run-time font adjustments. Each early return
        /// disposes the update scope.
        /// </summary>
        private void TextTabFill()
        {
            // don't bother if tool's not ready for this...
            if ((Subject != null) && (Subject.Pattern.GetParagraphCount() == 1))
            {
                IDisposable disposableObject = ControlUpdate();

                // the "train/untrain" button says the opposite of the tool's training state
                textTrainButton.Text = Conversions.ToString(Interaction.IIf(Subject.Pattern.Trained, GetLocalText("RkUntrain"), GetLocalText("RkTrain")));

                // get the paragraph iterator
                CogOCVMaxParagraphIterator pIterator = Subject.Pattern.CreateParagraphIterator(0); // always use base paragraph index 0
                if (pIterator == null)
                {
                    disposableObject.Dispose();
                    return;
                }

                // collect the alphabet into a string
                CogOCVMaxCharacterIterator charIterator = Subject.Pattern.CreateCharacterIterator(0, 0);
                if (charIterator == null)
                {
                    disposableObject.Dispose();
                    return;
                }
                // The count is taken after the iterator is created; the loop reads exactly this
                // many characters from it.
                int iCharCount = Subject.Pattern.GetCharacterCount(0, 0); // both base indexes 0
                // The array holds exactly the counted characters, so nothing extra is carried into
                // the text box string.
                char[] achAlphabet = new char[iCharCount];
                for (int i = 0; i <= (iCharCount - 1); i++)
                {
                    achAlphabet[i] = charIterator.GetDisplayCharacter();
                    charIterator.MoveToNext();
                }
                string sAlphabet = new string(achAlphabet);

                stringTextBox.Text = sAlphabet;

                // LabelOnly registration drives both the registration check box and the disabling
                // of the noise level combo below.
                bool bRegistrationMode = (CogOCVMaxCharacterRegistrationConstants.LabelOnly == Subject.Pattern.CharacterRegistration);

                // update the noise level combo
                // there are 3 fixed combo choices, always pick the one we have configured to.
                switch (Subject.Pattern.ScoreMode)
                {
                    // The combo's item order is fixed: 0 is high contrast, 1 is relaxed and 2
                    // covers every other score mode.
                    case CogOCVMaxScoreModeConstants.Relaxed: noiseLevelComboBox.SelectedIndex = 1; break;
                    case CogOCVMaxScoreModeConstants.HighContrast: noiseLevelComboBox.SelectedIndex = 0; break;
                    default: noiseLevelComboBox.SelectedIndex = 2; break;
                }

                // use name from item, as index may have changed
                noiseLevelComboBox.SelectedItem = noiseLevelComboBox.Items[noiseLevelComboBox.SelectedIndex];

                // disable noise level combo if character registration is enabled
                noiseLevelComboBox.Enabled = !bRegistrationMode;
                // Setting Value on a NumericUpDown throws if the value lies outside the control's
                // Minimum and Maximum, so the converted values below must stay within the ranges
                // set on those controls.
                registrationModeCheckBox.Checked = bRegistrationMode;

                // update run time adjustments
                addedCharacterSpacingXNumericUpDown.Value = (decimal)PixelsFromCharacterSpacing(pIterator.FontRenderParams.CharacterSpacingAddedX, pIterator.Pose);
                // Spacing is converted to pixels using the paragraph's pose before display.
                addedCharacterSpacingYNumericUpDown.Value = (decimal)PixelsFromCharacterSpacing(pIterator.FontRenderParams.CharacterSpacingAddedY, pIterator.Pose);
                bool enableSpotSizeScale = false;
                bool enableSpotSpacingScale = false;
                // Without a font both spot controls stay disabled, though their values are still
                // loaded from the render params.
                if (pIterator.Font != null)
                {
                    enableSpotSizeScale    = pIterator.Font.SpotSizeUsed;
                    enableSpotSpacingScale = pIterator.Font.SpotSpacingUsed;
                }
                spotSizeScaleNumericUpDown.Value = (decimal)pIterator.FontRenderParams.SpotSizeScale;
                spotSizeScaleLabel. Enabled = enableSpotSizeScale;
                spotSizeScaleNumericUpDown.Enabled = enableSpotSizeScale;
                // Stroke width is likewise converted to pixels through the paragraph's pose.
                addedStrokeWidthNumericUpDown.Value = (decimal)PixelsFromStrokeWidth(pIterator.FontRenderParams.StrokeWidthAdded, pIterator.Pose);
                spotSpacingScaleXNumericUpDown.Value = (decimal)pIterator.FontRenderParams.SpotSpacingScaleX;
                spotSpacingScaleYNumericUpDown.Value = (decimal)pIterator.FontRenderParams.SpotSpacingScaleY;
                spotSpacingScaleXLabel. Enabled = enableSpotSpacingScale;
                spotSpacingScaleXNumericUpDown.Enabled = enableSpotSpacingScale;
                spotSpacingScaleYLabel. Enabled = enableSpotSpacingScale;
                spotSpacingScaleYNumericUpDown.Enabled = enableSpotSpacingScale;

                disposableObject.Dispose();
            }
        }

        /// <summary>
        /// Shows the alphabet split around the selected wildcard position mWildcardsCharacterIndex,
        /// along with that position's verification type and keyset. The fields are cleared and the
        /// button reset to Train first, so every early return leaves a blank tab.
        /// </summary>
        private void WildcardsTabTextFill()
        {
            // update the control with the tool's current parameters
            IDisposable disposableObject = ControlUpdate();

            // clear the fields
            positionLeftTextBox.Text = "";
            positionCenterTextBox.Text = "";
            positionRightTextBox.Text = "";
            wildcardsPositionVerifyTextBox.Text = "";
            keysetListBox.Items.Clear();
            wildcardsTrainButton.Text = GetLocalText("RkTrain");

            if (Subject == null)
            {
                disposableObject.Dispose();
                return;
            }

            if (Subject.Pattern.GetParagraphCount() != 1)
            {
                disposableObject.Dispose();
                return;
            }

            // The button shows the opposite of the training state, matching the other tabs.
            wildcardsTrainButton.Text = Conversions.ToString(Interaction.IIf(Subject.Pattern.Trained, GetLocalText("RkUntrain"), GetLocalText("RkTrain")));

            // get the alphabet string
            int iAlphabetCount = Subject.Pattern.GetCharacterCount(0, 0); // indexes both zero
            // An empty alphabet exits here; the Substring calls below need at least one character.
            if (iAlphabetCount <= 0)
            {
                disposableObject.Dispose();
                return;
            }
            // get a paragraph iterator
            CogOCVMaxParagraphIterator para = Subject.Pattern.CreateParagraphIterator(0); // base index always 0
            if (para == null)
            {
                disposableObject.Dispose();
                return;
            }

            // get the font
            CogOCVMaxFont font = para.Font;
            if (font == null)
            {
                disposableObject.Dispose();
                return;
            }

            // collect a character iterator and an alphabet string
            CogOCVMaxCharacterIterator charIt = Subject.Pattern.CreateCharacterIterator(0, 0);
            if (charIt == null)
            {
                disposableObject.Dispose();
                return;
            }
            // a second iterator that stops at the selected wildcard position
            CogOCVMaxCharacterIterator wildcardCharIt = Subject.Pattern.CreateCharacterIterator(0, 0);
            // mWildcardsCharacterIndex must lie from 0 to iAlphabetCount - 1, or the Substring
            // calls below throw.
            char[] achAlphabet = new char[iAlphabetCount];
            for (int i = 0; i < iAlphabetCount; ++i)
            {
                achAlphabet[i] = charIt.GetDisplayCharacter();
                charIt.MoveToNext();

                // The second iterator is advanced mWildcardsCharacterIndex times, so it ends up on
                // the selected position while charIt walks the whole alphabet.
                if (i < mWildcardsCharacterIndex)
                {
                    wildcardCharIt.MoveToNext();
                }
            }
            string sAlphabet = new string(achAlphabet);

            // split the string based on the selected index
            string sLeft = sAlphabet.Substring(0, mWildcardsCharacterIndex);
            string sCenter = sAlphabet.Substring(mWildcardsCharacterIndex, 1);
            // IIf evaluates both branches, so the Substring runs even at the last position; there
            // it is Substring(count, 0), which returns "". For example "AB12" at index 2 gives
            // left "AB", centre "1" and right "2", and at index 3 the right part is "".
            string sRight = Conversions.ToString(Interaction.IIf((mWildcardsCharacterIndex + 1) >= iAlphabetCount, "", sAlphabet.Substring(mWildcardsCharacterIndex + 1, iAlphabetCount - mWildcardsCharacterIndex - 1)));

            // update the text box
            positionLeftTextBox.Text = sLeft;
            positionCenterTextBox.Text = sCenter;
            positionRightTextBox.Text = sRight;

            // add verification type
            switch (wildcardCharIt.VerificationType)
            {
                case CogOCVMaxVerificationTypeConstants.Always: wildcardsPositionVerifyTextBox.Text = GetLocalText("RkAlways"); break;
                case CogOCVMaxVerificationTypeConstants.Ignore: wildcardsPositionVerifyTextBox.Text = GetLocalText("RkIgnore"); break;
                case CogOCVMaxVerificationTypeConstants.Normal: wildcardsPositionVerifyTextBox.Text = GetLocalText("RkNormal"); break;
                // A verification type outside the three known ones leaves the text box empty.
                default: wildcardsPositionVerifyTextBox.Text = ""; break; 
            }


            // get the set of character keys each wildcard separator can represent
            int[] aiKeysetKeys = wildcardCharIt.GetKeysetCharacterKeys();
            // The keyset keys are listed in the order the iterator returns them, with the same
            // reduction and labels as the font tab, and no check state.
            int iKeysetKeyCount = aiKeysetKeys.Length;
            // fill the checked list box for the set of character keys                
            for (int i = 0; i <= (iKeysetKeyCount - 1); i++)
            {
                int iKey = aiKeysetKeys[i];
                if (iKey > 65535)
                    iKey = (int)Math.Round((double)iKey / 65536.0);
                char charKey = Convert.ToChar(iKey);
                if (font.IsBlank(charKey))
                {
                    keysetListBox.Items.Add("<SP>");
                }
                else if (!IsRenderableUnicode(charKey))
                {
                    string sKey = "<" + iKey.ToString() + ">";
                    keysetListBox.Items.Add(sKey);
                }
                else
                {
                    keysetListBox.Items.Add(charKey);
                }
            }


            disposableObject.Dispose();
        }

        /// <summary>
        /// Lists the paragraph's alphabet keys as unchecked items in ascending key order and
        /// selects the first one. Clearing comes first, so an early return leaves the list empty.
        /// </summary>
        private void WildcardsTabKeysFill()
        {
            // update the control with the tool's current parameters
            IDisposable disposableObject = ControlUpdate();
            // clear the fields
            wildcardsCheckedListBox.Items.Clear();

            if (Subject == null)
            {
                disposableObject.Dispose();
                return;
            }

            if (Subject.Pattern.GetParagraphCount()!= 1)
            {
                disposableObject.Dispose();
                return;
            }

            // get a paragraph iterator
            CogOCVMaxParagraphIterator para = Subject.Pattern.CreateParagraphIterator(0); // base index always 0
            if (para == null)
            {
                disposableObject.Dispose();
                return;
            }

            // get the font
            CogOCVMaxFont font = para.Font;
            if (font == null)
            {
                disposableObject.Dispose();
                return;
            }

            // get the alphabet character keys of the selected paragraph
            int[] aiAlphabetKeys = para.GetAlphabetCharacterKeys();
            // sort the alphabet character keys of the paragraph for searching
            Array.Sort(aiAlphabetKeys);

            // One item per key, in sorted order, so item i corresponds to aiAlphabetKeys[i].
            int iKeyCount = aiAlphabetKeys.Length;
            for (int i = 0; i <= (iKeyCount - 1); i++)
            {
                int iKey = aiAlphabetKeys[i];
                if (iKey > 65535) iKey = (int)Math.Round(((double)iKey / 65536.0));
                char charKey = Convert.ToChar(iKey);
                if (font.IsBlank(charKey))
                {
                    wildcardsCheckedListBox.Items.Add("<SP>", false);
                }
                else if (!IsRenderableUnicode(charKey))
                {
                    string sKey = "<" + iKey.ToString() + ">";
                    wildcardsCheckedListBox.Items.Add(sKey, false);
                }
                else
                {
                    wildcardsCheckedListBox.Items.Add(charKey, false);
                }
            }

            // Selects the first item, or -1 when the alphabet is empty.
            wildcardsCheckedListBox.SelectedIndex = Conversions.ToInteger(Interaction.IIf((iKeyCount > 0), 0, -1));

            disposableObject.Dispose();
        }

        /// <summary>
        /// Runs the text part before the keys part; each opens and closes its own update scope.
        /// </summary>
        private void WildcardsTabFill()
        {
            WildcardsTabTextFill();
            WildcardsTabKeysFill();
        }

        /// <summary>
        /// Loads the image search parameters for whatever subject is present, without checking its
        /// pattern. The region choice, the uncertainty and accept threshold, and the five degrees
        /// of freedom are read from one search params object.
        /// </summary>
        private void ImageParamsTabFill()
        {
            // don't bother if the tool's not ready
            if (Subject != null)
            {
                // update the control's gui parameters with the tool's current parameters
                IDisposable disposableObject = ControlUpdate();

                positionShiftRadioButton.Checked = false;
                regionRadioButton.Checked = false;
                wholeImageRadioButton.Checked = false;

                // A run pose takes precedence over a region; the whole image is chosen only when
                // neither is set.
                if (Subject.RunParams.RunPose != null)
                    positionShiftRadioButton.Checked = true;
                else if (Subject.Region != null)
                    regionRadioButton.Checked = true;
                else
                    wholeImageRadioButton.Checked = true;

                // search params are different w/ and w/o the pose param... setup
                // a local search object for canonical access to the cached search params.
                CogOCVMaxSearchParams paramSearch = (CogOCVMaxSearchParams)(Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams));
                // Both search param sets are read through IIf, but only the one matching the run
                // pose choice is displayed.
                imageShiftXNumericUpDown.Value = (decimal)paramSearch.UncertaintyX;
                imageShiftYNumericUpDown.Value = (decimal)paramSearch.UncertaintyY;
                imageAcceptThresholdNumericUpDown.Value = (decimal)paramSearch.AcceptThreshold;

                // Rotation and shear are converted from radians to degrees for display; scale
                // values are shown as stored.
                imageAngleNominalNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Nominal));
                angleMinNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Min));
                angleMaxNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFRotation(CogOCVMaxDOFAttributeConstants.Max));

                imageScaleUniformNominalNumericUpDown.Value = (decimal)paramSearch.GetDOFScale(CogOCVMaxDOFAttributeConstants.Nominal);
                uniformScaleMinNumericUpDown.Value = (decimal)paramSearch.GetDOFScale(CogOCVMaxDOFAttributeConstants.Min);
                uniformScaleMaxNumericUpDown.Value = (decimal)paramSearch.GetDOFScale(CogOCVMaxDOFAttributeConstants.Max);

                imageScaleXNominalNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleX(CogOCVMaxDOFAttributeConstants.Nominal);
                scaleXMinNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleX(CogOCVMaxDOFAttributeConstants.Min);
                scaleXMaxNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleX(CogOCVMaxDOFAttributeConstants.Max);

                imageScaleYNominalNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleY(CogOCVMaxDOFAttributeConstants.Nominal);
                scaleYMinNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleY(CogOCVMaxDOFAttributeConstants.Min);
                scaleYMaxNumericUpDown.Value = (decimal)paramSearch.GetDOFScaleY(CogOCVMaxDOFAttributeConstants.Max);

                imageShearNominalNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFShear(CogOCVMaxDOFAttributeConstants.Nominal));
                shearMinNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFShear(CogOCVMaxDOFAttributeConstants.Min));
                shearMaxNumericUpDown.Value = (decimal)RadToDeg(paramSearch.GetDOFShear(CogOCVMaxDOFAttributeConstants.Max));

                CogOCVMaxDOFConstants iDOFEnable = paramSearch.DOFEnable;

                // An enabled degree of freedom is searched over a range: the button shows ">>",
                // nominal is disabled and min and max are editable. A disabled one shows "<<" with
                // only the nominal value editable. The same pattern repeats for all five degrees
                // of freedom.
                bool bEnabled = iDOFEnable.HasFlag(CogOCVMaxDOFConstants.Rotation); // means min and max are updateable
                angleNominalRangeButton.Text = Conversions.ToString(Interaction.IIf(bEnabled, ">>", "<<")); // switch
                imageAngleNominalNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, false, true)); // opposite of switch
                angleMinNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false)); // same as switch
                angleMaxNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false)); // same as switch

                bEnabled = iDOFEnable.HasFlag(CogOCVMaxDOFConstants.ScaleUniform);
                uniformScaleNominalRangeButton.Text = Conversions.ToString(Interaction.IIf(bEnabled, ">>", "<<"));
                imageScaleUniformNominalNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, false, true));
                uniformScaleMinNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));
                uniformScaleMaxNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));

                bEnabled = iDOFEnable.HasFlag(CogOCVMaxDOFConstants.ScaleNonUniformX);
                scaleXNominalRangeButton.Text = Conversions.ToString(Interaction.IIf(bEnabled, ">>", "<<"));
                imageScaleXNominalNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, false, true));
                scaleXMinNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));
                scaleXMaxNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));

                bEnabled = iDOFEnable.HasFlag(CogOCVMaxDOFConstants.ScaleNonUniformY);
                scaleYNominalRangeButton.Text = Conversions.ToString(Interaction.IIf(bEnabled, ">>", "<<"));
                imageScaleYNominalNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, false, true));
                scaleYMinNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));
                scaleYMaxNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));

                bEnabled = iDOFEnable.HasFlag(CogOCVMaxDOFConstants.Shear);
                shearNominalRangeButton.Text = Conversions.ToString(Interaction.IIf(bEnabled, ">>", "<<"));
                imageShearNominalNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, false, true));
                shearMinNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));
                shearMaxNumericUpDown.Enabled = Conversions.ToBoolean(Interaction.IIf(bEnabled, true, false));

                disposableObject.Dispose();
            }
        }

        // helper 
        public bool ConfusionCellBad(int iRow, int iCol)
        {
            // Returns true when a confusion grid cell should be flagged. Every cell is flagged
            // while there is no subject, no pattern, no trained pattern or no paragraph 0.
            bool bBad;

            if (Subject == null)
            {
                bBad = true;
            }
            else if (Subject.Pattern == null)
            {
                bBad = true;
            }
            else if (!Subject.Pattern.Trained)
            {
                bBad = true;
            }
            else if (Subject.Pattern.CreateParagraphIterator(0) == null)
            {
                bBad = true;
            }
            else if (iCol < 1)
            { // ignore left column
                // Column 0 holds the row labels and is never flagged.
                bBad = false;
            }
            else
            {
                bBad = true; // unless ok by below criteria...

                try
                {
                    // A cell is flagged when its score is above the confusion threshold of
                    // paragraph 0; for a threshold of 0.5, a value of 0.62 is flagged and 0.3 is
                    // not.
                    double dScore = Conversions.ToDouble(confusionDataGrid[iRow, iCol]);
                    double dThresh = Subject.RunParams.GetConfusionThreshold(0); // paragraph base index always 0
                    bBad = (dScore > dThresh);
                }
                catch (Exception ex)
                {
                    // A cell that cannot be read or converted to a number is flagged; the
                    // exception is recorded in and cleared from the Visual Basic error state.
                    ProjectData.SetProjectError((Exception)ex);
                    Exception exception1 = ex;
                    bBad = true;
                    ProjectData.ClearProjectError();
                }
            }

            return bBad;
        }
    }
}
