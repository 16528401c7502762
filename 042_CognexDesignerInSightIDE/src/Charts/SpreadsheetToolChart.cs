/*
 * Holds one chart found in a spreadsheet view. The constructor stores the five given strings and
 * derives a display name and a full path from them once, so every property is fixed after
 * construction.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE.Charts {
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    public class SpreadsheetToolChart {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SpreadsheetToolChart(string cellLocation, string viewName, string toolName, string blockName, string chartSvg) {
            CellLocation = cellLocation;
            ViewName = viewName;
            ToolName = toolName;
            BlockName = blockName;
            ChartSvg = chartSvg;

            // With no tool name the name is just the cell location, for example a null tool name
            // and cell "A5" give "A5"; otherwise the tool name and the cell location fill the
            // resource format string, tool name first.
            ChartName = string.IsNullOrEmpty(ToolName) ? CellLocation
                                                       : string.Format(Resources.SpreadheetViewChartFormat, ToolName, CellLocation);

            // Block, view and cell fill format arguments 0, 1 and 2 in that order; string.Format
            // writes any null among them as empty text.
            FullPath = string.Format(Resources.SpreadheetViewChartFullPathFormat, BlockName, ViewName, CellLocation);
        }

        public string CellLocation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string ViewName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string ToolName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string BlockName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string ChartSvg {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string ChartName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string FullPath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
