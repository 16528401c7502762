/*
 * Grid cell controls for a spreadsheet-style display. Five button classes show a cell's text
 * beside a glyph code from IconChar, and on a click each sends its own event to the device through
 * the internal ISP client or the display context. GridChart caches a chart cell's range, title and
 * samples in InternalUpdateCell and later draws them in InternalDraw. It draws a trend line by
 * default, or a scatter plot once a sub-chart has been added through AddSubChart. The dialog and
 * wizard paths call BeginWaitingForDialog before they send their event, and their Activate methods
 * are public static, so they can run with just a context and a cell.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Button for a dialog cell. A click opens the dialog only while the display is in Normal or
    /// EditingReferenceRanges state.
    /// </summary>
    internal class GridDialogButton : GridButtonBase
    {
        internal GridDialogButton(ISolmetorDisplayContext context, SolmetorCellDialog cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            // The cast assumes the cell passed in is a SolmetorCellDialog; any other cell type
            // throws InvalidCastException. The same pattern holds in every button below.
            UpdateText(((SolmetorCellDialog)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE00F));
            }
        }

        protected override void InternalPerformAction()
        {
            // In any other display state the click is ignored.
            if (mContext.State == SolmetorDisplayState.Normal ||
                mContext.State == SolmetorDisplayState.EditingReferenceRanges)
            {
                Activate(mContext, (SolmetorCellDialog)mCell);
            }
        }

        public static void Activate(ISolmetorDisplayContext context, SolmetorCellDialog dialog)
        {
            // Waiting starts before the event is sent, so the context is already waiting when the
            // device's reply comes back.
            context.BeginWaitingForDialog();
            // Identifies the dialog by the cell's location and current text; the trailing 0 and
            // false are passed through unchanged.
            context.InSight.GetInternalIsp().SendDialogEvent(dialog.Location, InSightIspEventType.Dialog, dialog.Text,
                0, false);
        }
    }

    internal class GridSelectButton : GridButtonBase
    {
        internal GridSelectButton(ISolmetorDisplayContext context, SolmetorCellSelect cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(((SolmetorCellSelect)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE00E));
            }
        }

        /// <summary>
        /// Unlike the dialog and wizard buttons, this button checks no display state, so a select
        /// event is sent in every state.
        /// </summary>
        protected override void InternalPerformAction()
        {
            mContext.InSight.GetInternalIsp().SendSelectEvent(Location);
        }
    }

    internal class GridWizardButton : GridButtonBase
    {
        internal GridWizardButton(ISolmetorDisplayContext context, SolmetorCellWizard cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(((SolmetorCellWizard)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE011));
            }
        }

        protected override void InternalPerformAction()
        {
            // The wizard opens only in Normal state; the dialog button also accepts
            // EditingReferenceRanges.
            if (mContext.State == SolmetorDisplayState.Normal)
            {
                Activate(mContext, (SolmetorCellWizard)mCell);
            }
        }

        public static void Activate(ISolmetorDisplayContext context, SolmetorCellWizard wizard)
        {
            context.BeginWaitingForDialog();
            context.InSight.GetInternalIsp().SendWizardEvent(wizard.Location);
        }
    }

    internal class GridLinkButton : GridButtonBase
    {
        internal GridLinkButton(ISolmetorDisplayContext context, SolmetorCellLink cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(((SolmetorCellLink)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE010));
            }
        }

        protected override void InternalPerformAction()
        {
            if (mContext.State == SolmetorDisplayState.Normal)
            {
                SolmetorCellLink cell = (SolmetorCellLink)Cell;

                // If HostName names an existing file, that file is started as a local process with
                // DialogLabel as its single quoted argument. Otherwise HostName is handed to the
                // context as a link target, together with the label and cursor position.
                if (System.IO.File.Exists(cell.HostName))
                {
                    Process.Start(cell.HostName, QuoteArgument(cell.DialogLabel));
                }
                else
                {
                    mContext.Link(cell.HostName, cell.DialogLabel, cell.CursorPosition);
                }
            }
        }

        /// <summary>
        /// Wraps a value in double quotes so that the standard Windows command-line parsing reads
        /// it back as one argument. Backslashes stay literal unless they come right before a quote.
        /// A run of n backslashes before a quote becomes 2n+1 backslashes and the quote, so for
        /// example a\"b becomes "a\\\"b". A trailing run is doubled, so C:\dir\ becomes "C:\dir\\"
        /// and the closing quote stays unescaped.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            // A null value is treated as empty, which yields "", an empty quoted argument.
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    // Backslashes are only counted here, because how many to write depends on the
                    // character that follows the run.
                    continue;
                }
                if (c == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                // Resetting the count after each ordinary character keeps one run's backslashes
                // from being applied to a later quote.
                backslashes = 0;
                sb.Append(c);
            }
            // The run is doubled at the end because the closing quote added next must not be read
            // as escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }

    internal class GridEditGraphicButton : GridButtonBase
    {
        internal GridEditGraphicButton(ISolmetorDisplayContext context, SolmetorCellEditGraphic cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(((SolmetorCellEditGraphic)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE00B));
            }
        }

        protected override void InternalPerformAction()
        {
            // If EditCellGraphic throws ArgumentException, it is caught and ignored, so the click
            // simply has no effect; any other exception still propagates.
            try
            {
                mContext.EditCellGraphic(Location, null, null);
            }
            catch (ArgumentException)
            { }   
        }
    }

    /// <summary>
    /// Authorize button backed by a plain string cell. A click sends an authorize event for the
    /// cell's location in any display state.
    /// </summary>
    internal class GridAuthorizeButton : GridButtonBase
    {
        internal GridAuthorizeButton(ISolmetorDisplayContext context, SolmetorCellString cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {

        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(((SolmetorCellString)cell).Text, false);
        }

        protected override char IconChar
        {
            get
            {
                return ((char)(0xE001));
            }
        }

        protected override void InternalPerformAction()
        {
            SolmetorIspClient isp = mContext.InSight.GetInternalIsp();
            isp.SendAuthorizeEvent(Cell.Location);
        }
    }

    /// <summary>
    /// Chart cell. Every value it draws comes from the fields filled by InternalUpdateCell. With a
    /// sub-chart attached, this chart supplies the scatter plot's Y data, and the sub-chart's own
    /// fields supply the X data.
    /// </summary>
    internal class GridChart : GridControl
    {
        /// <summary>
        /// Created on first AddSubChart. ClearSubCharts empties the list but keeps the instance, so
        /// a null list and an empty list both select the line plot.
        /// </summary>
        ArrayList mSubCharts;
        double[] mValues;
        /// <summary>
        /// mMaxPoints is the chart's capacity and sets the horizontal spacing. mNumPoints is how
        /// many leading entries of mValues are drawn.
        /// </summary>
        int mMaxPoints;
        int mNumPoints;
        double mMaxValue;
        double mMinValue;
        string mText;

        public GridChart(ISolmetorDisplayContext context, SolmetorCellChart cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public void AddSubChart(GridChart subChart)
        {
            if (mSubCharts == null)
            {
                mSubCharts = new ArrayList();
            }
            mSubCharts.Add(subChart);
        }

        public void ClearSubCharts()
        {
            if (mSubCharts != null)
            {
                mSubCharts.Clear();
            }
        }

        public override bool CoversGridLines
        {
            get { return false; }
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            SolmetorCellChart chart = (SolmetorCellChart)cell;
            mMaxPoints = chart.MaxPoints;
            mNumPoints = chart.NumPoints;
            if ((mValues == null) || (mMaxPoints != mValues.Length))
            {
                mValues = new double[mMaxPoints];
            }
            // Min and max set the vertical scale. Both drawing paths clamp values to this range or
            // drop values outside it.
            mMaxValue = (double)chart.MaxValue;
            mMinValue = (double)chart.MinValue;
            mText = cell.Text;
            mValues = chart.GetData();
            // The new data is shown on the next repaint rather than drawn here.
            Invalidate(false);
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            // Reports Int32.MaxValue as the width and a fixed height of 60 unscaled units.
            return new Size(Int32.MaxValue, 60);
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            // One paired chart turns this cell into a scatter plot: this chart gives Y and the
            // first sub-chart gives X. Any further sub-charts are ignored.
            if ((mSubCharts != null) && mSubCharts.Count > 0)
            {
                DrawScatter(buffer);
            }
            else
            {
                DrawOneAxis(buffer);
            }
        }

        /// <summary>
        /// Line plot. Min and max labels sit on the left, a framed plot area with the title and the
        /// latest value sits to their right, and the samples are joined in order with line
        /// segments.
        /// </summary>
        void DrawOneAxis(ISolmetorImageBuffer buffer)
        {
            SolmetorFont defaultFont = buffer.DefaultFont;

            // Labels use a font at 80% of the buffer's default size, and the using block disposes
            // it after drawing.
            using (SolmetorFont font = new SolmetorFont(new Font(defaultFont.TextFont.Name,
                defaultFont.TextFont.SizeInPoints * 0.8f,
                defaultFont.TextFont.Style)))
            {
                string minstring = string.Format(CultureInfo.CurrentCulture, "{0:F3}", mMinValue);
                string maxstring = string.Format(CultureInfo.CurrentCulture, "{0:F3}", mMaxValue);
                string endstring = "";
                if ((mValues != null) && (mNumPoints > 0))
                {
                    // The latest sample is the last drawn entry, mValues[mNumPoints - 1]. This
                    // relies on mNumPoints not exceeding the array length.
                    endstring = string.Format(CultureInfo.CurrentCulture, "{0:F3}", mValues[mNumPoints - 1]);
                }
                buffer.DrawString(maxstring, font, ForeColor, Bounds.Left + 4, Bounds.Top);
                buffer.DrawString(minstring, font, ForeColor, Bounds.Left + 4, Bounds.Bottom - font.LineSpacing - 4);
                // The plot's left edge clears the wider of the two range labels by 6 pixels.
                int chartLeft = Bounds.Left +
                    (int)Math.Max(buffer.MeasureString(minstring, font).Width,
                    buffer.MeasureString(maxstring, font).Width) + 6;
                int chartTop = Bounds.Top + 2;
                int chartRight = Bounds.Right - 2;
                int chartBottom = Bounds.Bottom - 3;
                buffer.DrawLine(ForeColor, chartLeft, chartTop, chartRight, chartTop);
                buffer.DrawLine(ForeColor, chartLeft, chartBottom, chartRight, chartBottom);
                // The vertical axis is drawn 4 pixels inside the start of the horizontal rules,
                // and the data is laid out from there.
                chartLeft += 4;
                buffer.DrawLine(ForeColor, chartLeft, chartTop, chartLeft, chartBottom);
                int titleLeft = chartLeft + 4;
                int titleTop = chartTop + 1;
                buffer.DrawString(mText, font, ForeColor, Color.Empty,
                    Rectangle.FromLTRB(titleLeft, titleTop, buffer.Size.Width, buffer.Size.Height),
                    SolmetorTextFormat.VCenter);
                buffer.DrawString(endstring, font, ForeColor, chartLeft + 4, chartBottom - font.LineSpacing - 3);

                if ((mValues != null) && (mNumPoints > 0))
                {
                    int x, lastX = 0;
                    int y, lastY = 0;
                    double xoffset = (chartRight - chartLeft + 1);
                    double xscale = xoffset / mMaxPoints;
                    // Points are spaced width / mMaxPoints apart, and the start offset is chosen
                    // so the newest point lands one step short of the right edge. For example, a
                    // width of 101 with 10 max points gives a step of 10.1. With 4 points, the
                    // start offset is 101 - 5 * 10.1 = 50.5, so the points fall at 60.6, 70.7,
                    // 80.8 and 90.9.
                    xoffset -= ((mNumPoints + 1) * xscale);
                    // The scale is negative because chartTop is above chartBottom, so larger
                    // values plot higher on screen.
                    double yscale = (chartTop - chartBottom) / (mMaxValue - mMinValue);
                    for (int i = 0; i < mNumPoints; i++)
                    {
                        xoffset += xscale;
                        // Each value is clamped into [min, max] and then measured from min. For
                        // example, with min 0, max 10, top 2 and bottom 52, the scale is -5: a
                        // value of 4 plots at y = 52 - 20 = 32, and a value of 15 is clamped to 10
                        // and plots at the top line, y = 2.
                        double value = Math.Min(Math.Max(mValues[i], mMinValue), mMaxValue) - mMinValue;
                        double yoffset = (value * yscale);
                        x = chartLeft + (int)(xoffset);
                        y = chartBottom + (int)(yoffset);
                        // The first point only seeds lastX and lastY; each later point is joined
                        // to the one before it.
                        if (i > 0)
                        {
                            buffer.DrawLine(ForeColor, lastX, lastY, x, y);
                        }
                        lastX = x;
                        lastY = y;
                    }
                }
            }
        }

        /// <summary>
        /// Scatter plot. Y labels sit left of the frame, X labels sit below it, and the title is at
        /// the left. Each pair of samples with the same index is drawn as one marker.
        /// </summary>
        void DrawScatter(ISolmetorImageBuffer buffer)
        {
            // Element 0 supplies the Y axis and element 1 the X axis; their ranges and values are
            // read straight from each chart's fields.
            GridChart[] charts = new GridChart[] { this, (GridChart)mSubCharts[0] };

            SolmetorFont defaultFont = buffer.DefaultFont;

            using (SolmetorFont font = new SolmetorFont(new Font(defaultFont.TextFont.Name,
                defaultFont.TextFont.SizeInPoints * 0.8f,
                defaultFont.TextFont.Style)))
            {
                // Scatter labels use two decimals, where the line plot uses three.
                string minstring0 = string.Format(CultureInfo.CurrentCulture, "{0:F2}", charts[0].mMinValue);
                string maxstring0 = string.Format(CultureInfo.CurrentCulture, "{0:F2}", charts[0].mMaxValue);
                string minstring1 = string.Format(CultureInfo.CurrentCulture, "{0:F2}", charts[1].mMinValue);
                string maxstring1 = string.Format(CultureInfo.CurrentCulture, "{0:F2}", charts[1].mMaxValue);
                SizeF textSize0 = buffer.MeasureString(minstring0, font);
                SizeF textSize1 = buffer.MeasureString(maxstring0, font);
                SizeF textSize2 = buffer.MeasureString(minstring1, font);
                SizeF textSize3 = buffer.MeasureString(maxstring1, font);
                int chartLeft = Bounds.Left +
                    (int)Math.Max(textSize0.Width, textSize1.Width) + 6;
                int chartTop = Bounds.Top + 2;
                int chartRight = Bounds.Right - 2;
                // The frame's bottom is raised by one label height plus 2 pixels, which leaves a
                // row for the X labels and the sub-chart's title.
                int chartBottom = Bounds.Bottom - (int)(textSize2.Height + 0.5) - 2;
                Rectangle chart = new Rectangle(chartLeft, chartTop,
                    chartRight - chartLeft, chartBottom - chartTop);
                // The Y minimum is labelled at the top and the maximum at the bottom. This matches
                // the mapping below, where y grows downward with the value.
                buffer.DrawString(minstring0, font, ForeColor, chart.Left - (int)(textSize0.Width + 0.5) - 1, chart.Top);
                buffer.DrawString(maxstring0, font, ForeColor, chart.Left - (int)(textSize1.Width + 0.5) - 1, chart.Bottom - (int)(textSize1.Height + 0.5));
                buffer.DrawString(minstring1, font, ForeColor, chart.Left, chart.Bottom + 1);
                buffer.DrawString(maxstring1, font, ForeColor, chart.Right - (int)(textSize3.Width + 0.5), chart.Bottom + 1);
                int textX = Bounds.X + 1;
                int textY = (Bounds.Bottom + Bounds.Top - font.LineSpacing) / 2;
                buffer.DrawString(mText, font, ForeColor, Color.Empty,
                    new Rectangle(textX, textY, buffer.Size.Width - textX, buffer.Size.Height - textY),
                    SolmetorTextFormat.VCenter);
                buffer.DrawString(charts[1].mText, font, ForeColor, Color.Empty,
                    Rectangle.FromLTRB(chart.X, chart.Bottom, chart.Right, Bounds.Bottom),
                    SolmetorTextFormat.Center);

                // Only indices present in both charts are paired, so a shorter series limits how
                // many points are drawn.
                int count = Math.Min(charts[0].mNumPoints, charts[1].mNumPoints);

                // The data area is inset by 2 pixels, so markers with a 2-pixel arm stay inside
                // the frame.
                Rectangle data = Rectangle.Inflate(chart, -2, -2);

                // Both ranges must be strictly positive, otherwise the scales below would divide
                // by zero or flip sign; when they are not, only the frame and labels are drawn.
                if ((charts[0].mValues != null) && (charts[1].mValues != null) &&
                    (count > 0) && (charts[0].mMaxValue > charts[0].mMinValue) &&
                    (charts[1].mMaxValue > charts[1].mMinValue))
                {
                    // Marker colours come from the context for this location, with orange and red
                    // as the defaults.
                    Color unfinishedColor = mContext.GetDrawColor(Location, Color.Orange);
                    Color finishedColor = mContext.GetDrawColor(Location, Color.Red);
                    double xscale = (double)data.Width / (charts[1].mMaxValue - charts[1].mMinValue);
                    double yscale = (double)data.Height / (charts[0].mMaxValue - charts[0].mMinValue);
                    for (int i = 0; i < count; i++)
                    {
                        // Adding 0.5 before truncating rounds to the nearest pixel for values at
                        // or above min. For example, with range 0 to 10 over 100 pixels the scale
                        // is 10, so 3.26 maps to 32.6 + 0.5, which truncates to 33.
                        int x = data.X + (int)((charts[1].mValues[i] - charts[1].mMinValue) * xscale + 0.5);
                        int y = data.Y + (int)((charts[0].mValues[i] - charts[0].mMinValue) * yscale + 0.5);
                        // Out-of-range points are skipped rather than clamped, unlike the line
                        // plot.
                        if (data.Contains(x, y))
                        {
                            // Earlier samples get a plus-shaped marker; only the last paired
                            // sample gets an X-shaped marker in the second colour.
                            if (i < count - 1)
                            {
                                buffer.DrawLine(unfinishedColor, x - 2, y, x + 2, y);
                                buffer.DrawLine(unfinishedColor, x, y - 2, x, y + 2);
                            }
                            else
                            {
                                buffer.DrawLine(finishedColor, x - 2, y - 2, x + 2, y + 2);
                                buffer.DrawLine(finishedColor, x + 2, y - 2, x - 2, y + 2);
                            }
                        }
                    }
                }
                // The frame is drawn after the markers, so it stays on top of them.
                buffer.DrawRectangle(ForeColor, chart);
            }
        }
    }
}
