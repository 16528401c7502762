/*
 * Splits text containing ANSI escape sequences into runs, each with a foreground color, background
 * color and font. It renders those runs onto a Graphics surface or appends them to a RichTextBox.
 * Parse walks the regex matches in order and emits the text between sequences with the attributes
 * in force. It updates those attributes only for sequences ending in 'm'. DrawString and
 * AppendRichTextBox are TextHandler callbacks over Parse, so any attribute Parse learns to handle
 * reaches both outputs. Attribute state lives only in locals of each Parse call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  /// <summary>How to parse ANSI codes:<br />
  /// http://en.wikipedia.org/wiki/ANSI_escape_code.
  /// This is the 'CSI parameters m' SGR (Select Graphic Rendition) section.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class TelvarenAnsiTextParser
  {
    /// <summary>(0-7) The eight standard ANSI 8/16-color foreground colors.</summary>
    public static readonly Color[] AnsiColors =
    {
      Color.Black, Color.Red, Color.Green, Color.Yellow,
      Color.Blue, Color.Magenta, Color.Cyan, Color.White
    };

    /// <summary>(0-7) The eight standard ANSI 8/16-color foreground colors, as brushes.</summary>
    public static readonly Brush[] AnsiBrushes =
    {
      Brushes.Black, Brushes.Red, Brushes.Green, Brushes.Yellow,
      Brushes.Blue, Brushes.Magenta, Brushes.Cyan, Brushes.White
    };

    /// <summary>
    /// Matches ESC '[' followed by zero or more 'N;' parameters, then an optional final number and
    /// one letter. Group 1 holds the 'N;' parameters, one capture each, group 2 the final number
    /// and group 3 the letter. For ESC[1;31m, group 1 captures 1, group 2 is 31 and group 3 is m.
    /// </summary>
    private static readonly Regex AnsiRegex = new Regex(
      "\\033\\[(?:([0-9]+);)*([0-9]+)?([A-Za-z])",
      RegexOptions.Compiled);

    /// <summary>
    /// Receives one run of text with the attributes that apply to it. An empty input string
    /// produces one call with an empty run.
    /// </summary>
    public delegate void TextHandler(string text, Color foreColor, Color backColor, Font font);

    public static void Parse(string text, Color defaultForeColor, Color defaultBackColor, Font defaultFont, TextHandler textHandler)
    {
      if (text == null)
        return;

      // Fast path: text without any ESC character is passed through as one run with the default
      // attributes.
      if (!(from c in text where c == '\x001B' select c).Contains('\x001B'))
      {
        textHandler(text, defaultForeColor, defaultBackColor, defaultFont);
        return;
      }

      var curForeColor = defaultForeColor;
      var curBackColor = defaultBackColor;
      var curFont = defaultFont;
      var curFontFamily = defaultFont.FontFamily;
      var curFontStyle = defaultFont.Style;
      var matches = AnsiRegex.Matches(text);
      // Index just past the last consumed sequence. Text between it and the next match is emitted
      // as plain output.
      int start = 0;
      foreach (Match match in matches)
      {
        Group g;
        if (match.Index > start)
        {
          string preSubstring = text.Substring(start, match.Index - start);
          textHandler(preSubstring, curForeColor, curBackColor, curFont);
        }

        // The escape sequence itself is never emitted, whatever its letter.
        start = match.Index + match.Length;

        if (match.Groups.Count == 0)
          continue;

        // The last group is the command letter. Any letter other than 'm', including uppercase
        // 'M', leaves the attributes unchanged.
        g = match.Groups[match.Groups.Count - 1];

        if (g.Value.Length == 0)
          continue;

        switch (g.Value[0])
        {
          // Changes in text attributes
          case 'm':
            {
              bool anythingMatched = false;

              // Iterate skipping first and last group
              for (int i = 1; i < match.Groups.Count - 1; i++)
              {
                // Group 1 may hold several captures, one per 'N;' parameter, and each is applied
                // in order. For 1;4;31, bold, underline and a red foreground all accumulate.
                var group = match.Groups[i];
                foreach (Capture c in group.Captures)
                {
                  if (c.Length == 0)
                    continue;

                  // Set before parsing, so a number too large for int still counts as a parameter.
                  // It then blocks the reset below even though it changes nothing.
                  anythingMatched = true;
                  int a;
                  if (!int.TryParse(c.Value, out a))
                    continue;

                  // 30-37 and 40-47 index the same eight-color table. For example, 34 selects
                  // AnsiColors[4], blue, as the foreground, and 44 selects the same blue as the
                  // background.
                  if (30 <= a && a <= 37)
                    curForeColor = AnsiColors[a - 30];
                  else if (40 <= a && a <= 47)
                    curBackColor = AnsiColors[a - 40];
                  else
                  {
                    switch (a)
                    {
                      // normal and default font family and style
                      case 0:
                          curForeColor = defaultForeColor;
                          curBackColor = defaultBackColor;
                          curFontFamily = defaultFont.FontFamily;
                          curFontStyle = defaultFont.Style;
                          break;

                      // default font family
                      case 10:
                        curFontFamily = defaultFont.FontFamily;
                        break;
                      // alternative font family
                      case 11:
                        curFontFamily = FontFamily.GenericMonospace;
                        break;
                      // alternative font family
                      case 12:
                        curFontFamily = FontFamily.GenericSansSerif;
                        break;
                      // alternative font family
                      case 13:
                        curFontFamily = FontFamily.GenericSerif;
                        break;

                      // bold
                      case 1:
                        curFontStyle |= FontStyle.Bold;
                        break;

                      // unbold
                      case 22:
                        curFontStyle &= ~FontStyle.Bold;
                        break;

                      // italic
                      case 3:
                        curFontStyle |= FontStyle.Italic;
                        break;

                      // unitalic
                      case 23:
                        curFontStyle &= ~FontStyle.Italic;
                        break;

                      // underline
                      case 4:
                        curFontStyle |= FontStyle.Underline;
                        break;

                      // deunderline
                      case 24:
                        curFontStyle &= ~FontStyle.Underline;
                        break;

                      // strikeout
                      case 9:
                        curFontStyle |= FontStyle.Strikeout;
                        break;

                      // strikein
                      case 29:
                        curFontStyle &= ~FontStyle.Strikeout;
                        break;

                      // default foreground text color
                      case 39:
                        curForeColor = defaultForeColor;
                        break;

                      // default background text color
                      case 49:
                        curBackColor = defaultBackColor;
                        break;

                      // other attributes are ignored
                      default:
                        break;
                    }
                  }
                }
              }

              // A bare ESC[m carries no parameters and resets every attribute, the same as code 0.
              if (!anythingMatched)
              {
                curForeColor = defaultForeColor;
                curBackColor = defaultBackColor;
                curFontFamily = defaultFont.FontFamily;
                curFontStyle = defaultFont.Style;
              }
            }

            // We only do that for the 'm' mode change
            if (!curFont.FontFamily.Equals(curFontFamily) || curFont.Style != curFontStyle)
            {
              // The font is rebuilt only when its family or style actually changed. Returning to
              // the defaults reuses defaultFont itself. Otherwise a new Font keeps the default
              // size, so no code changes the text size.
              if (curFontStyle == defaultFont.Style && curFontFamily.Equals(defaultFont.FontFamily))
                curFont = defaultFont;
              else
                curFont = new Font(curFontFamily, defaultFont.Size, curFontStyle);
            }
            break;

          // Cursor back forward down etc, screen modes, key strings, other modes
          default:
          // No changes
            continue;
        }
      }

      // Text after the last sequence is emitted with the final attributes.
      if (start < text.Length)
      {
        var lastSubstring = text.Substring(start);
        textHandler(lastSubstring, curForeColor, curBackColor, curFont);
      }
    }

    /// <summary>
    /// Draws the runs left to right on one line inside rect. Each run is measured at the current
    /// pen position and given the full rect height. Its background is filled when that color is
    /// set, and then its text is drawn. pt.X advances by the measured width, so runs sit side by
    /// side.
    /// </summary>
    public static void DrawString(Graphics gr, string text, Color defaultForeColor, Color defaultBackColor, Font defaultFont, RectangleF rect, StringFormat format)
    {
      // Color.Empty is replaced with black as the default foreground.
      if (defaultForeColor.IsEmpty)
        defaultForeColor = Color.Black;

      // Stock brushes are the starting values. A new SolidBrush is created only when a run's color
      // differs from the current brush, and the replaced brush goes through DisposeBrush.
      var foreBrush = (SolidBrush)Brushes.Black;
      var backBrush = (SolidBrush)Brushes.White;
      var lastBackColor = defaultBackColor;
      PointF pt = rect.Location;

      Parse(text, defaultForeColor, defaultBackColor, defaultFont,
        delegate(string substr, Color foreColor, Color backColor, Font font)
        {
          if (foreBrush.Color != foreColor)
          {
            DisposeBrush(foreBrush);
            foreBrush = new SolidBrush(foreColor);
          }

          SizeF sz = gr.MeasureString(substr, font, pt, format);
          sz.Height = rect.Height;
          RectangleF textRect = new RectangleF(pt, sz);
          lastBackColor = backColor;

          if (!backColor.IsEmpty)
          {
            if (backBrush.Color != backColor)
            {
              DisposeBrush(backBrush);
              backBrush = new SolidBrush(backColor);
            }

            gr.FillRectangle(backBrush, textRect);
          }

          gr.DrawString(substr, font, foreBrush, textRect, format);
          pt.X += sz.Width;
        });

      // When the text ends before the right edge, the rest of the line is filled with the last
      // run's background color. The width reaches one pixel past rect.Right.
      if (pt.X < rect.Right && !lastBackColor.IsEmpty)
      {
        if (backBrush.Color != lastBackColor)
        {
          DisposeBrush(backBrush);
          backBrush = new SolidBrush(lastBackColor);
        }

        gr.FillRectangle(backBrush, pt.X, rect.Top, rect.Right - pt.X + 1, rect.Height);
      }

      DisposeBrush(foreBrush);
      DisposeBrush(backBrush);
    }

    /// <summary>
    /// The stock Black and White brushes are shared static objects and are never disposed. Only
    /// brushes created in DrawString are released.
    /// </summary>
    private static void DisposeBrush(SolidBrush brush)
    {
      if (brush != Brushes.Black && brush != Brushes.White)
        brush.Dispose();
    }

    /// <summary>
    /// Appends each run at the end of the box with its own formatting. The box's own ForeColor,
    /// BackColor and Font are the defaults that reset codes return to.
    /// </summary>
    public static void AppendRichTextBox(RichTextBox rtf, string text)
    {
      Parse(text, rtf.ForeColor, rtf.BackColor, rtf.Font,
        delegate(string substr, Color foreColor, Color backColor, Font font)
        {
          // A start past the end is clamped to the text length. The caret moves to the end, so the
          // selection formatting set next applies only to the inserted run.
          rtf.SelectionStart = int.MaxValue;
          rtf.SelectionColor = foreColor;
          rtf.SelectionBackColor = backColor;
          rtf.SelectionFont = font;
          rtf.SelectedText = substr;
        });
    }
  }
}
