/*
 * A WinForms user control that lists symbolic tags in a grid, with a name box, three option check
 * boxes and Add, Select Cell and Delete buttons. It serves as the view for a
 * SymbolicTagEditorController, which it creates in its constructor. User actions are forwarded to
 * that controller: button clicks, check changes, name edits from the text box or the grid, the
 * Delete key and selection changes. The controller pushes changes back through the
 * ISymbolicTagEditorView members, which address rows by their position in a BindingList of row
 * items bound to the grid. Scroll, select and audit-column requests that arrive before the grid
 * has matching rows or columns are kept as pending and applied in OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;

namespace Cognex.InSight.Controls.Display.Internal
	{
	/// <summary>
	/// Implements a UserControl for symbolic tag editing.
	/// </summary>
	internal class SymbolicTagEditorControl : UserControl, ISymbolicTagEditorView
		{
		/// <summary>
		/// Sets a reference to the SolmetorInSight instance for which the symbolic tags are being edited.
		/// </summary>
		public SolmetorInSight InSight
			{
			// The value lives on the controller rather than on the control, so these accessors
			// only work once the constructor has assigned mController as its last step.
			get { return mController.InSight; }
			set { mController.InSight = value; }
			}

		/// <summary>
		/// Sets a reference to the SolmetorInSightDisplay instance for which the symbolic tags are being edited.
		/// Used to obtain the currently selected cell location.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SolmetorInSightDisplay Display
			{
			get { return mController.Display; }
			set { mController.Display = value; }
			}

		/// <summary>
		/// Gets/sets the current cell location to associate with a new symbolic tag, 
		/// typically the location of the cell currently selected in the SolmetorInSightDisplay.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorCellLocation CurrentCell
			{
			get { return mController.CurrentCellLocation; }
			set { mController.CurrentCellLocation = value; }
			}

		#region SymbolicTagEditorItem

		/// <summary>
		/// Row object bound to the grid. OnLoad looks up columns by these public property names, so
		/// renaming one breaks those lookups. Location is protected, so it does not appear as a
		/// grid column, but it still travels into ToTag.
		/// </summary>
		private class SymbolicTagEditorItem
			{
			/// <summary>
			/// Flags are stored as display text taken from the controller's BooleanText table, and
			/// Error starts empty so a new row shows no error.
			/// </summary>
			public SymbolicTagEditorItem(SolmetorSymbolicTag tag)
				{
				Error = "";
				SymbolicTag = tag.Name;
				Location = tag.Location;
				UpdateCellName( tag.Location );
				UpdateUseOpc( tag.ExposeToOpc );
				UpdateInEasyView( tag.InEasyView );
				UpdateAuditMessage( tag.AuditMessage );
				}

			public string SymbolicTag { get; set; }
			public string CellName { get; set; }
			public string UseOpc { get; set; }
			public string InEasyView { get; set; }
			public string AuditMessage { get; set; }
			public string Error { get; set; }
			protected SolmetorCellLocation Location { get; private set; }

			public SolmetorSymbolicTag ToTag()
				{
				// Each flag is recovered by comparing its text with the true text, so any other
				// string, including null, reads back as false. A null name becomes an empty
				// string.
				var trueText = SymbolicTagEditorController.BooleanText[true];
				var exposeToOpc = string.Equals( trueText, UseOpc );
				var auditMessage = string.Equals( trueText, AuditMessage );
				var inEasyView = string.Equals( trueText, InEasyView );
				return new SolmetorSymbolicTag( Location, SymbolicTag ?? string.Empty, exposeToOpc, auditMessage, inEasyView );
				}

			internal void UpdateCellName(SolmetorCellLocation location)
				{
				// The cell text and Location are updated together so the displayed cell and the
				// cell written out by ToTag always match.
				CellName = location.ToString( false, false );
				Location = location;
				}

			internal void UpdateUseOpc(bool value)
				{
				UseOpc = SymbolicTagEditorController.BooleanText[value];
				}

			internal void UpdateInEasyView(bool value)
				{
				InEasyView = SymbolicTagEditorController.BooleanText[value];
				}

			internal void UpdateAuditMessage(bool value)
				{
				AuditMessage = SymbolicTagEditorController.BooleanText[value];
				}
			}

		#endregion

		#region Private Fields

		/// <summary>
		/// Created last in the constructor, after every child control exists; all user actions are
		/// routed to it.
		/// </summary>
		private readonly SymbolicTagEditorController mController;
		/// <summary>
		/// Data source of the grid; every index passed to the view members is a position in this
		/// list.
		/// </summary>
		private readonly BindingList<SymbolicTagEditorItem> mItems = new BindingList<SymbolicTagEditorItem>();
		/// <summary>
		/// Item whose scroll-into-view was requested while no grid row was bound to it; only the
		/// most recent request is kept, and OnLoad replays and clears it.
		/// </summary>
		private SymbolicTagEditorItem mPendingEnsureVisible;
		/// <summary>
		/// Same deferral as above, but for a selection request.
		/// </summary>
		private SymbolicTagEditorItem mPendingSelectItem;
		/// <summary>
		/// Raised while the grid copies its cell value into the name box, so that copy is not
		/// reported back to the controller as a user edit.
		/// </summary>
		private bool mIgnoreTextChanged;
		/// <summary>
		/// True when AuditMessageVisible was set before the grid had an AuditMessage column.
		/// </summary>
		private bool mPendingAuditMessageVisible;
		/// <summary>
		/// Starts true without raising OnValidChanged; later changes go through the Valid setter.
		/// </summary>
		private bool mValid;

		#endregion

		#region RadGridView Methods

		/// <summary>
		/// Editing starts only on F2, and Enter moves to the next row. ShowRowErrors makes the row
		/// ErrorText set in CellFormatting visible. The grid events are wired here, while the
		/// button, check box and text box events are wired in InitializeComponent.
		/// </summary>
		private void InitializeGridView()
		{
			lstSymbolicTags.SetPropertiesToList(true);
			lstSymbolicTags.UseSmallStyleGridView();
			lstSymbolicTags.ShowColumnHeaders = true;
			lstSymbolicTags.ShowRowHeaderColumn = true;
			lstSymbolicTags.ShowRowErrors = true;
			lstSymbolicTags.TableElement.RowHeight = 24;
			lstSymbolicTags.AllowEditRow = true;
			lstSymbolicTags.BeginEditMode = RadGridViewBeginEditMode.BeginEditOnF2;
			lstSymbolicTags.ReadOnly = false;
			lstSymbolicTags.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesToNextRow;
			lstSymbolicTags.CellValueChanged += new GridViewCellEventHandler( lstSymbolicTags_CellValueChanged );
			lstSymbolicTags.KeyDown += new KeyEventHandler( lstSymbolicTags_KeyDown );
			lstSymbolicTags.SelectionChanged += new EventHandler( lstSymbolicTags_SelectionChanged );
			lstSymbolicTags.CellFormatting += lstSymbolicTags_CellFormatting;
			lstSymbolicTags.CellEndEdit += lstSymbolicTags_CellEndEdit;
		}

		/// <summary>
		/// A committed name cell is sent to the controller through the same call the text box uses,
		/// so both editing paths reach the controller in the same way.
		/// </summary>
		private void lstSymbolicTags_CellEndEdit( object sender, GridViewCellEventArgs e )
		{
			if (e.Column.FieldName == "SymbolicTag")
			{
				string symbolicTag = (string)e.Value;
				mController.OnEditNameTextChanged(symbolicTag);
			}
		}

		/// <summary>
		/// Copies the item's Error onto its row whenever the row is formatted. SetErrorForItem
		/// calls ResetItem, which refreshes the row so the new error is picked up here. The
		/// equality check avoids reassigning an unchanged value.
		/// </summary>
		void lstSymbolicTags_CellFormatting( object sender, CellFormattingEventArgs e )
		{
			// Set the error text for the current item, as needed
			var row = e.Row;
			if(row == null)
				{
				return;
				}  
			var rowInfo = row.DataBoundItem as SymbolicTagEditorItem;
			if(rowInfo == null)
				{
				return;
				}
			if (!string.Equals(row.ErrorText, rowInfo.Error))
				{
				row.ErrorText = rowInfo.Error;
				}
			}

		#endregion

		#region Lifecycle
		/// <summary>
		/// Constructs a new instance of SymbolicTagEditorControl.
		/// </summary>
		public SymbolicTagEditorControl()
			{
			// InitializeComponent must run first because InitializeGridView configures the grid it
			// creates.
			InitializeComponent();
			InitializeGridView();
			mIgnoreTextChanged = false;
			mValid = true;
			mController = new SymbolicTagEditorController( this );
			}

		protected override void OnLoad(EventArgs e)
			{
			base.OnLoad( e );
			// Binding happens here and not in the constructor, so the columns looked up by name
			// below exist only from this point on.
			lstSymbolicTags.DataSource = mItems;
			// Read-only everywhere except symbolic tag column
			foreach (var column in lstSymbolicTags.Columns)
				{
				// Only the name column can be edited in place; the flag columns change through the
				// check boxes and the view setters.
				column.ReadOnly = column.FieldName != "SymbolicTag";
				}

			// The error column is not visible on the display.
			lstSymbolicTags.Columns["Error"].IsVisible = false;

			// Apply a visibility of the audit message column requested before the columns existed.
			if (mPendingAuditMessageVisible)
				{
				// The requested value is not stored separately; it is read back from the audit
				// check box through the AuditMessageVisible getter.
				lstSymbolicTags.Columns["AuditMessage"].IsVisible = AuditMessageVisible;
				}

			// Set the resource strings on the column headers.
			lstSymbolicTags.Columns["SymbolicTag"].HeaderText = InSightDisplay.Symbolic_Tag;
			lstSymbolicTags.Columns["CellName"].HeaderText = InSightDisplay.Cell;
			lstSymbolicTags.Columns["UseOpc"].HeaderText = InSightDisplay.Use_OPC;
			lstSymbolicTags.Columns["InEasyView"].HeaderText = InSightDisplay.In_EasyView;
			lstSymbolicTags.Columns["AuditMessage"].HeaderText = InSightDisplay.Audit_Message;

			// Deferred requests are replayed now that rows exist. If the row still cannot be
			// found, EnsureVisible re-stores the item, but the next line clears it, so the request
			// is dropped. The same applies to the selection request below.
			if (mPendingEnsureVisible != null)
				{
				EnsureVisible( mPendingEnsureVisible );
				mPendingEnsureVisible = null;
				}
			if (mPendingSelectItem != null)
				{
				EnsureSelected( mPendingSelectItem );
				mPendingSelectItem = null;
				}
			// Resize the button column so they look even
			tableLayoutPanel2.DetermineColumnSize( 1, btnAdd, btnSelectCell, btnDelete );
			}
		#endregion

		#region Private Methods

		private GridViewRowInfo GetRow(SymbolicTagEditorItem item)
			{
			// Matches rows by reference to the bound item and returns null when none matches.
			// SingleOrDefault throws if two rows are bound to the same instance, which Add avoids
			// by creating a new item each time.
			return lstSymbolicTags.Rows.SingleOrDefault( r => r.DataBoundItem == item );
			}

		private bool IsValidIndex(int index)
			{
			// Accepts 0 to Count-1; with 3 items, -1 and 3 are rejected and 0, 1 and 2 pass. Every
			// index-taking view member silently ignores a rejected index.
			return -1 < index && index < mItems.Count;
			}

		private void EnsureVisible(SymbolicTagEditorItem item)
			{
			var row = GetRow( item );
			if (null == row)
				{
				mPendingEnsureVisible = item;
				}
			else
				{
				row.EnsureVisible();
				}
			}

		/// <summary>
		/// The selection is cleared first, so only this row ends up selected, and it is also made
		/// the current row.
		/// </summary>
		private void EnsureSelected(SymbolicTagEditorItem item)
			{
			var row = GetRow( item );
			if (null == row)
				{
				mPendingSelectItem = item;
				}
			else
				{
				lstSymbolicTags.ClearSelection();
				row.IsSelected = true;
				row.IsCurrent = true;
				}
			}

		#endregion

		#region Control Event Handlers

		private void lstSymbolicTags_SelectionChanged(object sender, EventArgs e)
			{
			mController.OnSelectedTagChanged();
			}

		#endregion
		#region Button Clicks

		private void btnAdd_Click(object sender, EventArgs e)
			{
			mController.OnAdd();
			}

		private void btnDelete_Click(object sender, EventArgs e)
			{
			mController.OnDelete();
			}

		private void btnSelectCell_Click( object sender, EventArgs e )
			{
			mController.OnSelectCell();
			}

		#endregion
		#region Checkbox Clicks

		private void chkBoxUseOpc_CheckedChanged( object sender, EventArgs e )
			{
			mController.OnExposeToOpcCheckChanged( chkBoxUseOpc.Checked );
			}

		private void chkBoxInEasyView_CheckedChanged( object sender, EventArgs e )
			{
			mController.OnInEasyViewCheckChanged( chkBoxInEasyView.Checked );
			}

		private void chkBoxAuditMessage_CheckedChanged( object sender, EventArgs e )
			{
			mController.OnAuditMessageCheckChanged( chkBoxAuditMessage.Checked );
			}

		#endregion
		#region Text Boxes

		/// <summary>
		/// User typing reaches the controller unless the grid is mirroring a cell value into the
		/// box.
		/// </summary>
		private void txtBoxTagName_TextChanged( object sender, EventArgs e )
			{
			if (!mIgnoreTextChanged)
				{
				mController.OnEditNameTextChanged( txtBoxTagName.Text );
				}
			}

		/// <summary>
		/// Mirrors the edited name into the text box with TextChanged suppressed, then asks the
		/// controller to validate only if the text actually differed. For example, if the box shows
		/// Tag1 and the cell becomes Tag2, the box is updated and validation is requested; if the
		/// cell becomes Tag1 again, nothing is requested.
		/// </summary>
		private void lstSymbolicTags_CellValueChanged(object sender, GridViewCellEventArgs e)
			{
			if (e.Column.FieldName == "SymbolicTag")
				{
				var newValue = (string)e.Value;
				var changed = !string.Equals( txtBoxTagName.Text, newValue );
				mIgnoreTextChanged = true;
				txtBoxTagName.Text = newValue;
				mIgnoreTextChanged = false;

				if(changed)
					{
					mController.IssueValidateRequest();
					}
				}
			}

		#endregion

		/// <summary>
		/// Delete with no Alt, Ctrl or Shift and at least one selected row deletes through the
		/// controller. The key is marked handled so the grid does not act on it itself.
		/// </summary>
		private void lstSymbolicTags_KeyDown(object sender, KeyEventArgs e)
			{
			// check whether any modifier keys are pressed
			bool NoModifiers = (e.Modifiers & (Keys.Alt | Keys.Control | Keys.Shift)) == 0;
			bool isValidRow = (lstSymbolicTags.Rows != null && lstSymbolicTags.SelectedRows.Count > 0);
			if(e.KeyCode.Equals( Keys.Delete ) && NoModifiers && isValidRow)
				{
				mController.OnDelete();
				e.Handled = true;
				}		
			}

		/// <summary>
		/// Any exception thrown while disposing components or the base control is caught and
		/// discarded, so Dispose does not throw.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			try
				{
				if (disposing && (components != null))
					{
					components.Dispose();
					}
				base.Dispose(disposing);
				}
			catch (Exception)
				{
				}
			}

		#region ISymbolicTagEditorView Members

		/// <summary>
		/// Row items raise no change notifications, so ResetItem is what makes the grid redraw the
		/// edited row; each setter below follows the same pattern.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetName(int index, string name)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			mItems[index].SymbolicTag = name;
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetLocation(int index, SolmetorCellLocation location)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			// Updates both the shown cell name and the Location that ToTag returns.
			mItems[index].UpdateCellName( location );
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetAuditMessage(int index, bool auditMessage)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			mItems[index].UpdateAuditMessage( auditMessage );
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetInEasyView(int index, bool inEasyView)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			mItems[index].UpdateInEasyView( inEasyView );
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetExposeToOpc(int index, bool exposeToOpc)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			mItems[index].UpdateUseOpc( exposeToOpc );
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveAt(int index)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			// Removing from the BindingList notifies the grid itself, so no ResetItem is needed.
			mItems.RemoveAt( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Add(SolmetorSymbolicTag tag)
			{
			// The new item copies the tag's name and flags at this moment; later changes to the
			// tag object do not reach the row.
			mItems.Add( new SymbolicTagEditorItem( tag ) );
			}

	    [Browsable(false)]
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public void Clear()
	        {
            mItems.Clear();
	        }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetErrorForItem(int index)
			{
			// An out-of-range index returns an empty string, the same result as a row with no
			// error.
			if (!IsValidIndex( index ))
				{
				return "";
				}
			return mItems[index].Error;
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetErrorForItem(int index, string error)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			// After ResetItem, CellFormatting copies this text to the row's ErrorText, which shows
			// the row error indicator.
			mItems[index].Error = error;
			mItems.ResetItem( index );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void EnsureItemVisible(int index)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			// The index is resolved to the item now, so a deferred request still targets this item
			// even if list positions shift before OnLoad.
			var item = mItems[index];
			EnsureVisible( item );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SelectItem(int index)
			{
			if (!IsValidIndex( index ))
				{
				return;
				}
			var item = mItems[index];
			EnsureSelected( item );
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SolmetorSymbolicTagCollection SymbolicTags
			{
			get
				{
				return mController.SymbolicTags;
				}
			set
				{
				mController.SymbolicTags = value;
				}
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public List<int> SelectedIndices
			{
			// Maps selected rows to their positions in mItems, in SelectedRows order. A row not
			// bound to an item maps to -1, because IndexOf(null) finds nothing.
			get { return lstSymbolicTags.SelectedRows.Select( r => r.DataBoundItem as SymbolicTagEditorItem ).Select( i => mItems.IndexOf( i ) ).ToList(); }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IEnumerable<SolmetorSymbolicTag> Items
			{
			// Lazily built: each enumeration creates new tag objects from the rows' current
			// values.
			get { return mItems.Select( r => r.ToTag() ); }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorSymbolicTag this[int index]
			{
			get
				{
				if(!IsValidIndex( index ))
					{
					// Returns null for an out-of-range index; otherwise a new tag object is built
					// on every call.
					return null;
					}
				return mItems[index].ToTag();
				}
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Count
			{
			get { return mItems.Count; }
			}

		#endregion
		#region ISymbolicTagEditor Members

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string ErrorString
			{
			// The error icon is attached to the grid at its middle right; by ErrorProvider
			// behaviour, setting an empty string removes it.
			get { return errorProvider.GetError( lstSymbolicTags ); }
			set
				{
				errorProvider.SetIconAlignment( lstSymbolicTags, ErrorIconAlignment.MiddleRight );
				errorProvider.SetError( lstSymbolicTags, value );
				}
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string EditNameText
			{
			get { return txtBoxTagName.Text; }
			set { txtBoxTagName.Text = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Valid
			{
			get { return mValid; }
			set
				{
				// The event fires only on an actual change, carrying the new value.
				if (mValid != value)
					{
					mValid = value;
					if (null != mOnValidChanged)
						{
						var args = new ControlDataValidEventArgs( mValid );
						mOnValidChanged( this, args );
						}
					}
				}
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event ControlDataValidEventHandler OnValidChanged
			{
			add
				{
				mOnValidChanged += value;
				}
			remove
				{
				mOnValidChanged -= value;
				}
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CheckState ExposeToOpcCheckState
			{
			get { return chkBoxUseOpc.CheckState; }
			set { chkBoxUseOpc.CheckState = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CheckState InEasyViewCheckState
			{
			get { return chkBoxInEasyView.CheckState; }
			set { chkBoxInEasyView.CheckState = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CheckState AuditMessageCheckState
			{
			get { return chkBoxAuditMessage.CheckState; }
			set { chkBoxAuditMessage.CheckState = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AddEnabled
			{
			get { return btnAdd.Enabled; }
			set { btnAdd.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DeleteEnabled
			{
			get { return btnDelete.Enabled; }
			set { btnDelete.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SelectCellEnabled
			{
			get { return btnSelectCell.Enabled; }
			set { btnSelectCell.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ExposeToOpcEnabled
			{
			get { return chkBoxUseOpc.Enabled; }
			set { chkBoxUseOpc.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool InEasyViewEnabled
			{
			get { return chkBoxInEasyView.Enabled; }
			set { chkBoxInEasyView.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AuditMessageEnabled
			{
			get { return chkBoxAuditMessage.Enabled; }
			set { chkBoxAuditMessage.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AuditMessageVisible
			{
			get { return chkBoxAuditMessage.Visible; }
			// The check box changes at once. The matching grid column exists only after OnLoad
			// binds the list, so an earlier request is flagged for OnLoad to apply.
			set
				{
				chkBoxAuditMessage.Visible = value;
				if (lstSymbolicTags.Columns.Contains( "AuditMessage" ))
					{
					mPendingAuditMessageVisible = false;
					lstSymbolicTags.Columns["AuditMessage"].IsVisible = value;
					}
				else
					{
					mPendingAuditMessageVisible = true;
					}
				}
			}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool EditNameEnabled
			{
			get { return txtBoxTagName.Enabled; }
			set { txtBoxTagName.Enabled = value; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DefaultNewTagText
			{
			// Resource strings are exposed to the controller through the view interface.
			get { return InSightDisplay.OpcTagNewTagString; }
			}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DefaultErrorMessageText
			{
			get { return InSightDisplay.SymbolicTagGenericErrorMessage; }
			}

		/// <summary>
		/// Backing delegate for the explicit OnValidChanged add and remove accessors, raised only
		/// from the Valid setter.
		/// </summary>
		private event ControlDataValidEventHandler mOnValidChanged;
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.GridView lstSymbolicTags;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private Cognex.InSight.Controls.UI.Button btnDelete;
		private Cognex.InSight.Controls.UI.Button btnSelectCell;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private Cognex.InSight.Controls.UI.GroupBox groupBoxOptions;
		private System.Windows.Forms.TextBox txtBoxTagName;
		private System.Windows.Forms.Label lblTagName;
		private Cognex.InSight.Controls.UI.CheckBox chkBoxUseOpc;
		private Cognex.InSight.Controls.UI.CheckBox chkBoxInEasyView;
		private Cognex.InSight.Controls.UI.CheckBox chkBoxAuditMessage;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

		/// <summary>
		/// Designer layout: the grid sits on the left of tableLayoutPanel1. The buttons are stacked
		/// in column 1 of tableLayoutPanel2, above an options group spanning three columns. That
		/// group holds the name label, the name box and the three check boxes in rows 0 to 4 of
		/// tableLayoutPanel3.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SymbolicTagEditorControl ) );
			this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
			this.lstSymbolicTags = new Cognex.InSight.Controls.UI.GridView();
			this.btnAdd = new Cognex.InSight.Controls.UI.Button();
			this.btnDelete = new Cognex.InSight.Controls.UI.Button();
			this.btnSelectCell = new Cognex.InSight.Controls.UI.Button();
			this.lblTagName = new System.Windows.Forms.Label();
			this.groupBoxOptions = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.chkBoxAuditMessage = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkBoxInEasyView = new Cognex.InSight.Controls.UI.CheckBox();
			this.txtBoxTagName = new System.Windows.Forms.TextBox();
			this.chkBoxUseOpc = new Cognex.InSight.Controls.UI.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSymbolicTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSymbolicTags.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOptions)).BeginInit();
			this.groupBoxOptions.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxAuditMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxInEasyView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxUseOpc)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources( this.errorProvider, "errorProvider" );
			// 
			// lstSymbolicTags
			// 
			resources.ApplyResources( this.lstSymbolicTags, "lstSymbolicTags" );
			this.lstSymbolicTags.MasterTemplate.AllowCellContextMenu = false;
			this.lstSymbolicTags.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.lstSymbolicTags.Name = "lstSymbolicTags";
			this.lstSymbolicTags.ShowCellToolTips = false;
			// 
			// btnAdd
			// 
			resources.ApplyResources( this.btnAdd, "btnAdd" );
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject( "btnAdd.RootElement.Padding" )));
			this.btnAdd.Click += new System.EventHandler( this.btnAdd_Click );
			// 
			// btnDelete
			// 
			resources.ApplyResources( this.btnDelete, "btnDelete" );
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject( "btnDelete.RootElement.Padding" )));
			this.btnDelete.Click += new System.EventHandler( this.btnDelete_Click );
			// 
			// btnSelectCell
			// 
			resources.ApplyResources( this.btnSelectCell, "btnSelectCell" );
			this.btnSelectCell.Name = "btnSelectCell";
			this.btnSelectCell.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnSelectCell.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject( "btnSelectCell.RootElement.Padding" )));
			this.btnSelectCell.Click += new System.EventHandler( this.btnSelectCell_Click );
			// 
			// lblTagName
			// 
			resources.ApplyResources( this.lblTagName, "lblTagName" );
			this.lblTagName.Name = "lblTagName";
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tableLayoutPanel2.SetColumnSpan( this.groupBoxOptions, 3 );
			this.groupBoxOptions.Controls.Add( this.tableLayoutPanel3 );
			resources.ApplyResources( this.groupBoxOptions, "groupBoxOptions" );
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject( "groupBoxOptions.RootElement.Padding" )));
			this.groupBoxOptions.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources( this.tableLayoutPanel3, "tableLayoutPanel3" );
			this.tableLayoutPanel3.Controls.Add( this.chkBoxAuditMessage, 0, 4 );
			this.tableLayoutPanel3.Controls.Add( this.lblTagName, 0, 0 );
			this.tableLayoutPanel3.Controls.Add( this.chkBoxInEasyView, 0, 3 );
			this.tableLayoutPanel3.Controls.Add( this.txtBoxTagName, 0, 1 );
			this.tableLayoutPanel3.Controls.Add( this.chkBoxUseOpc, 0, 2 );
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// chkBoxAuditMessage
			// 
			resources.ApplyResources( this.chkBoxAuditMessage, "chkBoxAuditMessage" );
			this.chkBoxAuditMessage.Name = "chkBoxAuditMessage";
			this.chkBoxAuditMessage.CheckedChanged += new System.EventHandler( this.chkBoxAuditMessage_CheckedChanged );
			// 
			// chkBoxInEasyView
			// 
			resources.ApplyResources( this.chkBoxInEasyView, "chkBoxInEasyView" );
			this.chkBoxInEasyView.Name = "chkBoxInEasyView";
			this.chkBoxInEasyView.CheckedChanged += new System.EventHandler( this.chkBoxInEasyView_CheckedChanged );
			// 
			// txtBoxTagName
			// 
			resources.ApplyResources( this.txtBoxTagName, "txtBoxTagName" );
			this.txtBoxTagName.Name = "txtBoxTagName";
			this.txtBoxTagName.TextChanged += new System.EventHandler( this.txtBoxTagName_TextChanged );
			// 
			// chkBoxUseOpc
			// 
			resources.ApplyResources( this.chkBoxUseOpc, "chkBoxUseOpc" );
			this.chkBoxUseOpc.Name = "chkBoxUseOpc";
			this.chkBoxUseOpc.CheckedChanged += new System.EventHandler( this.chkBoxUseOpc_CheckedChanged );
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
			this.tableLayoutPanel1.Controls.Add( this.lstSymbolicTags, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.tableLayoutPanel2, 1, 0 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources( this.tableLayoutPanel2, "tableLayoutPanel2" );
			this.tableLayoutPanel2.Controls.Add( this.btnAdd, 1, 0 );
			this.tableLayoutPanel2.Controls.Add( this.groupBoxOptions, 0, 3 );
			this.tableLayoutPanel2.Controls.Add( this.btnSelectCell, 1, 1 );
			this.tableLayoutPanel2.Controls.Add( this.btnDelete, 1, 2 );
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// SymbolicTagEditorControl
			// 
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Name = "SymbolicTagEditorControl";
			resources.ApplyResources( this, "$this" );
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSymbolicTags.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstSymbolicTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOptions)).EndInit();
			this.groupBoxOptions.ResumeLayout( false );
			this.tableLayoutPanel3.ResumeLayout( false );
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxAuditMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxInEasyView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBoxUseOpc)).EndInit();
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel2.ResumeLayout( false );
			this.ResumeLayout( false );
			}

		#endregion

		}
	}
