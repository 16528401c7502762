using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Cognex.VisionPro.Implementation.Internal;
using System.Reflection;


namespace Cognex.VisionPro.Implementation
{
	/// <exclude/>
	public class CogGridViewTextBoxCell : DataGridViewTextBoxCell, ICogGridViewCell
	{
		/// <summary>
		/// Bits tested in CogChangedEventArgs.StateFlags by ValueBinding_Changed.
		/// </summary>
		const long SubjectChangedFlag = 1L;
		const long UpdateExceptionFlag = 8L;

		bool mElectric;
		ErrorIconAlignment mElectricIconAlignment;
		bool mElectricIconHidden;
		int mElectricIconPadding;
		static Type mDefaultEditType = typeof(CogGridViewTextBoxEditingControl);
		internal const ErrorIconAlignment mDefaultElectricIconAlignment = ErrorIconAlignment.MiddleRight;
		ErrorIconAlignment mErrorIconAlignment;
		internal const int mDefaultErrorIconPadding = -36;
		int mErrorIconPadding;
		string mPath;
		ICogChangedEvent mSubject;
		CogSubjectInUseModeConstants mSubjectInUseMode;
		CogDataBinding mValueBinding;
		CogPropertyWatcher mOldPropertyWatcher;

		/// <exclude/>
		public CogGridView CogGridView
		{
			get { return DataGridView as CogGridView; }
		}

		/// <exclude/>
		public ICogGridViewEditingControl CogGridViewEditingControl
		{
			get {return DataGridView.EditingControl as ICogGridViewEditingControl;}
		}

		/// <exclude/>
		public override Type EditType
		{
			get	{ return mDefaultEditType; }

		}

		/// <exclude/>
		public bool OwnCogGridViewEditingControl(int rowIndex, int columnIndex)
		{
			// Row -1 is the shared row and cannot own an editor; a match needs both the row and
			// column of the grid's current editing control.
			if (rowIndex == -1 || this.DataGridView == null)
				return false;

			ICogGridViewEditingControl editControl = DataGridView.EditingControl as ICogGridViewEditingControl;

			return (editControl != null && 
				editControl.EditingControlRowIndex == rowIndex &&
				editControl.EditingControlColumnIndex == columnIndex);
		}

