using System;
using System.Linq;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Dirty little hack lol
    /// </summary>
    /// <remarks>
    /// The new property naming scheme.
    /// Note that pagination is obsolete.
    /// |Control/Element|Old binding|New binding|
    /// |Metric|Count|Value|
    /// |ToggleField|IsToggled|Value|
    /// |CadPanel|Revision|AssemblyRevision|
    /// |Badge|CountText|Value|
    /// |Label|HTML|Value|
    /// |Table|Parameters|Parameter1-6|
    /// |Table|Pagination.HasPagination|无|
    /// |NeoNumericField|Placeholder|Watermark|
    /// |SectionHeader|Source|Value|
    /// |SingleInputField|Placeholder|WaterMark|
    /// 
    /// Data sources are refered to a string. The string is a \ joined list of strings. This is used to show somewhere why this property was added / changed.
    /// Use it to check the source if you see it somewhere with weird naming schemes you dont like :)
    /// The first item in the list is the element it was one 'by default'. Generally, this should NOT change.
    /// </remarks>
    /// <changes>
    /// Backtracked towards a seperate class because its alot cleaner than trying to add logic for source validation inside of controlProperty
    /// </changes>
    internal abstract class PropertyNameMapper
    {
        /// <summary>
        /// Each row is (control type id, old property name, new property name). Lookups compare
        /// with ordinal string equality, so names must match in case exactly. Rows are searched in
        /// order, and the first row that matches a pair wins.
        /// </summary>
        private static readonly Tuple<string, string, string>[] mappingTable = new Tuple<string, string, string>[] {
            //=== Tuple:  item1      item2           item3
            //===         pname      posscon/prop    cname
            new Tuple<string, string, string>("Metric", "Count", "Value"),
            new Tuple<string, string, string>("ToggleField", "IsToggled", "Value"),
            new Tuple<string, string, string>("Metric", "Revision", "Value"),
            new Tuple<string, string, string>("CadPanel", "Revision", "AssemblyRevision"),
            new Tuple<string, string, string>("Badge", "CountText", "Value"),
            new Tuple<string, string, string>("HtmlLabel", "HTML", "Value"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter1"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter2"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter3"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter4"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter5"),
            new Tuple<string, string, string>("Table", "Parameters", "Parameter6"),
            new Tuple<string, string, string>("Table", "Pagination", "Pagination.URL"),
            new Tuple<string, string, string>("Table", "Pagination.Size", "Pagination.RecordCount"),
            new Tuple<string, string, string>("NeoNumericField", "Placeholder", "Watermark"),
            new Tuple<string, string, string>("SectionHeader", "Source", "Value"),
            new Tuple<string, string, string>("SingleInputField", "Placeholder", "Watermark"),
            new Tuple<string, string, string>("Shipping", "Code", "Value")
        };
        /// <summary>
        /// Returns true if the control type id appears in any row. A null or unknown id gives
        /// false, so the loader skips the rename pass for controls that were never renamed.
        /// </summary>
        public static bool ControlChanged(string controlname)
        {
            //=== Determining if a property needs to be mapped is rather trivial.
            //=== This is because i know all the control names off the top of my head. 
            //=== Its realistically not possible to properly determine if a control needs to be mapped by property alone.
            //=== Using LINQ to search through all 18 tuple elements and capture any of their control names
            return mappingTable.Any(item => item.Item1 == controlname);
        }
        /// <summary>
        /// Matches only when the control and the old property name sit in the same row. "Revision"
        /// is true for both Metric and CadPanel, but each maps to its own new name.
        /// </summary>
        public static bool ControlPropertyChanged(string controlname, string propertyname)
        {
            //=== Determining if a property name should be changed. 
            //=== basically just a validation step. Similar in nature to ControlChanged, but for the property rather than the control.
            //=== Returns true if found.
            return mappingTable.Where(item => item.Item1 == controlname).Any(item => item.Item2 == propertyname);
        }
        /// <summary>
        /// Returns null when no row matches. When several rows share a pair, only the first new
        /// name comes back. For example, ("Table", "Parameters") yields "Parameter1", never
        /// "Parameter2" through "Parameter6".
        /// </summary>
        public static string NewPropertyName(string controlname, string propertyname)
        {
            //=== This is both a validation step for if the property is allowed to change, and returns the new name if it is.
            //=== We're using LINQ here to search for the mapping we have.
            
            //=== First we filter down our mappingtables whole range, to just items with the given Control Name
            //=== We then filter that collection down further if its a match for the property name
            //=== We then capture the Item3, which is the new name.
            //=== We do this with First or default, so we either get a match, or NULL.
            return mappingTable.Where(item => item.Item1 == controlname).Where(item => item.Item2 == propertyname).Select(item => item.Item3).FirstOrDefault();
        }
    }
}
