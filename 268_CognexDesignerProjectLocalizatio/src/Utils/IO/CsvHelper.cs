namespace Cognex.Designer.Utils.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Reads and writes comma-separated files: a header row, then one row an item. Cells holding a comma, a quote or a
    /// line break are quoted, quotes doubled (RFC 4180).
    /// </summary>
    public static class CsvHelper
    {
        /// <summary>
        /// Writes the headers and one row for each item, the cells of a row given by <paramref name="getValues"/>.
        /// </summary>
        public static void Export<T>(string fileName, IList<string> headers, Func<T, IList<string>> getValues, IEnumerable<T> items)
        {
            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.WriteLine(string.Join(",", headers.Select(PrepareCell)));
                foreach (T item in items)
                    writer.WriteLine(string.Join(",", getValues(item).Select(PrepareCell)));
            }
        }

        /// <summary>
        /// Reads the file's rows after its header row into <paramref name="results"/> (at most <paramref name="maxRows"/>),
        /// each through <paramref name="convert"/> with the row's cells and the file's headers. The file must have every
        /// header of <paramref name="headers"/>.
        /// </summary>
        public static void Import<T>(string fileName, IList<string> headers, Func<IList<string>, IList<string>, T> convert, ref List<T> results, int maxRows = int.MaxValue)
        {
            if (results == null)
                results = new List<T>();
            using (var reader = new StreamReader(fileName, Encoding.UTF8, true))
            {
                int row = 0;
                List<string> fileHeaders = ReadRow(reader, ref row);
                if (fileHeaders == null)
                    throw new InvalidDataException("The file " + fileName + " is empty.");
                string missing = headers.FirstOrDefault(h => !fileHeaders.Contains(h));
                if (missing != null)
                    throw new InvalidDataException("The file " + fileName + " has no column " + missing + ".");

                List<string> values;
                int count = 0;
                while (count < maxRows && (values = ReadRow(reader, ref row)) != null)
                {
                    if (values.Count == 1 && values[0].Length == 0)
                        continue;
                    results.Add(convert(values, fileHeaders));
                    count++;
                }
            }
        }

        /// <summary>
        /// Reads one row (a quoted cell may hold line breaks); null at the end of the text. <paramref name="row"/> counts the lines read.
        /// </summary>
        public static List<string> ReadRow(TextReader reader, ref int row)
        {
            string line = reader.ReadLine();
            if (line == null)
                return null;
            row++;
            var cells = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; ; i++)
            {
                if (i == line.Length)
                {
                    if (!quoted)
                        break;
                    // A quoted cell goes on over the line break.
                    string next = reader.ReadLine();
                    if (next == null)
                        break;
                    row++;
                    cell.Append(Environment.NewLine);
                    line = next;
                    i = -1;
                    continue;
                }

                char c = line[i];
                if (quoted)
                {
                    if (c != '"')
                        cell.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                        cell.Append(line[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                    cell.Append(c);
            }

            cells.Add(cell.ToString());
            return cells;
        }

        /// <summary>
        /// The cell as written in a row: quoted, with its quotes doubled, when it holds a comma, a quote or a line break.
        /// </summary>
        public static string PrepareCell(string value)
        {
            if (value == null)
                return string.Empty;
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
