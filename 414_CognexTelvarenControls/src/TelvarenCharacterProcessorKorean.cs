/*
 * Composes Korean Hangul syllables from single jamo keystrokes, keeping its own copy of the edited
 * text, the insertion point and the one character still being composed. ProcessNextChar handles
 * each key. It takes the composing character out of the text and splits it with ParseHangul using
 * Unicode syllable arithmetic (44032 + 588 per initial + 28 per vowel + final index). It then
 * combines the parts with the new jamo through the lookup tables and reinserts the result, or
 * commits it and starts a new one. Backspace undoes one jamo of the composing character, and any
 * other character commits it. CheckText resets all state whenever the caller's text or selection
 * stops matching.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenCharacterProcessorKorean : ITelvarenAsianCharacterProcessor
    {
        /// <summary>
        /// Per-jamo data. Index is a bit set read by ProcessNextChar: 0x01 marks a vowel, 0x02 a
        /// consonant that can open a composition, and 0x04 one that can be added as a final. For a
        /// consonant, Value is its syllable code with vowel offset 0 and no final, or -1 for jamo
        /// that occur only as compound finals; for a vowel it is the offset in steps of 28. Last is
        /// the final-consonant index, 0 when the jamo can't be a final.
        /// </summary>
        private class JamoValue
        {
            public readonly char Value;
            public readonly char Index;
            public readonly char Last;

            public JamoValue(int index, int value, int last)
            {
                Index = (char)index;
                Value = (char)value;
                Last = (char)last;
            }
        }

        #region fields/constants
        private const char Backspace = '\b';

        /// <summary>
        /// Keyed by compatibility jamo; characters not in it, such as precomposed syllables, leave
        /// jamoValue null and take the plain insert paths.
        /// </summary>
        Dictionary<char, JamoValue> _JAMOMap;
        /// <summary>
        /// Pressing the same consonant again while only that consonant is composed turns it into
        /// its doubled form, e.g. ㄱ then ㄱ gives ㄲ.
        /// </summary>
        Dictionary<char, char> _C2CCMap;
        /// <summary>
        /// Reverse of _C2CCMap, used by backspace on a lone doubled consonant.
        /// </summary>
        Dictionary<char, char> _CC2CMap;
        /// <summary>
        /// Indexed by vowel index (vowel offset / 28); each entry pairs the second vowel with the
        /// compound vowel's offset stored as a char, which is added to the syllable base.
        /// </summary>
        readonly KeyValuePair<char, char>[][] _V2VVMap = new KeyValuePair<char, char>[20][];
        /// <summary>
        /// Indexed by final index; each entry pairs a consonant that joins the current final into a
        /// compound final with the new final index, e.g. final 1 (ㄱ) plus ㅅ gives final 3.
        /// </summary>
        readonly KeyValuePair<char, char>[][] _P2PPArray = new KeyValuePair<char, char>[27][];
        /// <summary>
        /// Indexed by final index, used when a vowel follows a syllable with a final: Key is the
        /// final kept on the committed syllable, Value is the vowel-offset-0 syllable of the
        /// consonant that moves on, e.g. 9 keeps 8 and moves '가'.
        /// </summary>
        readonly KeyValuePair<int, char>[] _PP2PCArray = new KeyValuePair<int, char>[28];
        /// <summary>
        /// Backspace on a final: final index to the final left after removing its last consonant,
        /// e.g. 3 to 1 and 8 to 0.
        /// </summary>
        readonly int[] _PP2PArray = new int[] { 0, 0, 1, 1, 0, 4, 4, 0, 0, 8, 8, 8, 8, 8, 8, 8, 0, 0, 17, 0, 19, 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Vowel index to the offset left after backspace on a compound vowel, e.g. 9, 10 and 11 to
        /// 224 (ㅗ); zero entries mark simple vowels.
        /// </summary>
        readonly int[] _VV2VArray = new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 224, 224, 224, 0, 0, 364, 364, 364, 0, 0, 504, 0 };
        /// <summary>
        /// Initial-consonant index, (syllable base - 44032) / 588, to its compatibility jamo; used
        /// when backspace removes the only vowel.
        /// </summary>
        readonly char[] _CV2CArray = new char[] { 'ㄱ', 'ㄲ', 'ㄴ', 'ㄷ', 'ㄸ', 'ㄹ', 'ㅁ', 'ㅂ', 'ㅃ', 'ㅅ', 'ㅆ', 'ㅇ', 'ㅈ', 'ㅉ', 'ㅊ', 'ㅋ', 'ㅌ', 'ㅍ', 'ㅎ' };

        /// <summary>
        /// The processor's copy of the text, including the composing character.
        /// </summary>
        string _currentText = String.Empty;
        /// <summary>
        /// The lone consonant or syllable being composed, '\0' when none; it sits in _currentText
        /// at _selectionStart.
        /// </summary>
        char _selectedChar = '\0';
        /// <summary>
        /// Selection length recorded by CheckText, read by SelectedText only when nothing is
        /// composed.
        /// </summary>
        int _cachedSelectLength = 0;
        /// <summary>
        /// Position of the composing character, or where the next character is inserted.
        /// </summary>
        int _selectionStart = 0;

        #endregion

        #region constructor
        public TelvarenCharacterProcessorKorean()
        {
            _JAMOMap = new Dictionary<char, JamoValue>();
            // Consonant Values step by 588 per initial, e.g. ㄱ 44032, ㄲ 44620, ㄴ 45208; vowel
            // Values step by 28, e.g. ㅐ 28, ㅗ 224.
            _JAMOMap.Add('ㄱ', new JamoValue(14, 44032, 1));
            _JAMOMap.Add('ㄲ', new JamoValue(6, 44620, 2));
            _JAMOMap.Add('ㄳ', new JamoValue(4, -1, 3));
            _JAMOMap.Add('ㄴ', new JamoValue(14, 45208, 4));
            _JAMOMap.Add('ㄵ', new JamoValue(4, -1, 5));
            _JAMOMap.Add('ㄶ', new JamoValue(4, -1, 6));
            _JAMOMap.Add('ㄷ', new JamoValue(6, 45796, 7));
            _JAMOMap.Add('ㄸ', new JamoValue(2, 46384, 0));
            _JAMOMap.Add('ㄹ', new JamoValue(14, 46972, 8));
            _JAMOMap.Add('ㄺ', new JamoValue(4, -1, 9));
            _JAMOMap.Add('ㄻ', new JamoValue(4, -1, 10));
            _JAMOMap.Add('ㄼ', new JamoValue(4, -1, 11));
            _JAMOMap.Add('ㄽ', new JamoValue(4, -1, 12));
            _JAMOMap.Add('ㄾ', new JamoValue(4, -1, 13));
            _JAMOMap.Add('ㄿ', new JamoValue(4, -1, 14));
            _JAMOMap.Add('ㅀ', new JamoValue(4, -1, 15));
            _JAMOMap.Add('ㅁ', new JamoValue(6, 47560, 16));
            _JAMOMap.Add('ㅂ', new JamoValue(14, 48148, 17));
            _JAMOMap.Add('ㅃ', new JamoValue(2, 48736, 0));
            _JAMOMap.Add('ㅄ', new JamoValue(4, -1, 18));
            _JAMOMap.Add('ㅅ', new JamoValue(14, 49324, 19));
            _JAMOMap.Add('ㅆ', new JamoValue(6, 49912, 20));
            _JAMOMap.Add('ㅇ', new JamoValue(6, 50500, 21));
            _JAMOMap.Add('ㅈ', new JamoValue(6, 51088, 22));
            _JAMOMap.Add('ㅉ', new JamoValue(2, 51676, 0));
            _JAMOMap.Add('ㅊ', new JamoValue(6, 52264, 23));
            _JAMOMap.Add('ㅋ', new JamoValue(6, 52852, 24));
            _JAMOMap.Add('ㅌ', new JamoValue(6, 53440, 25));
            _JAMOMap.Add('ㅍ', new JamoValue(6, 54028, 26));
            _JAMOMap.Add('ㅎ', new JamoValue(6, 54616, 27));
            _JAMOMap.Add('ㅏ', new JamoValue(1, 0, 0));
            _JAMOMap.Add('ㅐ', new JamoValue(1, 28, 0));
            _JAMOMap.Add('ㅑ', new JamoValue(1, 56, 0));
            _JAMOMap.Add('ㅒ', new JamoValue(1, 84, 0));
            _JAMOMap.Add('ㅓ', new JamoValue(1, 112, 0));
            _JAMOMap.Add('ㅔ', new JamoValue(1, 140, 0));
            _JAMOMap.Add('ㅕ', new JamoValue(1, 168, 0));
            _JAMOMap.Add('ㅖ', new JamoValue(1, 196, 0));
            _JAMOMap.Add('ㅗ', new JamoValue(1, 224, 0));
            _JAMOMap.Add('ㅛ', new JamoValue(1, 336, 0));
            _JAMOMap.Add('ㅜ', new JamoValue(1, 364, 0));
            _JAMOMap.Add('ㅠ', new JamoValue(1, 476, 0));
            _JAMOMap.Add('ㅡ', new JamoValue(1, 504, 0));
            _JAMOMap.Add('ㅣ', new JamoValue(1, 560, 0));
            _C2CCMap = new Dictionary<char, char>();
            _C2CCMap.Add('ㄱ', 'ㄲ');
            _C2CCMap.Add('ㄷ', 'ㄸ');
            _C2CCMap.Add('ㅂ', 'ㅃ');
            _C2CCMap.Add('ㅅ', 'ㅆ');
            _C2CCMap.Add('ㅈ', 'ㅉ');
            _CC2CMap = new Dictionary<char, char>();
            _CC2CMap.Add('ㄲ', 'ㄱ');
            _CC2CMap.Add('ㄸ', 'ㄷ');
            _CC2CMap.Add('ㅃ', 'ㅂ');
            _CC2CMap.Add('ㅆ', 'ㅅ');
            _CC2CMap.Add('ㅉ', 'ㅈ');
            // Only ㅗ (index 8), ㅜ (13) and ㅡ (18) start compound vowels.
            _V2VVMap[8] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅏ', 'ü'), new KeyValuePair<char, char>('ㅐ', 'Ę'), new KeyValuePair<char, char>('ㅣ', 'Ĵ') };
            _V2VVMap[13] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅓ', 'ƈ'), new KeyValuePair<char, char>('ㅔ', 'Ƥ'), new KeyValuePair<char, char>('ㅣ', 'ǀ') };
            _V2VVMap[18] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅣ', 'Ȕ') };
            // Only finals 1 (ㄱ), 4 (ㄴ), 8 (ㄹ), 17 (ㅂ) and 19 (ㅅ) can take a second consonant.
            _P2PPArray[1] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㄱ', '\x02'), new KeyValuePair<char, char>('ㅅ', '\x03') };
            _P2PPArray[4] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅈ', '\x05'), new KeyValuePair<char, char>('ㅎ', '\x06') };
            _P2PPArray[8] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㄱ', '\x09'), new KeyValuePair<char, char>('ㅁ', '\n'), new KeyValuePair<char, char>('ㅂ', '\v'), new KeyValuePair<char, char>('ㅅ', '\f'), new KeyValuePair<char, char>('ㅌ', '\r'), new KeyValuePair<char, char>('ㅍ', '\x0e'), new KeyValuePair<char, char>('ㅎ', '\x0f') };
            _P2PPArray[17] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅅ', '\x12') };
            _P2PPArray[19] = new KeyValuePair<char, char>[] { new KeyValuePair<char, char>('ㅅ', '\x14') };
            _PP2PCArray[0] = new KeyValuePair<int, char>(0, '\0');
            _PP2PCArray[1] = new KeyValuePair<int, char>(0, '가');
            _PP2PCArray[2] = new KeyValuePair<int, char>(0, '까');
            _PP2PCArray[3] = new KeyValuePair<int, char>(1, '사');
            _PP2PCArray[4] = new KeyValuePair<int, char>(0, '나');
            _PP2PCArray[5] = new KeyValuePair<int, char>(4, '자');
            _PP2PCArray[6] = new KeyValuePair<int, char>(4, '하');
            _PP2PCArray[7] = new KeyValuePair<int, char>(0, '다');
            _PP2PCArray[8] = new KeyValuePair<int, char>(0, '라');
            _PP2PCArray[9] = new KeyValuePair<int, char>(8, '가');
            _PP2PCArray[10] = new KeyValuePair<int, char>(8, '마');
            _PP2PCArray[11] = new KeyValuePair<int, char>(8, '바');
            _PP2PCArray[12] = new KeyValuePair<int, char>(8, '사');
            _PP2PCArray[13] = new KeyValuePair<int, char>(8, '타');
            _PP2PCArray[14] = new KeyValuePair<int, char>(8, '파');
            _PP2PCArray[15] = new KeyValuePair<int, char>(8, '하');
            _PP2PCArray[16] = new KeyValuePair<int, char>(0, '마');
            _PP2PCArray[17] = new KeyValuePair<int, char>(0, '바');
            _PP2PCArray[18] = new KeyValuePair<int, char>(17, '사');
            _PP2PCArray[19] = new KeyValuePair<int, char>(0, '사');
            _PP2PCArray[20] = new KeyValuePair<int, char>(0, '싸');
            _PP2PCArray[21] = new KeyValuePair<int, char>(0, '아');
            _PP2PCArray[22] = new KeyValuePair<int, char>(0, '자');
            _PP2PCArray[23] = new KeyValuePair<int, char>(0, '차');
            _PP2PCArray[24] = new KeyValuePair<int, char>(0, '카');
            _PP2PCArray[25] = new KeyValuePair<int, char>(0, '타');
            _PP2PCArray[26] = new KeyValuePair<int, char>(0, '파');
            _PP2PCArray[27] = new KeyValuePair<int, char>(0, '하');
        }
        #endregion

        #region public methods
        /// <summary>
        /// Applies one keystroke to the stored text and returns true when CurrentText, SelectedText
        /// and SelectedTextStart have changed. It returns false only for a backspace with nothing
        /// composed, and then changes nothing. currentString is not read; the method works on the
        /// text stored by CheckText.
        /// </summary>
        public bool ProcessNextChar(char newChar, string currentString, int charPosition, int selectionLength)
        {
            bool needReplace = false;
            // Cleared so SelectedText afterwards reports only the composing character.
            _cachedSelectLength = 0;
            // With nothing composed, a selected range is replaced by the keystroke, so it is cut
            // from the stored copy first.
            if (_selectedChar == '\0' && selectionLength > 0 && _currentText.Length > 0)
            {
                _currentText = _currentText.Remove(charPosition, selectionLength);
            }
            // Composition survives only while the insertion point is unchanged and exactly the
            // composing character is selected; otherwise that character stays in the text as
            // committed and work restarts at charPosition.
            if (charPosition != _selectionStart || (_selectedChar != '\0' && selectionLength != 1))
            {
                _selectedChar = '\0';
                _selectionStart = charPosition;
            }

            if (IsKoreanCharacter(newChar))
            {
                List<char> charArray = new List<char>(_currentText.ToCharArray());
                if (_selectedChar != '\0')
                {
                    // Every composing path below reinserts this character, either changed or
                    // committed as it was.
                    charArray.RemoveAt(_selectionStart);
                }//remove current bufferchar, if it exists

                JamoValue jamoValue = null;
                if (_JAMOMap.ContainsKey(newChar))
                {
                    jamoValue = _JAMOMap[newChar];
                }

                // Gives [syllable base, vowel offset or -1 for a lone consonant, final index], or
                // null when nothing is composed.
                int[] bufferCharArray = ParseHangul(_selectedChar);
                if (bufferCharArray == null)
                {
                    if (jamoValue == null)
                    {
                        // A character outside the map is inserted and committed at once.
                        InsertOrAddCharacter(charArray, _selectionStart, newChar);
                        Next(++_selectionStart);
                    }
                    else if ((jamoValue.Index & 0x02) != 0)
                    {
                        // A consonant that can open a syllable starts a new composition.
                        _selectedChar = newChar;
                        InsertOrAddCharacter(charArray, _selectionStart, newChar);
                    }
                    else
                    {
                        // Vowels and compound-final jamo with nothing to attach to are inserted as
                        // plain characters.
                        InsertOrAddCharacter(charArray, _selectionStart, newChar);
                        if (_selectionStart != charArray.Count)
                        {
                            Next(++_selectionStart);
                        }
                    }
                }

                else if (jamoValue == null)
                {
                    // A character outside the map ends the composition: the composing character is
                    // committed and the new one goes after it.
                    if (_selectedChar != '\0')
                    {
                        InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                    }
                    InsertOrAddCharacter(charArray, _selectionStart, newChar);
                    Next(++_selectionStart);
                }

                else
                {
                    if (bufferCharArray[2] != 0)
                    {
                        // A consonant after a final may join it into a compound final, keeping the
                        // syllable open, e.g. 갈 (44040) + ㄱ gives final 9, 44041 (갉). With no
                        // match, the syllable is committed and the consonant starts the next
                        // composition.
                        if ((jamoValue.Index & 0x02) != 0)
                        {
                            if (bufferCharArray[2] < _P2PPArray.Length && _P2PPArray[(int)(ushort)bufferCharArray[2]] != null)
                            {
                                char _tempchar = '\0';
                                foreach (KeyValuePair<char, char> A in _P2PPArray[(int)(ushort)bufferCharArray[2]])
                                {
                                    if (A.Key == newChar)
                                    {
                                        _tempchar = A.Value;
                                        break;
                                    }
                                }
                                if (_tempchar != '\0')
                                {
                                    _selectedChar = (char)(bufferCharArray[0] + bufferCharArray[1] + _tempchar);
                                    InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                                }
                                else
                                {
                                    InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                                    _selectedChar = newChar;
                                    InsertOrAddCharacter(charArray, _selectionStart, newChar);
                                }
                            }
                            else
                            {
                                InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                                _selectedChar = newChar;
                                InsertOrAddCharacter(charArray, _selectionStart, newChar);
                            }
                        }
                        else if ((jamoValue.Index & 0x01) != 0)
                        {
                            // After final ㅇ (21), the syllable is committed with its ㅇ kept and
                            // the vowel opens a new syllable on the 아 base (50500), e.g. 강 + ㅏ
                            // gives 강아.
                            if (bufferCharArray[2] == 21)
                            {
                                InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                                _selectedChar = (char)(50500 + jamoValue.Value);
                                InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                            }
                            else
                            {
                                // Other finals hand their last consonant to the new syllable, e.g.
                                // 갈 (final 8) + ㅓ commits 가 and composes 라 + 112 = 러; 갉 (final 9)
                                // + ㅏ commits 갈 and composes 가.
                                InsertOrAddCharacter(charArray, _selectionStart++, (char)(bufferCharArray[0] + bufferCharArray[1] + _PP2PCArray[bufferCharArray[2]].Key));
                                _selectedChar = (char)(_PP2PCArray[bufferCharArray[2]].Value + _JAMOMap[newChar].Value);
                                InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                            }
                        }
                        else
                        {
                            // A jamo that can only be part of a compound final, such as ㄳ, goes in
                            // after the syllable as a plain character.
                            InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                            InsertOrAddCharacter(charArray, _selectionStart, newChar);
                            _selectionStart = -1;
                        }
                    }
                    else if (bufferCharArray[1] > -1)
                    {
                        // Syllable without a final: a consonant with the 0x04 bit becomes its
                        // final through Last, e.g. 가 (44032) + ㄴ (Last 4) gives 44036, 간.
                        if ((jamoValue.Index & 0x04) != 0)
                        {
                            _selectedChar = (char)(bufferCharArray[0] + bufferCharArray[1] + jamoValue.Last);
                            InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                        }
                        else if ((jamoValue.Index & 0x01) != 0)
                        {
                            // A second vowel can form a compound vowel: the offset from _V2VVMap
                            // replaces the vowel on the same base. With no match, the syllable is
                            // committed and the vowel is inserted as a plain, committed character.
                            if (bufferCharArray[1] / 28 < _V2VVMap.Length && _V2VVMap[bufferCharArray[1] / 28] != null)
                            {
                                char _tempchar = '\0';
                                foreach (KeyValuePair<char, char> A in _V2VVMap[bufferCharArray[1] / 28])
                                {
                                    if (A.Key == newChar)
                                    {
                                        _tempchar = A.Value;
                                    }
                                }
                                if (_tempchar != '\0')
                                {
                                    _selectedChar = (char)(bufferCharArray[0] + _tempchar);
                                    InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                                }
                                else
                                {
                                    InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                                    InsertOrAddCharacter(charArray, _selectionStart, newChar);
                                    Next(++_selectionStart);
                                }
                            }
                            else
                            {
                                InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                                InsertOrAddCharacter(charArray, _selectionStart, newChar);
                                Next(++_selectionStart);
                            }
                        }
                        else
                        {
                            // Consonants without the 0x04 bit (ㄸ, ㅃ, ㅉ) commit the syllable and
                            // start a new composition.
                            InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                            _selectedChar = newChar;
                            InsertOrAddCharacter(charArray, _selectionStart, newChar);
                        }
                    }
                    else
                    {
                        if ((jamoValue.Index & 0x01) != 0)
                        {
                            // Lone consonant plus vowel: consonant base plus vowel offset, e.g. ㄴ
                            // (45208) + ㅐ (28) gives 45236, 내.
                            _selectedChar = (char)(_JAMOMap[_selectedChar].Value + jamoValue.Value);
                            InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                        }
                        else if (newChar == _selectedChar && _C2CCMap.ContainsKey(newChar))
                        {
                            // The same consonant twice becomes its doubled form when it has one.
                            _selectedChar = _C2CCMap[newChar];
                            InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                        }
                        else
                        {
                            // Otherwise the consonant is committed; the new jamo either starts the
                            // next composition or, for vowels and compound-final jamo, is inserted
                            // and committed.
                            InsertOrAddCharacter(charArray, _selectionStart++, _selectedChar);
                            if ((jamoValue.Index & 0x02) != 0)
                            {
                                _selectedChar = newChar;
                                InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                            }
                            else
                            {
                                InsertOrAddCharacter(charArray, _selectionStart, newChar);
                                Next(++_selectionStart);
                            }
                        }
                    }
                }
                _currentText = new string(charArray.ToArray());
                needReplace = true;
            }
            else if (newChar == Backspace)//for backspace
            {
                // Backspace acts only on the composing character, removing its last jamo.
                if (_selectedChar != '\0')
                {
                    int[] bufferCharArray = ParseHangul(_selectedChar);
                    if (bufferCharArray != null)
                    {
                        List<char> charArray = new List<char>(_currentText.ToCharArray());
                        if (_selectedChar != '\0')
                        {
                            charArray.RemoveAt(_selectionStart);
                        }

                        if (bufferCharArray[2] != 0)
                        {
                            // The final loses its last consonant, e.g. 갉 (final 9) becomes 갈 (8)
                            // and 갈 becomes 가 (0).
                            _selectedChar = (char)(bufferCharArray[0] + bufferCharArray[1] + _PP2PArray[bufferCharArray[2]]);
                            InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                        }
                        else if (bufferCharArray[1] > -1)
                        {
                            int i = bufferCharArray[1] / 28;
                            // A compound vowel drops back to its first vowel; a simple vowel
                            // falls back to the initial consonant.
                            if (i < _VV2VArray.Length && _VV2VArray[i] != 0)
                            {
                                _selectedChar = (char)(bufferCharArray[0] + _VV2VArray[i]);
                                InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                            }
                            else
                            {
                                // Recovers the initial from the base, e.g. 나 (45208): (45208 -
                                // 44032) / 588 = 2, which is ㄴ in _CV2CArray.
                                i = (ushort)(bufferCharArray[0] - 44032) / 588;
                                _selectedChar = _CV2CArray[i];
                                InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                            }
                        }
                        else if (_CC2CMap.ContainsKey(_selectedChar))
                        {
                            // A lone doubled consonant goes back to the single one, e.g. ㄲ to ㄱ.
                            _selectedChar = _CC2CMap[_selectedChar];
                            InsertOrAddCharacter(charArray, _selectionStart, _selectedChar);
                        }
                        else
                        {
                            // A lone single consonant is deleted outright: it was removed above
                            // and is not reinserted.
                            _selectedChar = '\0';
                        }
                        _currentText = new string(charArray.ToArray());
                        needReplace = true;
                    }
                }
            }
            else
            {
                //for non-ko chars
                if (_selectedChar != '\0')
                {
                    // The composing character is already in the text, so stepping past it commits
                    // it and the new character goes after it.
                    Next(++_selectionStart);
                }
                List<char> charArray = new List<char>(_currentText.ToCharArray());
                InsertOrAddCharacter(charArray, _selectionStart, newChar);
                _currentText = new string(charArray.ToArray());
                Next(++_selectionStart);
                needReplace = true;
            }
            return needReplace;
        }

        /// <summary>
        /// Returns true when the caller's non-empty text and one-character selection still match
        /// the stored state, so composition can continue. Otherwise it drops any composition, takes
        /// over the caller's text, start and selection length, and returns false.
        /// </summary>
        public bool CheckText(string currentString, int selectionStart, int selectionLength)
        {
            if (!string.IsNullOrEmpty(currentString) && currentString == _currentText && selectionStart == _selectionStart && selectionLength == 1)
            {
                return true;
            }
            Clear();
            _selectionStart = selectionStart;
            _cachedSelectLength = selectionLength;
            _currentText = currentString;
            return false;
        }

        public void Clear()
        {
            _cachedSelectLength = 0;
            _selectedChar = '\0';
            _selectionStart = 0;
            _currentText = string.Empty;
        }
        #endregion

        #region public properties

        public int SelectedTextStart
        {
            get { return _selectionStart; }
        }

        public string CurrentText
        {
            get { return _currentText; }
        }

        public string SelectedText
        {
            get
            {
                // While composing, this is the composing character; otherwise it is the selection
                // recorded by CheckText, or empty when none was recorded or it no longer fits the
                // text.
                if (_selectedChar == '\0')
                {
                    if (_cachedSelectLength == 0 || _currentText.Length < _selectionStart + _cachedSelectLength)
                    {
                        return string.Empty;
                    }
                    return _currentText.Substring(_selectionStart, _cachedSelectLength);
                }
                return new string(new char[] { _selectedChar });
            }
        }

        public String[] Suggestions
        {
            get { return null; }
        }

        public int AllowedSuggestions
        {
            get { return -1; }//no limit
            set
            {
                //nothing....
            }
        }

        #endregion

        /// <summary>
        /// Splits a syllable with code = 44032 + 588 × initial + 28 × vowel + final, e.g. 각 (44033)
        /// gives [44032, 0, 1] and 내 (45236) gives [45208, 28, 0]. A lone consonant jamo gives its
        /// base from _JAMOMap with -1 as the vowel. Expects '\0', a consonant jamo or a precomposed
        /// syllable.
        /// </summary>
        private int[] ParseHangul(char bufferChar)
        {
            if (bufferChar == '\0')
            {
                return null;
            }
            if (IsConsonant(bufferChar))
            {
                return new int[] { _JAMOMap[bufferChar].Value, -1, 0 };
            }
            bufferChar -= (char)44032;
            int[] r = new int[] { 44032 + 588 * (bufferChar / 588), 0, 0 };
            bufferChar = (char)(bufferChar % 588);
            r[1] = 28 * (bufferChar / 28);
            r[2] = (bufferChar % 28);
            return r;
        }

        /// <summary>
        /// Range check from 12593 (the first compatibility consonant) to 55203 (the last
        /// precomposed syllable). Every code point in between passes, and those not in _JAMOMap
        /// take the plain insert paths.
        /// </summary>
        private bool IsKoreanCharacter(char c)
        {
            if (c < 12593 || c > 55203)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for the compatibility consonants ㄱ through ㅎ, compound-final ones included.
        /// </summary>
        private bool IsConsonant(char c)
        {
            if (c > 12592 && c < 12623)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the insertion point and ends any composition; the last composing character stays
        /// in the text as committed.
        /// </summary>
        private void Next(int selectionStart)
        {
            _selectionStart = selectionStart;
            _selectedChar = '\0';
        }

        /// <summary>
        /// Appends when location is at or past the end, so a position beyond the text does not
        /// throw.
        /// </summary>
        private void InsertOrAddCharacter(List<char> charArray, int location, char newChar)
        {
            if (location < charArray.Count)
            {
                charArray.Insert(location, newChar);
            }
            else
            {
                charArray.Add(newChar);
            }
        }
    }
}
