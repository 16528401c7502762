/*
 * Adapts an IWordBreakIdentifier to the Win32 rich edit word-break callback. The constructor
 * stores the classifier and wraps WordBreakCallback in a WordBreakDelegate exposed through
 * Delegate, which ties the delegate's lifetime to the handler. Each callback decodes the operation
 * code and forwards it to the matching classifier method.
 */
namespace Cognex.InSight.Controls.UI.Controls.RichTextBoxHelpers
{
  using System;
  using System.Windows.Forms;
  internal class WordBreakHandler
  {
    public WordBreakHandler(IWordBreakIdentifier classifier)
    {
      this.Classifier = classifier;
      this.Delegate = new WordBreakDelegate(this.WordBreakCallback);

    }

    [Flags]
    private enum WordBreakFlags
    {
      WBF_ISWHITE = 0x10,
      WBF_BREAKLINE = 0x20,
      WBF_BREAKAFTER = 0x40
    }

    private enum WordBreakOperationCodes
    {
      WB_LEFT = 0,
      WB_RIGHT = 1,
      WB_ISDELIMITER = 2,
      WB_CLASSIFY = 3,
      WB_MOVEWORDLEFT = 4,
      WB_MOVEWORDRIGHT = 5,
      WB_LEFTBREAK = 6,
      WB_RIGHTBREAK = 7
    }

    public WordBreakDelegate Delegate
    {
      get;
      private set;
    }

    public IWordBreakIdentifier Classifier
    {
      get;
      private set;
    }

    /// <summary>
    /// A null classifier makes every operation return 0, and any unrecognized operation code also
    /// returns 0; textLength is not read.
    /// </summary>
    int WordBreakCallback(String text, int currentIndex, int textLength, int operationCode)
    {
      if (this.Classifier == null)
      {
        return 0;
      }


      WordBreakOperationCodes mode = (WordBreakOperationCodes)operationCode;
      switch (mode)
      {
        // Delimiter tests and classification look only at text[0], so they require non-empty text.
        case WordBreakOperationCodes.WB_ISDELIMITER:
          if (!this.Classifier.IsDelimiter(text[0]))
          {
            return 0;
          }
          return 1;
        case WordBreakOperationCodes.WB_CLASSIFY:
          {
            // Flags combine: a space the classifier treats as a delimiter, with no extra class
            // flags, returns 0x10 | 0x20 = 0x30.
            Char c = text[0];
            int theResult = 0;
            if (char.IsWhiteSpace(c))
            {
              theResult |= (int)WordBreakFlags.WBF_ISWHITE;
            }
            if (this.Classifier.IsDelimiter(c))
            {
              theResult |= (int)WordBreakFlags.WBF_BREAKLINE;
            }
            // Classifier flags are merged unchecked, so they may add bits beyond the two set here.
            int flags = this.Classifier.GetCharacterClassFlags(c);
            theResult |= flags;
            return theResult;
          }
        // Plain left movement and word-left movement share the same classifier lookup, as do the
        // two right-hand codes below.
        case WordBreakOperationCodes.WB_LEFT:
        case WordBreakOperationCodes.WB_MOVEWORDLEFT:
          return this.Classifier.FindBeginningOfWord(text, currentIndex);
        case WordBreakOperationCodes.WB_RIGHT:
        case WordBreakOperationCodes.WB_MOVEWORDRIGHT:
          return this.Classifier.FindBeginningOfNextWord(text, currentIndex);
        case WordBreakOperationCodes.WB_LEFTBREAK:
          return this.Classifier.FindBeginningWordBreak(text, currentIndex);
        case WordBreakOperationCodes.WB_RIGHTBREAK:
          return this.Classifier.FindEndingWordBreak(text, currentIndex);
      }
      return 0;
    }

  }
}
