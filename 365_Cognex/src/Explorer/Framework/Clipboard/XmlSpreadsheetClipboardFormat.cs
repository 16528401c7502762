using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Cognex.Common;

namespace Cognex.Explorer.Framework.Clipboard
{
    /// <summary>
    /// This class provides methods to access the native Excel XML Spreadsheet clipboard
    /// format.
    /// </summary>
    public static class XmlSpreadsheetClipboardFormat
    {
        /// <summary>
        /// The format this class provides access to is the Excel XML Spreadsheet clipboard
        /// format, whose name is "Xml Spreadsheet".
        /// </summary>
        private const string XmlSpreadsheetFormat = "Xml Spreadsheet";
        /// <summary>
        /// The namespace URI of the Excel XML Spreadsheet format.
        /// </summary>
        private const string XmlSpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// A namespace is required when manipulating the data as an XML document, which
        /// this namespace is.
        /// </summary>
        private static readonly XNamespace sNamespace =
            "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Provide access to the format name we're providing acces to.
        /// </summary>
        public static string Format
        {
            get
            {
                return XmlSpreadsheetFormat;
            }
        }

        /// <summary>
        /// Indicates whether or not this type of clipboard format is actually present.
        /// </summary>
        public static bool IsPresent
        {
            get
            {
                return System.Windows.Forms.Clipboard.ContainsData(XmlSpreadsheetFormat);
            }
        }

        /// <summary>
        /// Interpret the Excel XML Spreadsheet clipboard format to provide high level
        /// information about the relative content position and value of the cells within
        /// a spreadsheet.  An empty enumeration is returned on failure.
        /// </summary>
        /// <returns>
        /// The high level information about a spreadsheet contained within the clipboard.
        /// </returns>
        public static IEnumerable<SpreadsheetCell> GetCells()
        {
            try
            {
                string xml = GetXml();
                // When GetXml returns an empty string, the parse throws and the catch below
                // returns an empty enumeration.
                XDocument doc = XDocument.Parse(xml);

                // Only the first Worksheet is read, and a Table is found only as its direct child.
                var worksheetElement = doc
                    .Descendants(sNamespace + "Worksheet")
                    .FirstOrDefault();

                if (worksheetElement == null)
                {
                    throw new ApplicationException("Worksheet element not present.");
                }

                var tableElement = worksheetElement
                    .Elements(sNamespace + "Table")
                    .FirstOrDefault();

                if (tableElement == null)
                {
                    throw new ApplicationException("Table element not present.");
                }

                // The document is parsed here, but both methods are iterators. The cells are built
                // from the parsed tree each time the result is enumerated.
                return CellsFromTable(tableElement).AddEmptyCells();
            }
            catch (Exception ex)
            {
                // I know it seems kind of silly to log the exception here, and then
                // return an empty collection so we don't let any exceptions pass
                // up the stack, but really, nobody else can do this job if we do it
                // here.
                ExceptionHelper.LogAndDebug(ex, null);
                return Enumerable.Empty<SpreadsheetCell>();
            }
        }

