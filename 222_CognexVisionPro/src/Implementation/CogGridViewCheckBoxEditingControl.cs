using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.Implementation
{
	/************************************************************/
	/*********** Class:  CogGridViewCheckBoxEditingControl *************/
	/************************************************************/
	/// <summary>
	/// The <see cref="CogGridView"/> editing control class corresponding to one of the <see cref="CogGridView"/> cell classes.
	/// </summary>
	/// <remarks>
	/// The type of editing control this cell type wants to use:  it controls a check box.
	/// </remarks>
	[SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification="Not needed")]
	public class CogGridViewCheckBoxEditingControl : CheckBox, IDataGridViewEditingControl, ICogGridViewEditingControl
	{
		DataGridView dataGridView;
		bool valueChanged;
		int rowIndex;
		int mColumnIndex;
		bool mWasClicked = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogGridViewCheckBoxEditingControl() 
		{    
			// With TabStop off, Tab moves through the grid rather than stopping on the hosted
			// control. Centring the check matches where Paint draws the glyph.
			TabStop = false;
			CheckAlign = ContentAlignment.MiddleCenter;
            BackColor = SystemColors.Highlight;
		}
	
		/// <summary>
		/// <inheritdoc cref="ICogGridViewEditingControl.EditingControlColumnIndex" select="summary"/>
		/// </summary>
		public int EditingControlColumnIndex
		{
			get {return mColumnIndex;}
			set {mColumnIndex = value;}
		}
		
		/// <summary>
		/// Implements EditingControlDataGridView property of IDataGridViewEditingControl.  This
		/// is the containing CogGridView.
		/// </summary>
		public virtual DataGridView EditingControlDataGridView
		{
			get {return dataGridView;}
			set {dataGridView = value;}
		}
		
		/// <summary>	
		/// Implements EditingControlFormattedValue property of IDataGridViewEditingControl.  This
		/// is the this.Checked value.
		/// </summary>
		public virtual object EditingControlFormattedValue
		{
			get {return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);}
			// The value must be a boxed bool. Null or any other type throws when unboxed.
			set {Checked = (bool)value;}
		}

		/// <summary>
		/// Implements EditingControlRowIndex property of IDataGridViewEditingControl.  This
		/// is the editing control's row index.
		/// </summary>
		public virtual int EditingControlRowIndex
		{
			get {return rowIndex;}
			set {rowIndex = value;}
		}

		/// <summary>
		/// Returns/sets whether the value has been modified.
		/// </summary>
		public virtual bool EditingControlValueChanged
		{
			get {return valueChanged;}
			set {valueChanged = value;}
		}

		/// <summary>
		/// Implements EditingPanelCursor property of IDataGridViewEditingControl.  This
		/// is the default cursor.
		/// </summary>
		public virtual Cursor EditingPanelCursor
		{
			get {return Cursors.Default;}
		}

		/// <summary>
		/// Implements RepositionEditingControlOnValueChange property of 
		/// IDataGridViewEditingControl.  Indicates the control doesn't need
		/// to be repositioned when contents change.
		/// </summary>
		public virtual bool RepositionEditingControlOnValueChange
		{
			get {return false;}
		}
		
		/// <summary>
		/// Implements PrepareEditingControlForEdit(bool selectAll) of 
		/// IDataGridViewEditingControl.  The edit is about to start -- too late
		/// to set anything intersting here.
		/// </summary>
		/// <param name="selectAll"></param>
		public virtual void PrepareEditingControlForEdit(bool selectAll) {}

		/// <summary>
		/// Handles the got focus event by calling the base class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus ( EventArgs e ) 
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Call this to force an OnClick event to be fired.
		/// </summary>
		public void ForwardClick()
		{
			OnClick(new EventArgs());
		}

		/// <summary>
		/// Override OnClick handler to handle the mouse click event. This will call the base CheckBox's OnClick method,
		/// But set WasClicked too.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick ( EventArgs e ) 
		{
			// WasClicked is true only while base.OnClick runs. The cell reads it so that it does
			// not forward a click the control is already handling.
			this.mWasClicked = true;
			base.OnClick(e);
			this.mWasClicked = false;
		}

		/// <summary>
		/// True while the check box is handling a click.
		/// </summary>
		public bool WasClicked { get { return this.mWasClicked; } }

		/// <summary>
		/// Implements ApplyCellStyleToEditingControl(DataGridViewCellStyle 
		/// dataGridViewCellStyle) of IDataGridViewEditingControl -- propagates 
		/// the cell style into our back and fore colors.
		/// </summary>
		/// <param name="dataGridViewCellStyle"></param>
		public virtual void ApplyCellStyleToEditingControl(
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			BackColor = dataGridViewCellStyle.BackColor;
			ForeColor = dataGridViewCellStyle.ForeColor;
		}
		
		/// <summary>
		/// Implements EditingControlWantsInputKey(int keyData, bool 
		/// dataGridViewWantsInputKey) of IDataGridViewEditingControl.  If the
		/// key is Space return true, if it is Esc return false so the grid can
		/// cancel the edit, otherwise return the dataGridView member's opinion.
		/// </summary>
		/// <param name="keyData"></param>
		/// <param name="dataGridViewWantsInputKey"></param>
		/// <returns></returns>
		public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Modifier bits are masked off, so Shift+Space also counts as Space. For every other
			// key the control claims exactly the keys the grid does not want.
			switch (keyData & Keys.KeyCode) 
			{
				case Keys.Space:
					return true;
				case Keys.Escape:
					return false;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		/// <summary>
		/// Implements GetEditingControlFormattedValue(DataGridViewDataErrorContexts
		/// context) of IDataGridViewEditingControl.  We just want to return this.Checked.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public virtual object GetEditingControlFormattedValue
		(DataGridViewDataErrorContexts context)
		{
			return Checked;
		}

		private void NotifyDataGridViewOfValueChange()
		{
			// Only the first change of an edit notifies the grid. Notification re-arms once
			// EditingControlValueChanged is set back to false. EditingControlDataGridView must be
			// set before this runs.
			if (!valueChanged) 
			{
				valueChanged = true;
				dataGridView.NotifyCurrentCellDirty(true);
			}
		}

		/// <summary>
		/// Override OnKeyPress event.  The only key handled here is dirtying
		/// the value.  In any case, the baseclass is called whether or not
		/// this method processes the event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress ( KeyPressEventArgs e ) 
		{
			base.OnKeyPress(e);
			bool notifyValueChange = false;
			// Any whitespace character dirties the cell, including Enter or Tab if they reach this
			// handler. Base runs first, so a Space toggle happens before the grid is notified.
			if (char.IsWhiteSpace(e.KeyChar)) 
			{
				notifyValueChange = true;
			}
			if (notifyValueChange) 
			{
				NotifyDataGridViewOfValueChange();
			}
		}

		/// <summary>
		/// Override OnCheckedChanged event.  Dirty the value.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCheckedChanged ( EventArgs e ) 
		{
			base.OnCheckedChanged(e);
			// Only changes made while the control has focus dirty the cell. A Checked change made
			// without focus, such as through EditingControlFormattedValue, does not.
			if (this.Focused)
			{
				NotifyDataGridViewOfValueChange();
			}
		}

	}
}
