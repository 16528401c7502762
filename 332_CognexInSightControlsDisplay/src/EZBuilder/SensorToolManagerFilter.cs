/*
 * Decides which tool browse names are shown for a sensor model. A static constructor builds an
 * ordered list of tables, each pairing model numbers, a matching rule, a sorted name list and
 * whether that list includes or excludes. The instance constructor picks the first table after the
 * default at index 0 whose model numbers match, and IsVisible then looks the name up in that table
 * by binary search. With no match, the default table, which excludes nothing, applies.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Default implementation of an <see cref="IToolManagerFilter"/> object that uses 
    /// pre-defined lists of tool browse names to determine the visibility of the of
    /// the tools that are available. This is used for 'Other Tools' tab of the EasyBuilder.
    /// 
    /// Implemented as a series of associations between browse names and the model numbers
    /// which should contain those tools. It does a "best match" between the model name and
    /// the model number, defaulting to all tools visible then filtering down from there
    /// if a match is found within the models list.
    /// 
    /// There are two types of Tables. Those that specify which tools to excldue and those
    /// that specify which ones to include. 
    /// </summary>
    public class SensorToolManagerFilter:IToolManagerFilter
    {
        /// <summary>
        /// Order matters: index 0 is the fallback and is never matched, and later tables only get a
        /// chance when earlier ones fail.
        /// </summary>
        private static readonly List<BrowseNameTable> Tables;

        private readonly BrowseNameTable mBrowseNameTable;

        static SensorToolManagerFilter()
        {
            Tables = new List<BrowseNameTable>();
            // Excludes an empty list, so every browse name is visible; its IsMatch and empty
            // ModelNumbers are never consulted because matching starts at index 1.
            Tables.Add(new BrowseNameTable
                {
                    TableType = BrowseNameTableType.ExcludeBrowseNames,
                    BrowseNames = new List<string>(),
                    ModelNumbers = new string[] {},
                    IsMatch = (x, y) => true
                });
            // Uses an exact, case-insensitive model match; only the names listed below are visible
            // for these models.
            Tables.Add(new BrowseNameTable
                {
                    TableType = BrowseNameTableType.IncludeBrowseNames,
                    ModelNumbers = new string[] {"ism1000LR", "is7000", "is_ez700"},
                    IsMatch = (input, pattern) => input.Equals(pattern, StringComparison.InvariantCultureIgnoreCase),
                    BrowseNames = new List<string>
                        {
                            "Location Tools|Pattern",
                            "Location Tools|Patterns (1-10)",
                            "Location Tools|Edge",
                            "Location Tools|Edge Intersection",
                            "Location Tools|Blob",
                            "Location Tools|Blobs (1-10)",
                            "Location Tools|Circle",
                            "Presence/Absence Tools|Brightness",
                            "Presence/Absence Tools|Contrast",
                            "Presence/Absence Tools|Pixel Count",
                            "Presence/Absence Tools|Pattern",
                            "Presence/Absence Tools|Blob",
                            "Presence/Absence Tools|Edge",
                            "Presence/Absence Tools|Circle",
                            "Measurement Tools|Distance",
                            "Measurement Tools|Angle",
                            "Measurement Tools|Blob Area",
                            "Measurement Tools|Blob Areas (1-10)",
                            "Measurement Tools|Circle Diameter",
                            "Measurement Tools|Measure Radius",
                            "Counting Tools|Blobs",
                            "Counting Tools|Edges",
                            "Counting Tools|Patterns",
                            "Identification Tools|Patterns (1-10)",
                            "Geometry Tools|Point-to-Point: Line",
                            "Geometry Tools|Point-to-Point: Mid-Point",
                            "Geometry Tools|Point-to-Point: Dimension",
                            "Geometry Tools|Line Intersection",
                            "Math & Logic Tools|Math",
                            "Math & Logic Tools|Group",
                            "Plot Tools|Arc",
                            "Plot Tools|Circle",
                            "Plot Tools|Cross",
                            "Plot Tools|Line",
                            "Plot Tools|Point",
                            "Plot Tools|Region",
                            "Plot Tools|String",
                            "Image Filter Tools|Point",
                            "Image Filter Tools|Neighbor"
                        }
                });
            // Matches by case-insensitive prefix, so a model such as is_ez720 or ez720 hides the
            // four pattern tools listed. Because the table above is checked first, a model equal
            // to is_ez700 or ez700 gets that include list instead.
            Tables.Add(new BrowseNameTable
                {
                    TableType = BrowseNameTableType.ExcludeBrowseNames,
                    IsMatch = (input, pattern) => input.StartsWith(pattern, StringComparison.InvariantCultureIgnoreCase),
                    ModelNumbers = new[] {"is_ez"},
                    BrowseNames = new List<string>
                        {
                            "Presence/Absence Tools|Pattern",
                            "Location Tools|Patterns (1-10)",
                            "Identification Tools|Patterns (1-10)",
                            "Counting Tools|Patterns",
                        }
                });
            foreach (BrowseNameTable table in Tables)
            {
                // Sorting is required because IsVisible searches each list with BinarySearch.
                table.BrowseNames.Sort();
            }
        }

        public SensorToolManagerFilter(string modelNumber)
        {
            mBrowseNameTable = Tables[0];
            bool found = false;
            // Start at 1 so the standard default tables are not used for the match.
            for(int j = 1; !found && j < Tables.Count; j++)
            {
                BrowseNameTable table = Tables[j];
                foreach (string modelTableNumber in table.ModelNumbers)
                {
                    // short1 drops the is prefix plus one following m or underscore: ism1000LR
                    // gives 1000LR, is7000 gives 7000 and is_ez gives ez. It stays empty for
                    // entries that do not start with is, and under a prefix matcher an empty
                    // pattern matches every model.
                    string short1 = "";
                    if (modelTableNumber.StartsWith("is"))
                    {
                        char c = modelTableNumber[2];
                        int index = c == 'm' || c == '_' ? 3 : 2;
                        short1 = modelTableNumber.Substring(index);
                    }
                    // Tries the full entry, the full entry after PC-, the shortened entry and the
                    // shortened entry after PC-; for example, PC-7000 matches is7000 through the
                    // last form. modelNumber must not be null, since the matchers call a method on
                    // it.
                    found = table.IsMatch(modelNumber, modelTableNumber) || 
                            table.IsMatch(modelNumber, "PC-" + modelTableNumber) || 
                            table.IsMatch(modelNumber, short1) ||
                            table.IsMatch(modelNumber, "PC-" + short1);
                    // break leaves the inner loop and the found flag ends the outer one, so the
                    // first matching table in list order wins.
                    if (found)
                    {
                        mBrowseNameTable = table;
                        break;
                    }
                }
            }
        }

        public bool IsVisible(string browseName)
        {
            // Uses the table picked at construction, which stays the same for the life of the
            // instance.
            return mBrowseNameTable.IsVisible(browseName);
        }

        private enum BrowseNameTableType
        {
            ExcludeBrowseNames,
            IncludeBrowseNames,
        }

        private class BrowseNameTable
        {
            public string[] ModelNumbers { get; set; }
            public List<string> BrowseNames { get; set; }
            public BrowseNameTableType TableType { get; set; }
            public Func<string, string, bool> IsMatch { get; set; }

            /// <summary>
            /// BinarySearch returns a non-negative index only when the name is in the list,
            /// compared case-insensitively. An exclude table shows names that are not found and an
            /// include table shows names that are found. For example, Presence/Absence
            /// Tools|Pattern is hidden for an is_ez720 model but visible for is7000.
            /// </summary>
            public bool IsVisible(string browseName)
            {
                // Stays false for any table type the switch does not handle.
                bool modelIsVisible = false;
                int index = BrowseNames.BinarySearch(browseName,
                                                    StringComparer.InvariantCultureIgnoreCase);
                switch (TableType)
                {
                    case BrowseNameTableType.ExcludeBrowseNames:
                        modelIsVisible = index < 0;
                        break;

                    case BrowseNameTableType.IncludeBrowseNames:
                        modelIsVisible = index > -1;
                        break;
                }
                return modelIsVisible;
            }
        }
    }
}
