/*
 * Edits wildcard and verification settings for the characters of an OCVMax pattern, and builds and
 * localizes the edit control. The position buttons move the shared field mWildcardsCharacterIndex
 * across the characters that Pattern.GetCharacterCount(0, 0) counts, then refill the wildcards
 * tab. The key buttons check items in wildcardsCheckedListBox by pairing each list position with
 * the same position in the sorted alphabet key array. GetCheckedWildcardKeys turns those checks
 * back into key values, which the add and delete handlers merge into or remove from the keyset of
 * the selected character or of every character. Each new keyset, and each verification type, is
 * written both to the character iterator and to Subject.RunParams. The constructor must create the
 * controls before it localizes them, assigns a new CogOCVMaxTool and hooks the display and tab
 * events.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.OCVMax;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Cognex.VisionPro.OCVMax
{
    public partial class CogOCVMaxEdit : CogToolEditControlBase
    {
        /// <summary>
        /// Runs only when a subject with run parameters exists and the change comes from the user
        /// rather than from a programmatic refresh of the control.
        /// </summary>
        private void xyOverlapSetIndividually_CheckedChanged(object sender, EventArgs e)
        {
            if ((Subject != null) && (Subject.RunParams != null) && (UpdatingControl == false))
            {
                // This handler only turns the three XY overlap editors on; nothing in it turns
                // them off again when the radio button is cleared.
                if (xyOverlapSetIndividuallyRadioButton.Checked == true)
                {
                    startPoseSearchXYOverlapNumericUpDown.Enabled = true;
                    imageSearchXYOverlapNumericUpDown.Enabled = true;
                    keySearchXYOverlapNumericUpDown.Enabled = true;
                }
            }
        }



        // wildcard section auxiliary routines and events
        #region "Wildcards Section"

        private void positionStartButton_Click(object sender, EventArgs e)
        {
            // Jumps to the first character position, which is index 0 whatever the character
            // count.
            if ((Subject != null) && (UpdatingControl == false))
            {
                // The wildcards tab is refilled only when the index really changes, so pressing
                // the button again at position 0 does no work.
                if (mWildcardsCharacterIndex != 0)
                {
                    mWildcardsCharacterIndex = 0;
                    WildcardsTabTextFill();
                }
            }
        }

        /// <summary>
        /// Moves to the last character position, which is the character count minus one, or 0 when
        /// the pattern has no characters.
        /// </summary>
        private void positionEndButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // get the number of characters
                int maxIndex = pModel.GetCharacterCount(0, 0);
                // Interaction.IIf evaluates both branches and returns an object, hence the integer
                // conversion. With 5 characters this gives 4; with 0 characters it gives 0 rather
                // than -1.
                int newIndex = Conversions.ToInteger(Interaction.IIf((maxIndex > 0), maxIndex - 1, 0));

                // changed?
                if (mWildcardsCharacterIndex != newIndex)
                {
                    mWildcardsCharacterIndex = newIndex;
                    WildcardsTabTextFill();
                }
            }
        }

        /// <summary>
        /// Steps one position back and stops at the first position instead of going below zero.
        /// </summary>
        private void positionPreviousButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // get the number of characters
                int maxIndex = pModel.GetCharacterCount(0, 0);
                // Example: index 3 becomes 2. At index 0 the result -1 is raised back to 0, so the
                // refill below is skipped.
                int newIndex = mWildcardsCharacterIndex - 1;
                if (newIndex < 0)
                {
                    newIndex = 0;
                }

                // changed?
                if (mWildcardsCharacterIndex != newIndex)
                {
                    mWildcardsCharacterIndex = newIndex;
                    WildcardsTabTextFill();
                }
            }
        }

        /// <summary>
        /// Steps one position forward, bounded by the character count read from the pattern at the
        /// moment of the click.
        /// </summary>
        private void positionNextButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // get the number of characters
                int maxIndex = pModel.GetCharacterCount(0, 0);
                // The result is clamped to the last position. Example: with 5 characters and index
                // 4, 5 becomes 4, so nothing changes. With 0 characters the index stays at 0.
                int newIndex = mWildcardsCharacterIndex + 1;
                if (newIndex >= maxIndex)
                {
                    newIndex = Math.Max(maxIndex - 1, 0);
                }

                // changed?
                if (mWildcardsCharacterIndex != newIndex)
                {
                    mWildcardsCharacterIndex = newIndex;
                    WildcardsTabTextFill();
                }
            }
        }

        /// <summary>
        /// Adds a check to every list item whose key stands for an upper-case character. Items that
        /// are already checked stay checked, so this extends the current selection rather than
        /// replacing it.
        /// </summary>
        private void wildcardsUpperButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                // Without a paragraph iterator there are no alphabet keys to match against, so the
                // list box is left as it is.
                if (pIt != null)
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length == wildcardsCheckedListBox.Items.Count)
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // perform the index operation
                        int indx;
                        // After sorting, position indx in alphaKeys is taken to be the same
                        // character as item indx in the list box. The length test above is the
                        // only check that the two line up.
                        int kindx;
                        for (indx = 0; indx <= alphaKeys.Length - 1; ++indx)
                        {
                            kindx = alphaKeys[indx];

                            // Convert key to unicode value for test purpose if required
                            if (kindx > 65535) // 0xffff
                            {
                                // Keys above 0xFFFF are divided by 65536 and rounded to the
                                // nearest whole number before being read as a char. Example:
                                // 196608 gives 3, and 100000 gives about 1.53, which rounds to 2.
                                kindx = (int)Math.Round(kindx / 65536d);
                            }
                            // Only SetItemChecked(indx, true) is called, so keys that fail the
                            // test keep whatever check state they had before.
                            if (char.IsUpper(Convert.ToChar(kindx)) == true)
                            {
                                wildcardsCheckedListBox.SetItemChecked(indx, true);
                            }
                        }

                        // restore event processing
                        updateCookie.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a check to every list item whose key stands for a lower-case character, leaving
        /// every other item as it was.
        /// </summary>
        private void wildcardsLowerButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                // As in the upper-case handler, nothing happens when the pattern gives no
                // paragraph iterator.
                if (pIt != null)
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length == wildcardsCheckedListBox.Items.Count)
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // perform the index operation
                        int indx;
                        int kindx;
                        // Same walk as the upper-case handler: list item indx stands for the
                        // sorted key alphaKeys[indx].
                        for (indx = 0; indx <= alphaKeys.Length - 1; ++indx)
                        {
                            kindx = alphaKeys[indx];

                            // Convert key to unicode value for test purpose if required
                            if (kindx > 65535) // 0xffff
                            {
                                // Same reduction as the upper-case handler. Example: 131072 /
                                // 65536 is exactly 2.
                                kindx = (int)Math.Round(kindx / 65536d);
                            }
                            // char.IsLower is the only difference from the upper-case handler.
                            if (char.IsLower(Convert.ToChar(kindx)) == true)
                            {
                                wildcardsCheckedListBox.SetItemChecked(indx, true);
                            }
                        }

                        // restore event processing
                        updateCookie.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a check to every list item whose key stands for a decimal digit, leaving every
        /// other item as it was.
        /// </summary>
        private void wildcardsNumbersButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                if (pIt != null)
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length == wildcardsCheckedListBox.Items.Count)
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // perform the index operation
                        int indx;
                        int kindx;
                        for (indx = 0; indx <= alphaKeys.Length - 1; ++indx)
                        {
                            kindx = alphaKeys[indx];

                            // Convert key to unicode value for test purpose if required
                            if (kindx > 65535) // 0xffff
                            {
                                kindx = (int)Math.Round(kindx / 65536d);
                            }
                            // char.IsDigit accepts Unicode decimal digits, not only the characters
                            // 0 to 9.
                            if (char.IsDigit(Convert.ToChar(kindx)) == true)
                            {
                                wildcardsCheckedListBox.SetItemChecked(indx, true);
                            }
                        }

                        // restore event processing
                        updateCookie.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Checks every list item. The key values themselves are never read here, but the iterator
        /// must exist and the key count must still equal the item count before anything is changed.
        /// </summary>
        private void wildcardsAllButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                if (pIt != null)
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length == wildcardsCheckedListBox.Items.Count)
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // perform the index operation
                        int indx;
                        // Every index from 0 to alphaKeys.Length - 1 exists in the list box,
                        // because the length test above holds.
                        for (indx = 0; indx <= alphaKeys.Length - 1; ++indx)
                        {
                            wildcardsCheckedListBox.SetItemChecked(indx, true);
                        }

                        // restore event processing
                        updateCookie.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the check from every list item. It is guarded the same way as the other key
        /// buttons, so a mismatched list is left as it is.
        /// </summary>
        private void wildcardsClearButton_Click(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                if (pIt != null)
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length == wildcardsCheckedListBox.Items.Count)
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // perform the index operation
                        int indx;
                        for (indx = 0; indx <= alphaKeys.Length - 1; ++indx)
                        {
                            // Unchecking every item makes GetCheckedWildcardKeys return an empty
                            // array, so the add and delete buttons then do nothing.
                            wildcardsCheckedListBox.SetItemChecked(indx, false);
                        }

                        // restore event processing
                        updateCookie.Dispose();
                    }
                }
            }
        }

        /*
    ' ***************************************************************
    ' *                     GENERAL PURPOSE ROUTINES                *
    ' ***************************************************************
        */

        private int[] GetCheckedWildcardKeys()
        {
            // Turns the checked items of wildcardsCheckedListBox into alphabet key values by
            // looking up each checked index in the sorted key array. The result is empty when
            // there is no subject, no paragraph iterator, or when the key count differs from the
            // list item count; callers treat an empty array as nothing to do.
            int[] checkedKeys;
            if (Subject == null)
            {
                // An empty array rather than null, so callers can read .Length without a null
                // test.
                checkedKeys = new int[0];
            }
            else
            {
                // get the paragraph model
                var pModel = Subject.Pattern;

                // create paragraph iterator
                var pIt = pModel.CreateParagraphIterator(0);
                if (pIt == null)
                {
                    checkedKeys = new int[0];
                }
                else
                {
                    // get the alphabet keys
                    var alphaKeys = pIt.GetAlphabetCharacterKeys();

                    // sort the keys
                    System.Array.Sort(alphaKeys);

                    // CheckedListBox valid?
                    // Labeling scheme doesn't compute alpha-numeric key ordering as OCV does so 
                    // we must reorder the key array if we want to match CheckedListBox item order.
                    if (alphaKeys.Length != wildcardsCheckedListBox.Items.Count)
                    {
                        // When the counts differ, a list index cannot be mapped to a key with any
                        // certainty, so no keys are reported.
                        checkedKeys = new int[0];
                    }
                    else
                    {
                        // block event processing until finished
                        var updateCookie = ControlUpdate();

                        // create checked key array
                        var aIndx = wildcardsCheckedListBox.CheckedIndices;
                        // CheckedIndices lists the checked item positions in ascending order, so
                        // the keys come out in sorted key order.
                        var numKeys = aIndx.Count;
                        // numKeys - 1 + 1 is simply numKeys; with nothing checked this is a
                        // zero-length array and the loop below does not run.
                        int[] tmpKeys = new int[numKeys - 1 + 1];

                        // use reordered alpha keys                                
                        int sIndx;
                        int keyVal;
                        // Example: sorted keys [10, 20, 30] with items 0 and 2 checked gives
                        // tmpKeys [10, 30].
                        for (int indx = 0; indx <= numKeys - 1; ++indx)
                        {
                            // get the checked index
                            sIndx = aIndx[indx];

                            // translate the CheckBoxList index to the key value
                            keyVal = alphaKeys[sIndx];

                            // store the key value
                            tmpKeys[indx] = keyVal;
                        }

                        // restore event processing
                        updateCookie.Dispose();

                        // return results to code
                        checkedKeys = tmpKeys;
                    }
                }
            }

            // Every path above assigns checkedKeys exactly once, so the return value is never
            // null.
            return checkedKeys;
        }

        /*
    ' ***************************************************************
    ' *                     SELECTED KEYS CONTROLS                  *
    ' ***************************************************************
        */

        private void selectedKeysAddButton_Click(object sender, EventArgs e)
        {
            // Merges the checked keys into the keyset of the selected character, or of every
            // character, depending on the action radio buttons. Unlike the list box buttons it
            // does not test UpdatingControl. When neither radio button is checked, nothing is
            // changed.
            if (Subject != null)
            {
                // get the checked key list
                var chKeys = GetCheckedWildcardKeys();

                // if there are checked keys
                if (chKeys.Length >= 1)
                {
                    // create a character iterator
                    var cIt = Subject.Pattern.CreateCharacterIterator(0, 0);

                    // which set of character positions are we updating?
                    int indx;
                    // The iterator starts at character 0, 0. Selected-position mode moves it to
                    // mWildcardsCharacterIndex, the field the position buttons keep up to date.
                    if (this.wildcardsSelectedPositionRadioButton.Checked == true)
                    {
                        // move to the selected character position
                        cIt.MoveToPosition(mWildcardsCharacterIndex);

                        // update the key list for that position
                        var keys = cIt.GetKeysetCharacterKeys();
                        for (indx = 0; indx <= chKeys.Length - 1; ++indx)
                        {
                            // A key is appended only when it is missing, so duplicates are never
                            // added. Example: keyset [10, 20] plus checked [20, 30] becomes [10,
                            // 20, 30], with the old order kept and new keys at the end.
                            if (System.Array.IndexOf<Int32>(keys, chKeys[indx]) == -1)
                            {
                                System.Array.Resize(ref keys, keys.Length + 1);
                                keys[keys.Length - 1] = chKeys[indx];
                            }
                        }
                        // The merged array is written to the iterator's character and also
                        // recorded in Subject.RunParams for that character, so the two carry the
                        // same keyset.
                        cIt.SetKeyset(keys);
                        Subject.RunParams.SetKeyset(cIt, keys);
                    }
                    else if (this.wildcardsAllPositionsRadioButton.Checked == true)
                    {
                        // start from the first character
                        cIt.MoveToPosition(0);

                        // loop through all the characters, updating them all
                        while (!cIt.IsEnd)
                        {
                            // update the key list for that character
                            int[] keys = cIt.GetKeysetCharacterKeys();
                            // Same merge as the single-position branch, done anew for each
                            // character with that character's own current keyset.
                            for (indx = 0; indx <= chKeys.Length - 1; ++indx)
                            {
                                if (System.Array.IndexOf<Int32>(keys, chKeys[indx]) == -1)
                                {
                                    System.Array.Resize(ref keys, keys.Length + 1);
                                    keys[keys.Length - 1] = chKeys[indx];
                                }
                            }
                            // Both writes happen before MoveToNext, while the iterator still
                            // points at the character whose keyset was just built.
                            cIt.SetKeyset(keys);
                            Subject.RunParams.SetKeyset(cIt, keys);

                            // next character
                            cIt.MoveToNext();
                        } // while
                    }
                }
            }
        }

        /// <summary>
        /// Builds the keyset that remains after the selected keys are deleted, always keeping the
        /// display key. When there is no current keyset the result is empty. When there is nothing
        /// selected, or the display key is below 1, the result is an unchanged copy. The ref
        /// parameters are never reassigned, so the caller's arrays are left as they were.
        /// </summary>
        private int[] GenerateReducedKeyset(ref int[] aCurrentKeys, ref int[] aSelectedKeys, int iDisplayKey)
        {
            int[] keyResults;
            // A null current keyset and an empty one both give an empty array.
            if (aCurrentKeys == null)
            {
                keyResults = new int[0];
            }
            else if (aCurrentKeys.Length < 1)
            {
                keyResults = new int[0];
            }
            else if (aSelectedKeys == null)
            {
                // Clone gives a new array, so the caller can store the result without sharing it
                // with aCurrentKeys.
                keyResults = (int[])aCurrentKeys.Clone();
            }
            else if (aSelectedKeys.Length < 1)
            {
                keyResults = (int[])aCurrentKeys.Clone();
            }
            else if (iDisplayKey < 1)
            {
                // A display key below 1 is treated as no display key, and then nothing is removed
                // at all.
                keyResults = (int[])aCurrentKeys.Clone();
            }
            else // generate the reduced keyset
            {
                // copy and process the key lists
                var keyList = new ArrayList();
                // The ints are boxed into an ArrayList so single values can be removed by value.
                keyList.AddRange(aCurrentKeys);

                // remove all but Display and Delete keys from  
                // the reduced keylist
                for (int indx = 0; indx <= aSelectedKeys.Length - 1; ++indx)
                {
                    int tKey = aSelectedKeys[indx];
                    // The display key is skipped even when it is selected, so a character always
                    // keeps its own displayed key.
                    if (tKey != iDisplayKey)
                    {
                        // ArrayList.Remove drops only the first equal element, and does nothing
                        // when the key is not present. Example: current [10, 20, 30], selected
                        // [20, 30], display 30 gives [10, 30].
                        keyList.Remove(tKey);
                    }
                }

                // return results to code
                int[] tResults = new int[keyList.Count - 1 + 1];
                // CopyTo unboxes the remaining values back into an int array that has the list's
                // length.
                keyList.CopyTo(tResults);
                keyResults = tResults;
            }

            return keyResults;
        }

        /// <summary>
        /// Removes the selected keys from the character the iterator points at now, keeping that
        /// character's display key. It does nothing when either argument is null, and it relies on
        /// the caller having checked Subject.
        /// </summary>
        private void ProcessKeysetReduction(ref CogOCVMaxCharacterIterator cIt, ref int[] selectedKeys)
        {
            if ((cIt != null) && (selectedKeys != null))
            {
                // get current display and alpha keys
                int ddKey = cIt.GetDisplayCharacterKey();
                int[] currentKeys = cIt.GetKeysetCharacterKeys();

                // reduce keyset
                var rKeys = GenerateReducedKeyset(ref currentKeys, ref selectedKeys, ddKey);

                // set new keyset
                cIt.SetKeyset(rKeys);
                // The reduced keyset goes both to the iterator's character and to
                // Subject.RunParams, matching what the add handler does.
                Subject.RunParams.SetKeyset(cIt, rKeys);
            }
        }

        /// <summary>
        /// Deletes the checked keys from the selected character, or from every character, through
        /// ProcessKeysetReduction. Each character keeps its display key, so deleting every key
        /// leaves just that one.
        /// </summary>
        private void selectedKeysDeleteButton_Click(object sender, EventArgs e)
        {
            if (Subject != null)
            {
                // get the checked key list
                int[] chKeys = GetCheckedWildcardKeys();

                // if there are checked keys
                if (chKeys.Length >= 1)
                {
                    // create a character iterator
                    var cIt = Subject.Pattern.CreateCharacterIterator(0, 0);

                    // which set of character positions are we updating?
                    if (this.wildcardsSelectedPositionRadioButton.Checked == true)
                    {
                        // move to the selected character position
                        cIt.MoveToPosition(mWildcardsCharacterIndex);

                        // reduce the keyset
                        ProcessKeysetReduction(ref cIt, ref chKeys);
                    }
                    else if (this.wildcardsAllPositionsRadioButton.Checked == true)
                    {
                        // start from the first character
                        cIt.MoveToPosition(0);

                        // loop through all the characters, updating them all
                        while (!cIt.IsEnd)
                        {
                            // reduce this character
                            ProcessKeysetReduction(ref cIt, ref chKeys);

                            // next character
                            cIt.MoveToNext();
                        } // while
                    }
                }
            }
        }

        /*
    ' ***************************************************************
    ' *                     VERIFICATION TYPE CONTROLS              *
    ' ***************************************************************
        */

        private void verificationTypeNormalButton_Click(object sender, EventArgs e)
        {
            // Requires a pattern with at least one character, so selected-position mode always has
            // a character to move to.
            if ((this.Subject != null) &&
                            (Subject.Pattern != null) &&
                            (Subject.Pattern.GetCharacterCount(0, 0) > 0))
            {
                // create a character iterator
                var cIt = Subject.Pattern.CreateCharacterIterator(0, 0);
                if (cIt != null)
                {
                    // which set of character positions are we updating?
                    if (this.wildcardsSelectedPositionRadioButton.Checked == true)
                    {
                        // move to the selected character position
                        cIt.MoveToPosition(mWildcardsCharacterIndex);

                        // change preference
                        Subject.RunParams.SetVerificationType(cIt, CogOCVMaxVerificationTypeConstants.Normal);
                        // The run parameters are set first and then the iterator's own
                        // VerificationType, so both hold Normal for this character.
                        cIt.VerificationType = CogOCVMaxVerificationTypeConstants.Normal;
                    }
                    else if (this.wildcardsAllPositionsRadioButton.Checked == true)
                    {
                        // start from the first character
                        cIt.MoveToPosition(0);

                        // loop through all the characters, updating them all
                        while (!cIt.IsEnd)
                        {
                            // update this character
                            Subject.RunParams.SetVerificationType(cIt, CogOCVMaxVerificationTypeConstants.Normal);
                            cIt.VerificationType = CogOCVMaxVerificationTypeConstants.Normal;

                            // next character
                            cIt.MoveToNext();
                        } // while
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the Normal button but sets Always, for the selected character or for every
        /// character.
        /// </summary>
        private void verificationTypeAlwaysButton_Click(object sender, EventArgs e)
        {
            if ((this.Subject != null) &&
                            (Subject.Pattern != null) &&
                            (Subject.Pattern.GetCharacterCount(0, 0) > 0))
            {
                // create a character iterator
                var cIt = Subject.Pattern.CreateCharacterIterator(0, 0);
                if (cIt != null)
                {
                    // which set of character positions are we updating?
                    if (this.wildcardsSelectedPositionRadioButton.Checked == true)
                    {
                        // move to the selected character position
                        cIt.MoveToPosition(mWildcardsCharacterIndex);

                        // change preference
                        Subject.RunParams.SetVerificationType(cIt, CogOCVMaxVerificationTypeConstants.Always);
                        cIt.VerificationType = CogOCVMaxVerificationTypeConstants.Always;
                    }
                    else if (this.wildcardsAllPositionsRadioButton.Checked == true)
                    {
                        // start from the first character
                        cIt.MoveToPosition(0);

                        // loop through all the characters, updating them all
                        while (!cIt.IsEnd)
                        {
                            // update this character
                            Subject.RunParams.SetVerificationType(cIt, CogOCVMaxVerificationTypeConstants.Always);
                            cIt.VerificationType = CogOCVMaxVerificationTypeConstants.Always;

                            // next character
                            cIt.MoveToNext();
                        } // while
                    }
                }
            }
        }

        /*
    ' ***************************************************************
    ' *                     TRAIN CONTROLS                          *
    ' ***************************************************************
        */

        private void wildcardsTrainButton_Click(object sender, EventArgs e)
        {
            // Trains the pattern when it is untrained and untrains it when it is trained, so the
            // same button toggles between the two states.
            if ((Subject != null) && (UpdatingControl == false))
            {
                // block event processing until finished
                var updateCookie = ControlUpdate();

                // show busy
                this.Cursor = Cursors.WaitCursor;
                // The tab control is disabled and the wait cursor shown while the train or untrain
                // call runs.
                this.tabControl1.Enabled = false;

                // train or untrain as required
                if (Subject.Pattern.Trained == true)
                {
                    // The choice rests on Pattern.Trained as it stood before the click.
                    performUntraining();
                }
                else
                {
                    performTraining();
                }

                // stop showing busy
                this.tabControl1.Enabled = true;
                // Cursor and tab control are restored after the training call returns and before
                // the update cookie is released.
                this.Cursor = Cursors.Default;

                // restore event processing
                updateCookie.Dispose();
            }
        }

        /// <summary>
        /// Keeps the tune-after-train checkboxes on the wildcards, font and text tabs equal, with
        /// this one as the source.
        /// </summary>
        private void wildcardsTuneAfterTrainCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((Subject != null) && (UpdatingControl == false))
            {
                // block event processing until finished
                var updateCookie = ControlUpdate();

                // Both copies are set inside the ControlUpdate cookie, like the other bulk updates
                // in this file, and the cookie is released after them.
                fontTuneAfterTrainCheckbox.Checked = wildcardsTuneAfterTrainCheckBox.Checked;
                textTuneAfterTrainCheckbox.Checked = wildcardsTuneAfterTrainCheckBox.Checked;

                // restore event processing
                updateCookie.Dispose();
            }
        }

        /*
    ' ***************************************************************
    ' *                     LOCALIZE GUI                            *
    ' ***************************************************************
        */

        private void localizeGUI()
        {
            // tab pages
            tabPageSettings.Text = base.GetLocalText("RkFont");
            // Every caption is read from GetLocalText with a fixed resource key; several controls
            // share a key, such as the Train, Clear and To captions.
            textTabPage.Text = base.GetLocalText("RkText");

            // Text TabPage
            textTuneAfterTrainCheckbox.Text = base.GetLocalText("RkTuneAfterTrain");
            textTrainButton.Text = base.GetLocalText("RkTrain");

            // noise level
            noiseLevelGroupBox.Text = base.GetLocalText("RkNoiseLevel");
            noiseLevelComboBox.Items.Clear();
            // The list is cleared before refilling so a repeated call does not double the items.
            // The fill order fixes the item indices: low 0, high 1, extreme 2.
            noiseLevelComboBox.Items.AddRange(new object[] { base.GetLocalText("RkLow"), base.GetLocalText("RkHigh"), base.GetLocalText("RkExtreme") });

            // registration mode
            registrationModeGroupBox.Text = base.GetLocalText("RkRegistrationMode");
            registrationModeCheckBox.Text = base.GetLocalText("RkCleanPrint");

            // rendering parameters
            renderingParametersGroupBox.Text = base.GetLocalText("RkRenderingParameters");
            spotSpacingScaleXLabel.Text = base.GetLocalText("RkSpotSpacingScaleX");
            spotSpacingScaleYLabel.Text = base.GetLocalText("RkSpotSpacingScaleY");
            spotSizeScaleLabel.Text = base.GetLocalText("RkSpotSizeScale");
            addedStrokeWidthLabel.Text = base.GetLocalText("RkAddedStrokeWidth");
            addedCharacterSpacingXLabel.Text = base.GetLocalText("RkAddedCharSpacingX");
            addedCharacterSpacingYLabel.Text = base.GetLocalText("RkAddedCharSpacingY");

            // string and position
            stringAndPositionGroupBox.Text = base.GetLocalText("RkStringAndPosition");
            adjustPositionButton.Text = base.GetLocalText("RkAdjustPosition");

            // wildcards
            wildcardsTabPage.Text = base.GetLocalText("RkWildcards");

            // position selection
            positionSelectionGroupBox.Text = base.GetLocalText("RkPositionSelection");

            // selected position
            selectedPositionGroupBox.Text = base.GetLocalText("RkSelectedPosition");
            verifyLabel.Text = base.GetLocalText("RkVerify");

            // available keys
            availableCharactersGroupBox.Text = base.GetLocalText("RkKeySelection");
            wildcardsUpperButton.Text = base.GetLocalText("RkUpper");
            wildcardsLowerButton.Text = base.GetLocalText("RkLower");
            wildcardsNumbersButton.Text = base.GetLocalText("RkNumbers");
            wildcardsAllButton.Text = base.GetLocalText("RkAll");
            wildcardsClearButton.Text = base.GetLocalText("RkClear");
            wildcardsTuneAfterTrainCheckBox.Text = base.GetLocalText("RkTuneAfterTrain");

            // actions
            wildcardsActionGroupBox.Text = base.GetLocalText("RkActions");
            wildcardsSelectedPositionRadioButton.Text = base.GetLocalText("RkSelectedPosition");
            wildcardsAllPositionsRadioButton.Text = base.GetLocalText("RkAllPositions");

            // selected keys
            selectedKeysGroupBox.Text = base.GetLocalText("RkSelectedKeys");
            selectedKeysAddButton.Text = base.GetLocalText("RkAdd");
            selectedKeysDeleteButton.Text = base.GetLocalText("RkDelete");

            // verification type
            verificationTypeGroupBox.Text = base.GetLocalText("RkVerification");
            verificationTypeNormalButton.Text = base.GetLocalText("RkNormal");
            verificationTypeAlwaysButton.Text = base.GetLocalText("RkAlways");

            // image params
            imageParamsTabPage.Text = base.GetLocalText("RkImageParams");
            additionSearchParamsGroupBox.Text = base.GetLocalText("RkAdditionalSearchParameters");
            imageScaleXLabel.Text = base.GetLocalText("RkScaleX");
            imageScaleUniformLabel.Text = base.GetLocalText("RkScaleUniform");
            rangeLabel.Text = base.GetLocalText("RkRange");
            nominalLabel.Text = base.GetLocalText("RkNominal");
            shearRangeToLabel.Text = base.GetLocalText("RkTo");
            // The four range separators share the RkTo text with the angle separator below.
            scaleYRangeToLabel.Text = base.GetLocalText("RkTo");
            scaleXRangeToLabel.Text = base.GetLocalText("RkTo");
            uniformScaleRangeToLabel.Text = base.GetLocalText("RkTo");
            angleRangeToLabel.Text = base.GetLocalText("RkTo");
            imageAngleLabel.Text = base.GetLocalText("RkAngleDeg");
            imageShearLabel.Text = base.GetLocalText("RkShearDeg");
            imageScaleYLabel.Text = base.GetLocalText("RkScaleY");
            searchModeGroupBox.Text = base.GetLocalText("RkSearchMode");
            wholeImageRadioButton.Text = base.GetLocalText("RkWholeImage");
            regionRadioButton.Text = base.GetLocalText("RkRegion");
            imageShiftYLabel.Text = base.GetLocalText("RkYShift");
            imageShiftXLabel.Text = base.GetLocalText("RkXShift");
            positionShiftRadioButton.Text = base.GetLocalText("RkPositionShift");
            imageAcceptThresholdLabel.Text = base.GetLocalText("RkAcceptThreshold");

            // character params
            characterParamsTabPage.Text = base.GetLocalText("RkCharacterParams");
            confusionGroupBox.Text = base.GetLocalText("RkConfusion");
            confidenceThresholdLabel.Text = base.GetLocalText("RkConfidenceThreshold");
            confusionThresholdLabel.Text = base.GetLocalText("RkConfusionThreshold");
            characterSearchParamsGroupBox.Text = base.GetLocalText("RkSearchParameters");
            characterShearCheckBox.Text = base.GetLocalText("RkShearDeg");
            characterScaleYCheckBox.Text = base.GetLocalText("RkScaleY");
            characterScaleXCheckBox.Text = base.GetLocalText("RkScaleX");
            characterScaleUniformCheckBox.Text = base.GetLocalText("RkScaleUniform");
            characterAngleCheckBox.Text = base.GetLocalText("RkAngleDeg");
            characterAcceptThresholdLabel.Text = base.GetLocalText("RkAcceptThresholdLabel");
            characterShiftYLabel.Text = base.GetLocalText("RkYShift");
            characterShiftXLabel.Text = base.GetLocalText("RkXShift");

            // advanced params tab page
            advancedParamsTabPage.Text = base.GetLocalText("RkAdvancedParams");
            timeoutEnabledCheckBox.Text = base.GetLocalText("RkTimeoutEnabled");
            earlyAcceptThresholdLabel.Text = base.GetLocalText("RkEarlyAcceptThreshold");
            earlyFailThresholdLabel.Text = base.GetLocalText("RkEarlyFailThreshold");
            contrastThresholdLabel.Text = base.GetLocalText("RkContrastThreshold");
            xyOverlapLabel.Text = base.GetLocalText("RkXYOverlap");
            timeoutUnitsLabel.Text = base.GetLocalText("RkTimeoutUnits");

            // results
            resultsTabPage.Text = base.GetLocalText("RkResults");
            characterResultsGroupBox.Text = base.GetLocalText("RkCharacterResults");
            overallResultsGroupBox.Text = base.GetLocalText("RkOverallResults");
            resultsDiagnosticsLabel.Text = base.GetLocalText("RkDiagnosticsLabel");
            resultsScoreLabel.Text = base.GetLocalText("RkScoreLabel");
            resultsStatusLabel.Text = base.GetLocalText("RkStatusLabel");

            // shared controls
            browseButton.Text = base.GetLocalText("RkBrowse");
            // These captions belong to controls that are not tied to one tab page, such as the
            // font selection and search controls.
            clearButton.Text = base.GetLocalText("RkClear");
            upperButton.Text = base.GetLocalText("RkUpper");
            lowerButton.Text = base.GetLocalText("RkLower");
            numbersButton.Text = base.GetLocalText("RkNumbers");
            allButton.Text = base.GetLocalText("RkAll");
            polarityGroupBox.Text = base.GetLocalText("RkPolarity");
            lightOnDarkRadioButton.Text = base.GetLocalText("RkLightOnDark");
            darkOnLightRadioButton.Text = base.GetLocalText("RkDarkOnLight");
            selectedFontFileGroupBox.Text = base.GetLocalText("RkSelectedFontFile");
            selectedFontGroupBox.Text = base.GetLocalText("RkSelectedFont");
            selectedAlphabetGroupBox.Text = base.GetLocalText("RkSelectedAlphabet");
            fontTrainButton.Text = base.GetLocalText("RkTrain");
            fontTuneAfterTrainCheckbox.Text = base.GetLocalText("RkTuneAfterTrain");
            startPoseSearchLabel.Text = base.GetLocalText("RkStartPoseSearch");
            imageSearchLabel.Text = base.GetLocalText("RkImageSearch");
            keySearchLabel.Text = base.GetLocalText("RkKeySearch");
            contrastThresholdSetIndividuallyRadioButton.Text = base.GetLocalText("RkSetIndividually");
            // Both set-individually radio buttons share one caption key.
            xyOverlapSetIndividuallyRadioButton.Text = base.GetLocalText("RkSetIndividually");
        }

        #endregion "Wildcards Section"

        #region " Windows Form Designer generated code "
        /// <summary>
        /// The order matters: fields are reset, InitializeComponent creates the controls,
        /// localizeGUI sets their captions, and only then are the subject and the event handlers
        /// attached.
        /// </summary>
        public CogOCVMaxEdit()
            : base()
        {
            // initialize local variables
            mWildcardsCharacterIndex = 0;
            // The wildcard index and these cached pattern, parameter, graphic and helper
            // references all start out empty; each is filled in later by other members of this
            // class.
            mCurrentPattern = null;
            mCurrentFontRenderParams = null;
            mCurrentRunParams = null;
            mCurrentImageSearchParams = null;
            mCurrentStartPoseSearchParams = null;
            mCurrentKeySearchParams = null;
            mTextGraphic = null;
            mPoseHelper = null;
            mBrowsigator = null;

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // This must follow InitializeComponent, because localizeGUI writes to the controls
            // that call creates.
            localizeGUI();

            // create subject
            this.Subject = new CogOCVMaxTool();

            // prepare confusion pairs table
            this.confusionDataGrid.SetDataBinding(new DataTable(), "");

            // get record/display view state collections
            cogToolDisplay1.RecordChange += OnToolDisplayRecordChange;
            // Both the record-change event and the display's Changed event are hooked here once,
            // for the lifetime of the control.
            cogToolDisplay1.Display.Changed += OnDisplayChanged;

            // enable tab control indexed changed
            this.tabControl1.SelectedIndexChanged += OnTabControlSelectedIndexChanged;

            // VisionPro 3.3 changes
            this.tbbElectric.Enabled = false;
            // The electric button is both disabled and hidden; the tool-tip and floating-results
            // buttons are only disabled, so they stay visible.
            this.tbbElectric.Visible = false;
            this.tbbToolTips.Enabled = false;
            this.tbbFloatingResults.Enabled = false;
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not when running from
            // a finalizer; the base class then does its own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal virtual TabPage textTabPage
        {
            get
            {
                return this._textTabPage;
            }
            // MethodImplOptions.Synchronized locks the instance for the duration of the setter, so
            // two assignments cannot interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._textTabPage = value;
            }
        }

        internal virtual TabPage characterParamsTabPage
        {
            get
            {
                return this._characterParamsTabPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._characterParamsTabPage = value;
            }
        }

        internal virtual TabPage advancedParamsTabPage
        {
            get
            {
                return this._advancedParamsTabPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._advancedParamsTabPage = value;
            }
        }

        internal virtual TabPage resultsTabPage
        {
            get
            {
                return this._resultsTabPage;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsTabPage = value;
            }
        }

        internal virtual CheckedListBox characterCheckedListBox
        {
            get
            {
                return this._characterCheckedListBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // New delegates are built on each set. Removing with -= still works, because
                // delegates to the same method on the same instance compare equal.
                EventHandler SelectedIndexChangedEventHandler = new EventHandler(characterCheckedListBox_SelectedIndexChanged);
                ItemCheckEventHandler ItemCheckEventHandler = new ItemCheckEventHandler(characterCheckedListBox_ItemCheck);
                var withBlock = _characterCheckedListBox;
                if (withBlock != null)
                {
                    // The handlers are taken off the old list box first, so a replaced control no
                    // longer calls into this editor.
                    withBlock.SelectedIndexChanged -= SelectedIndexChangedEventHandler;
                    withBlock.ItemCheck -= ItemCheckEventHandler;
                }
                // Assigning null is allowed: the old handlers are removed and no new ones are
                // attached.
                this._characterCheckedListBox = value;
                withBlock = _characterCheckedListBox;
                if (withBlock != null)
                {
                    withBlock.SelectedIndexChanged += SelectedIndexChangedEventHandler;
                    withBlock.ItemCheck += ItemCheckEventHandler;
                }
            }
        }

        internal virtual CogDisplay characterDisplay
        {
            get
            {
                return this._characterDisplay;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._characterDisplay = value;
            }
        }

        internal virtual Button clearButton
        {
            get
            {
                return this._clearButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap pattern: clearButton_Click is detached from the old button and
                // attached to the new one, so each button holds at most one copy of this handler.
                EventHandler ClickEventHandler = new EventHandler(clearButton_Click);
                var withBlock = _clearButton;
                if (withBlock != null)
                {
                    withBlock.Click -= ClickEventHandler;
                }
                this._clearButton = value;
                withBlock = _clearButton;
                if (withBlock != null)
                {
                    withBlock.Click += ClickEventHandler;
                }
            }
        }

        internal virtual Button upperButton
        {
            get
            {
                return this._upperButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Detaching before attaching means that assigning the same button twice still
                // leaves exactly one upperButton_Click subscription.
                EventHandler ClickEventHandler = new EventHandler(upperButton_Click);
                var withBlock = _upperButton;
                if (withBlock != null)
                {
                    withBlock.Click -= ClickEventHandler;
                }
                this._upperButton = value;
                withBlock = _upperButton;
                if (withBlock != null)
                {
                    withBlock.Click += ClickEventHandler;
                }
            }
        }

        internal virtual Button lowerButton
        {
            get
            {
                return this._lowerButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The lower-case button follows the same detach-then-attach swap.
                EventHandler ClickEventHandler = new EventHandler(lowerButton_Click);
                var withBlock = _lowerButton;
                if (withBlock != null)
                {
                    withBlock.Click -= ClickEventHandler;
                }
                this._lowerButton = value;
                withBlock = _lowerButton;
                if (withBlock != null)
                {
                    withBlock.Click += ClickEventHandler;
                }
            }
        }

        internal virtual Button numbersButton
        {
            get
            {
                return this._numbersButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The numbers button follows the same detach-then-attach swap.
                EventHandler ClickEventHandler = new EventHandler(numbersButton_Click);
                var withBlock = _numbersButton;
                if (withBlock != null)
                {
                    withBlock.Click -= ClickEventHandler;
                }
                this._numbersButton = value;
                withBlock = _numbersButton;
                if (withBlock != null)
                {
                    withBlock.Click += ClickEventHandler;
                }
            }
        }

        internal virtual Button allButton
        {
            get
            {
                return this._allButton;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The all button follows the same detach-then-attach swap, so its Click always
                // reaches allButton_Click exactly once.
                EventHandler ClickEventHandler = new EventHandler(allButton_Click);
                var withBlock = _allButton;
                if (withBlock != null)
                {
                    withBlock.Click -= ClickEventHandler;
                }
                this._allButton = value;
                withBlock = _allButton;
                if (withBlock != null)
                {
                    withBlock.Click += ClickEventHandler;
                }
            }
        }
        #endregion
    }
}
