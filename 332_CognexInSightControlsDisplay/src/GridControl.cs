using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// One control drawn in the grid for a non-empty spreadsheet cell. The display keeps the
    /// controls of the visible cells (DisplayGridControlsArray), lays them out over the grid
    /// (DisplayGridControls), draws them into the grid buffer and hands them mouse and key input.
    /// Bounds are in grid coordinates; a control may spill into the empty columns that follow its
    /// cell, up to MaxColumns columns.
    /// </summary>
    internal abstract class GridControl
    {
        #region Member Variables

        protected readonly ISolmetorDisplayContext mContext;
        protected SolmetorCell mCell;

        private SolmetorCellTag mTag;
        private SolmetorCellFormat mFormat;
        private SolmetorComment mComment;
        private SolmetorEasyTag mEasyTag;
        private SolmetorUserDefinedPrivilegeTag mUserDefinedPrivilegeTag;
        private string mOpcTag;

        private Rectangle mBounds = Rectangle.Empty;
        private int mColumns;
        private int mMaxColumns = 1;
        private int mSubsequentEmptyColumns;

        private bool mCurrent;
        private bool mSelected;
        private bool mDrawn;
        private bool mAllowEditing = true;
        private Color mForeColor;
        private Color mBackColor;

        /// <summary>
        /// False while the constructor runs, so the first update does not ask the display to
        /// redraw before the control is stored.
        /// </summary>
        private bool mCreated;

        #endregion Member Variables

        protected GridControl(ISolmetorDisplayContext context, SolmetorCell cell, SolmetorCellTag tag, SolmetorCellFormat format)
        {
            mContext = context;
            mCell = cell;
            SetTagAndFormat(tag, format);
            mOpcTag = context.GetOpcTag(cell);
            InternalUpdateCell(cell);
            mCreated = true;
        }

        #region Cell

        /// <summary>
        /// The cell shown. Assigning a new result of the same cell stores it first and then lets
        /// the control take over what changed.
        /// </summary>
        public SolmetorCell Cell
        {
            get { return mCell; }
            set
            {
                mCell = value;
                InternalUpdateCell(value);
            }
        }

        public SolmetorCellLocation Location
        {
            get { return mCell.Location; }
        }

        public int Row
        {
            get { return mCell.Location.Row; }
        }

        public int Column
        {
            get { return mCell.Location.Column; }
        }

        /// <summary>
        /// The index of the sheet the cell is on.
        /// </summary>
        public int Sheet
        {
            get { return mCell.Location.Sheet.Index; }
        }

        /// <summary>
        /// The location hash orders the controls in the display's hash array.
        /// </summary>
        public override int GetHashCode()
        {
            return mCell.Location.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        #endregion Cell

        #region Tags

        public SolmetorCellTag Tag
        {
            get { return mTag; }
        }

        public SolmetorCellFormat Format
        {
            get { return mFormat; }
        }

        public SolmetorComment Comment
        {
            get { return mComment; }
        }

        public SolmetorEasyTag EasyTag
        {
            get { return mEasyTag; }
        }

        public SolmetorUserDefinedPrivilegeTag UserDefinedPrivilegeTag
        {
            get { return mUserDefinedPrivilegeTag; }
        }

        public string OpcTag
        {
            get { return mOpcTag; }
        }

        /// <summary>
        /// Takes the cell's tag and format; the comment, EasyTag and privilege flags are read
        /// from the tag. Nothing is redrawn when both are the ones already held.
        /// </summary>
        public void SetTagAndFormat(SolmetorCellTag tag, SolmetorCellFormat format)
        {
            if (ReferenceEquals(tag, mTag) && ReferenceEquals(format, mFormat))
            {
                return;
            }
            mTag = tag;
            mFormat = format;
            mComment = SolmetorComment.FromTag(tag);
            mEasyTag = SolmetorEasyTag.FromTag(tag);
            mUserDefinedPrivilegeTag = SolmetorUserDefinedPrivilegeTag.FromTag(tag);
            UpdateForeColor();
            UpdateBackColor();
            Invalidate(true);
        }

        /// <summary>
        /// Reads the cell's OPC tag again through the display, which knows the edited tags.
        /// </summary>
        public void UpdateOpcTag()
        {
            string opcTag = mContext.GetOpcTag(mCell);
            if (opcTag != mOpcTag)
            {
                mOpcTag = opcTag;
                Invalidate(false);
            }
        }

        #endregion Tags

        #region State

        public bool Current
        {
            get { return mCurrent; }
            set
            {
                if (mCurrent != value)
                {
                    mCurrent = value;
                    UpdateBackColor();
                    mDrawn = false;
                }
            }
        }

        public bool Selected
        {
            get { return mSelected; }
            set
            {
                if (mSelected != value)
                {
                    mSelected = value;
                    UpdateBackColor();
                    mDrawn = false;
                }
            }
        }

        /// <summary>
        /// A control reacts to input only while its cell is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return mCell.Enabled; }
        }

        /// <summary>
        /// Cleared while an authorization dialog keeps the user from changing the value.
        /// </summary>
        public bool AllowEditing
        {
            get { return mAllowEditing; }
            set
            {
                if (mAllowEditing != value)
                {
                    mAllowEditing = value;
                    Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Set by the grid buffer once the control is drawn; cleared when it needs drawing again.
        /// </summary>
        public bool Drawn
        {
            get { return mDrawn; }
            set { mDrawn = value; }
        }

        /// <summary>
        /// Whether the display can put this control into edit mode (EditCellValue).
        /// </summary>
        internal virtual bool Editable
        {
            get { return false; }
        }

        public bool InEditMode
        {
            get { return InternalInEditMode; }
            set
            {
                if (InternalInEditMode != value)
                {
                    InternalInEditMode = value;
                    Invalidate(false);
                }
            }
        }

        protected virtual bool InternalInEditMode
        {
            get { return false; }
            set { }
        }

        #endregion State

        #region Colors

        public Color ForeColor
        {
            get { return mForeColor; }
        }

        public Color BackColor
        {
            get { return mBackColor; }
        }

        /// <summary>
        /// The format's own text color when it has one, else the display's foreground color.
        /// </summary>
        public void UpdateForeColor()
        {
            if (mFormat != null && mFormat.ForeColor != Color.Empty)
            {
                mForeColor = mContext.GetDrawColor(Location, mFormat.ForeColor);
            }
            else
            {
                mForeColor = mContext.GetColor(SolmetorDisplayColor.Foreground, Location, mTag);
            }
            mDrawn = false;
        }

        /// <summary>
        /// The format's own background when it has one, else the display's background for the
        /// cell (which follows the selection).
        /// </summary>
        public void UpdateBackColor()
        {
            if (mFormat != null && mFormat.BackColor != Color.Empty && mFormat.BackColor.A != 0)
            {
                mBackColor = mContext.GetDrawColor(Location, mFormat.BackColor);
            }
            else
            {
                mBackColor = mContext.GetColor(SolmetorDisplayColor.Background, Location, mTag);
            }
            mDrawn = false;
        }

        protected Color GetDisabledForeColor()
        {
            return mContext.GetColor(SolmetorDisplayColor.ForegroundDisabled, Location, mTag);
        }

        #endregion Colors

        #region Bounds

        /// <summary>
        /// The grid area of the control, without the grid line that closes its last row and
        /// column. Empty while the control takes no columns.
        /// </summary>
        public Rectangle Bounds
        {
            get { return mBounds; }
        }

        /// <summary>
        /// The area the control paints: its bounds, plus one pixel onto the grid lines around it
        /// when it does not cover them.
        /// </summary>
        public Rectangle OuterBounds
        {
            get
            {
                if (mBounds.IsEmpty || CoversGridLines)
                {
                    return mBounds;
                }
                return Rectangle.Inflate(mBounds, 1, 1);
            }
        }

        /// <summary>
        /// The area text is laid out in: the bounds less a two-pixel margin left and right.
        /// </summary>
        protected Rectangle FormatRectangle
        {
            get
            {
                Rectangle rect = mBounds;
                rect.Inflate(-2, 0);
                return rect;
            }
        }

        /// <summary>
        /// A new clipping region on the outer bounds; the grid buffer disposes it after drawing.
        /// </summary>
        public SolmetorClippingRegion Clip
        {
            get { return new SolmetorClippingRegion(OuterBounds); }
        }

        /// <summary>
        /// Whether the control paints over the grid lines inside its bounds. Controls that don't
        /// overlap the grid lines around them by one pixel.
        /// </summary>
        public virtual bool CoversGridLines
        {
            get { return true; }
        }

        /// <summary>
        /// Number of columns the control takes now.
        /// </summary>
        public int Columns
        {
            get { return mColumns; }
        }

        /// <summary>
        /// Most columns the control may take; 0 hides it (a chart covers the row).
        /// </summary>
        public int MaxColumns
        {
            get { return mMaxColumns; }
            set { mMaxColumns = value; }
        }

        /// <summary>
        /// Empty columns that follow the cell on its row, which the control may spill into.
        /// </summary>
        public int SubsequentEmptyColumns
        {
            get { return mSubsequentEmptyColumns; }
            set { mSubsequentEmptyColumns = value; }
        }

        public Size PreferredSizeUnscaled
        {
            get { return InternalGetPreferredSizeUnscaled(); }
        }

        /// <summary>
        /// Lays the control out over the grid: one column, and more (up to MaxColumns) while its
        /// preferred width at the grid scale does not fit. With notifyChildrenOnly only the
        /// control's own hosted windows follow a change; otherwise the grid is redrawn too.
        /// </summary>
        public void ValidateBoundsAndColumns(bool notifyChildrenOnly)
        {
            int[] rows = mContext.RowLocations;
            int[] cols = mContext.ColumnLocations;
            int row = Row;
            int col = Column;
            Rectangle bounds = Rectangle.Empty;
            int columns = 0;
            if (mMaxColumns > 0 && rows != null && cols != null &&
                row >= 0 && row + 1 < rows.Length && col >= 0 && col + 1 < cols.Length)
            {
                double wanted = PreferredSizeUnscaled.Width * mContext.GridScale;
                columns = 1;
                while (columns < mMaxColumns && col + columns + 1 < cols.Length &&
                    cols[col + columns] - cols[col] - 1 < wanted)
                {
                    columns++;
                }
                bounds = Rectangle.FromLTRB(cols[col], rows[row], cols[col + columns] - 1, rows[row + 1] - 1);
            }
            if (SetBounds(bounds, columns) && !notifyChildrenOnly && mCreated)
            {
                mContext.InvalidateGridBufferContents();
            }
        }

        /// <summary>
        /// Places the control at the given grid bounds (a chart spans the whole row).
        /// </summary>
        public void SetBoundsAndColumns(Rectangle bounds, int columns)
        {
            SetBounds(bounds, columns);
        }

        private bool SetBounds(Rectangle bounds, int columns)
        {
            if (bounds == mBounds && columns == mColumns)
            {
                return false;
            }
            mBounds = bounds;
            mColumns = columns;
            mDrawn = false;
            InternalBoundsChanged();
            return true;
        }

        /// <summary>
        /// Called after the bounds change, so hosted windows can follow.
        /// </summary>
        protected virtual void InternalBoundsChanged()
        {
        }

        #endregion Bounds

        #region Drawing

        /// <summary>
        /// Marks the control for drawing again and asks the display to redraw its grid. With
        /// boundsChanged the preferred size may have changed, so the layout is done again.
        /// </summary>
        protected void Invalidate(bool boundsChanged)
        {
            mDrawn = false;
            if (!mCreated)
            {
                return;
            }
            if (boundsChanged)
            {
                ValidateBoundsAndColumns(true);
            }
            mContext.InvalidateGridBufferContents();
        }

        /// <summary>
        /// Draws the control at its bounds; the caller has set the clip and default font.
        /// </summary>
        public void Draw(ISolmetorImageBuffer buffer)
        {
            if (mBounds.IsEmpty)
            {
                return;
            }
            InternalDraw(buffer);
        }

        /// <summary>
        /// Draws a two-pixel bevel: raised like a button, or sunken like an edit box.
        /// </summary>
        protected void Draw3DRectangle(ISolmetorImageBuffer buffer, Rectangle rect, bool raised)
        {
            Color light = mContext.GetColor(SolmetorDisplayColor.ControlHighlight, Location, mTag);
            Color lightLight = mContext.GetColor(SolmetorDisplayColor.ControlLtHighlight, Location, mTag);
            Color dark = mContext.GetColor(SolmetorDisplayColor.ControlShadow, Location, mTag);
            Color darkDark = mContext.GetColor(SolmetorDisplayColor.ControlDkShadow, Location, mTag);
            if (raised)
            {
                buffer.Draw3DRectangle(Color.Empty, light, lightLight, dark, darkDark, rect);
            }
            else
            {
                buffer.Draw3DRectangle(Color.Empty, dark, darkDark, light, lightLight, rect);
            }
        }

        protected abstract void InternalUpdateCell(SolmetorCell cell);

        protected abstract Size InternalGetPreferredSizeUnscaled();

        protected abstract void InternalDraw(ISolmetorImageBuffer buffer);

        #endregion Drawing

        #region Interaction

        /// <summary>
        /// Every control sees the left mouse downs of the grid (pt in grid coordinates), so it
        /// can react to clicks outside it too.
        /// </summary>
        public void OnMouseDown(Point pt)
        {
            InternalMouseDown(pt);
        }

        public void OnMouseUp(Point pt)
        {
            InternalMouseUp(pt);
        }

        /// <summary>
        /// Returns true when the control used the wheel clicks.
        /// </summary>
        public bool OnMouseWheel(int clicks)
        {
            if (!Enabled || !mAllowEditing)
            {
                return false;
            }
            return InternalMouseWheel(clicks);
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            InternalKeyDown(e);
        }

        protected virtual void InternalMouseDown(Point pt)
        {
        }

        protected virtual void InternalMouseUp(Point pt)
        {
        }

        protected virtual bool InternalMouseWheel(int clicks)
        {
            return false;
        }

        protected virtual void InternalKeyDown(KeyEventArgs e)
        {
        }

        #endregion Interaction
    }

    /// <summary>
    /// A push button in a cell: a raised box with the cell's symbol and text; a click inside it
    /// (or Return/Space while it is current) performs the cell's action.
    /// </summary>
    internal abstract class GridButtonBase : GridControl
    {
        protected string mText = string.Empty;
        private bool mPressed;

        protected GridButtonBase(ISolmetorDisplayContext context, SolmetorCell cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        /// <summary>
        /// The InSight symbol drawn before the text; '\0' draws none.
        /// </summary>
        protected abstract char IconChar { get; }

        protected abstract void InternalPerformAction();

        public string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Performs the button's action when the cell is enabled and may be edited.
        /// </summary>
        public void PerformAction()
        {
            if (Enabled && AllowEditing)
            {
                InternalPerformAction();
            }
        }

        protected void UpdateText(string text, bool invalidateBounds)
        {
            if (text == null)
            {
                text = string.Empty;
            }
            if (text != mText)
            {
                mText = text;
                Invalidate(invalidateBounds);
            }
        }

        private string Caption
        {
            get { return IconChar == '\0' ? mText : IconChar + " " + mText; }
        }

        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SizeF size = mContext.GridBuffer.MeasureString(Caption, Format.UnscaledFont);
            // Room for the bevel and a margin on each side.
            return new Size((int)Math.Ceiling(size.Width) + 12, (int)Math.Ceiling(size.Height) + 6);
        }

        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            Color foreColor = (Enabled && AllowEditing) ? ForeColor : GetDisabledForeColor();
            Rectangle textRect = Rectangle.Inflate(Bounds, -3, -2);
            // A pressed button draws its text one pixel down and right, as a sunken face.
            if (mPressed)
            {
                textRect.Offset(1, 1);
            }
            buffer.DrawString(Caption, foreColor, Color.Empty, textRect,
                SolmetorTextFormat.Center | SolmetorTextFormat.VCenter | SolmetorTextFormat.SingleLine |
                SolmetorTextFormat.EndEllipses | SolmetorTextFormat.DrawInSightSymbols);
            Draw3DRectangle(buffer, Bounds, !mPressed);
        }

        protected override void InternalMouseDown(Point pt)
        {
            if (Enabled && AllowEditing && Bounds.Contains(pt))
            {
                mPressed = true;
                Invalidate(false);
            }
        }

        protected override void InternalMouseUp(Point pt)
        {
            if (mPressed)
            {
                mPressed = false;
                Invalidate(false);
                if (Bounds.Contains(pt))
                {
                    PerformAction();
                }
            }
        }

        protected override void InternalKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return || e.KeyData == Keys.Space)
            {
                PerformAction();
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// A cell whose value is edited as text in a text box laid over the cell: Return or a click
    /// starts editing through the display (EditCellValue); Return or leaving the box accepts,
    /// Escape cancels, and the derived class writes the value to the sensor.
    /// </summary>
    internal abstract class GridTextBase : GridControl
    {
        protected string mText = string.Empty;
        protected GridEditTextBox mTextBox;
        protected bool mCancel;
        private bool mDownInside;

        protected GridTextBase(ISolmetorDisplayContext context, SolmetorCell cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        public string Text
        {
            get { return mText; }
        }

        internal override bool Editable
        {
            get { return true; }
        }

        protected override bool InternalInEditMode
        {
            get { return mTextBox != null; }
            set
            {
                if (value)
                {
                    mCancel = false;
                    mTextBox = new GridEditTextBox();
                    InitializeEditMode();
                    InternalBoundsChanged();
                    mContext.AddControl(Location, mTextBox);
                    mTextBox.Focus();
                    mTextBox.SelectAll();
                }
                else
                {
                    UnInitializeEditMode();
                    mContext.RemoveControl(Location, mTextBox);
                    mTextBox.Dispose();
                    mTextBox = null;
                }
            }
        }

        /// <summary>
        /// Sets up the new text box: font, colors and the keys that end editing.
        /// </summary>
        protected virtual void InitializeEditMode()
        {
            mTextBox.Multiline = false;
            mTextBox.BorderStyle = BorderStyle.None;
            mTextBox.Font = Format.ScaledFont.TextFont;
            mTextBox.ForeColor = ForeColor;
            mTextBox.BackColor = (BackColor.A == 255) ? BackColor : SystemColors.Window;
            mTextBox.KeyDown += mTextBox_KeyDown;
            mTextBox.LostFocus += mTextBox_LostFocus;
        }

        /// <summary>
        /// Called before the text box goes; the derived class reads its text here unless mCancel.
        /// </summary>
        protected virtual void UnInitializeEditMode()
        {
            mTextBox.KeyDown -= mTextBox_KeyDown;
            mTextBox.LostFocus -= mTextBox_LostFocus;
        }

        /// <summary>
        /// Lays the text inside the box where the cell draws it.
        /// </summary>
        protected virtual void UpdateTextBoxFormatRect()
        {
        }

        protected override void InternalBoundsChanged()
        {
            if (mTextBox != null)
            {
                if (Bounds.IsEmpty)
                {
                    mTextBox.Visible = false;
                }
                else
                {
                    mTextBox.Font = Format.ScaledFont.TextFont;
                    mTextBox.Bounds = mContext.GridToClient(Bounds);
                    mTextBox.Visible = true;
                    UpdateTextBoxFormatRect();
                }
            }
        }

        /// <summary>
        /// Starts editing through the display, which puts this control in edit mode.
        /// </summary>
        protected bool EnterEditMode()
        {
            if (!InEditMode && Enabled && AllowEditing)
            {
                mContext.EditCellValue(Location, null, null);
            }
            return InEditMode;
        }

        /// <summary>
        /// Ends editing through the display; mCancel is set first, as the display's end of the
        /// edit state takes the control out of edit mode.
        /// </summary>
        protected void ExitEditMode(bool acceptChanges)
        {
            if (InEditMode)
            {
                mCancel = !acceptChanges;
                mContext.EndEditCellValue();
            }
        }

        protected override void InternalMouseDown(Point pt)
        {
            mDownInside = false;
            if (InEditMode)
            {
                // A click outside the box while editing accepts the edit.
                if (!Bounds.Contains(pt))
                {
                    ExitEditMode(true);
                }
                return;
            }
            if (Enabled && Bounds.Contains(pt))
            {
                mDownInside = true;
            }
        }

        protected override void InternalMouseUp(Point pt)
        {
            if (mDownInside && Bounds.Contains(pt))
            {
                EnterEditMode();
            }
            mDownInside = false;
        }

        protected override void InternalKeyDown(KeyEventArgs e)
        {
            if (!Enabled)
            {
                return;
            }
            if (e.KeyData == Keys.Return && !InEditMode)
            {
                e.Handled = EnterEditMode();
            }
        }

        private void mTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    ExitEditMode(true);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    ExitEditMode(false);
                    break;
            }
        }

        private void mTextBox_LostFocus(object sender, EventArgs e)
        {
            ExitEditMode(true);
        }

        /// <summary>
        /// The text box laid over a cell while its value is edited.
        /// </summary>
        internal class GridEditTextBox : RichTextBox
        {
            private const int EM_SETRECT = 0xB3;

            [StructLayout(LayoutKind.Sequential)]
            private struct RECT
            {
                public int Left;
                public int Top;
                public int Right;
                public int Bottom;
            }

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref RECT lParam);

            private Rectangle mFormatRectangle = Rectangle.Empty;

            public GridEditTextBox()
            {
                ScrollBars = RichTextBoxScrollBars.None;
                DetectUrls = false;
            }

            /// <summary>
            /// Sets the rectangle, relative to the box, that the text is laid out in (the edit
            /// control's formatting rectangle). Where the platform has no such message the box
            /// keeps its own layout.
            /// </summary>
            public void SetFormatRectangle(Rectangle rect)
            {
                mFormatRectangle = rect;
                ApplyFormatRectangle();
            }

            protected override void OnHandleCreated(EventArgs e)
            {
                base.OnHandleCreated(e);
                ApplyFormatRectangle();
            }

            private void ApplyFormatRectangle()
            {
                if (mFormatRectangle.IsEmpty || !IsHandleCreated ||
                    Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    return;
                }
                RECT rc = new RECT();
                rc.Left = mFormatRectangle.Left;
                rc.Top = mFormatRectangle.Top;
                rc.Right = mFormatRectangle.Right;
                rc.Bottom = mFormatRectangle.Bottom;
                SendMessage(Handle, EM_SETRECT, IntPtr.Zero, ref rc);
            }
        }
    }

    /// <summary>
    /// A cell drawn as status lights (LEDs).
    /// </summary>
    internal abstract class GridStatusBase : GridControl
    {
        /// <summary>
        /// The near-white color around the light, which is drawn transparent.
        /// </summary>
        private static readonly Color TransparentKey = Color.FromArgb(254, 254, 254);

        private static readonly Dictionary<KeyValuePair<int, int>, ISolmetorImageBuffer> sLedIcons =
            new Dictionary<KeyValuePair<int, int>, ISolmetorImageBuffer>();

        protected GridStatusBase(ISolmetorDisplayContext context, SolmetorCell cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        /// <summary>
        /// A round light of the given color and size on the near-white transparent key; the
        /// images are kept per color and size.
        /// </summary>
        protected static ISolmetorImageBuffer GetLedIcon(Color color, int size)
        {
            KeyValuePair<int, int> key = new KeyValuePair<int, int>(color.ToArgb(), size);
            lock (sLedIcons)
            {
                ISolmetorImageBuffer icon;
                if (!sLedIcons.TryGetValue(key, out icon))
                {
                    icon = SolmetorImageBuffer.CreateNew(new Size(size, size), SolmetorPixelFormat.Format32bppRgb);
                    icon.FillRectangle(TransparentKey, new Rectangle(0, 0, size, size));
                    float inset = size >= 8 ? 1 : 0;
                    icon.FillEllipse(color, inset, inset, size - 1 - 2 * inset, size - 1 - 2 * inset);
                    icon.DrawEllipse(Color.FromArgb(64, 64, 64), inset, inset, size - 1 - 2 * inset, size - 1 - 2 * inset);
                    // A small highlight up and left gives the light its rounded look.
                    if (size >= 8)
                    {
                        float spot = size / 4f;
                        icon.FillEllipse(Blend(color, Color.White), size / 4f, size / 4f, spot, spot);
                    }
                    sLedIcons.Add(key, icon);
                }
                return icon;
            }
        }

        private static Color Blend(Color a, Color b)
        {
            return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
        }
    }
}
