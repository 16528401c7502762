/*
 * Composes Korean Hangul syllables from jamo typed one at a time, for a text control, through the
 * ITelvarenAsianCharacterProcessor interface. CheckText compares the host's text and selection
 * with the processor's own copy and adopts the host's state when they differ; ProcessNextChar then
 * applies one key, and the host reads the result from CurrentText, SelectedTextStart and
 * SelectedText. The syllable being composed is kept in _selectedChar and sits at _selectionStart
 * inside _currentText. Each Korean key takes that character out, combines it with the new jamo
 * using the Unicode syllable layout (U+AC00 + 588 per initial + 28 per medial + final index), and
 * puts back either the grown syllable or the committed one followed by the next start. Backspace
 * removes one jamo from the composing syllable using the reverse tables.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Implements ITelvarenAsianCharacterProcessor for Korean character set.
    /// </summary>
    public class TelvarenCharacterProcessorKorean : ITelvarenAsianCharacterProcessor
    {
        /// <summary>
        /// ProcessNextChar treats this character as a request to undo one jamo of the composing
        /// syllable.
        /// </summary>
        const char Backspace = '\b';
        /// <summary>
        /// First precomposed syllable (가); any syllable code is this plus 588 per initial index, 28
        /// per medial index and the final index.
        /// </summary>
        const char Hangul = '\uAC00';

        /// <summary>
        /// Per-jamo data. Index is a bit set: 1 marks a vowel, 2 a consonant that can open a
        /// syllable, and 4 one that can close a syllable as its final. For a consonant, Value is
        /// the code of its syllable with ㅏ and no final, which is the base for that initial; for a
        /// vowel, it is the medial offset (medial index times 28). Last is the consonant's final
        /// index, or 0 when it cannot be a final.
        /// </summary>
        private class JamoValue
        {
            public readonly char Value;
            public readonly char Index;
            public readonly char Last;

            /// <summary>
            /// Takes ints so the table can be written as plain numbers, including -1; each one is
            /// narrowed to char.
            /// </summary>
            public JamoValue(int index, int value, int last)
            {
                Index = (char)index;
                Value = (char)value;
                Last = (char)last;
            }
        }

        /// <summary>
        /// Keyed by the single, double and compound consonants and the simple vowels. Compound
        /// vowel jamo such as ㅘ are not keys, so they are handled like any other non-jamo Korean
        /// character.
        /// </summary>
        readonly Dictionary<char, JamoValue> _JAMOMap;
        /// <summary>
        /// Turns a lone consonant into its double when the same key is typed twice (ㄱ then ㄱ gives
        /// ㄲ); only the five consonants that have a doubled form are listed.
        /// </summary>
        readonly Dictionary<char, char> _C2CCMap;
        /// <summary>
        /// Reverse of _C2CCMap, used by backspace to take a doubled lone consonant back to its
        /// single form.
        /// </summary>
        readonly Dictionary<char, char> _CC2CMap;
        /// <summary>
        /// Indexed by the composing syllable's medial index (medial offset / 28). Each row lists
        /// vowels that merge with that medial, and the paired char's numeric value is the compound
        /// vowel's medial offset. Rows that are not set stay null, meaning no merge.
        /// </summary>
        readonly KeyValuePair<char, char>[][] _V2VVMap = new KeyValuePair<char, char>[20][];
        /// <summary>
        /// Indexed by the current final index; each pair maps a typed consonant to the final index
        /// of the merged final. For example, row 8 (ㄹ) with ㄱ gives 9. The array has 27 slots, so
        /// final 27 has no row, and lookups check the length first.
        /// </summary>
        readonly KeyValuePair<char, char>[][] _P2PPArray = new KeyValuePair<char, char>[27][];
        /// <summary>
        /// Indexed by final index; used when a vowel follows a syllable with a final. Key is the
        /// final that the committed syllable keeps, and Value is the ㅏ-base of the consonant that
        /// moves on to start the next syllable.
        /// </summary>
        readonly KeyValuePair<int, char>[] _PP2PCArray = new KeyValuePair<int, char>[28];

        /// <summary>
        /// Backspace table by final index: a compound or doubled final maps to its first part (9 to
        /// 8 for ㄺ to ㄹ, 2 to 1 for ㄲ to ㄱ), and a simple final maps to 0, which removes it.
        /// </summary>
        readonly int[] _PP2PArray = { 0, 0, 1, 1, 0, 4, 4, 0, 0, 8, 8, 8, 8, 8, 8, 8, 0, 0, 17, 0, 19, 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Backspace table by medial index: compound vowels map to the medial offset of their first
        /// vowel (9 to 11 go to 224 for ㅗ, 14 to 16 go to 364 for ㅜ, 19 goes to 504 for ㅡ), and 0
        /// marks a simple vowel.
        /// </summary>
        readonly int[] _VV2VArray = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 224, 224, 224, 0, 0, 364, 364, 364, 0, 0, 504, 0 };
        /// <summary>
        /// Compatibility consonant for each of the 19 initial indices, in Unicode initial order;
        /// backspace uses it to turn a syllable with a simple vowel back into its bare initial.
        /// </summary>
        readonly char[] _CV2CArray = { 'ㄱ', 'ㄲ', 'ㄴ', 'ㄷ', 'ㄸ', 'ㄹ', 'ㅁ', 'ㅂ', 'ㅃ', 'ㅅ', 'ㅆ', 'ㅇ', 'ㅈ', 'ㅉ', 'ㅊ', 'ㅋ', 'ㅌ', 'ㅍ', 'ㅎ' };

        /// <summary>
        /// The syllable or lone consonant being composed, held at _selectionStart inside
        /// _currentText; '\0' means no composition.
        /// </summary>
        char _selectedChar;
        /// <summary>
        /// Host selection length remembered by CheckText so SelectedText can return that range;
        /// ProcessNextChar resets it to 0.
        /// </summary>
        int _cachedSelectLength;
        /// <summary>
        /// Index in _currentText of the composing character, or of the caret when nothing is being
        /// composed.
        /// </summary>
        int _selectionStart;
        /// <summary>
        /// The processor's copy of the text, always including the composing character.
        /// </summary>
        string _currentText = string.Empty;

        /// <summary>
        /// Fills the lookup tables, which the other methods only read.
        /// </summary>
        public TelvarenCharacterProcessorKorean()
        {
            _JAMOMap = new Dictionary<char, JamoValue>();
            // Example: ㄱ has Index 14 (it can open a syllable and be a final), Value 44032 (가) and
            // Last 1, so 가 plus ㄱ gives 44032 + 0 + 1, which is 각.
            _JAMOMap.Add('ㄱ', new JamoValue(14, 44032, 1));
            _JAMOMap.Add('ㄲ', new JamoValue(6, 44620, 2));
            // Compound consonants carry only bit 4, so they are either added as a final or
            // inserted as plain text.
            _JAMOMap.Add('ㄳ', new JamoValue(4, -1, 3));
            _JAMOMap.Add('ㄴ', new JamoValue(14, 45208, 4));
            _JAMOMap.Add('ㄵ', new JamoValue(4, -1, 5));
            _JAMOMap.Add('ㄶ', new JamoValue(4, -1, 6));
            _JAMOMap.Add('ㄷ', new JamoValue(6, 45796, 7));
            // ㄸ, ㅃ and ㅉ have Index 2 and Last 0, so they cannot be finals; after a vowel they
            // commit the syllable and open a new one.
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
            // Vowels carry only bit 1 and their medial offset; for example, ㅗ's 224 is medial 8
            // times 28.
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

            // Row 8 is ㅗ, row 13 is ㅜ and row 18 is ㅡ.
            _V2VVMap[8] = new KeyValuePair<char, char>[3];
            _V2VVMap[8][0] = new KeyValuePair<char, char>('ㅏ', 'ü');
            _V2VVMap[8][1] = new KeyValuePair<char, char>('ㅐ', 'Ę');
            _V2VVMap[8][2] = new KeyValuePair<char, char>('ㅣ', 'Ĵ');

            _V2VVMap[13] = new KeyValuePair<char, char>[3];
            _V2VVMap[13][0] = new KeyValuePair<char, char>('ㅓ', 'ƈ');
            _V2VVMap[13][1] = new KeyValuePair<char, char>('ㅔ', 'Ƥ');
            _V2VVMap[13][2] = new KeyValuePair<char, char>('ㅣ', 'ǀ');

            _V2VVMap[18] = new KeyValuePair<char, char>[1];
            _V2VVMap[18][0] = new KeyValuePair<char, char>('ㅣ', 'Ȕ');

            // Rows exist for finals 1 (ㄱ), 4 (ㄴ), 8 (ㄹ), 17 (ㅂ) and 19 (ㅅ).
            _P2PPArray[1] = new KeyValuePair<char, char>[2];
            _P2PPArray[1][0] = new KeyValuePair<char, char>('ㄱ', '\x0002');
            _P2PPArray[1][1] = new KeyValuePair<char, char>('ㅅ', '\x0003');

            _P2PPArray[4] = new KeyValuePair<char, char>[2];
            _P2PPArray[4][0] = new KeyValuePair<char, char>('ㅈ', '\x0005');
            _P2PPArray[4][1] = new KeyValuePair<char, char>('ㅎ', '\x0006');

            _P2PPArray[8] = new KeyValuePair<char, char>[7];
            _P2PPArray[8][0] = new KeyValuePair<char, char>('ㄱ', '\x0009');
            _P2PPArray[8][1] = new KeyValuePair<char, char>('ㅁ', '\x000A');
            _P2PPArray[8][2] = new KeyValuePair<char, char>('ㅂ', '\x000B');
            _P2PPArray[8][3] = new KeyValuePair<char, char>('ㅅ', '\x000C');
            _P2PPArray[8][4] = new KeyValuePair<char, char>('ㅌ', '\x000D');
            _P2PPArray[8][5] = new KeyValuePair<char, char>('ㅍ', '\x000E');
            _P2PPArray[8][6] = new KeyValuePair<char, char>('ㅎ', '\x000F');

            _P2PPArray[17] = new KeyValuePair<char, char>[1];
            _P2PPArray[17][0] = new KeyValuePair<char, char>('ㅅ', '\x0012');

            _P2PPArray[19] = new KeyValuePair<char, char>[1];
            _P2PPArray[19][0] = new KeyValuePair<char, char>('ㅅ', '\x0014');

            _PP2PCArray[0] = new KeyValuePair<int, char>(0, '\x0000');
            // Entries with Key 0 move the whole final. For 각 plus ㅏ, entry 1 gives 가 committed and
            // 가 plus ㅏ, which is 가 again, composing.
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

        /// <summary>
        /// Applies one typed character to _currentText and returns true when the text changed.
        /// Korean characters drive composition. Backspace only undoes part of a composing syllable.
        /// Any other character commits the composition and is inserted at the caret.
        /// </summary>
        public bool ProcessNextChar(char newChar, string currentString, int charPosition, int selectionLength)
        {
            bool valueChanged = false;
            // A host selection cached by CheckText stops applying once a key is processed, so
            // afterwards SelectedText reports only the composing character.
            _cachedSelectLength = 0;

            // With nothing composing, a selected range that is typed over is removed first, using
            // the host's position and length.
            if (_selectedChar == 0 && selectionLength > 0 && _currentText.Length > 0)
            {
                _currentText = _currentText.Remove(charPosition, selectionLength);
            }

            // The composition survives only while the host caret is still at _selectionStart and,
            // when something is composing, the host shows exactly that one character selected.
            // Otherwise the composition ends and the host's position is adopted.
            if (charPosition != _selectionStart || (_selectedChar != 0 && (selectionLength != 1)))
            {
                _selectedChar = '\0';
                _selectionStart = charPosition;
            }

            // Every code unit from U+3131 to U+D7A3 takes this path, whether it is a jamo or a
            // precomposed syllable.
            if (IsKoreanCharacter(newChar))
            {
                List<char> tempChars = new List<char>(_currentText.ToCharArray());
                // The composing character is taken out of the working copy so that each branch can
                // put back either its grown form or the committed form followed by the next start.
                if (_selectedChar != 0)
                    tempChars.RemoveAt(_selectionStart);

                // Stays null for precomposed syllables, compound vowel jamo and other characters
                // in the range; these are inserted as they are.
                JamoValue jamoValue = null;
                if (_JAMOMap.ContainsKey(newChar))
                    jamoValue = _JAMOMap[newChar];

                // Gives initial base, medial offset (-1 for a lone consonant) and final index, or
                // null when nothing is being composed.
                int[] hangulValue = ParseHangul(_selectedChar);

                if (hangulValue == null)
                {
                    if (jamoValue == null)
                    {
                        // A non-jamo character is inserted and the caret moves past it, so nothing
                        // composes.
                        InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                        Next(++_selectionStart);
                    }
                    else
                    {
                        // A consonant that can open a syllable becomes the new composing
                        // character, at the caret.
                        if ((jamoValue.Index & 2) != 0)
                        {
                            _selectedChar = newChar;
                            InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                        }
                        else
                        {
                            // A vowel or compound consonant with nothing to join is inserted as
                            // plain text.
                            InsertOrAddCharacter(tempChars, _selectionStart, newChar);

                            if (_selectionStart != tempChars.Count)
                                Next(++_selectionStart);
                        }
                    }
                }
                else
                {
                    // A non-jamo character commits the composing one and is inserted after it, and
                    // the caret moves past both.
                    if (jamoValue == null)
                    {
                        if (_selectedChar != 0)
                            InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);

                        InsertOrAddCharacter(tempChars, _selectionStart, newChar);

                        Next(++_selectionStart);
                    }
                    else
                    {
                        // Three cases follow, by the shape of the composing character: a syllable
                        // with a final, a syllable without one, and a lone consonant.
                        if (hangulValue[2] != 0)
                        {
                            // A consonant after a final either merges into a compound final or
                            // commits the syllable and becomes the new lone composing consonant.
                            if ((jamoValue.Index & 2) != 0)
                            {
                                // The length check keeps final 27, which has no row, from indexing
                                // past _P2PPArray.
                                if (hangulValue[2] < _P2PPArray.Length && _P2PPArray[(int)(ushort)hangulValue[2]] != null)
                                {
                                    char jamo = '\0';
                                    foreach (KeyValuePair<char, char> kvp in _P2PPArray[(int)(ushort)hangulValue[2]])
                                    {
                                        if (kvp.Key == newChar)
                                        {
                                            jamo = kvp.Value;
                                            break;
                                        }
                                    }

                                    // Only a final pair listed in _P2PPArray for the current final
                                    // merges into a compound final. When newChar is not listed,
                                    // jamo stays '\0', the syllable is committed and newChar starts
                                    // a new one.
                                    if (jamo != '\0')
                                    {
                                        // Example: 갈 (base 44032, medial 0, final 8) plus ㄱ finds
                                        // 9 in row 8, so the new code is 44041, which is 갉.
                                        _selectedChar = (char)(hangulValue[0] + hangulValue[1] + jamo);
                                        InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                                    }
                                    else
                                    {
                                        InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);

                                        _selectedChar = newChar;
                                        InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                                    }
                                }
                                else
                                {
                                    // The current final has no row, so the syllable is committed
                                    // and newChar becomes the lone composing consonant.
                                    InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);

                                    _selectedChar = newChar;
                                    InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                                }
                            }
                            else if ((jamoValue.Index & 1) != 0)
                            {
                                // A final ㅇ (index 21) stays on the committed syllable, and the
                                // vowel starts a new syllable from 50500, the same base that
                                // _JAMOMap stores for ㅇ.
                                if (hangulValue[2] == 21)
                                {
                                    InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);
                                    _selectedChar = (char)(50500 + jamoValue.Value);
                                    InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                                }
                                else
                                {
                                    // Other finals split: the committed syllable keeps
                                    // _PP2PCArray's Key as its final, and the moved consonant's
                                    // ㅏ-base plus the vowel offset becomes the composing syllable.
                                    // Example: 닭 (final 9) plus ㅗ commits 달 and composes 44032 +
                                    // 224, which is 고.
                                    InsertOrAddCharacter(tempChars, _selectionStart++, (char)(hangulValue[0] + hangulValue[1] + _PP2PCArray[hangulValue[2]].Key));
                                    _selectedChar = (char)(_PP2PCArray[hangulValue[2]].Value + _JAMOMap[newChar].Value);
                                    InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                                }
                            }
                            else
                            {
                                // Only compound consonants reach this branch, since they carry
                                // neither bit 2 nor bit 1; the syllable is committed and the
                                // compound is inserted after it.
                                InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);
                                InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                                _selectionStart = -1;
                            }
                        }
                        else if (hangulValue[1] > -1)
                        {
                            // Bit 4 is tested before anything else, so a consonant that can also
                            // open a syllable is attached here as a final; it moves to the next
                            // syllable only if a vowel follows. Example: 가 plus ㄴ gives 44032 + 0
                            // + 4, which is 간.
                            if ((jamoValue.Index & 4) != 0)
                            {
                                _selectedChar = (char)(hangulValue[0] + hangulValue[1] + jamoValue.Last);
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                            else if ((jamoValue.Index & 1) != 0)
                            {
                                // The row is the medial offset divided by 28; medial 20 (ㅣ) equals
                                // the array length, so it takes the else path.
                                if ((hangulValue[1] / 28) < _V2VVMap.Length && _V2VVMap[(hangulValue[1] / 28)] != null)
                                {
                                    char jamo = '\0';
                                    foreach (KeyValuePair<char, char> kvp in _V2VVMap[(hangulValue[1] / 28)])
                                    {
                                        if (kvp.Key == newChar)
                                        {
                                            jamo = kvp.Value;
                                        }
                                    }

                                    // If newChar is not in the row, jamo is 0, the syllable is
                                    // committed and newChar is inserted after it. There is no
                                    // break here, so the last matching key in the row wins.
                                    if (jamo != '\0')
                                    {
                                        // The paired value is a medial offset, so it is added to
                                        // the initial base alone. Example: 고 (medial 8) plus ㅏ
                                        // gives 과.
                                        _selectedChar = (char)(hangulValue[0] + jamo);
                                        InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                                    }
                                    else
                                    {
                                        InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);
                                        InsertOrAddCharacter(tempChars, _selectionStart, newChar);

                                        Next(++_selectionStart);
                                    }
                                }
                                else
                                {
                                    // The medial has no merge row, so the vowel is inserted as
                                    // plain text after the committed syllable, and nothing
                                    // composes.
                                    InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);
                                    InsertOrAddCharacter(tempChars, _selectionStart, newChar);

                                    Next(++_selectionStart);
                                }
                            }
                            else
                            {
                                // Only ㄸ, ㅃ and ㅉ reach this branch, since they cannot be finals;
                                // the syllable is committed and the consonant starts the next one.
                                InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);

                                _selectedChar = newChar;
                                InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                            }
                        }
                        else
                        {
                            // The composing character is a lone consonant, so a vowel joins it
                            // into an open syllable. Example: ㄱ (44032) plus ㅗ (224) gives 44256,
                            // which is 고.
                            if ((jamoValue.Index & 1) != 0)
                            {
                                _selectedChar = (char)(_JAMOMap[_selectedChar].Value + jamoValue.Value);
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                            else if ((newChar == _selectedChar) && _C2CCMap.ContainsKey(newChar))
                            {
                                _selectedChar = _C2CCMap[newChar];
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                            else
                            {
                                InsertOrAddCharacter(tempChars, _selectionStart++, _selectedChar);

                                // The next consonant becomes the composing one if it can open a
                                // syllable; a compound consonant is inserted as plain text and the
                                // caret moves past it.
                                if ((jamoValue.Index & 2) != 0)
                                {
                                    _selectedChar = newChar;
                                    InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                                }
                                else
                                {
                                    InsertOrAddCharacter(tempChars, _selectionStart, newChar);
                                    Next(++_selectionStart);
                                }
                            }
                        }
                    }
                }

                // The copy is written back after every Korean character, so true is returned even
                // when nothing is left composing.
                _currentText = new string(tempChars.ToArray());
                valueChanged = true;
            }
            else if (newChar == Backspace)
            {
                // Backspace is handled only while something is composing; otherwise the method
                // returns false and leaves the text and caret unchanged.
                if (_selectedChar != 0)
                {
                    int[] hangulValue = ParseHangul(_selectedChar);
                    if (hangulValue != null)
                    {
                        List<char> tempChars = new List<char>(_currentText.ToCharArray());
                        if (_selectedChar != 0)
                            tempChars.RemoveAt(_selectionStart);

                        // A final is removed before anything else: a compound final drops its
                        // second part and a simple final goes entirely, so 닭 becomes 달 and then 다.
                        if (hangulValue[2] != 0)
                        {
                            _selectedChar = (char)(hangulValue[0] + hangulValue[1] + _PP2PArray[hangulValue[2]]);
                            InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                        }
                        else if (hangulValue[1] > -1)
                        {
                            int vowelIndex = hangulValue[1] / 28;

                            if (vowelIndex < _VV2VArray.Length && _VV2VArray[vowelIndex] != 0)
                            {
                                // A compound vowel drops back to its first vowel, using the offset
                                // in _VV2VArray. Example: 과 (medial 9) goes to 224 (ㅗ), giving 고.
                                _selectedChar = (char)(hangulValue[0] + _VV2VArray[vowelIndex]);
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                            else
                            {
                                // This branch is reached for simple vowels. The initial
                                // is recomputed from the syllable's code point, (code - U+AC00) /
                                // 588, and mapped back to the bare consonant letter.
                                vowelIndex = (ushort)(hangulValue[0] - Hangul) / (21 * 28);

                                _selectedChar = _CV2CArray[vowelIndex];
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                        }
                        else
                        {
                            // For a lone consonant, a double goes back to its single form. A
                            // single consonant is left out of the rebuilt text, so it is deleted
                            // and composition ends at the same position.
                            if (_CC2CMap.ContainsKey(_selectedChar))
                            {
                                _selectedChar = _CC2CMap[_selectedChar];
                                InsertOrAddCharacter(tempChars, _selectionStart, _selectedChar);
                            }
                            else
                                _selectedChar = '\0';
                        }

                        _currentText = new string(tempChars.ToArray());
                        valueChanged = true;
                    }
                }
            }
            else
            {
                // Any other character commits the composition, which is already in _currentText,
                // by moving the caret past it.
                if (_selectedChar != 0)
                    Next(++_selectionStart);

                List<char> tempChars = new List<char>(_currentText.ToCharArray());
                // The character is inserted at the caret and the caret then moves past it.
                InsertOrAddCharacter(tempChars, _selectionStart, newChar);

                _currentText = new string(tempChars.ToArray());
                Next(++_selectionStart);
                valueChanged = true;
            }

            return valueChanged;
        }
        
        /// <summary>
        /// Returns true only when the host text is non-empty and equals the copy, and the host
        /// selection is one character at _selectionStart. That is how the composing character stays
        /// selected between keys. Otherwise all state is reset to the host's text and selection
        /// start, the selection length is cached for SelectedText, and false is returned.
        /// </summary>
        public bool CheckText(string currentString, int selectionStart, int selectionLength)
        {
            if (!string.IsNullOrEmpty(currentString) && currentString == _currentText && selectionStart == _selectionStart && selectionLength == 1)
                return true;

            Clear();
            _selectionStart = selectionStart;
            _cachedSelectLength = selectionLength;
            _currentText = currentString;
            return false;
        }

        /// <summary>
        /// Resets every field to its starting state, ending any composition and emptying the copy.
        /// </summary>
        public void Clear()
        {
            _cachedSelectLength = 0;
            _selectedChar = '\0';
            _selectionStart = 0;
            _currentText = string.Empty;
        }

        /// <summary>
        /// Position of the composing character, or of the caret when nothing is being composed.
        /// </summary>
        public int SelectedTextStart
        {
            get { return _selectionStart; }
        }

        public string CurrentText
        {
            get { return _currentText; }
        }

        /// <summary>
        /// The composing character as a one-character string when there is one. Otherwise it is the
        /// host range cached by CheckText, or empty when no length is cached or the range runs past
        /// the end of the text.
        /// </summary>
        public string SelectedText
        {
            get
            {
                if (_selectedChar == 0)
                {
                    if (_cachedSelectLength == 0 || _currentText.Length < _selectionStart + _cachedSelectLength)
                        return string.Empty;
                    else
                        return _currentText.Substring(_selectionStart, _cachedSelectLength);
                }
                else
                    return new string(new char[] { _selectedChar });
            }
        }

        /// <summary>
        /// No suggestion list is offered; the getter always returns null.
        /// </summary>
        public string[] Suggestions
        {
            get { return null; }
        }

        /// <summary>
        /// Fixed at -1; any assigned value is discarded.
        /// </summary>
        public int AllowedSuggestions
        {
            get { return -1; }
            set { }
        }

        /// <summary>
        /// Returns [initial base, medial offset, final index]. The base already includes U+AC00, so
        /// base + medial + final is a code point. A lone consonant gives its ㅏ-base, -1 and 0.
        /// Example: 닭 is 45805; minus 44032 that is 1773, which is 3 × 588 + 9, so the result is
        /// [45796, 0, 9].
        /// </summary>
        private int[] ParseHangul(char bufferChar)
        {
            if (bufferChar == 0)
                return null;

            if (IsConsonant(bufferChar))
            {
                int[] consonantValue = new int[] { _JAMOMap[bufferChar].Value, -1, 0 };
                return consonantValue;
            }

            // Any character that is not a compatibility consonant is treated as a precomposed
            // syllable.
            bufferChar -= Hangul;

            int[] hangulValue;
            hangulValue = new int[3];

            // initial consonant index
            hangulValue[0] = Hangul + 588 * (bufferChar / 588);
            // The remainder holds the medial and final together, as 28 per medial index plus the
            // final index.
            bufferChar = (char)(bufferChar % 588);

            // medial vowel index
            hangulValue[1] = 28 * (bufferChar / 28);
            hangulValue[2] = bufferChar % 28;

            return hangulValue;
        }

        /// <summary>
        /// True from U+3131, the first compatibility jamo, through U+D7A3, the last precomposed
        /// syllable, inclusive.
        /// </summary>
        private bool IsKoreanCharacter(char c)
        {
            return !(c < 0x3131 || c > 0xD7A3);
        }

        /// <summary>
        /// True for U+3131 to U+314E, the compatibility consonants ㄱ to ㅎ, including doubles and
        /// compounds.
        /// </summary>
        private bool IsConsonant(char c)
        {
            return (c > 0x3130 && c < 0x314F);
        }
        /// <summary>
        /// Moves the caret and ends composition; callers pass the pre-incremented start to step
        /// past the character just placed.
        /// </summary>
        private void Next(int selectionStart)
        {
            _selectionStart = selectionStart;
            _selectedChar = '\0';
        }

        /// <summary>
        /// Inserts at location, or appends when location is at or past the end, so a caret beyond
        /// the text still adds at the end.
        /// </summary>
        private void InsertOrAddCharacter(List<char> charArray, int location, char newChar)
        {
            if (location < charArray.Count)
                charArray.Insert(location, newChar);
            else
                charArray.Add(newChar);
        }
    }
}
