using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A number cell (float or integer result): its text, right-aligned unless the format says
    /// otherwise; floats with the format's decimal places.
    /// </summary>
    internal class GridFloat : GridControl
    {
        private string mText = string.Empty;

        public GridFloat(ISolmetorDisplayContext context, SolmetorCellFloat cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public GridFloat(ISolmetorDisplayContext context, SolmetorCellInt cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public string Text
        {
            get { return mText; }
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            string text;
            if (cell is SolmetorCellFloat && !cell.Error && Format != null)
            {
                text = ((SolmetorCellFloat)cell).Value.ToString(Format.NumericFormatString, CultureInfo.CurrentCulture);
            }
            else
            {
                text = cell.Text;
            }
            if (text != mText)
            {
                mText = text;
                Invalidate(true);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(mText, Format.UnscaledFont);
            return new Size((int)Math.Ceiling(size.Width) + 4, (int)Math.Ceiling(size.Height));
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            buffer.DrawString(mText, ForeColor, Color.Empty, FormatRectangle,
                Format.GetTextFormat(SolmetorTextFormat.Right | SolmetorTextFormat.VCenter) | SolmetorTextFormat.SingleLine);
        }
    }

    /// <summary>
    /// A string cell: its text, which may hold InSight symbols, left-aligned unless the format
    /// says otherwise.
    /// </summary>
    internal class GridString : GridControl
    {
        private string mText = string.Empty;

        public GridString(ISolmetorDisplayContext context, SolmetorCellString cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public string Text
        {
            get { return mText; }
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            string text = cell.Text ?? string.Empty;
            if (text != mText)
            {
                mText = text;
                Invalidate(true);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(mText, Format.UnscaledFont, true);
            return new Size((int)Math.Ceiling(size.Width) + 4, (int)Math.Ceiling(size.Height));
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            buffer.DrawString(mText, ForeColor, Color.Empty, FormatRectangle,
                Format.GetTextFormat(SolmetorTextFormat.Left | SolmetorTextFormat.VCenter) |
                SolmetorTextFormat.SingleLine | SolmetorTextFormat.DrawInSightSymbols);
        }
    }

    /// <summary>
    /// A Button cell: a push button that tells the sensor it was clicked.
    /// </summary>
    internal class GridButton : GridButtonBase
    {
        public GridButton(ISolmetorDisplayContext context, SolmetorCellButton cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(cell.Text, true);
        }

        protected override char IconChar
        {
            get { return '\0'; }
        }

        protected override void InternalPerformAction()
        {
            if (mContext.State == SolmetorDisplayState.Normal)
            {
                mContext.InSight.ClickButton(Location);
            }
        }
    }

    /// <summary>
    /// The OCRMax auto-tune button: a click sends the auto-tune click event for the cell.
    /// </summary>
    internal class GridOcrMaxAutoTuneButton : GridButtonBase
    {
        public GridOcrMaxAutoTuneButton(ISolmetorDisplayContext context, SolmetorCellOcrMaxAutoTune cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            UpdateText(cell.Text, true);
        }

        protected override char IconChar
        {
            get { return SolmetorInSightSymbols.Button; }
        }

        protected override void InternalPerformAction()
        {
            if (mContext.State == SolmetorDisplayState.Normal)
            {
                mContext.InSight.GetInternalIsp().SendOcrMaxAutoTuneClickEvent(Location);
            }
        }
    }

    /// <summary>
    /// A ColorLabel cell: its text in the cell's own colors.
    /// </summary>
    internal class GridColorLabel : GridControl
    {
        private string mText = string.Empty;
        private Color mLabelForeColor;
        private Color mLabelBackColor;

        public GridColorLabel(ISolmetorDisplayContext context, SolmetorCellColorLabel cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            SolmetorCellColorLabel label = (SolmetorCellColorLabel)cell;
            string text = label.Text ?? string.Empty;
            if (text != mText || label.ForeColor != mLabelForeColor || label.BackColor != mLabelBackColor)
            {
                bool sizeChanged = text != mText;
                mText = text;
                mLabelForeColor = label.ForeColor;
                mLabelBackColor = label.BackColor;
                Invalidate(sizeChanged);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(mText, Format.UnscaledFont);
            return new Size((int)Math.Ceiling(size.Width) + 4, (int)Math.Ceiling(size.Height));
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            buffer.FillRectangle(mContext.GetDrawColor(Location, mLabelBackColor), Bounds);
            buffer.DrawString(mText, mContext.GetDrawColor(Location, mLabelForeColor), Color.Empty, FormatRectangle,
                Format.GetTextFormat(SolmetorTextFormat.Center | SolmetorTextFormat.VCenter) | SolmetorTextFormat.SingleLine);
        }
    }

    /// <summary>
    /// A Status or StatusLight cell: a light and the cell's text. A Status light is green for a
    /// non-zero value and red for zero; a StatusLight shows its own color when the value is
    /// non-zero and is dark otherwise.
    /// </summary>
    internal class GridStatus : GridStatusBase
    {
        private string mText = string.Empty;
        private Color mLightColor;

        public GridStatus(ISolmetorDisplayContext context, SolmetorCell cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            Color color;
            if (cell is SolmetorCellStatusLight)
            {
                SolmetorCellStatusLight light = (SolmetorCellStatusLight)cell;
                color = light.Value != 0 ? light.Color : Color.FromArgb(64, 64, 64);
            }
            else
            {
                color = ((SolmetorCellStatus)cell).Value != 0 ? Color.Lime : Color.Red;
            }
            string text = cell.Text ?? string.Empty;
            if (text != mText || color != mLightColor)
            {
                bool sizeChanged = text != mText;
                mText = text;
                mLightColor = color;
                Invalidate(sizeChanged);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(mText, Format.UnscaledFont);
            // A 16-unit light, a gap, then the text.
            return new Size(2 + 16 + (mText.Length > 0 ? 4 + (int)Math.Ceiling(size.Width) : 0),
                Math.Max(18, (int)Math.Ceiling(size.Height)));
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            int size = (int)(16.0 * mContext.GridScale) & 0xfffe;
            if (size > Bounds.Height)
            {
                size = Bounds.Height & 0xfffe;
            }
            if (size < 1)
            {
                size = 1;
            }
            Color color = mContext.Monochrome ? (mLightColor.GetBrightness() > 0.3f ? Color.White : Color.Black)
                : mContext.GetDrawColor(Location, mLightColor);
            ISolmetorImageBuffer icon = GetLedIcon(color, size);
            Rectangle light = new Rectangle(Bounds.Left + 2, Bounds.Top + (Bounds.Height - size) / 2, size, size);
            buffer.DrawImageTransparent(icon, light, new Rectangle(Point.Empty, icon.Size), Color.FromArgb(254, 254, 254));
            if (mText.Length > 0)
            {
                Rectangle textRect = Rectangle.FromLTRB(light.Right + 4, Bounds.Top, Bounds.Right, Bounds.Bottom);
                buffer.DrawString(mText, ForeColor, Color.Empty, textRect,
                    SolmetorTextFormat.Left | SolmetorTextFormat.VCenter | SolmetorTextFormat.SingleLine);
            }
        }
    }

    /// <summary>
    /// A CheckBox cell: the InSight option symbol and the cell's text; a click on it, or
    /// Return/Space while it is current, sends the other state to the sensor.
    /// </summary>
    internal class GridCheckBox : GridControl
    {
        private string mText = string.Empty;
        private bool mChecked;
        private bool mDownInside;

        public GridCheckBox(ISolmetorDisplayContext context, SolmetorCellCheckBox cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public bool Checked
        {
            get { return mChecked; }
        }

        public string Text
        {
            get { return mText; }
        }

        private string Caption
        {
            get { return (mChecked ? SolmetorInSightSymbols.OptionChecked : SolmetorInSightSymbols.OptionUnchecked) + " " + mText; }
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            SolmetorCellCheckBox box = (SolmetorCellCheckBox)cell;
            string text = box.Text ?? string.Empty;
            if (text != mText || box.Checked != mChecked)
            {
                bool sizeChanged = text != mText;
                mText = text;
                mChecked = box.Checked;
                Invalidate(sizeChanged);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(Caption, Format.UnscaledFont, true);
            return new Size((int)Math.Ceiling(size.Width) + 4, (int)Math.Ceiling(size.Height));
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            Color foreColor = (Enabled && AllowEditing) ? ForeColor : GetDisabledForeColor();
            buffer.DrawString(Caption, foreColor, Color.Empty, FormatRectangle,
                Format.GetTextFormat(SolmetorTextFormat.Left | SolmetorTextFormat.VCenter) |
                SolmetorTextFormat.SingleLine | SolmetorTextFormat.DrawInSightSymbols);
        }

        private void Toggle()
        {
            if (!Enabled || !AllowEditing)
            {
                return;
            }
            try
            {
                mContext.InSight.SetCheckBox(Location, !mChecked);
            }
            catch (Exception ex)
            {
                SolmetorInSightDisplayController.TraceError("Error sending value \"" + !mChecked + "\" to cell " + Location.ToString() + "\r\n" + ex.Message);
            }
        }

        protected override void InternalMouseDown(Point pt)
        {
            mDownInside = Enabled && Bounds.Contains(pt);
        }

        protected override void InternalMouseUp(Point pt)
        {
            if (mDownInside && Bounds.Contains(pt))
            {
                Toggle();
            }
            mDownInside = false;
        }

        protected override void InternalKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return || e.KeyData == Keys.Space)
            {
                Toggle();
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// An EditInt or EditFloat cell: its value in a sunken box, edited as text; the edited
    /// value goes to the sensor when it parses, and the wheel steps it while editing.
    /// </summary>
    internal class GridNumberBox : GridTextBase
    {
        private readonly bool mIsFloat;

        public GridNumberBox(ISolmetorDisplayContext context, SolmetorCellEditInt cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public GridNumberBox(ISolmetorDisplayContext context, SolmetorCellEditFloat cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
            mIsFloat = true;
        }

        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            string text;
            if (cell is SolmetorCellEditFloat && !cell.Error && Format != null)
            {
                text = ((SolmetorCellEditFloat)cell).Value.ToString(Format.NumericFormatString, CultureInfo.CurrentCulture);
            }
            else
            {
                text = cell.Text ?? string.Empty;
            }
            if (text != mText)
            {
                mText = text;
                Invalidate(true);
            }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(mText, Format.UnscaledFont);
            return new Size((int)Math.Ceiling(size.Width) + 8, (int)Math.Ceiling(size.Height) + 4);
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            Color foreColor = AllowEditing ? ForeColor : GetDisabledForeColor();
            Rectangle textRect = Rectangle.Inflate(Bounds, -3, -2);
            buffer.DrawString(mText, foreColor, Color.Empty, textRect,
                Format.GetTextFormat(SolmetorTextFormat.Right | SolmetorTextFormat.VCenter) | SolmetorTextFormat.SingleLine);
            Draw3DRectangle(buffer, Bounds, false);
        }

        protected override void InitializeEditMode()
        {
            base.InitializeEditMode();
            mTextBox.Text = mText;
            mTextBox.SelectionAlignment = HorizontalAlignment.Right;
        }

        protected override void UnInitializeEditMode()
        {
            base.UnInitializeEditMode();
            if (mCancel)
            {
                return;
            }
            string newValue = mTextBox.Text.Trim();
            try
            {
                if (mIsFloat)
                {
                    mContext.InSight.SetFloat(Location, float.Parse(newValue, NumberStyles.Float, CultureInfo.CurrentCulture));
                }
                else
                {
                    mContext.InSight.SetInteger(Location, int.Parse(newValue, NumberStyles.Integer, CultureInfo.CurrentCulture));
                }
                mText = newValue;
                Invalidate(true);
            }
            catch (Exception ex)
            {
                SolmetorInSightDisplayController.TraceError("Error sending value \"" + newValue + "\" to cell " + Location.ToString() + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// While editing, each wheel click steps the value in the box by one (floats by one unit
        /// of the last shown decimal place), kept inside the cell's minimum and maximum.
        /// </summary>
        protected override bool InternalMouseWheel(int clicks)
        {
            if (mTextBox == null)
            {
                return false;
            }
            if (mIsFloat)
            {
                SolmetorCellEditFloat cell = (SolmetorCellEditFloat)mCell;
                double value;
                if (!double.TryParse(mTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                {
                    return true;
                }
                double step = Math.Pow(10, -Format.DecimalPlaces);
                value = Math.Min(Math.Max(value + clicks * step, cell.MinValue), cell.MaxValue);
                mTextBox.Text = value.ToString(Format.NumericFormatString, CultureInfo.CurrentCulture);
            }
            else
            {
                SolmetorCellEditInt cell = (SolmetorCellEditInt)mCell;
                long value;
                if (!long.TryParse(mTextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    return true;
                }
                value = Math.Min(Math.Max(value + clicks, cell.MinValue), cell.MaxValue);
                mTextBox.Text = value.ToString(CultureInfo.CurrentCulture);
            }
            mTextBox.SelectAll();
            return true;
        }
    }
}
