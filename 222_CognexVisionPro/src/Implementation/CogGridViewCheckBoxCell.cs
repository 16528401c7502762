using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// A cell template that has an electric appearance to indicate that it is
	/// linked into a system.
	/// </summary>
	/// <remarks>
	/// <para>This cell template renders itself with an electric icon to indicate that
	/// it is linked into the VisionPro system.  This means that it has a subject
	/// that it is obtaining data from.</para>
	/// <para>If the CogGridView to which this cell belongs is dynamic (see <see cref="CogGridView.SubjectInUseMode"/>),
	/// you can link this cell into the system by setting its <see cref="Subject"/> property
	/// to a subject or by setting its <see cref="Path"/> property to a path relative to the
	/// associated <see cref="CogGridView.Subject"/>.  At design time, you can also use the
	/// miniature editors within the Visual Basic designer to perform these operations.</para>
	/// <para>If the CogGridView to which this cell belongs is static (<see cref="CogGridView.SubjectInUseMode"/>), then
	/// you cannot link this cell into the VisionPro system.  This control can only
	/// observe data from the CogGridView control it is hosted by.</para>
	/// </remarks>
	public class CogGridViewCheckBoxCell : DataGridViewCell, ICogGridViewCell
	{
		/// <summary>
		/// Every link and icon setting below is read by CogGridViewCellHelpers, so a change made
		/// here only shows once a setter calls RefreshEditingControl.
		/// </summary>
		bool mElectric = false;
		ErrorIconAlignment mElectricIconAlignment;
		bool mElectricIconHidden = false;
		int mElectricIconPadding = 0;	// not exposed
		internal const ErrorIconAlignment mDefaultElectricIconAlignment = ErrorIconAlignment.MiddleRight;
		ErrorIconAlignment mErrorIconAlignment = ErrorIconAlignment.MiddleRight;
		internal const int mDefaultErrorIconPadding = -36;
		/// <summary>
		/// Error icon padding starts at -36 pixels. The check box column changes only the link
		/// icon's alignment and padding, so this value stays.
		/// </summary>
		int mErrorIconPadding = mDefaultErrorIconPadding;
		string mPath = null;
		ICogChangedEvent	mSubject = null;	// must be same type as that to which we are sinking
		CogSubjectInUseModeConstants mSubjectInUseMode = CogSubjectInUseModeConstants.LocalOrShared;
		CogDataBinding mValueBinding;		// binding of pass/fail value to tool/datapath
		CogPropertyWatcher mOldPropertyWatcher = null;	// the currently attached property watcher, used for detaching 

		/// <summary>
		/// The CogGridViewCell interface -- the <see cref="CogGridView"/> to which this cell belongs.
		/// </summary>
		/// <seealso cref="ICogGridViewCell.CogGridView"/>
		/// <seealso cref="ICogGridViewColumn.CogGridView"/>
		public CogGridView CogGridView
		{
			// Null when the cell sits in a plain DataGridView or in no grid at all, so callers
			// must check before using it.
			get {return DataGridView as CogGridView;}
		}

		/// <summary>
		/// The CogGridViewCell interface -- the <see cref="CogGridView"/> editing control that is hosting this cell.
		/// </summary>
		/// <value>If this cell is being edited, this read-only property returns the <see cref="DataGridView.EditingControl"/> that is
		/// hosting it; otherwise, it returns <b>null</b>.</value>
		public ICogGridViewEditingControl CogGridViewEditingControl
		{
			get{return DataGridView.EditingControl as ICogGridViewEditingControl;}
		}

		public override Type EditType {get {return mDefaultEditType;}}

		/// <summary>
		/// Returns true if the passed row and column indices indicate the editing control for this
		/// cell.
		/// </summary>
		public bool OwnCogGridViewEditingControl(int rowIndex, int columnIndex)
		{
			// Row index -1 denotes a shared row or the column template, which never owns an
			// editing control.
			if (rowIndex == -1 || DataGridView == null)
				return false;
			ICogGridViewEditingControl editingControl = DataGridView.EditingControl as ICogGridViewEditingControl;
			// The grid has at most one editing control at a time, so matching both its row and its
			// column is what ties it to this cell.
			return editingControl != null && editingControl.EditingControlRowIndex == rowIndex && editingControl.EditingControlColumnIndex == columnIndex;
		}
	
		/// <summary>
		/// The CogGridViewCell interface -- whether this cell appears to be linked into the VisionPro system.
		/// </summary>
		/// <value>If <b>true</b>, the cell is rendered with an electric icon to indicate that it is
		/// linked into the VisionPro system; otherwise, it is not rendered with an electric icon.
		/// </value> 
		/// <remarks>
		/// <para>This cell will automatically render itself with an electric icon if it
		/// has a subject and SubjectInUseMode is set to LocalOrShared.</para>
		/// <para>For VisionPro legacy subjects (<b>CogImage8Root</b> and <b>CogImage8Grayscale</b>),
		/// this cell may __sometimes__ be electric after assigning it a subject; this is because this set of
		/// parent contols automatically assumes a subject.  If this happens when you don't 
		/// expect it, set the Subject property to __null__ to disable the behavior.
		/// </para>
		/// </remarks>
		public bool Electric
		{
			get { return this.mElectric; }
			set 
			{
				// Like the other icon and mode setters, this refreshes the editing control only on
				// a real change. Assigning the current value does nothing.
				if (this.mElectric != value)
				{
					this.mElectric = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			} 
		}

		/// <summary>
		/// The CogGridViewCell interface -- indicates which corner of the cell the electric icon appears in.
		/// </summary>
		/// <value>
		/// One of the <see cref="ErrorIconAlignment"/> enumerated choices.
		/// </value>
		/// <seealso cref="ICogGridViewCell.ElectricIconAlignment"/>
		/// <seealso cref="CogGridViewColumn.ElectricIconAlignment"/>
		public ErrorIconAlignment ElectricIconAlignment
		{
			get { return this.mElectricIconAlignment; }
			set 
			{
				if (this.mElectricIconAlignment != value)
				{
					this.mElectricIconAlignment = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}
            
		/// <summary>
		/// The CogGridViewCell interface -- indicates whether an electric icon (if it would normally
		/// be displayed) will be hidden.
		/// </summary>
		/// <value><b>True</b> if the electric icon should be hidden, <b>false</b> if the
		/// icon should be displayed (if it would otherwise be displayed).
		/// </value>
		/// <seealso cref="ICogGridViewCell.ElectricIconHidden"/>
		/// <seealso cref="CogGridViewColumn.ElectricIconHidden"/>
		public bool ElectricIconHidden
		{
			get { return this.mElectricIconHidden; }
			set 
			{
				if (this.mElectricIconHidden != value)
				{
					this.mElectricIconHidden = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			} 
		}

		/// <summary>
		/// The CogGridViewCell interface -- the padding of an electric icon used in the cell.
		/// </summary>
		/// <value>
		/// An integer number of pixels padding of the electric icon. The default
		/// value of this property is 0 (zero), i.e. the icon will appear flush 
		/// with the corner of its parent cell. Set it to a negative number to move the icon closer to the corner.
		/// Set it to a positive value to move it away from the corner.
		/// </value>
		/// <seealso cref="ICogGridViewCell.ElectricIconPadding"/>
		/// <seealso cref="CogGridViewColumn.ElectricIconPadding"/>
		public int ElectricIconPadding
		{
			get { return this.mElectricIconPadding; }
			set 
			{
				if (this.mElectricIconPadding != value)
				{
					this.mElectricIconPadding = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// The CogGridViewCell interface -- indicates which corner of the cell the error icon appears in.
		/// </summary>
		/// <value>
		/// One of the <see cref="ErrorIconAlignment"/> enumerated choices. The default
		/// value of this property is <b>MiddleRight</b>.
		/// </value>
		/// <seealso cref="ICogGridViewCell.ErrorIconAlignment"/>
		/// <seealso cref="CogGridViewColumn.ErrorIconAlignment"/>
		public ErrorIconAlignment ErrorIconAlignment
		{
			get { return this.mErrorIconAlignment; }
			set 
			{
				if (this.mErrorIconAlignment != value)
				{
					this.mErrorIconAlignment = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			} 
		}

		/// <summary>
		/// The CogGridViewCell interface -- the padding of an error icon used in the cell.
		/// </summary>
		/// <value>
		/// An integer number of pixels padding of the error icon. The default
		/// value of this property is -36.
		/// Set it to a negative number to move the icon closer to the corner.
		/// Set it to a positive value to move it away from the corner.
		/// </value>
		/// <seealso cref="ICogGridViewCell.ErrorIconPadding"/>
		/// <seealso cref="CogGridViewColumn.ErrorIconPadding"/>
		public int ErrorIconPadding
		{
			get { return this.mErrorIconPadding; }
			set 
			{
				if (this.mErrorIconPadding != value)
				{
					this.mErrorIconPadding = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// The CogGridViewCell interface -- the path extension off the CogGridView's subject used to link this cell into the VisionPro system.
		/// </summary>
		public string Path
		{
			get {return mPath;}
			// Passes false for guaranteedSafe. Only direct callers of SetPath that can vouch for
			// subject, path and mode pass true.
			set {SetPath(value, false);}
		}

		/// <summary>
		/// The CogGridViewCell interface -- the cell's <see cref="CogPropertyWatcher"/>.
		/// </summary>
		/// <value>This cell's <see cref="CogPropertyWatcher"/>, or <b>null</b> if the cell has no subject.</value>
		/// <remarks>You should not call methods or modify the properties of the configuration 
		/// property watcher. However, you can hook the cell's property watcher to receive 
		/// notification of changes to the cell.
		/// </remarks>
		public CogPropertyWatcher PropertyWatcher
		{
			get 
			{
				if (mValueBinding != null)
				{
					// CogDataBinding exposes its source watcher only through the non-public field
					// Source_, which is read here by reflection. If the field is not found, the
					// property yields null, as it does when there is no binding.
					FieldInfo f = mValueBinding.GetType().GetField("Source_", BindingFlags.Instance | BindingFlags.NonPublic);
					if (f != null)
						return f.GetValue(mValueBinding) as CogPropertyWatcher;
				}
				return null;
			}
		}

		/// <summary>
		/// The CogGridViewCell interface -- the subject linked into the VisionPro system by this cell.
		/// </summary>
		public ICogChangedEvent Subject
		{
			get {return mSubject;}
			// Passes false for guaranteedSafe, as Path does.
			set {SetSubject(value, false);}
		}

		/// <summary>
		/// The CogGridViewCell interface -- the cell's point of view onto the subject.
		/// </summary>
		/// <value>The default value is <b>CogSubjectInUseModeConstants.LocalOrShared</b>. See <see cref="CogSubjectInUseModeConstants"/> for what
		/// this means.</value>
		public CogSubjectInUseModeConstants SubjectInUseMode
		{
			get {return mSubjectInUseMode;}
			set 
			{
				if (mSubjectInUseMode != value)
				{
					mSubjectInUseMode = value;
					CogGridViewCellHelpers.RefreshEditingControl(this);
				}
			}
		}

		/// <summary>
		/// The Value destination integrated into the VisionPro data binding infrastructure.
		/// </summary>
		/// <remarks>
		/// <para>This property is intended for use with CogDataBinding instances, and its semantics
		/// are identical to those of the Value property.  Values are set on the thread of the
		/// owning CogGridView.</para>
		/// </remarks>
		public object ValueDestination
		{
			get {return Value;}
			// Writes go through SafeSetValue, so a binding that updates from a worker thread still
			// sets Value on the grid's thread.
			set {SafeSetValue(value);}
		}

		#region Safe method call helpers

		// helper method to safe make call to multithreaded method
		void SafeSetValue(object toValue)
		{
			// With no owning CogGridView the value is dropped, not stored.
			if (CogGridView != null)
			{
				// Re-enters this same method on the grid's thread. The Value assignment only ever
				// runs when no invoke is required.
				if (CogGridView.ForceHandleCreatedInvokeRequired())
					CogGridView.ForceHandleCreatedInvoke(new CogSetValueDelegate(SafeSetValue), new object[]{toValue});
				else
					Value = toValue;
			}
		}
		#endregion

		#region Event handlers

		// centralized code for refreshing data binding error text
		void ValueBinding_Changed(object sender, CogChangedEventArgs e)
		{
			// force change to be processed on UI thread
			if (CogGridView != null && CogGridView.ForceHandleCreatedInvokeRequired())
			{
				// Re-posts the whole handler with the same arguments and returns, so the body runs
				// once and only on the grid's thread.
				CogGridView.ForceHandleCreatedInvoke(new CogChangedEventHandler(ValueBinding_Changed), new object[]{sender, e});
				return;
			}

			CogDataBinding binding = sender as CogDataBinding;
			// When bit 8 of StateFlags is set and the binding reports an update exception, the
			// shown value is cleared through ValueDestination.
			if ((e.StateFlags & 8L) > 0 && binding.UpdateException != null)
				ValueDestination = null;

			// On bit 1 the handler moves from the previous watcher to the current one. Detaching
			// before reading the new watcher keeps exactly one subscription, even when the watcher
			// has not changed.
			if ((e.StateFlags & 1L) != 0)
			{
				// attach to new property watcher
				if (mOldPropertyWatcher != null)
					mOldPropertyWatcher.PropertyValueRejected -= new CogPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
				mOldPropertyWatcher = PropertyWatcher;
				if (mOldPropertyWatcher != null)
					mOldPropertyWatcher.PropertyValueRejected += new CogPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
			}
		}
		/// <summary>
		/// Order matters: the binding is refreshed first so the cell reverts to the value the
		/// subject kept, and only then does ErrorText explain why.
		/// </summary>
		void PropertyWatcher_PropertyValueRejected(object sender, Internal.PropertyValueRejectedEventArgs e)
		{
			// tell data binding to put the unacceptable value back
			mValueBinding.RefreshBinding();
			// provide meaningful error text for user
			if (e.Exception != null)
			{
				// handle common case of exception thrown within the property setter
				if (e.Exception is System.Reflection.TargetInvocationException)
				{
					// A TargetInvocationException carrying no inner exception leaves ErrorText
					// unchanged.
					if (e.Exception.InnerException != null)
						ErrorText = e.Exception.InnerException.Message;
				}
				else
					ErrorText = e.Exception.Message;
			}
		}
		#endregion

		/// <summary>
		/// The CogGridViewCell interface -- converts data to primitive
		/// </summary>
		public virtual object GetUnformattedValue()
		{
			return Value;
		}
		#region Subject management helper methods

		/// <summary>
		/// Called just prior to the Subject's being set, so that you may undertake complex updates of your derived
		/// class in a single pass.  This event will not call the validation code to check whether guaranteedSafe is appropriate.
		/// </summary>
		/// <param name="guaranteedSafe">Indicates, when true, that the derived class can guarantee that a set of dependent
		///     parameters can safely be updated through this mechanism bypassing validation, leaving the derived class responsible
		///     for decided which parameters to leave valid or null without any further assistance or checking.</param>
		protected virtual void OnSubjectChanging(bool guaranteedSafe) {}

		/// <summary>
		/// Called as the last piece of logic in setSubject to allow for any changes
		/// in derived classes to complete their corresponding work.</summary>
		/// <param name="guaranteedSafe">Indicates, when true, that the derived class can guarantee that a set of dependent
		///     parameters can safely be updated through this mechanism bypassing validation, leaving the derived class responsible
		///     for decided which parameters to leave valid or null without any further assistance or checking.</param>
		protected virtual void OnSubjectChanged(bool guaranteedSafe) {}

		/// <summary>
		/// The CogGridViewCell interface -- sets the subject parameters without calling the cell's validation methods.
		/// </summary>
		/// <param name="value">The subject to link into the VisionPro system.</param>
		/// <param name="guaranteedSafe">Indicates whether the value of the subject, path and subject in use mode parameters are guaranteed
		/// to be valid for the cell.</param>
		/// <remarks>
		/// <para>This method is intended for fast, guaranteed safe changes to the cell's subject.</para>
		/// </remarks>
		public void SetSubject(ICogChangedEvent value, bool guaranteedSafe)
		{
			// OnSubjectChanging sees the old Subject. The helper then relinks using the new
			// subject and the current path, and OnSubjectChanged sees the result. Assigning the
			// same subject skips all three steps.
			if (mSubject != value)
			{
				OnSubjectChanging(guaranteedSafe);
				mSubject = value;
				CogGridViewCellHelpers.SetSubjectInternal(this, mSubject, mPath, mValueBinding, guaranteedSafe);
				OnSubjectChanged(guaranteedSafe);
			}
		}

		/// <summary>
		/// The CogGridViewCell interface -- sets the subject path extension without calling the cell's validation methods.
		/// </summary>
		/// <param name="value">The new subject path extension.</param>
		/// <param name="guranteedSafe">Indicates whether the value of the subject, path and subject in use mode parameters are guaranteed
		/// to be valid for the cell.</param>
		/// <remarks>
		/// <para>This method is intended for fast, guaranteed safe changes to the template's subject path extension.</para>
		/// </remarks>
		public void SetPath(string value, bool guranteedSafe)
		{
			// Unlike SetSubject, a path change raises neither OnSubjectChanging nor
			// OnSubjectChanged.
			if (mPath != value)
			{
				mPath = value;
				CogGridViewCellHelpers.SetPathInternal(this, mSubject, mPath, mValueBinding, guranteedSafe);
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing with fresh delegate instances works because delegates compare
				// equal by target and method.
				if (mValueBinding != null)
					mValueBinding.Changed -= new CogChangedEventHandler(ValueBinding_Changed);
				if (mOldPropertyWatcher != null)
					mOldPropertyWatcher.PropertyValueRejected -= new CogPropertyWatcher.PropertyValueRejectedEventHandler(PropertyWatcher_PropertyValueRejected);
			}
			base.Dispose (disposing);
		}

		public CogGridViewCheckBoxCell()
		{
			// The binding writes into this cell's ValueDestination and starts on the cell's own
			// NullProperty, which always reads null.
			this.mValueBinding = new CogDataBinding(this, "ValueDestination", this, "NullProperty");
			// Subscribed for the cell's lifetime and removed again in Dispose.
			this.mValueBinding.Changed += new CogChangedEventHandler(ValueBinding_Changed);
		}

		/// <summary>
		/// The NullProperty destination integrated into the VisionPro data binding infrastructure.
		/// </summary>
		/// <remarks>
		/// <para>This property is intended for use with CogDataBinding instances.  This is an empty
		/// destination to which other destinations that are used in calculating
		/// formatted values can wrote their calculations.</para>
		/// </remarks>
		public object NullProperty {get {return null;}}

		public override object Clone()
		{
			// DataGridViewCell.Clone knows nothing of the link and icon settings, so CloneHelper
			// carries them over to the copy.
			CogGridViewCheckBoxCell retval = base.Clone() as CogGridViewCheckBoxCell;
			if (retval != null)
				CogGridViewCellHelpers.CloneHelper(this, retval);
			return retval;
		}

		#region CheckBox Cell Specific

		private CogGridViewCheckBoxEditingControl EditingCheckBox 
		{
			get {return DataGridView.EditingControl as CogGridViewCheckBoxEditingControl;}
		}

		private bool OwnsEditingCheckBox(int rowIndex) 
		{
            if (rowIndex == -1 || DataGridView == null)
				return false;
			CogGridViewCheckBoxEditingControl editingControl = DataGridView.EditingControl as CogGridViewCheckBoxEditingControl;
			return editingControl != null && rowIndex == editingControl.EditingControlRowIndex;
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
            // Cog settings are pushed to the editing control before the hosting checks below.
            // Those checks throw InvalidOperationException when there is no grid or no editing
            // control.
            ICogGridViewEditingControl cogEditingControl = CogGridViewEditingControl;
            if (cogEditingControl != null)
                CogGridViewCellHelpers.InitializeEditingControl(cogEditingControl, this);

            DataGridView dataGridView = DataGridView;
            if (dataGridView == null || dataGridView.EditingControl == null)
                throw new InvalidOperationException();

            // On first use the control is parented into the grid's editing panel. The control is
            // made visible while the panel is left hidden.
            if (dataGridView.EditingControl.Parent == null)
            {
                dataGridView.EditingControl.CausesValidation = dataGridView.CausesValidation;
                dataGridView.EditingPanel.CausesValidation = dataGridView.CausesValidation;
				
                dataGridView.EditingControl.Visible = true;
                dataGridView.EditingPanel.Visible = false;

                dataGridView.Controls.Add(dataGridView.EditingPanel);
                dataGridView.EditingPanel.Controls.Add(dataGridView.EditingControl);
            }

            CheckBox checkBox = DataGridView.EditingControl as CheckBox;
            if (checkBox != null)
            {
                // A selected cell gives the panel the selection back colour so that it blends with
                // the row highlight.
                if ((GetInheritedState(rowIndex) & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    DataGridView.EditingPanel.BackColor = dataGridViewCellStyle.SelectionBackColor;
                }
                // force creation of the window handles
                if (checkBox.Parent != null)
                {
                    // The parent's handle is created first, then the check box's. The locals exist
                    // only to trigger the Handle getters.
                    IntPtr parentHandle = checkBox.Parent.Handle;
                }
                IntPtr handle = checkBox.Handle;
            }
		}


		/// <summary>
		/// Returns the formatted value of this cell.
		/// </summary>
		/// <param name="value">The cell's Value.</param>
		/// <param name="rowIndex">The zero-based index of the cell's row.</param>
		/// <param name="cellStyle">The cell's style.</param>
		/// <param name="valueTypeConverter">A TypeConverter specified by the column's ValueType property.</param>
		/// <param name="formattedValueTypeConverter">A TypeConverter specified by the column's FormattedValueType property.</param>
		/// <param name="context">A bitwise combination of DataGridViewDataErrorContexts values describing the context in which the formatting is needed.</param>
		/// <returns>The formatted cell value.</returns>
		protected override object GetFormattedValue(object value, int rowIndex, ref System.Windows.Forms.DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
            // The formatted value is the cell's own Value, a bool or null. Paint treats anything
            // that is not a bool as unchecked.
            if (Value != null)
            {
                return Value;
            }
			return null;
		}

		private static bool PartPainted(DataGridViewPaintParts paintParts, DataGridViewPaintParts paintPart) 
		{
			return (paintParts & paintPart) != 0;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (cellStyle == null)
			{
				throw new ArgumentNullException("cellStyle");
			}

			// This flag covers only the border part. The background and glyph parts are tested
			// separately below.
			bool painted = PartPainted(paintParts, DataGridViewPaintParts.Border);
            
			Point dataGridViewCurrentCell = DataGridView.CurrentCellAddress;
			bool cellCurrent = dataGridViewCurrentCell.X == this.ColumnIndex && dataGridViewCurrentCell.Y == rowIndex;
			// Any open editing control counts once this cell is current, since the grid edits only
			// its current cell.
			bool cellEdited = cellCurrent && (DataGridView.EditingControl != null);

			if (painted)
			{
				this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}
			ButtonState state;
			// This state feeds only the ControlPaint path. A null or non-bool value draws
			// unchecked.
			if (formattedValue != null && formattedValue is Boolean)
			{
				if ((bool)formattedValue)
					state = ButtonState.Checked;
				else
					state = ButtonState.Normal;
			}
			else
				state = ButtonState.Normal;

			// BorderWidths packs the left, top, right and bottom widths into X, Y, Width and
			// Height, so Right is left+right and Bottom is top+bottom. With 1-pixel borders on
			// every side, a 100x20 cell gives a 98x18 area at offset (1,1).
			Rectangle borderWidths = this.BorderWidths(advancedBorderStyle);
			Rectangle valBounds = cellBounds;
			valBounds.Offset(borderWidths.X, borderWidths.Y);
			valBounds.Width -= borderWidths.Right;
			valBounds.Height -= borderWidths.Bottom;
			bool cellSelected = (cellState & DataGridViewElementStates.Selected) != 0;

            // Only the background is filled here. No glyph is painted by the cell in either case.
            if (cellEdited || Value == null)
            {
                //The CheckBox is drawn by the editing control, or not at all when there is no value.
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                SolidBrush layeredBrush = new SolidBrush
                       (cellSelected && (paintParts & DataGridViewPaintParts.Background) != 0 ?
                       cellStyle.SelectionBackColor : cellStyle.BackColor);
                if (PartPainted(paintParts, DataGridViewPaintParts.Background))
                {
                    // Only fully opaque back colours are filled, here and below. A translucent
                    // colour leaves the area unpainted.
                    if (layeredBrush.Color.A == 255)
                    {
                        graphics.FillRectangle(layeredBrush, valBounds);
                    }
                }
                layeredBrush.Dispose();
                return;
            }

			SolidBrush backBrush = new SolidBrush((PartPainted(paintParts, DataGridViewPaintParts.Background) && cellSelected) ? cellStyle.SelectionBackColor : cellStyle.BackColor);
			if (PartPainted(paintParts, DataGridViewPaintParts.Background))
			{
				if (backBrush.Color.A == 255)
				{
					graphics.FillRectangle(backBrush, valBounds);
				}
			}
			backBrush.Dispose();
			// Padding.Horizontal and Padding.Vertical are left+right and top+bottom. A padding of
			// 2 on every side shrinks a 98x18 area to 94x14.
			if (cellStyle.Padding != Padding.Empty)
			{
				valBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
				valBounds.Width -= cellStyle.Padding.Horizontal;
				valBounds.Height -= cellStyle.Padding.Vertical;
			}
			Rectangle bounds = valBounds;
			// A further 2-pixel inset on each side, so 94x14 becomes 90x10.
			valBounds.Inflate(-2, -2);
			CheckBoxState checkBoxState = CheckBoxState.UncheckedNormal;

			if (this.Value is bool)
				checkBoxState = (bool)this.Value ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
			Size cbSize;
			// A Flat glyph is 3 pixels smaller in each dimension than the themed glyph, and a
			// Popup glyph 2 pixels smaller. With FlatStyle fixed at System, the themed branch
			// keeps the full size and the classic branch takes the default case.
			if (Application.RenderWithVisualStyles)
			{
				cbSize = CheckBoxRenderer.GetGlyphSize(graphics, checkBoxState);
				switch (this.FlatStyle)
				{
					case FlatStyle.Standard:
					case FlatStyle.System:
					{
						break;
					}
					case FlatStyle.Flat:
					{
						cbSize.Width -= 3;
						cbSize.Height -= 3;
						break;
					}
					case FlatStyle.Popup:
					{
						cbSize.Width -= 2;
						cbSize.Height -= 2;
						break;
					}
				}
			}
			else
			{
				switch (this.FlatStyle)
				{
					case FlatStyle.Flat:
					{
						cbSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
						cbSize.Width -= 3;
						cbSize.Height -= 3;
						break;
					}
					case FlatStyle.Popup:
					{
						cbSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
						cbSize.Width -= 2;
						cbSize.Height -= 2;
						break;
					}
					default:
					{
						// The classic size is twice the 3D border width plus 9, so a border width
						// of 2 gives a 13x13 glyph.
						cbSize = new Size(SystemInformation.Border3DSize.Width * 2 + 9, SystemInformation.Border3DSize.Width * 2 + 9);
						break;
					}
				}
			}
			// The glyph is drawn only when it fits, so a cell smaller than the glyph shows just
			// the background. Centring uses integer division: a 40-pixel-wide area with a 13-pixel
			// glyph starts it 13 pixels in.
			if (valBounds.Width >= cbSize.Width && valBounds.Height >= cbSize.Height)
			{
				int left = 0;
				int top = 0;
				left = valBounds.Left + (valBounds.Width - cbSize.Width) / 2;
				top = valBounds.Top + (valBounds.Height - cbSize.Height) / 2;
				// Themed drawing needs a style other than Standard and Popup. System therefore
				// draws themed whenever visual styles are on, and through ControlPaint otherwise.
				if (Application.RenderWithVisualStyles && (this.FlatStyle != FlatStyle.Standard) && (this.FlatStyle != FlatStyle.Popup))
				{
                    if (PartPainted(paintParts, DataGridViewPaintParts.ContentForeground))
                    {
                        DataGridViewCheckBoxCellRenderer.DrawCheckBox(graphics, new Rectangle(left, top, cbSize.Width, cbSize.Height), (int)checkBoxState);
                    }
				}
				else if ((this.FlatStyle == FlatStyle.System) || (this.FlatStyle == FlatStyle.Standard))
				{
                    if (PartPainted(paintParts, DataGridViewPaintParts.ContentForeground))
                    {
                        ControlPaint.DrawCheckBox(graphics, left, top, cbSize.Width, cbSize.Height, state);
                    }
				}
			}
		}
		#endregion

		#region Misc

		/// <summary>
		/// Used internally by PropertyFormatter
		/// </summary>
		public override Type ValueType {get {return typeof(bool);}}
		protected override void OnClick(DataGridViewCellEventArgs e)
		{
			
			// Base runs first. The click is then forwarded to the editing check box unless that
			// control is already inside its own OnClick, which keeps a click that started there
			// from toggling twice.
			base.OnClick (e);
			if (EditingCheckBox != null && EditingCheckBox.Enabled && !EditingCheckBox.WasClicked) 
			{
				EditingCheckBox.ForwardClick();
			}
		}
		private bool viaMouseClick = false;
		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			if (this.DataGridView != null)
			{
				Point value = this.DataGridView.CurrentCellAddress;
				if ((value.X == e.ColumnIndex && value.Y == e.RowIndex) && (e.Button == MouseButtons.Left))
				{
					// A click that moved focus into this cell is swallowed once. The first click
					// therefore only selects, and a later left click on the current cell starts
					// the edit.
					if (this.viaMouseClick)
					{
						this.viaMouseClick = false;
						return;
					}
					// In EditProgrammatically mode a click never opens the editor.
					if (this.DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically)
					{
						this.DataGridView.BeginEdit(true);
					}
				}
			}
		}
        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            base.OnEnter(rowIndex, throughMouseClick);
            if (throughMouseClick)
            {
                this.viaMouseClick = true;
            }
            else
            {
                this.viaMouseClick = false;
            }
        }
        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            base.OnLeave(rowIndex, throughMouseClick);
            this.viaMouseClick = false;
        }

		public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
		{
			Rectangle editingControlBounds = this.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
			// The adjustment returns the bounds unchanged, so the control fills the area that
			// PositionEditingPanel computed.
			editingControlBounds = GetAdjustedEditingControlBounds(editingControlBounds, cellStyle);
			this.DataGridView.EditingControl.Location = new Point(editingControlBounds.X, editingControlBounds.Y);
            this.DataGridView.EditingControl.Size = new Size(editingControlBounds.Width, editingControlBounds.Height);
            // The back colour is reset to the highlight colour on every repositioning, overriding
            // whatever colour the control had.
            this.DataGridView.EditingControl.BackColor = SystemColors.Highlight;
        }

		private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
		{
			return editingControlBounds;
		}

		private FlatStyle FlatStyle
		{
			get
			{
				// Fixed at System, so Paint never takes its Flat or Popup branches.
				return FlatStyle.System;
			}
		}

		#endregion

		#region Private members

		private static Type mDefaultEditType = typeof(CogGridViewCheckBoxEditingControl);

		#endregion

		#region Explicit interface implementations for ICogGridViewCell

		int ICogGridViewCell.ColumnIndex
		{
			get {return base.ColumnIndex;}
		}
		int ICogGridViewCell.RowIndex
		{
			get {return base.RowIndex;}
		}
		string ICogGridViewCell.ToolTipText
		{
			get {return base.ToolTipText;}
			set {base.ToolTipText = value;}
		}
		object ICogGridViewCell.Value
		{
			get {return Value;}
			set {Value = value;}
		}
		#endregion

		private class DataGridViewCheckBoxCellRenderer
		{
			static VisualStyleRenderer visualStyleRenderer;

			private DataGridViewCheckBoxCellRenderer() 
			{
   
			}

			public static void DrawCheckBox(Graphics g, Rectangle bounds, int state) 
			{
				// One shared renderer is reconfigured on each call. The state is the CheckBoxState
				// value cast to int and used as the visual-style state.
				CheckBoxRenderer.SetParameters(VisualStyleElement.Button.CheckBox.UncheckedNormal.ClassName, VisualStyleElement.Button.CheckBox.UncheckedNormal.Part, state);
				CheckBoxRenderer.DrawBackground(g, bounds, Rectangle.Truncate(g.ClipBounds));
			}

			public static VisualStyleRenderer CheckBoxRenderer 
			{
				get 
				{
					// Created on first use. Constructing a VisualStyleRenderer requires visual
					// styles, and Paint checks RenderWithVisualStyles before calling DrawCheckBox.
					if (visualStyleRenderer == null) 
					{
						visualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
					}
					return visualStyleRenderer;
				}
			}
		} // end of inner class DataGridViewCheckBoxCellRenderer
	}// end of class

}
