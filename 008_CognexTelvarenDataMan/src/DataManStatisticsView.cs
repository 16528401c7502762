/*
 * Shows read statistics for a DataMan system as a two-column grid of labels and values, plus a
 * button that runs the handler passed in. The constructor lays out the rows at fixed positions and
 * picks a smaller label font when the labels are too wide. The ClientBoundsChanged handler later
 * stretches the value column to the view width. Refresh takes live statistics from the system
 * service while it is neither frozen nor paused, otherwise the given result, and the private
 * Refresh overload turns the counts into text with percentages.
 */
using System;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.DataMan
{
    internal class DataManStatisticsView : DataManViewBase
    {
        #region Members
        /// <summary>
        /// Shown in every value field before the first result, when there is no result, and for any
        /// negative count.
        /// </summary>
        private const string _Empty = "---";
        private TelvarenTextView lbTrainedCodeType = null;
        private TelvarenTextView lbMatchString = null;
        private TelvarenTextView lbReads = null;
        private TelvarenTextView lbNoReads = null;
        private TelvarenTextView lbMissedTriggers = null;
        private TelvarenTextView lbBufferOverflows = null;
        private TelvarenTextView lbTriggerOverruns = null;
        private TelvarenTextView lbTotalTriggers = null;
        private TelvarenButtonView btClearStatistics = null;
        #endregion

        #region Constructor
        public DataManStatisticsView(TelvarenNamedItem name, ITelvarenServiceProvider services, EventHandler clearHandler)
            : base(services, name)
        {
            // Rows are 36 high starting at 32. Labels start at x 10 and values at 200 (10 + 180 +
            // 10), so the eight rows end at 320 and the button sits at 330, 58 high.
            const int leftColumnWidth = 180;
            const int rightColumnWidth = 270;
            this.BackBrush = TelvarenBrushes.Graphite;
            // The container itself gets the same white-on-graphite format as its text rows.
            SetViewProps(this, TelvarenFonts.SansSerif4);
            int top = 10;
            int leftCol = top;
            int rightCol = leftCol + leftColumnWidth + top;
            int offset = 32;
            int lineHeight = 36;
            int statsOffset = 40;
            int reqLeftWidth = GetRequiredWidth(TelvarenFonts.SansSerif4);
            // If the widest label measured in SansSerif4 is wider than the 180-pixel column, every
            // label falls back to SansSerif2; values always use SansSerif4.
            ITelvarenFont labelFont = reqLeftWidth > leftColumnWidth ? TelvarenFonts.SansSerif2 : TelvarenFonts.SansSerif4;
            ITelvarenFont statsFont = TelvarenFonts.SansSerif4;
            AddText(Strings.TrainedCodeType, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            // Only the code type and match string values scroll; the counts are plain text views.
            lbTrainedCodeType = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, true, statsFont);
            offset += lineHeight;
            AddText(Strings.MatchString, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            lbMatchString = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, true, statsFont);
            offset += lineHeight;
            AddText(Strings.Reads, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            lbReads = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, false, statsFont);
            offset += lineHeight;
            AddText(Strings.NoReads, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            lbNoReads = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, false, statsFont);
            offset += lineHeight;
            AddText(Strings.TotalTriggers, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            lbTotalTriggers = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, false, statsFont);
            offset += lineHeight;
            AddText(Strings.MissedTriggers, leftCol, offset, leftColumnWidth, lineHeight, false, labelFont);
            lbMissedTriggers = AddText(_Empty, rightCol, offset, rightColumnWidth, lineHeight, false, statsFont);
            offset += lineHeight;
            // Buffer overflow and trigger overrun rows are indented 40 pixels in both columns and
            // narrowed by the same amount, so they sit under missed triggers.
            AddText(Strings.BufferOverflow, leftCol + statsOffset, offset, leftColumnWidth - statsOffset, lineHeight, false, labelFont);
            lbBufferOverflows = AddText(_Empty, rightCol + statsOffset, offset, rightColumnWidth - statsOffset, lineHeight, false, statsFont);
            offset += lineHeight;
            AddText(Strings.TriggerOverrun, leftCol + statsOffset, offset, leftColumnWidth - statsOffset, lineHeight, false, labelFont);
            lbTriggerOverruns = AddText(_Empty, rightCol + statsOffset, offset, rightColumnWidth - statsOffset, lineHeight, false, statsFont);
            offset += lineHeight + top;
            btClearStatistics = new TelvarenButtonView();
            // The click goes straight to the handler passed in; this view holds no clearing logic
            // of its own.
            btClearStatistics.Click += new EventHandler(clearHandler);
            btClearStatistics.Text = Strings.ClearStatistics;
            btClearStatistics.ClientBounds = new TelvarenRectangleF(leftCol, offset, leftColumnWidth, 58);
            TelvarenStringFormat format = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None);
            btClearStatistics.DrawingFormat = new TelvarenDrawingFormat(format, TelvarenFonts.SansSerifBold2, TelvarenColors.LightGoldenrodYellow, TelvarenColors.BlueGray);
            btClearStatistics.DisabledDrawingFormat = new TelvarenDrawingFormat(format, TelvarenFonts.SansSerifBold2, TelvarenColors.Gray, TelvarenColors.BlueGray.Grayscale);
            btClearStatistics.TextDecoration = new TelvarenDecoration(true, System.Drawing.Color.Transparent, 0);
            btClearStatistics.Border = new TelvarenBorder(TelvarenBorderShape.RoundedRectangle, TelvarenBorderEffect.Raised, 6, 2, 4, false);
            this.AddView(btClearStatistics);
            // Subscribed last, after every value field exists, because the handler reads their
            // bounds.
            this.ClientBoundsChanged += new EventHandler(DataManStatisticsView_ClientBoundsChanged);
        }

        #endregion

        #region Event Handlers

        private void DataManStatisticsView_ClientBoundsChanged (object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            float lbRightWidth, lbLeftWidth;
            TelvarenRectangleF myBounds = ClientBounds;
            // Values stretch to 20 pixels short of the right edge, and the indented rows lose
            // their 40-pixel indent so all end at the same x. At width 500, normal values get 500
            // - 200 - 20 = 280 and indented ones 240, both ending at 480.
            lbRightWidth = myBounds.SizeX - lbTrainedCodeType.ClientBounds.X - 20;
            lbLeftWidth = lbRightWidth - (lbBufferOverflows.ClientBounds.X - lbMissedTriggers.ClientBounds.X);
            ChangeTextWidth(lbTrainedCodeType, lbRightWidth);
            ChangeTextWidth(lbMatchString, lbRightWidth);
            ChangeTextWidth(lbReads, lbRightWidth);
            ChangeTextWidth(lbNoReads, lbRightWidth);
            ChangeTextWidth(lbMissedTriggers, lbRightWidth);
            ChangeTextWidth(lbBufferOverflows, lbLeftWidth);
            ChangeTextWidth(lbTriggerOverruns, lbLeftWidth);
            ChangeTextWidth(lbTotalTriggers, lbRightWidth);
        }
        #endregion
        
        #region Methods

        protected override void Refresh(ITelvarenToolResult result)
        {
            TelvarenDataManResult toolResult;
            TelvarenDataManSystem system = _services.GetService(typeof(TelvarenDataManSystem)) 
                                      as TelvarenDataManSystem;

            // While the system is live, use its current statistics
            if (system != null && !system.IsFrozen && !system.IsPaused)
            {
                toolResult = system.CurrentStatistics;
                // The request is made on each live Refresh for as long as the system reports the
                // supplemental strings as not retrieved.
                if (!system.AreSupplementalStringsRetrieved)
                {
                    system.RequestSupplementalStrings(-1);
                }
            }
            else
            {
                // When the system is frozen or paused, or there is no system service, the passed
                // result is shown, so a held result's statistics stay on screen.
                toolResult = result as TelvarenDataManResult;
            }

            if (toolResult != null)
            {
                lbTrainedCodeType.Text = toolResult.TrainCode;
                lbMatchString.Text = toolResult.AllMatchStrings;
                // TrainCode and AllMatchStrings are shown as they come; the counts go through the
                // overload below.
                Refresh(toolResult.StatsReads, toolResult.StatsNoreads, toolResult.StatsMissedTriggers, toolResult.StatsBufferOverflows, toolResult.StatsTriggerOverruns);
            }
            else
            {
                // With no usable result, every field is blanked, not just the counts.
                lbTrainedCodeType.Text = _Empty;
                lbMatchString.Text = _Empty;
                lbReads.Text = _Empty;
                lbNoReads.Text = _Empty;
                lbMissedTriggers.Text = _Empty;
                lbTotalTriggers.Text = _Empty;
                lbTriggerOverruns.Text = _Empty;
                lbBufferOverflows.Text = _Empty;
            }
            base.Refresh(result);
        }

        /// <summary>
        /// Percentages are of reads plus no-reads only; missed triggers count toward the total but
        /// not the rates. With no reads and no no-reads, both rates stay 0.
        /// </summary>
        private void Refresh (int reads, int noreads, int missed, int overflows, int overruns)
        {
            int total = reads + noreads;
            int totalTriggers = total + missed;
            int successRate = 0;
            int failRate = 0;
            if (total > 0)
            {
                failRate = ((noreads * 100) + (total / 2)) / total; // adding half the denominator for rounding
                // With 1 no-read of 3, (100 + 1) / 3 = 33, so 33% fail and 67% success; 2 of 3
                // gives (200 + 1) / 3 = 67. Success is 100 minus the rounded fail rate, so the two
                // always sum to 100.
                successRate = 100 - failRate;
            }
            // A negative count shows the dash placeholder instead of a number. The total does so
            // only when the summed value is negative.
            lbReads.Text = reads < 0 ? _Empty : String.Format("{0} ({1}%)", reads, successRate);
            lbNoReads.Text = noreads < 0 ? _Empty : String.Format("{0} ({1}%)", noreads, failRate);
            lbMissedTriggers.Text = missed < 0 ? _Empty : missed.ToString();
            lbBufferOverflows.Text = overflows < 0 ? _Empty : overflows.ToString();
            lbTriggerOverruns.Text = overruns < 0 ? _Empty : overruns.ToString();
            lbTotalTriggers.Text = totalTriggers < 0 ? _Empty : totalTriggers.ToString();
        }
        /// <summary>
        /// Fills only the requested bounds with the back brush; with no brush, nothing is painted.
        /// </summary>
        public override void FillBackground(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            if (BackBrush != null)
            {
                surface.FillRectangle(BackBrush, bounds);
            }
        }
        /// <summary>
        /// Measures each label on a 1x1 surface, disposed by the using block, and returns the
        /// widest width rounded up to whole pixels.
        /// </summary>
        private int GetRequiredWidth(ITelvarenFont font)
        {
            int result = 0;
            using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(TelvarenImage.CreateBuffer(new TelvarenVector2(1,1))))
            {
                TelvarenVector2F csize;
                csize = surface.MeasureString(Strings.TrainedCodeType, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.MatchString, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.Reads, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.NoReads, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.TotalTriggers, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.MissedTriggers, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.BufferOverflow, font);
                result = Math.Max(csize.Ceiling().X, result);
                csize = surface.MeasureString(Strings.TriggerOverrun, font);
                result = Math.Max(csize.Ceiling().X, result);
            }
            return result;
        }

        private void SetViewProps(TelvarenView view, ITelvarenFont font)
        {
            // Only a font the size of SansSerif4 is set not to wrap, so the smaller label font may
            // wrap within its row. The disabled format is the same object, so disabled views look
            // unchanged.
            TelvarenStringFormatFlags flags = (font.Size == TelvarenFonts.SansSerif4.Size) ? TelvarenStringFormatFlags.NoWrap : TelvarenStringFormatFlags.None;
            TelvarenStringFormat format = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, flags);
            view.DrawingFormat = new TelvarenDrawingFormat(format, font, TelvarenColors.White, TelvarenColors.Graphite);
            view.DisabledDrawingFormat = view.DrawingFormat;
        }

        /// <summary>
        /// Creates a child text view at fixed bounds, styles it with SetViewProps and adds it.
        /// Labels discard the return value, so only the kept value views can be updated later.
        /// </summary>
        private TelvarenTextView AddText(string text, int x, int y, int width, int height, bool scrollable, ITelvarenFont font)
        {
            TelvarenTextView txtView = scrollable ? new TelvarenScrollableTextView() : new TelvarenTextView();
            txtView.Text = text;
            txtView.ClientBounds = new TelvarenRectangleF(x, y, width, height);
            SetViewProps(txtView, font);
            this.AddView(txtView);
            return txtView;
        }

        /// <summary>
        /// Copies the bounds, changes only the width and assigns them back, keeping position and
        /// height.
        /// </summary>
        private void ChangeTextWidth(TelvarenTextView txtView, float newWidth)
        {
            TelvarenRectangleF bounds = txtView.ClientBounds;
            bounds.SizeX = newWidth;
            txtView.ClientBounds = bounds;
        }

        #endregion
    }
}
