/*
 * Exposes one spreadsheet tool chart to a view as three read-only properties; each getter reads
 * the wrapped chart on every access, so nothing is cached here.
 */
using Cognex.Mvvm;
using System.Runtime.CompilerServices;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.Charts
{
    internal class ChartViewModel : BaseViewModel
    {
        readonly SpreadsheetToolChart m_chart;

        /// <summary>
        /// Returns the chart's SVG text unchanged, with no parsing or checking.
        /// </summary>
        public string ChartSvg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_chart.ChartSvg;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_chart.ChartName;
        }

        public string CellLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_chart.CellLocation;
        }
    }
}