		/// <exclude/>
		public bool Electric
		{
			get	{ return mElectric; }
			set
			{
				// Each of these setters refreshes the editing control only on an actual change.
				if (mElectric != value)
				{
					mElectric = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public ErrorIconAlignment ElectricIconAlignment
		{
			get	{ return mElectricIconAlignment; }
			set	
			{
				if (mElectricIconAlignment != value)
				{
					mElectricIconAlignment = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public bool ElectricIconHidden
		{
			get	{ return mElectricIconHidden; }
			set	
			{
				if (mElectricIconHidden != value)
				{
					mElectricIconHidden = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public int ElectricIconPadding
		{
			get	{ return mElectricIconPadding; }
			set	
			{
				if (mElectricIconPadding != value)
				{
					mElectricIconPadding = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public ErrorIconAlignment ErrorIconAlignment
		{
			get	{ return mErrorIconAlignment; }
			set	
			{
				if (mErrorIconAlignment != value)
				{
					mErrorIconAlignment = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public int ErrorIconPadding
		{
			get	{ return mErrorIconPadding; }
			set	
			{
				if (mErrorIconPadding != value)
				{
					mErrorIconPadding = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public string Path
		{
			get	{ return mPath; }
			set	{ SetPath(value, false); }
		}

		/// <exclude/>
		public CogPropertyWatcher PropertyWatcher
		{
			get
			{
				// CogDataBinding keeps its watcher in the non-public field "Source_", read by
				// reflection; if that field is renamed this returns null and rejected values no
				// longer reach ErrorText.
				if (mValueBinding != null)
				{
					// make work for ICogGridViewTextCell also
					FieldInfo fi = mValueBinding.GetType().GetField("Source_",
						BindingFlags.NonPublic | BindingFlags.Instance);
					if (fi != null)
						return fi.GetValue(mValueBinding) as CogPropertyWatcher;
				}
				return null;
			}
		}

		/// <exclude/>
		public ICogChangedEvent Subject
		{
			get	{ return mSubject; }
			set	{ SetSubject(value, false); }
		}

		/// <exclude/>
		public CogSubjectInUseModeConstants SubjectInUseMode
		{
			get	{ return mSubjectInUseMode; }
			set	
			{
				if (mSubjectInUseMode != value)
				{
					mSubjectInUseMode = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <exclude/>
		public object ValueDestination
		{
			get	{ return Value; }
			set {SafeSetValue(value);}
		}

		/// <summary>
		/// With no grid the value is dropped. Off the UI thread the call re-enters itself there
		/// through ForceHandleCreatedInvoke before assigning Value.
		/// </summary>
		private void SafeSetValue(object toValue)
		{
			CogGridView cogGridView = this.CogGridView;
			if (cogGridView != null)
			{
				if (cogGridView.ForceHandleCreatedInvokeRequired())
				{
					// ui thread is no longer running because it LockIt() is locked by another thread.
					// we avoid the deadlock by having another thread wait on the UI thread to set a value.
					cogGridView.ForceHandleCreatedInvoke(new CogSetValueDelegate(SafeSetValue), new object[] {toValue});
					return;
				}

				Value = toValue;
			}
		}

		void ValueBinding_Changed(object sender, CogChangedEventArgs e)
		{
			// we must be the only one that can call Get/RefreshBinding on mValueBinding,
			// since it is a private member of this class and no one else has a reference
			// to it.  Thus, we don't have to use LockIt.

			// By doing ForceHandleCreatedInvoke we are assured that any call to
			// ValueBinding_Changed is done on this thread.

			if (CogGridView != null && CogGridView.ForceHandleCreatedInvokeRequired())
			{
				// ui thread is no longer running because it LockIt() is locked by another thread.
				// we avoid the deadlock by having another thread wait on the UI thread to set a value.
				CogGridView.ForceHandleCreatedInvoke(new CogChangedEventHandler(ValueBinding_Changed), new object[] {sender,e});
				return;
			}

			CogDataBinding vb = sender as CogDataBinding;
			// When the update-exception bit is set and the binding holds an exception, the cell
			// value is cleared.
			if( (e.StateFlags & UpdateExceptionFlag)>0)
			{
				if (vb.UpdateException != null)
				{
					ValueDestination = null;
				}
			}
			// On subject change the rejection handler moves from the previous watcher to the
			// current one, so at most one watcher is subscribed; mOldPropertyWatcher remembers
			// which one to detach.
			if ( (e.StateFlags & SubjectChangedFlag)!=0)
			{
				if( null != mOldPropertyWatcher)
					mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
				mOldPropertyWatcher = PropertyWatcher;
				if( null != mOldPropertyWatcher)
					mOldPropertyWatcher.PropertyValueRejected += PropertyWatcher_PropertyValueRejected;
			}
		}

		private void PropertyWatcher_PropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
		{
			mValueBinding.RefreshBinding();
			if( e.Exception != null)
			{
				// A setter invoked through reflection wraps its exception in
				// TargetInvocationException; the inner message is shown, and with no inner
				// exception ErrorText is left unchanged.
				if( e.Exception is System.Reflection.TargetInvocationException)
				{
					if( e.Exception.InnerException != null)
						ErrorText = e.Exception.InnerException.Message;
				}
				else
					ErrorText = e.Exception.Message;
			}
		}

		/// <exclude/>
		public virtual object GetUnformattedValue()
		{
			return Value;
		}

		/// <exclude/>
		protected virtual void OnSubjectChanging(bool guaranteedSafe)
		{}

		/// <exclude/>
		protected virtual void OnSubjectChanged(bool guaranteedSafe)
		{}

		/// <exclude/>
		public void SetSubject(ICogChangedEvent value, bool guaranteedSafe)
		{
			// Same reference is a no-op. Order: OnSubjectChanging still sees the old subject, the
			// helper rebinds with the new one, then OnSubjectChanged.
			if (mSubject != value)
			{
				OnSubjectChanging(guaranteedSafe);
				mSubject = value;
				CogGridViewCellHelpers.SetSubjectInternal(this, mSubject, mPath, mValueBinding, guaranteedSafe);
				OnSubjectChanged(guaranteedSafe);
			}
		}

		/// <exclude/>
		public void SetPath(string value, bool guranteedSafe)
		{
			// Unchanged path is a no-op; otherwise the helper rebinds to the current subject with
			// the new path.
			if (mPath != value)
			{
				mPath = value;
				CogGridViewCellHelpers.SetPathInternal(this, mSubject, mPath, mValueBinding, guranteedSafe);
			}
		}

		///<exclude />
		protected override void Dispose(bool disposing)
		{
			// Detach both handlers so the binding and watcher stop calling into a disposed cell.
			if (disposing)
			{
				if (mValueBinding != null)
					((CogSerializableChangedEventBase)mValueBinding).Changed -= ValueBinding_Changed;
				if( null != mOldPropertyWatcher)
					mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
			}
			base.Dispose(disposing);
		}

		///<exclude />
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			object o = base.ParseFormattedValue (formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
			// An empty entry comes back as the empty string rather than the base parse result; the
			// base parse still runs first.
			if( (String)formattedValue == "")
				return formattedValue;
			return o;
		}

		///<exclude />
		public CogGridViewTextBoxCell()
			: base()
		{
			mErrorIconAlignment = ErrorIconAlignment.MiddleRight;
			mErrorIconPadding = mDefaultErrorIconPadding;
			// The binding is created against NullProperty, which always returns null; SetSubject
			// and SetPath later hand it to the helpers with the real subject and path.
			mValueBinding = new CogDataBinding(this, "ValueDestination", this, "NullProperty");
			((CogSerializableChangedEventBase)mValueBinding).Changed += ValueBinding_Changed;
		}

		///<exclude />
		public object NullProperty
		{
			get { return null; }
		}

		///<exclude />
		public override object Clone()
		{
			CogGridViewTextBoxCell c = base.Clone() as CogGridViewTextBoxCell;
			if (c != null)
			{
				CogGridViewCellHelpers.CloneHelper(this, c);
			}
			return c;
		}

		private CogGridViewTextBoxEditingControl EditingTextBox
		{
			get
			{ 
				return DataGridView.EditingControl as CogGridViewTextBoxEditingControl;
			}
		}

		private bool OwnsEditingTextBox(int rowIndex)
		{
			if (rowIndex == -1 || this.DataGridView == null)
				return false;

			CogGridViewTextBoxEditingControl editControl = DataGridView.EditingControl as CogGridViewTextBoxEditingControl;

			return (editControl != null && rowIndex == editControl.EditingControlRowIndex);
		}

		///<exclude />
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, 
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			ICogGridViewEditingControl ctl = CogGridViewEditingControl;
			if (ctl != null)
			{
				CogGridViewCellHelpers.InitializeEditingControl(ctl, this);
			}

			CogGridViewTextBoxEditingControl textbox = EditingTextBox;
		}

		/// <exclude />
		public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds,
			Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded,
			bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
		{
			// offset for the and any added space between the cell border and the editing panel is take care
			// inside this method.
			// need to add the offset for the editing panel to the editing control
			Rectangle editingPanelBounds = PositionEditingPanel(cellBounds, cellClip, cellStyle,
				singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);

			editingPanelBounds = GetAdjustedEditingControlBounds(editingPanelBounds, cellStyle);

			// With an electric marker shown and the subject not in use, the editor moves 10 px
			// right and loses 10 px of width to leave room for it. Example: adjusted bounds X=6,
			// width 98 give X=16, width 88.
			if (this.Electric && this.CogGridView.EditingControlProvider.ShowElectricIndicators && !this.CogGridView.EditingControlProvider.SubjectInUse)
			{
				DataGridView.EditingControl.Location = new Point(editingPanelBounds.X + 10, editingPanelBounds.Y);
				DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width - 10, editingPanelBounds.Height);
			}
			else
			{
				DataGridView.EditingControl.Location = new Point(editingPanelBounds.X, editingPanelBounds.Y);
				DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width, editingPanelBounds.Height);
			}
		}

		private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds,
			DataGridViewCellStyle cellStyle)
		{
			// offset to start textbox control after the leftedge of the grid cell
			editingControlBounds.X += 1;

			// maintain backwards compatability with ACE control with some adjustments for width
			editingControlBounds.Width = Math.Max(0, editingControlBounds.Width - 2);

			// the TextBoxEditingControl needs some extra-height for the font ascender/descender
			// this is more apparent with CJK languages with either:
			// very small cell size (hard to read)
			// larger ascender/descender (hard to read)
			// 3 is used but 2 may be OK too.
			int minHeight = cellStyle.Font.Height + 3;

			// if there is enough space for the adjustments
			if (minHeight < editingControlBounds.Height)
			{
				// alignment controls whether move up or down or just center
				switch (cellStyle.Alignment)
				{
					// center cell contents vertically
					case DataGridViewContentAlignment.MiddleLeft:
					case DataGridViewContentAlignment.MiddleCenter:
					case DataGridViewContentAlignment.MiddleRight:
						// Example: height 25 and font height 13 give minHeight 16 and slack 9;
						// middle alignments move Y by 9 - 9/3 = 6, bottom alignments by 9. Top
						// alignments are not moved.
						editingControlBounds.Y += editingControlBounds.Height - minHeight - (editingControlBounds.Height - minHeight) / 3;
						break;

					// Adjust up a bit to allow for ascender/descender
					case DataGridViewContentAlignment.BottomLeft:
					case DataGridViewContentAlignment.BottomCenter:
					case DataGridViewContentAlignment.BottomRight:
						editingControlBounds.Y += editingControlBounds.Height - minHeight;
						break;
				}
			}

			return editingControlBounds;
		}

		///<exclude />
		protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex,
			Size constraintSize)
		{
			// Return an undefined value. The DataGridView object uses double buffering to paint.
			//  This method gets called after the grid calls the Graphics.Dispose method for the grid.
			//  The OnPrepare() method, which assigns a valid Graphics object to a private variable,
			//  does not get called prior to the call to GetPreferredSize. You can return an empty Size object,
			//  but it will trigger an exception, as is the case with the CheckBoxEditingControl.	
			if (DataGridView == null)
				return new Size(-1, -1);

			Size s = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
			// The extra 10 px is added only when no width constraint is given (width 0).
			if (constraintSize.Width == 0)
			{
				s.Width = s.Width + 10;
			}

			return s;
		}

		/// <exclude />
		public override string ToString()
		{
			StringBuilder s = new StringBuilder(100);
			s.Append("CogGridViewTextBoxCell");
			s.Append(" { ");
			s.Append("Index=");
			s.Append(RowIndex.ToString(System.Globalization.CultureInfo.CurrentCulture));
			s.Append(",");
			s.Append(ColumnIndex.ToString(System.Globalization.CultureInfo.CurrentCulture));
			s.Append(" }");
			return s.ToString();
		}

		#region ICogGridViewCell methods
		int ICogGridViewCell.ColumnIndex
		{
			get	{ return ColumnIndex; }
		}

		int ICogGridViewCell.RowIndex
		{
			get	{ return RowIndex; }
		}

		string ICogGridViewCell.ToolTipText
		{
			get	{ return ToolTipText; }
			set { ToolTipText = value; }
		}

		object ICogGridViewCell.Value
		{
			get	{ return Value; }
			set { Value = value; }
		}
		#endregion
	}
}
