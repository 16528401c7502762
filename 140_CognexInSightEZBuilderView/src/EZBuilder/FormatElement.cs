using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// One result the communication, output and file screens offer for a format buffer, an output line or
    /// a written file: a symbolic tag or signal (its full name is the key the lists show and select by),
    /// split into the tool's name and the result's name, and the cell that holds the value.
    /// </summary>
    public class FormatElement
    {
        public string Key { get; set; }

        public string ToolName { get; set; }

        public string Name { get; set; }

        public int Size { get; set; }

        public SolmetorCellLocation CellLocation { get; set; }

        /// <summary>The data type of the cell that holds the value; empty where the results hold no such cell.</summary>
        public string DataType { get; set; }

        public override string ToString()
        {
            return Key;
        }

        /// <summary>An element for a name such as "Pattern_1.Pass" (tool "Pattern_1", name "Pass").</summary>
        private static FormatElement Create(string key, SolmetorCellLocation location, SolmetorResultSet results)
        {
            key = key ?? string.Empty;
            int dot = key.IndexOf('.');
            SolmetorCell cell = results != null ? results.Cells[location] : null;
            return new FormatElement
            {
                Key = key,
                ToolName = dot < 0 ? string.Empty : key.Substring(0, dot),
                Name = dot < 0 ? key : key.Substring(dot + 1),
                CellLocation = location,
                DataType = cell != null ? cell.DataTypeString : string.Empty
            };
        }

        /// <summary>One element for each symbolic tag.</summary>
        public static List<FormatElement> Converter(SolmetorResultSet results, IEnumerable<SolmetorSymbolicTag> tags)
        {
            return tags.Select(t => Create(t.Name, t.Location, results)).ToList();
        }

        /// <summary>One element for each symbolic tag of the display's sensor.</summary>
        public static List<FormatElement> Converter(SolmetorInSightDisplay display, IEnumerable<SolmetorSymbolicTag> tags)
        {
            return Converter(display.InSight != null ? display.InSight.Results : null, tags);
        }

        /// <summary>One element for each signal; with enabledOnly, for the enabled signals only.</summary>
        public static List<FormatElement> Converter(SolmetorInSightDisplay display, EasyBuilderSignals signals, bool enabledOnly)
        {
            SolmetorResultSet results = display.InSight != null ? display.InSight.Results : null;
            return signals.Signals.Where(s => !enabledOnly || s.Enabled).Select(s => Create(s.Name, s.CellLocation, results)).ToList();
        }

        /// <summary>
        /// The format buffer's items for the chosen elements: each named by its key, with the data type of
        /// the cell that holds its value (empty where the sensor's results hold no such cell).
        /// </summary>
        public static IEnumerable<FormatIODataItem> Converter(SolmetorInSightDisplay display, List<FormatElement> elements)
        {
            SolmetorResultSet results = display.InSight != null ? display.InSight.Results : null;
            foreach (FormatElement element in elements)
            {
                SolmetorCell cell = results != null ? results.Cells[element.CellLocation] : null;
                yield return new FormatIODataItem
                {
                    Name = element.Key,
                    DataType = cell != null ? cell.DataTypeString : string.Empty,
                    Tag = element
                };
            }
        }
    }
}
