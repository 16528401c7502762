using System.Collections.Generic;
using System.Text;

namespace DiffMatchPatch
{
    /// <summary>
    /// The line-mode diff that the project diff's builders (part 408) call on the diff library (package DiffMatchPatch,
    /// whose own line mode is private): each line of the two texts is coded as one character, the coded texts are
    /// diffed, and the diffs are turned back into whole lines, so that every diff holds whole lines.
    /// </summary>
    public static class DiffMatchPatchLineMode
    {
        public static List<Diff> diff_lineMode(this diff_match_patch dmp, string text1, string text2)
        {
            List<string> lines = new List<string> { "" };
            Dictionary<string, int> codes = new Dictionary<string, int>();
            string chars1 = Encode(text1, lines, codes);
            string chars2 = Encode(text2, lines, codes);
            List<Diff> diffs = dmp.diff_main(chars1, chars2, false);
            foreach (Diff diff in diffs)
            {
                StringBuilder text = new StringBuilder();
                foreach (char c in diff.text)
                {
                    text.Append(lines[c]);
                }
                diff.text = text.ToString();
            }
            return diffs;
        }

        private static string Encode(string text, List<string> lines, Dictionary<string, int> codes)
        {
            StringBuilder chars = new StringBuilder();
            int start = 0;
            while (start < text.Length)
            {
                int end = text.IndexOf('\n', start);
                string line = end < 0 ? text.Substring(start) : text.Substring(start, end + 1 - start);
                start += line.Length;
                if (!codes.TryGetValue(line, out int code))
                {
                    code = lines.Count;
                    lines.Add(line);
                    codes[line] = code;
                }
                chars.Append((char)code);
            }
            return chars.ToString();
        }
    }
}