        /// <summary>
        /// Pull the complete Excel XML Spreadsheet format information from the clipboard
        /// and provide it back as XML as a string.  Empty string is returned if the
        /// Excel XML Spreadsheet format is not available on the clipboard.
        /// </summary>
        /// <returns>
        /// The Excel XML Spreadsheet clipboard format information returned as XML.
        /// </returns>
        public static string GetXml()
        {
            try
            {
                object contents = System.Windows.Forms.Clipboard.GetData(XmlSpreadsheetFormat);

                // Anything other than a stream, including null when the format is absent, yields
                // an empty string.
                var contentStream = contents as Stream;
                if (contentStream == null)
                {
                    return string.Empty;
                }

                // This reads from the current position to the end of the stream.
                var xmlBytes = new byte[contentStream.Length - contentStream.Position];
                contentStream.Read(xmlBytes, 0, (int)(contentStream.Length - contentStream.Position));
                // The bytes are decoded as UTF-8. Trailing NUL characters are
                // trimmed because XML cannot contain them after the root element.
                var xml = Encoding.UTF8.GetString(xmlBytes).TrimEnd('\0');
                return xml;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Deliver the size of an Excel XML Spreadsheet format based on the information.
        /// NOTE: It is critical that the collection provided includes empty cells for the
        /// width and height values to be accurrate.
        /// </summary>
        /// <param name="cells">
        /// The information which describes the content of an Excel XML Spreadsheet.
        /// </param>
        /// <returns>
        /// The dimensions of the cells enumeration.
        /// </returns>
        public static Size GetCellRangeSize(this IEnumerable<SpreadsheetCell> cells)
        {
            var size = new Size(0, 0);
            foreach (var cell in cells)
            {
                // The size is one past the largest offset, not a count. For example, cells at (row
                // 0, col 0) and (row 2, col 3) give Width 4 and Height 3. No cells give 0 by 0.
                size.Width = Math.Max(size.Width, cell.ColumnOffset + 1);
                size.Height = Math.Max(size.Height, cell.RowOffset + 1);
            }

            return size;
        }

        /// <summary>
        /// The Excel XML Spreadsheet format does not include information about empty
        /// cells.  This method adds cells that Excel does not mention.
        /// </summary>
        /// <param name="cells">
        /// A non-empty collection of cells that need empty cells in a rectangular range
        /// added.
        /// </param>
        /// <returns>
        /// A collection of cells with the empty cells added.
        /// </returns>
        private static IEnumerable<SpreadsheetCell> AddEmptyCells(this IEnumerable<SpreadsheetCell> cells)
        {
            // The source is enumerated once; each position below rescans this list.
            var cellList = cells.ToList();
            Size size = cellList.GetCellRangeSize();
            // Output is column-major. A 2 by 2 range yields (0,0), (1,0), (0,1), (1,1), not the
            // document's row order.
            for (int col = 0; col < size.Width; col++)
            {
                for (int row = 0; row < size.Height; row++)
                {
                    // If two cells share an offset, the first in document order wins and the other
                    // is dropped.
                    var cell = cellList
                        .FirstOrDefault(c => c.RowOffset == row && c.ColumnOffset == col);

                    yield return cell ?? SpreadsheetCell.CreateEmptyCell(row, col);
                }
            }
        }

        /// <summary>
        /// Helper for the Excel XML Spreadsheet format classes.  This method checks for
        /// the index attribute and returns it, minus 1 since Excel marks offsets at the
        /// beginning of a rectangular range as 1 based positions.
        /// </summary>
        /// <param name="element">
        /// The element to check for the index attribute.
        /// </param>
        /// <param name="defaultValue">
        /// The value to return if the index attribute is not present.
        /// </param>
        /// <returns>
        /// Either the zero based offset of a row or column, or the default value if
        /// the offset is not present on the element.
        /// </returns>
        private static int GetIndex(XElement element, int defaultValue)
        {
            try
            {
                XAttribute index = element.Attribute(sNamespace + "Index");

                // No explicit index is just fine, and we just increment.
                if (index == null)
                {
                    return defaultValue;
                }

                // The explicit conversion throws FormatException for text that is not an integer.
                int parsedIndex = (int)index;

                // Excel suffers from being one based, so we fix it up here.
                return parsedIndex - 1;
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so one bad index ends the enumeration of cells.
                ExceptionHelper.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Helper for the Excel XML Spreadsheet format classes.  The Type attribute
        /// is understood to affect the formatting and value of numeric cells.
        /// </summary>
        /// <param name="cell">
        /// The element that guides this method to provide a result.
        /// </param>
        /// <returns>
        /// True if the cell is declared as numeric.
        /// </returns>
        private static bool IsNumberCell(XElement cell)
        {
            XElement data = cell.Element(sNamespace + "Data");
            if (data == null)
            {
                return false;
            }

            XAttribute type = data.Attribute(sNamespace + "Type");
            if (type == null)
            {
                return false;
            }

            // Case is ignored, and any other type, such as String, counts as not numeric.
            return string.Equals(type.Value, "Number", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// When a table element in a Excel XML Spreadsheet document is available, the
        /// cells from that table are returned by this method.
        /// </summary>
        /// <param name="tableElement">
        /// Table element of an Excel XML Spreadsheet document.
        /// </param>
        /// <returns>
        /// The collection of cells within the table element.
        /// </returns>
        private static IEnumerable<SpreadsheetCell> CellsFromTable(XElement tableElement)
        {
            int rowIndex = 0;

            foreach (var row in tableElement.Elements(sNamespace + "Row"))
            {
                // Column numbering starts again for each row.
                int colIndex = 0;
                // Without an Index, the row takes the running count. Rows 0 and 1 are followed by
                // a row with Index="5" at 4, and the next row is at 5.
                rowIndex = GetIndex(row, rowIndex);

                foreach (var cell in row.Elements(sNamespace + "Cell"))
                {
                    bool valueIsNumber = IsNumberCell(cell);

                    // An Index on a cell skips columns. A first cell and then a cell with
                    // Index="4" land at columns 0 and 3.
                    colIndex = GetIndex(cell, colIndex);

                    yield return new SpreadsheetCell(rowIndex, colIndex, cell.Value, valueIsNumber);

                    // The increment comes after the yield, so the next cell defaults to the column
                    // after this one, whether or not this one had an Index.
                    colIndex++;
                }

                // A row with no cells still uses up a row offset.
                rowIndex++;
            }
        }
    }
}
