using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;

using MivaNix;
using InvalidOperationException = System.InvalidOperationException;
using ArgumentNullException = System.ArgumentNullException;
using Rectangle = System.Drawing.Rectangle;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
	#region GridViewCheckBoxCell
	/// <summary>
	/// Represents a cell that contains a CheckBox.
	/// </summary>
	public class GridViewCheckBoxCell : System.Windows.Forms.DataGridViewCell, IGridViewCell
	{
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="T:GridViewCheckBoxCell"/> class.
		/// </summary>
		public GridViewCheckBoxCell()
		{
			// Set up the binding structures
			this._mErrorIconAlignment = ErrorIconAlignment.MiddleRight;
			// Error icon padding starts at the shared default. The electric icon alignment and
			// padding keep their field defaults here; the column constructor sets them on its
			// template.
			this._mErrorIconPadding   = MDefaultErrorIconPadding;
			// Each cell has its own binding. The Changed handler subscribed on the next line is
			// removed again in Dispose.
			this._mValueBinding       = new CellDataBinding(this);
			this._mValueBinding.Changed += new EventHandler<ChangedEventArgs>(this.ValueBinding_Changed);
		}

		#region Overrides (DataGridViewCell)
		/// <summary>
		/// Gets the <see cref="T:System.Type"/> of the value in the cell.
		/// </summary>
		public override Type ValueType
		{
			get
			{
				// Paint casts Value straight to bool, so the value delivered into this cell must
				// be a bool or null.
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the editing control that belongs to a
		/// <see cref="T:DataGridViewCheckBoxCell"/>.
		/// </summary>
		private GridViewCheckBoxEditingControl EditingCheckBox
		{
			get
			{
				// This reads DataGridView without a null check, so it is only usable while the
				// cell is in a grid. It is null when no editing control exists or the control is
				// of another type.
				GridViewCheckBoxEditingControl check =
					(object)this.DataGridView.EditingControl as
					GridViewCheckBoxEditingControl;
				return check;
			}
		}

		/// <summary>
		/// Gets or sets the FlatStyle property to apply to the
		/// <see cref="GridViewCheckBoxColumn"/>.
		/// </summary>
		private FlatStyle FlatStyle
		{
			// Paint branches on this value. Since it is always System, only the System paths draw,
			// and the Popup and Flat cases never run.
			get
			{
				// This is a useless property built only for rendering
				// purposes.  It is non-browsable, read-only, and has a
				// magic hard-coded value.
				return FlatStyle.System;
			}
		}

		/// <summary>
		/// Creates an exact copy of this cell.
		/// </summary>
		/// <remarks>
		/// The clone will have the same base members and column member values
		/// (e.g. Path, Subject, ToolTipText, etc...) but will not be part of
		/// any tree.
		/// </remarks>
		/// <returns>
		/// An <see cref="T:Object"/> that represents the cloned
		/// <see cref="T:GridViewCheckBoxCell"/>.
		/// </returns>
		public override Object Clone()
		{
			// The as-cast yields null if the base clone is not this type, and the helper is then
			// skipped. Per the remarks, the helper carries over the members this class adds.
			GridViewCheckBoxCell retval = base.Clone() as GridViewCheckBoxCell;
			if (retval != null)
			{
				GridViewCellHelpers.CloneHelper(this, retval);
			}

			return retval;
		}

		/// <summary>
		/// Attaches and initializes the hosted editing control.
		/// </summary>
		/// <param name="rowIndex">
		/// The row index of the cell being edited.
		/// </param>
		/// <param name="initialFormattedValue">
		/// An <see cref="T:Object"/> that represents the value displayed by
		/// the cell when editing is started.
		/// </param>
		/// <param name="dataGridViewCellStyle">
		/// A <see cref="T:DataGridViewCellStyle"/> that represents the
		/// <see cref="T:GridViewCheckBoxCell"/> inherited style for the cell
		/// that is being edited.
		/// </param>
		public override void InitializeEditingControl(int rowIndex,
			Object initialFormattedValue,
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Make sure the editing control has the settings required by a
			// GridViewCell
			IGridViewEditingControl gveditor = GridViewEditingControl;
			// The helper runs before the grid checks below. GridViewEditingControl reads
			// this.DataGridView, so the cell must already be in a grid when editing starts.
			if (gveditor != null)
			{
				GridViewCellHelpers.InitializeEditingControl(gveditor, this);
			}

			DataGridView dgv = this.DataGridView;
			// Without a grid or a created editing control there is nothing to host.
			if (dgv == null || dgv.EditingControl == null)
			{
				throw new InvalidOperationException();
			}

			// Only the first hosting attaches the panel to the grid and the control to the panel.
			// Later edits reuse that parenting. The panel starts hidden and the control visible,
			// so the control appears when the grid shows the panel.
			if (dgv.EditingControl.Parent == null)
			{
				// Transfer CausesValidation setting to the control being hosted in the
				// editing panel, if the editing control is to be added to the editing
				// panel.
				dgv.EditingControl.CausesValidation = dgv.CausesValidation;
				dgv.EditingPanel.CausesValidation = dgv.CausesValidation;

				dgv.EditingControl.Visible = true;
				dgv.EditingPanel.Visible = false;
				dgv.Controls.Add(dgv.EditingPanel);
				dgv.EditingPanel.Controls.Add(dgv.EditingControl);
			}

			CheckBox box =
				(object)this.DataGridView.EditingControl as CheckBox;
			if (box != null)
			{
				// For a selected cell, the panel takes the selection back color so the area around
				// the check box matches the highlighted cell.
				if ((this.GetInheritedState(rowIndex) &
					DataGridViewElementStates.Selected) ==
					DataGridViewElementStates.Selected)
				{
					this.DataGridView.EditingPanel.BackColor =
						dataGridViewCellStyle.SelectionBackColor;
				}

				// Force handle creation.  I'm not quite sure why this is
				// needed as I haven't seen the darn thing fail, but it
				// is most likely an established practice (that is just
				// cargo-culted...)
				if (box.Parent != null) { IntPtr hp = box.Parent.Handle; }
				IntPtr h = box.Handle;
			}
		}

		/// <summary>
		/// Sets the size and location of the editing control hosted by the
		/// cell.
		/// </summary>
		/// <param name="setLocation">
		/// <see langword="true"/> for the
		/// <see cref="T:DataGridViewCheckBoxCell"/> to set the location of the
		/// editing control; otherwise <see langword="false"/>.
		/// </param>
		/// <param name="setSize">
		/// <see langword="true"/> for the
		/// <see cref="T:DataGridViewCheckBoxCell"/> to set the size of the
		/// editing control; otherwise <see langword="false"/>.
		/// </param>
		/// <param name="cellBounds">
		/// The bounds of the cell in which the editing control will move.
		/// </param>
		/// <param name="cellClip">
		/// The clipping bounds of the cell.
		/// </param>
		/// <param name="cellStyle">
		/// The cell style of the cell in which the edit control is hosted.
		/// </param>
		/// <param name="singleVerticalBorderAdded">
		/// <see langword="true"/> if a single-pixel vertical border is being
		/// added to the bounds of the editing control; otherwise
		/// <see langword="false"/>.
		/// </param>
		/// <param name="singleHorizontalBorderAdded">
		/// <see langword="true"/> if a single-pixel horizontal border is being
		/// added to the bounds of the editing control; otherwise
		/// <see langword="false"/>.
		/// </param>
		/// <param name="isFirstDisplayedColumn">
		/// <see langword="true"/> if the cell resides in the
		/// <see cref="P:DataGridView.FirstDisplayedScrollingColumnIndex"/>
		/// column; otherwise <see langword="false"/>.  Always
		/// <see langword="false"/> if the
		/// <see cref="P:DataGridView.FirstDisplayedScrollingColumnIndex"/>
		/// property of the cell's owning
		/// <see cref="T:DataGridView"/> is -1.
		/// </param>
		/// <param name="isFirstDisplayedRow">
		/// <see langword="true"/> if the cell resides in the
		/// <see cref="P:DataGridView.FirstDisplayedScrollingRowIndex"/>
		/// row; otherwise <see langword="false"/>.  Always
		/// <see langword="false"/> if the
		/// <see cref="P:DataGridView.FirstDisplayedScrollingRowIndex"/>
		/// property of the cell's owning
		/// <see cref="T:DataGridView"/> is -1.
		/// </param>
		/// <remarks>
		/// This member overrides
		/// <see cref="M:DataGridViewCell.PositionEditingControl"/>.
		/// </remarks>
		public override void PositionEditingControl(bool setLocation,
			bool setSize,
			Rectangle cellBounds,
			Rectangle cellClip,
			DataGridViewCellStyle cellStyle,
			bool singleVerticalBorderAdded,
			bool singleHorizontalBorderAdded,
			bool isFirstDisplayedColumn,
			bool isFirstDisplayedRow)
		{
			// Let the DataGridView do the standard positioning
			Rectangle r = this.PositionEditingPanel(cellBounds,
				cellClip,
				cellStyle,
				singleVerticalBorderAdded,
				singleHorizontalBorderAdded,
				isFirstDisplayedColumn,
				isFirstDisplayedRow);

			// Adjust the selection
			r = this.GetAdjustedEditingControlBounds(r, cellStyle);

			// Place the checkbox in the middle of the cell editing panel
			// Note: While comedic, this isn't what you might think.
			// For some reason 'Location' is supposed to be the position from
			// the top left of the *cellBounds*, not the top left of the
			// EditingPanel (until they changed things a while back)
			DataGridView.EditingControl.Location = new Point(r.X, r.Y);
			DataGridView.EditingControl.Size = new Size(r.Width, r.Height);
			// Keep hard-coded to maintain consistency
			DataGridView.EditingControl.BackColor = System.Drawing.SystemColors.Highlight;
		}

		/// <summary>
		/// Gets a representation of the value of this cell suitable for
		/// consumption as clipboard content.
		/// </summary>
		/// <param name="value">
		/// The <see cref="T:Object"/> to consider as the value of this cell.
		/// If null, the method uses the current cell value.
		/// </param>
		/// <param name="rowIndex">
		/// The row index of the cell.
		/// </param>
		/// <param name="cellStyle">
		/// The <see cref="T:DataGridViewCellStyle"/> to use for formatting the
		/// cell value.
		/// </param>
		/// <param name="valueTypeConverter">
		/// The <see cref="T:TypeConverter"/> for the value type.
		/// </param>
		/// <param name="formattedValueTypeConverter">
		/// The <see cref="T:TypeConverter"/> for the formatted value type.
		/// </param>
		/// <param name="context">
		/// A bitwise combination of
		/// <see cref="T:DataGridViewDataErrorContexts"/> values describing the
		/// context in which the formatted value is needed.
		/// </param>
		/// <returns>
		/// An <see cref="T:Object"/> representing the value of this cell.
		/// </returns>
		protected override Object GetFormattedValue(Object value,
			int rowIndex,
			ref DataGridViewCellStyle cellStyle,
			TypeConverter valueTypeConverter,
			TypeConverter formattedValueTypeConverter,
			DataGridViewDataErrorContexts context)
		{
			// The value argument, style and converters are ignored. The formatted value is always
			// the cell's own Value, a bool or null, unconverted. Paint relies on this: it takes
			// the classic state from formattedValue and the themed state from Value, and these
			// agree only because they are the same object.
			if (this.Value != null)
			{
				return this.Value;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Raises a <see cref="OnClick"/> event for the
		/// <see cref="T:DataGridViewCheckBoxCell"/> at the specified
		/// coordinates.
		/// </summary>
		/// <param name="e">
		/// A <see cref="DataGridViewCellEventArgs"/> that contains cell
		/// coordinates in terms of column and row indexes.
		/// </param>
		protected override void OnClick(DataGridViewCellEventArgs e)
		{
			base.OnClick(e);

			// WasClicked is true only while the editing check box runs its own OnClick. Forwarding
			// is skipped then, so one click never toggles the box twice. A disabled box receives
			// no forwarded click.
			if (this.EditingCheckBox != null &&
				this.EditingCheckBox.Enabled &&
				!this.EditingCheckBox.WasClicked)
			{
				this.EditingCheckBox.ForwardClick();
			}
		}

		/// <summary>
		/// Raises a <see cref="OnEnter"/> event for the
		/// <see cref="T:DataGridViewCheckBoxCell"/> that is active after a
		/// mouse click.
		/// </summary>
		/// <param name="rowIndex">
		/// <see cref="M:OnEnter"/> the index of the
		/// <see cref="T:DataGridViewRow"/> that contains the cell.
		/// </param>
		/// <param name="throughMouseClick">
		/// <see langword="true"/> if the cell is selected as a result of a
		/// mouse click, <see langword="false"/> if it is the result of any
		/// other action such as keyboard input.
		/// </param>
		protected override void OnEnter(int rowIndex, bool throughMouseClick)
		{
			base.OnEnter(rowIndex, throughMouseClick);
			// Remembers whether the mouse made this cell current, so the first OnMouseClick after
			// entry does not call BeginEdit a second time.
			if (throughMouseClick)
			{
				this._viaMouseClick = true;
			}
			else
			{
				this._viaMouseClick = false;
			}
		}

		/// <summary>
		/// Called when the <see cref="T:DataGridViewCell"/> loses input focus.
		/// </summary>
		/// <param name="rowIndex">
		/// The index of the <see cref="T:DataGridViewRow"/> that contains the
		/// <see cref="T:DataGridViewCell"/>.
		/// </param>
		/// <param name="throughMouseClick">
		/// <see langword="true"/> if the leave operation resulted from a mouse
		/// click; otherwise <see langword="false"/>.
		/// </param>
		protected override void OnLeave(int rowIndex, bool throughMouseClick)
		{
			base.OnLeave(rowIndex, throughMouseClick);
			// Cleared on leave so a stale flag cannot swallow the first click after the cell is
			// entered again.
			this._viaMouseClick = false;
		}

		/// <summary>
		/// Raises a <see cref="OnMouseClick"/> event for the
		/// <see cref="T:DataGridViewCheckBoxCell"/> at the specified
		/// coordinates.
		/// </summary>
		/// <param name="e">
		/// A <see cref="T:DataGridViewCellEventArgs"/> that contains cell
		/// coordinates in terms of column and row indexes.
		/// </param>
		/// <remarks>
		/// We need to always redraw a checkbox if not committed (such an
		/// action MUST indicate that some forward action other than commit is
		/// invoked, such as closing the form).
		/// </remarks>
		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			if (this.DataGridView != null)
			{
				Point cellAddress = this.DataGridView.CurrentCellAddress;
				// Only a left click on the current cell is handled. Clicks with other buttons or
				// on other cells fall through to the base behavior only.
				if (cellAddress.X == e.ColumnIndex &&
					cellAddress.Y == e.RowIndex &&
					e.Button == MouseButtons.Left)
				{
					// Honestly I don't understand exactly how this is
					// supposed to work:  Suppose that the user double
					// clicks on an unselected edit-on-click checkbox.
					// This marks the cell for editing, highlights the
					// checkbox, and then negates the check state.  All
					// fine and good.  But now the Click event triggers as
					// well, invering the check state back, and it is the
					// state of the cell that is diplayed, not the
					// imaginary editing control.  Without this _clicked
					// business, the value stays at the "real" value which
					// is what semantically makes sense, is more natural,
					// and avoids bug reports.  Of course, I could just be
					// an idiot.

					// If a click leaves the cell in edit mode, don't call
					// BeginEdit again
					if (this._viaMouseClick)
					{
						// The flag is consumed, so only the click that entered the cell is skipped
						// and later clicks begin editing.
						this._viaMouseClick = false;
						return;
					}

					// BeginEdit is overridden to prevent edit mode from been
					// entered if EditMode is set to edit programmatically.
					// Because the only way the user interacts with a checkbox
					// is by clicking it, allowing edit mode
					if (this.DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically) 
					{
						this.DataGridView.BeginEdit(true);
					}
				}
			}
		}

		/// <summary>
		/// Paints the current <see cref="T:DataGridViewCheckBoxCell"/>.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="T:Graphics"/> to use to paint the
		/// <see cref="T:DataGridViewCheckBoxCell"/>.
		/// </param>
		/// <param name="clipBounds">
		/// A <see cref="T:Rectangle"/> that represents the area of the
		/// <see cref="T:DataGridView"/> that needs to be repainted.
		/// </param>
		/// <param name="cellBounds">
		/// A <see cref="T:Rectangle"/> that contains the bounds of the
		/// <see cref="T:DataGridViewCell"/> that is being painted.
		/// </param>
		/// <param name="rowIndex">
		/// The row index of the cell that is being painted.
		/// </param>
		/// <param name="cellState">
		/// A bitwise combination of <see cref="T:DataGridViewElementStates"/>
		/// values that specifies the state of the cell.
		/// </param>
		/// <param name="value">
		/// The data of the <see cref="T:DataGridViewCell"/> to be painted.
		/// </param>
		/// <param name="formattedValue">
		/// The formatted data of the
		/// <see cref="T:DataGridViewCell"/>to be painted.
		/// </param>
		/// <param name="errorText">
		/// An error message that is associated with the cell.
		/// </param>
		/// <param name="cellStyle">
		/// A <see cref="T:DataGridViewCellStyle"/> that contains formatting and
		/// style information about the cell.
		/// </param>
		/// <param name="advancedBorderStyle">
		/// A <see cref="T:DataGridViewAdvancedBorderStyle"/> that contains
		/// border styles for a <see cref="T:DataGridViewCell"/> that is being
		/// painted.
		/// </param>
		/// <param name="paintParts">
		/// A bitwise combination of
		/// <see cref="T:DataGridViewPaintParts"/> values that specifies the
		/// parts of the cell that need to be painted.
		/// </param>
		protected override void Paint(Graphics graphics,
			Rectangle clipBounds,
			Rectangle cellBounds,
			int rowIndex,
			DataGridViewElementStates cellState,
			Object value,
			Object formattedValue,
			string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			if (cellStyle == null)
			{
				// Paint also reads this.DataGridView right after this check, so it assumes the
				// cell is in a grid.
				throw new ArgumentNullException("cellStyle");
			}

			// Using the "ownership" terminology is awkward given that we
			// have a shared control and don't associate with it at DataGridView
			// scope:  This hints at the fact that this is really being called in
			// a relatively pointless manner and we'll provide what would be
			// required if we actually did the ownership properly.
			Point p = this.DataGridView.CurrentCellAddress;
			// The current cell has the shared editing control whenever one exists. In that case
			// the control draws the check and this method only fills the background.
			bool ownsEditingCheckBox = p.X == this.ColumnIndex &&
				p.Y == rowIndex &&
				this.DataGridView.EditingControl != null;

			// Set the border as displayed when unselected.  Here so that Paint
			// doesn't barf if an instance of DataGridViewCheckBoxCell is
			// using a default Paint.
			if (PartPainted(paintParts, DataGridViewPaintParts.Border))
			{
				this.PaintBorder(graphics,
					clipBounds,
					cellBounds,
					cellStyle,
					advancedBorderStyle);
			}

			// Now compute the dimensions of the cell that we'll convert into a checkbox
			System.Windows.Forms.ButtonState state;
			Size checkBoxSize;
			Rectangle paintBounds = cellBounds;
			Rectangle borders;

			// BorderWidths packs left, top, right and bottom into X, Y, Width and Height, so Right
			// is left plus right and Bottom is top plus bottom. Example: 1 px on every side of a
			// 100x20 cell at (0,0) gives Rectangle(1,1,1,1), and paintBounds becomes (1,1) sized
			// 98x18.
			borders = BorderWidths(advancedBorderStyle); 
			paintBounds.Offset(borders.X, borders.Y); // Move to inside the borders
			paintBounds.Width -= borders.Right; // Reduce valid R/D/H/W by borders
			paintBounds.Height -= borders.Bottom;

			bool isCellSelected = (cellState & DataGridViewElementStates.Selected) != 0;
			if (ownsEditingCheckBox || Value == null)
			{
				// If owned by the hosted editing control, we let the editing
				// control do the painting
				//
				// If our 'value' is null, then we need to back out gracefully
				// (this occurs while interaction has borked us (specifically,
				// this is for SST support at the moment ...)

				base.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				SolidBrush cellBackground =
					new SolidBrush(PartPainted(paintParts,
						DataGridViewPaintParts.Background) &&
						isCellSelected ?
						cellStyle.SelectionBackColor :
						cellStyle.BackColor);
				if (PartPainted(paintParts, DataGridViewPaintParts.Background))
				{
					// Only a fully opaque back color is filled. A translucent one leaves whatever
					// the grid already painted beneath.
					if (cellBackground.Color.A == 255)
					{
						graphics.FillRectangle(cellBackground, paintBounds);
					}
				}
				cellBackground.Dispose();
				return;
			}

			// Determine the ButtonState value to per render
			if (formattedValue != null && formattedValue is Boolean)
			{
				if ((Boolean)formattedValue)
				{
					state = ButtonState.Checked;
				}
				else
				{
					state = ButtonState.Normal;
				}
			}
			else
			{
				state = ButtonState.Normal;
			}

			SolidBrush cellBkgd =
				new SolidBrush(PartPainted(paintParts,
					DataGridViewPaintParts.Background) &&
					isCellSelected ?
					cellStyle.SelectionBackColor :
					cellStyle.BackColor);
			if (PartPainted(paintParts, DataGridViewPaintParts.Background))
			{
				// Same opacity rule as above: alpha below 255 skips the fill.
				if (cellBkgd.Color.A == 255)
				{
					graphics.FillRectangle(cellBkgd, paintBounds);
				}
			}
			cellBkgd.Dispose();

			// Padding shrinks the glyph area further. Example: Padding(2,3,2,3) on a 98x18 area
			// offsets it by (2,3) and leaves 94x12.
			if (cellStyle.Padding != Padding.Empty)
			{
				paintBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
				paintBounds.Width = paintBounds.Width - cellStyle.Padding.Horizontal;
				paintBounds.Height = paintBounds.Height - cellStyle.Padding.Vertical;
			}

			// Guessing the -2's are to shrink the checkbox's ready-made
			// clipping rectangle
			paintBounds.Inflate(-2, -2);

			CheckBoxState cbState = CheckBoxState.UncheckedNormal;
			if (Value is bool)
			{
				cbState = (bool)Value ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
			}

			// The themed glyph size can differ per state, so it is measured with the state about
			// to be drawn.
			if (Application.RenderWithVisualStyles)
			{
				checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, cbState);
				switch (this.FlatStyle)
				{
					case FlatStyle.Popup:
						checkBoxSize.Width -= 2;
						checkBoxSize.Height -= 2;
						break;

					case FlatStyle.Flat:
						checkBoxSize.Width -= 3;
						checkBoxSize.Height -= 3;
						break;
				}
			}
			else
			{
				switch (this.FlatStyle)
				{
					case FlatStyle.Flat:
						checkBoxSize =
							CheckBoxRenderer.GetGlyphSize(graphics,
								CheckBoxState.UncheckedNormal);
						checkBoxSize.Width -= 3;
						checkBoxSize.Height -= 3;
						break;

					case FlatStyle.Popup:
						checkBoxSize =
							CheckBoxRenderer.GetGlyphSize(graphics,
								CheckBoxState.UncheckedNormal);
						checkBoxSize.Width -= 2;
						checkBoxSize.Height -= 2;
						break;

					default:
						// Classic size is twice the 3-D border width plus 9. With a 3-D border
						// width of 2 this is a 13x13 box.
						checkBoxSize =
							new Size((SystemInformation.Border3DSize.Width * 2) + 9,
								(SystemInformation.Border3DSize.Width * 2) + 9);
						break;
				}
			}

			// The check box is drawn only if it fits entirely. A smaller cell shows just its
			// background and border.
			if (paintBounds.Width >= checkBoxSize.Width &&
				paintBounds.Height >= checkBoxSize.Height)
			{
				int checkBoxX = 0;
				int checkBoxY = 0;
				// Integer division centers the glyph and puts any odd pixel of slack on the right
				// or bottom. Example: Left 3, width 94, glyph 13 gives X = 3 + 81/2 = 43.
				checkBoxX = paintBounds.Left +
					((paintBounds.Width - checkBoxSize.Width) / 2);
				checkBoxY = paintBounds.Top +
					((paintBounds.Height - checkBoxSize.Height) / 2);

				if (Application.RenderWithVisualStyles && this.FlatStyle != FlatStyle.Flat && this.FlatStyle != FlatStyle.Popup)
				{
					if (PartPainted(paintParts,
						DataGridViewPaintParts.ContentForeground))
					{
						// The CheckBoxState value is passed as the theme state number for the
						// check box part.
						DataGridViewCheckBoxCellRenderer.DrawCheckBox(graphics,
							new Rectangle(checkBoxX, checkBoxY, checkBoxSize.Width, checkBoxSize.Height),
							(int)cbState);
					}
				}
				else if (this.FlatStyle == FlatStyle.System || this.FlatStyle == FlatStyle.Standard)
				{
					if (PartPainted(paintParts,
						DataGridViewPaintParts.ContentForeground))
					{
						ControlPaint.DrawCheckBox(graphics,
							checkBoxX,
							checkBoxY,
							checkBoxSize.Width,
							checkBoxSize.Height,
							state);
					}
				}
			}
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Returns the bounds as given, so the editing control fills the whole panel rectangle.
		/// </summary>
		private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
		{
			return editingControlBounds;
		}

		private bool OwnsEditingCheckBox(int rowIndex)
		{
			// Row index -1 denotes a shared row, which never hosts the editing control.
			if (rowIndex == -1 || this.DataGridView == null)
			{
				return false;
			}

			// Ownership is screwed up since the GridView is just using a
			// single shared editing control AND the column index is
			// ignored which makes no sense after I looked at the stack
			// trace.
			GridViewCheckBoxEditingControl check =
				(object)this.DataGridView.EditingControl
				as GridViewCheckBoxEditingControl;
			return (check != null) &&
				(rowIndex ==
				((IDataGridViewEditingControl)check).EditingControlRowIndex);
		}

		private static bool PartPainted(DataGridViewPaintParts paintParts,
			DataGridViewPaintParts paintPart)
		{
			// True if any of the requested flags is present in paintParts.
			return (paintParts & paintPart) != 0;
		}
		#endregion

		#region GridView Members
		/// <summary>
		/// Gets the owning <see cref="GridView"/> of the cell, if any.
		/// </summary>
		public GridView GridView
		{
			// Null when the owning grid is a plain DataGridView or there is none.
			get { return (object)this.DataGridView as GridView; }
		}

		/// <summary>
		/// Gets the editing control of the owning grid as an
		/// <see cref="IGridViewEditingControl"/>.
		/// </summary>
		public IGridViewEditingControl GridViewEditingControl
		{
			get
			{
				return (object)this.DataGridView.EditingControl as IGridViewEditingControl;
			}
		}

		/// <summary>
		/// Gets the type of the cell's hosted editing control.
		/// </summary>
		public override Type EditType
		{
			get { return mDefaultEditType; }
		}

		/// <summary>
		/// Determines whether the grid's editing control is positioned at the
		/// given row and column.
		/// </summary>
		public bool OwnGridViewEditingControl(int rowIndex, int columnIndex)
		{
			if (rowIndex == -1 || this.DataGridView == null)
			{
				return false;
			}

			IGridViewEditingControl editor =
				(object)this.DataGridView.EditingControl as IGridViewEditingControl;
			// Unlike OwnsEditingCheckBox, this requires both the row and the column to match.
			return editor != null &&
				editor.EditingControlRowIndex == rowIndex &&
				editor.EditingControlColumnIndex == columnIndex;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the cell electrically
		/// represents its Subject and Path.
		/// </summary>
		public bool Electric
		{
			get { return _mElectric; }
			set
			{
				// Assigning the current value does nothing. Only a real change refreshes the
				// editing control, and the setters below follow the same rule.
				if (_mElectric != value)
				{
					_mElectric = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets where the electric icon is aligned.
		/// </summary>
		public ErrorIconAlignment ElectricIconAlignment
		{
			get { return _mElectricIconAlignment; }
			set
			{
				if (_mElectricIconAlignment != value)
				{
					_mElectricIconAlignment = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the electric icon is hidden.
		/// </summary>
		public bool ElectricIconHidden
		{
			get { return _mElectricIconHidden; }
			set
			{
				if (_mElectricIconHidden != value)
				{
					_mElectricIconHidden = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets the pixel padding of the electric icon.
		/// </summary>
		public int ElectricIconPadding
		{
			get { return _mElectricIconPadding; }
			set
			{
				if (_mElectricIconPadding != value)
				{
					_mElectricIconPadding = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets where the error icon is aligned.
		/// </summary>
		public ErrorIconAlignment ErrorIconAlignment
		{
			get { return _mErrorIconAlignment; }
			set
			{
				if (_mErrorIconAlignment != value)
				{
					_mErrorIconAlignment = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets the pixel padding of the error icon.
		/// </summary>
		public int ErrorIconPadding
		{
			get { return _mErrorIconPadding; }
			set
			{
				if (_mErrorIconPadding != value)
				{
					_mErrorIconPadding = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets the location within the Subject from which the cell
		/// extracts its value.
		/// </summary>
		public string Path
		{
			get { return _mPath; }
			// Property setters always pass false for guaranteedSafe. Callers needing true must
			// call SetPath or SetSubject directly.
			set { SetPath(value, false); }
		}

		/// <summary>
		/// Gets the property watcher of the cell's value binding.
		/// </summary>
		public UiPropertyWatcher PropertyWatcher
		{
			// This follows the binding's current Source, so it changes whenever the binding is
			// rebound. ValueBinding_Changed moves the rejection handler along with it.
			get { return _mValueBinding != null ? _mValueBinding.Source : null; }
		}

		/// <summary>
		/// Gets or sets the Subject of the cell.
		/// </summary>
		public IChangedEvent Subject
		{
			get { return _mSubject; }
			set { SetSubject(value, false); }
		}

		/// <summary>
		/// Gets or sets how the cell behaves while its Subject is in use.
		/// </summary>
		public SubjectInUseModeConstants SubjectInUseMode
		{
			get { return _mSubjectInUseMode; }
			set
			{
				if (_mSubjectInUseMode != value)
				{
					_mSubjectInUseMode = value;
					GridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of the cell, marshalling the set onto the
		/// grid's thread when required.
		/// </summary>
		public object ValueDestination
		{
			get { return Value; }
			// Only the set is marshalled to the grid's thread. The get reads Value on the calling
			// thread.
			set { SafeSetValue(value); }
		}

		private void SafeSetValue(object toValue)
		{
			// A cell that is not in a GridView ignores the assignment.
			if (this.GridView != null)
			{
				if (this.GridView.ForceHandleCreatedInvokeRequired())
				{
					// Re-enters on the grid's thread with the same value. The return keeps the
					// value from also being set on the calling thread.
					this.GridView.ForceHandleCreatedInvoke(
						new SetValueDelegate(SafeSetValue),
						new object[] { toValue });
					return;
				}
				Value = toValue;
			}
		}

		private void ValueBinding_Changed(object sender, ChangedEventArgs e)
		{
			// Change notifications are moved to the grid's thread the same way, with sender and
			// args passed unchanged.
			if (this.GridView != null && this.GridView.ForceHandleCreatedInvokeRequired())
			{
				this.GridView.ForceHandleCreatedInvoke(
					new EventHandler<ChangedEventArgs>(ValueBinding_Changed),
					new object[] { sender, e });
				return;
			}

			// sender must be a CellDataBinding. Otherwise binding is null and the dereference
			// below throws once flag 8 is set.
			CellDataBinding binding = sender as CellDataBinding;
			// When flag 8 is set and the binding holds an update exception, the cell value is
			// cleared to null, which Paint draws as background only.
			if ((e.StateFlags & 8L) > 0L && binding.UpdateException != null)
			{
				ValueDestination = null;
			}

			// When flag 1 is set, the rejection handler moves from the previous watcher to the
			// current one. At most one watcher then reports into this cell, and re-running never
			// double-subscribes. Removal with a new delegate works because delegates compare by
			// target and method.
			if ((e.StateFlags & 1L) != 0L)
			{
				if (_mOldPropertyWatcher != null)
				{
					_mOldPropertyWatcher.PropertyValueRejected -=
						new UiPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
				}
				_mOldPropertyWatcher = PropertyWatcher;
				if (_mOldPropertyWatcher != null)
				{
					_mOldPropertyWatcher.PropertyValueRejected +=
						new UiPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
				}
			}
		}

		private void PropertyWatcher_PropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
		{
			_mValueBinding.RefreshBinding();
			if (e.Exception != null)
			{
				// Setters invoked through reflection wrap the real exception in
				// TargetInvocationException, so its inner message is shown. With no inner
				// exception, ErrorText is left unchanged.
				if (e.Exception is TargetInvocationException)
				{
					if (e.Exception.InnerException != null)
					{
						ErrorText = e.Exception.InnerException.Message;
					}
				}
				else
				{
					ErrorText = e.Exception.Message;
				}
			}
		}

		/// <summary>
		/// Gets the unformatted value of the cell.
		/// </summary>
		public virtual object GetUnformattedValue()
		{
			return Value;
		}

		/// <summary>
		/// Called before the Subject changes.
		/// </summary>
		protected virtual void OnSubjectChanging(bool guaranteedSafe)
		{
		}

		/// <summary>
		/// Called after the Subject has changed.
		/// </summary>
		protected virtual void OnSubjectChanged(bool guaranteedSafe)
		{
		}

		/// <summary>
		/// Sets the Subject of the cell.
		/// </summary>
		public void SetSubject(IChangedEvent value, bool guaranteedSafe)
		{
			// Comparison is by reference. Assigning the same object does nothing, but an equal yet
			// different object still rebinds. The Changing and Changed hooks bracket the rebind.
			if (!StaticUtilities.IsSameReference(_mSubject, value))
			{
				OnSubjectChanging(guaranteedSafe);
				_mSubject = value;
				GridViewCellHelpers.SetSubjectInternal(this, _mSubject, _mPath, _mValueBinding, guaranteedSafe);
				OnSubjectChanged(guaranteedSafe);
			}
		}

		/// <summary>
		/// Sets the Path of the cell.
		/// </summary>
		public void SetPath(string value, bool guaranteedSafe)
		{
			// String comparison is by value, so null to null or an identical path does not rebind.
			if (_mPath != value)
			{
				_mPath = value;
				GridViewCellHelpers.SetPathInternal(this, _mSubject, _mPath, _mValueBinding, guaranteedSafe);
			}
		}

		/// <summary>
		/// Releases the resources used by the cell.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both event sources hold a reference to this cell through their handlers.
				// Unsubscribing keeps them from calling into a disposed cell.
				if (_mValueBinding != null)
				{
					_mValueBinding.Changed -= new EventHandler<ChangedEventArgs>(this.ValueBinding_Changed);
				}
				if (_mOldPropertyWatcher != null)
				{
					_mOldPropertyWatcher.PropertyValueRejected -=
						new UiPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		private bool _viaMouseClick;

		#region Electric Properties
		private bool _mElectric;
		private ErrorIconAlignment _mElectricIconAlignment;
		internal const ErrorIconAlignment MDefaultElectricIconAlignment =
			ErrorIconAlignment.MiddleRight;

		private ErrorIconAlignment _mErrorIconAlignment;
		internal const int MDefaultErrorIconPadding = -36;
		private bool _mElectricIconHidden;
		private int _mElectricIconPadding;
		private int _mErrorIconPadding;
		#endregion

		#region private fields used to set/remember X/P/S
		private string _mPath;
		private IChangedEvent _mSubject;
		private SubjectInUseModeConstants _mSubjectInUseMode;
		#endregion

		private CellDataBinding _mValueBinding;
		private UiPropertyWatcher _mOldPropertyWatcher;

		/// <summary>
		/// DataGridView shares one editing control per edit type, so every cell of this type edits
		/// through the same check box instance.
		/// </summary>
		private static Type mDefaultEditType = typeof(GridViewCheckBoxEditingControl);

		private class DataGridViewCheckBoxCellRenderer
		{
			private static VisualStyleRenderer visualStyleRenderer;

			private DataGridViewCheckBoxCellRenderer()
			{
			}

			public static VisualStyleRenderer CheckBoxRenderer
			{
				get
				{
					// Created on first use only. VisualStyleRenderer cannot be built without
					// visual styles, and this path runs only when
					// Application.RenderWithVisualStyles is true. One static instance serves all
					// cells.
					if (visualStyleRenderer == null)
					{
						visualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
					}
					return visualStyleRenderer;
				}
			}

			public static void DrawCheckBox(Graphics g, Rectangle bounds, int state)
			{
				// Because the renderer is shared, its state is reset on every draw before
				// painting.
				CheckBoxRenderer.SetParameters(VisualStyleElement.Button.CheckBox.UncheckedNormal.ClassName,
					VisualStyleElement.Button.CheckBox.UncheckedNormal.Part, state);
				// Drawing is clipped to the graphics object's current clip, truncated to whole
				// pixels.
				CheckBoxRenderer.DrawBackground(g, bounds, Rectangle.Truncate(g.ClipBounds));
			}
		}

		#region IGridViewCell Members

		int IGridViewCell.ColumnIndex
		{
			get { return this.ColumnIndex; }
		}

		int IGridViewCell.RowIndex
		{
			get { return this.RowIndex; }
		}

		String IGridViewCell.ToolTipText
		{
			get { return this.ToolTipText; }
			set { this.ToolTipText = value; }
		}

		Object IGridViewCell.Value
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		#endregion
	}
	#endregion
}
