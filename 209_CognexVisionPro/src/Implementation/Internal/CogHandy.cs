using System;
using System.Text;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Small text helpers of the edit controls (30 files of parts 156, 184, 187, 339 call it; no part held it).
    /// </summary>
    public static class CogHandy
    {
        /// <summary>
        /// The text broken into lines of at most width characters at the spaces between words (a longer word stays
        /// whole on its own line); the text's own line breaks are kept. Used for long tool tips.
        /// </summary>
        public static string WrapText(string text, int width)
        {
            if (string.IsNullOrEmpty(text) || width <= 0)
                return text;
            StringBuilder result = new StringBuilder();
            string[] paragraphs = text.Replace("\r\n", "\n").Split('\n');
            for (int p = 0; p < paragraphs.Length; p++)
            {
                if (p > 0)
                    result.Append(Environment.NewLine);
                int lineLength = 0;
                foreach (string word in paragraphs[p].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (lineLength > 0 && lineLength + 1 + word.Length > width)
                    {
                        result.Append(Environment.NewLine);
                        lineLength = 0;
                    }
                    else if (lineLength > 0)
                    {
                        result.Append(' ');
                        lineLength++;
                    }
                    result.Append(word);
                    lineLength += word.Length;
                }
            }
            return result.ToString();
        }
    }
}
