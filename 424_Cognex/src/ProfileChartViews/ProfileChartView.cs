/*
 * Draws alert line series for a list of profile graphics onto a primary plot view and, in split
 * mode, also onto a secondary one. The current series renderer turns each graphic into lines, and
 * per-graphic maps remember those lines so one graphic can later be removed. Switching the
 * diagnostic flag or split mode redraws the stored graphics. Invalidation and layout events from
 * the views copy tick, width, height and offset into this object and are passed on to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cognex.Designer.EZ.Geometry;
using Cognex.Designer.Profiler.Display.Graphics;
using OxyPlot.Series;
using SeriesRendererApi;

namespace ProfileChartViews
{
    /// <summary>
    /// Represents a configurable profile plot.
    /// </summary>
    internal class ProfileChartView : ChartViewBase<SeriesPoint>, IProfileChart, ISplitView, IChartElement, IChartLayout
    {
        private ISeriesRenderer m_renderer;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so re-renders use whatever that list
        /// contains at the time.
        /// </summary>
        private List<ProfileGraphic> m_graphics;
        /// <summary>
        /// Maps each graphic to the lines it produced on the primary view; RemovePlot needs this
        /// entry to act.
        /// </summary>
        private readonly Dictionary<ProfileGraphic, IEnumerable<LineSeries>> m_lineMap = new Dictionary<ProfileGraphic, IEnumerable<LineSeries>>();
        private readonly Dictionary<ProfileGraphic, IEnumerable<LineSeries>> m_secondaryLineMap = new Dictionary<ProfileGraphic, IEnumerable<LineSeries>>();
        private bool m_renderProfileWithDiagInfo;
        private EventHandler m_invalidated;
        private EventHandler m_layoutChanged;
        private double m_width;
        private double m_height;
        private double m_offset;
        private bool m_splitMode;

        protected ISeriesRenderer GetRenderer()
        {
            return m_renderer;
        }

        protected void SetRenderer(ISeriesRenderer renderer)
        {
            // Comparison is by reference, so a newly built renderer always triggers a redraw.
            if (m_renderer == renderer) return;
            m_renderer = renderer;
            ((IProfileChart)this).RenderProfileData(m_graphics);
        }

        private void OnViewInvalidated(object sender, EventArgs e)
        {
            var source = sender as SeriesPoint;
            if (source == null) return;
            // Outside split mode the secondary view is not in use, so its invalidations are
            // ignored.
            if (!((ISplitView)this).SplitMode && ReferenceEquals(source, SecondaryPlotView)) return;

            var axisValues = (IAxisValueProvider)source;
            TickX = axisValues.GetTickX();
            SetWidth(axisValues.GetWidth());

            // Copying is null when no handlers remain, so the null-conditional call is required.
            m_invalidated?.Invoke(this, EventArgs.Empty);
        }

        private void OnViewLayoutChanged(object sender, EventArgs e)
        {
            var source = sender as SeriesPoint;
            if (source == null) return;

            SetHeight(source.GetHeight());
            // Layout events update only height and offset; width and tick come from invalidation
            // events.
            SetOffset(((IAxisValueProvider)source).GetOffset());

            m_layoutChanged?.Invoke(this, EventArgs.Empty);
        }

        void IProfileChart.RenderProfileData(List<ProfileGraphic> graphics)
        {
            // Both maps are rebuilt from scratch, and each graphic may appear only once in the
            // list, because Dictionary.Add throws on a repeated key.
            m_lineMap.Clear();
            m_secondaryLineMap.Clear();
            var lineSeries = new List<LineSeries>();
            var secondaryLine = new List<LineSeries>();
            // Reads the ISplitView flag, which the IProfileChart.SplitMode setter updates before
            // it calls this method.
            var split = ((ISplitView)this).SplitMode;

            m_graphics = graphics;

            // Without a renderer no lines are created, but the primary view is still refreshed
            // below.
            if (GetRenderer() != null)
                m_graphics?.ForEach(gr =>
                {
                    var profileAlertLines = GetRenderer().CreateProfileGraphicAlertLines(gr)?.ToList();
                    // A second call gives the secondary view its own list rather than sharing the
                    // primary one.
                    IEnumerable<LineSeries> profileAlertLines2 = GetRenderer().CreateProfileGraphicAlertLines(gr)?.ToList();

                    // Graphics that produce no lines get no map entry, so RemovePlot later ignores
                    // them.
                    if (profileAlertLines == null || !profileAlertLines.Any()) return;

                    //Associate plot graphic with all the STARTING line plots it is associated with.
                    m_lineMap.Add(gr, profileAlertLines);

                    lineSeries.AddRange(profileAlertLines);

                    if (split)
                    {
                        secondaryLine.AddRange(profileAlertLines2);
                        m_secondaryLineMap.Add(gr, profileAlertLines2);
                    }
                });

            PlotView.AddRange(lineSeries);
            PlotView.RenderAllSeries(true);

            if (!split) return;

            SecondaryPlotView.AddRange(secondaryLine);
            SecondaryPlotView.RenderAllSeries(true);
        }

        void IProfileChart.RemovePlot(ProfileGraphic graphic)
        {
            if (graphic == null) return;
            // Only graphics from the last rendered list that produced lines are removed.
            if (m_graphics == null || !m_graphics.Contains(graphic)) return;
            IEnumerable<LineSeries> lines;
            if (!m_lineMap.TryGetValue(graphic, out lines)) return;

            GetRenderer().RemovePlot(graphic, lines);
            IEnumerable<LineSeries> secondaryLines;
            if (m_secondaryLineMap.TryGetValue(graphic, out secondaryLines))
                GetRenderer().RemovePlot(graphic, secondaryLines);
            PlotView.RenderAllSeries(true);
            // Both views are refreshed even when split mode is off.
            SecondaryPlotView.RenderAllSeries(true);
        }

        public void ApplyBounds(Rectangle scaleSpatialRectangle, int index = -1)
        {
            // Index -1 targets both views, 0 only the primary and 1 only the secondary; any other
            // index, such as 2, changes nothing.
            if (index == -1 || index == 0) PlotView.SetBounds(scaleSpatialRectangle, true);
            if (index == -1 || index == 1) SecondaryPlotView.SetBounds(scaleSpatialRectangle, true);
        }

        bool IProfileChart.RenderProfileWithDiagInfo
        {
            get { return m_renderProfileWithDiagInfo; }
            set
            {
                if (m_renderProfileWithDiagInfo == value) return;
                m_renderProfileWithDiagInfo = value;

                ISeriesRenderer renderer;
                // A new renderer is built on every change of the flag, so SetRenderer always
                // redraws with the new style.
                if (m_renderProfileWithDiagInfo)
                {
                    renderer = new DiagnosticSeriesRenderer();
                }
                else
                {
                    renderer = new PlainSeriesRenderer();
                }
                SetRenderer(renderer);
            }
        }

        public void AddInvalidated(EventHandler handler)
        {
            EventHandler current = m_invalidated;
            EventHandler previous;
            do
            {
                previous = current;
                var combined = (EventHandler)Delegate.Combine(previous, handler);
                // Stores the combined delegate only if the field still holds the value read. If
                // another thread changed it in between, the loop retries with the newer value, so
                // no handler is lost.
                current = Interlocked.CompareExchange(ref m_invalidated, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveInvalidated(EventHandler handler)
        {
            EventHandler current = m_invalidated;
            EventHandler previous;
            do
            {
                previous = current;
                // Removes the last matching entry; when none is left the result is null.
                var remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref m_invalidated, remaining, previous);
            }
            while (current != previous);
        }

        public void AddLayoutChanged(EventHandler handler)
        {
            EventHandler current = m_layoutChanged;
            EventHandler previous;
            do
            {
                previous = current;
                var combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref m_layoutChanged, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveLayoutChanged(EventHandler handler)
        {
            EventHandler current = m_layoutChanged;
            EventHandler previous;
            do
            {
                previous = current;
                var remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref m_layoutChanged, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Set only by OnViewInvalidated from the source view's axis values.
        /// </summary>
        public double TickX { get; private set; }

        public double GetWidth()
        {
            return m_width;
        }

        /// <summary>
        /// Width, height and offset are only copied from view events; nothing here computes them.
        /// </summary>
        private void SetWidth(double width)
        {
            m_width = width;
        }

        public double GetHeight()
        {
            return m_height;
        }

        private void SetHeight(double height)
        {
            m_height = height;
        }

        public double GetOffset()
        {
            return m_offset;
        }

        private void SetOffset(double offset)
        {
            m_offset = offset;
        }

        bool IProfileChart.SplitMode
        {
            get { return m_splitMode; }
            set
            {
                if (m_splitMode == value) return;
                // The split flag is passed to ISplitView before re-rendering, because
                // RenderProfileData reads that flag to decide whether to fill the secondary view.
                m_splitMode = value;

                ((ISplitView)this).SplitMode = m_splitMode;
                ((IProfileChart)this).RenderProfileData(m_graphics);
            }
        }
    }
}
