/*
 * Copies a histogram graphic's values, x values, threshold visibility flags and threshold bounds
 * into a series object each time the graphic's state is applied. The base ApplyGraphicState runs
 * first, and the copy is skipped while suppressUpdate is true.
 */
namespace HistogramVisualization
{
    using VHOCHoqkp5MDjvlicEu;
    using Cognex.Designer.Profiler.Display.Graphics;
    using System;

    internal class HistogramGraphicVisualizer : GraphicBase2<HistogramGraphic>
    {
        private readonly A9ut135V3uOolckN3oj.z9VZ815GsCptgMtgNJ7 histogramSeries;

        /// <summary>
        /// While true, ApplyGraphicState returns at once without touching the series.
        /// </summary>
        private bool suppressUpdate;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGraphicChanged(object sender, EventArgs e)
        {
            this.suppressUpdate = true;
            this.suppressUpdate = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ApplyGraphicState()
        {
            // Returns before the base call too, so nothing from the graphic is applied in this
            // state.
            if (this.suppressUpdate)
            {
                return;
            }
            base.ApplyGraphicState();
            this.histogramSeries.bfhCTenDRl(base.nnlu0bYtQj.Values);
            this.histogramSeries.vi7CxPiQnb(base.nnlu0bYtQj.XValues);
            this.histogramSeries.pH8N85YrP3 = base.nnlu0bYtQj.ShowPositiveThresholdLevels;
            this.histogramSeries.U1ON67qSku = base.nnlu0bYtQj.ShowNegativeThresholdLevels;
            this.histogramSeries.eFYNnxgXtB = base.nnlu0bYtQj.ThresholdMin;
            this.histogramSeries.sXoNIjDIfc = base.nnlu0bYtQj.ThresholdMax;
        }
    }
}
