using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Edits a list by showing a selectable toggle button for each of its items.
	/// </summary>
	public class CogListEdit : CogEditControlBase
	{
		#region IContainer Members
		private System.ComponentModel.Container components;
		#endregion

		#region Construction & Destruction
		/// <summary>
		/// Initializes an instance of a <see cref="CogListEdit"/>.
		/// </summary>
		public CogListEdit()
		{
			InitializeComponent();
			// The viewer wraps the same Hashtable instance, so it reflects later changes without
			// being rebuilt.
			_selectorControlsViewer = new DictionaryViewer(_selectorControls);
		}

		/// <inheritdoc cref='System.IDisposable.Dispose'/>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components!=null))
				components.Dispose();
			if (disposing && _subjectCurrencyManager != null)
			{
				_subjectCurrencyManager.CurrentChanged -= new EventHandler(_subjectCurrencyManager_CurrentChanged);
				_subjectCurrencyManager = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private storage
		/// <summary>
		/// All the subject components.  Do not expose this directly as the control may need to 
		/// maintain this array in a specific way.
		/// </summary>
		readonly Hashtable _selectorControls = new Hashtable();

		/// <summary>
		/// A synchronized, unmodifiable wrapper around <see ref="_selectorControls"/>.  It can be
		/// returned by <see cref="SelectorControls">SelectorControls</see>.
		/// </summary>
		private readonly DictionaryViewer _selectorControlsViewer;

		/// <summary>
		/// When subject is set, this stores the subject's <see cref="CurrencyManager"/>
		/// </summary>
		private CurrencyManager _subjectCurrencyManager;

		/// <summary>
		/// Height of each item, including the button part
		/// </summary>
		private int _itemHeight = 29;

		/// <summary>
		/// Amount of space between each item
		/// </summary>
		private int _rowPadding;

		/// <summary>
		/// True while <see cref="UpdateSelector"/> is syncing the buttons to the currency manager
		/// </summary>
		private bool _updatingSelector;

		#endregion

		#region Public Interface
		#region Events
		/// <summary>
		/// Occurs when the value of the <see cref="SelectedIndex"/> property has changed. 
		/// </summary>
		public event EventHandler SelectedIndexChanged;
		#endregion

		#region Properties
		/// <summary>
		/// The list this control should edit
		/// </summary>
		[ DefaultValue(null) ]
		public IList Subject
		{
			get { return (IList)GetSubject(); }
			set	{ SetSubject(value); }
		}

		/// <summary>
		/// The index of the selected item
		/// </summary>
		[DefaultValue(-1)]
		public int SelectedIndex
		{
			get
			{
				if (Subject != null)
				{
					// The first checked button wins; -1 means no subject or no checked button.
					for (int i = 0; i < Subject.Count; i++)
						if (((CogToggleButton) _selectorControls[Subject[i]]).Checked)
							return i;
				}
				return -1;
			}
			set
			{
				if (value != SelectedIndex)
				{
					if (Subject == null)
					{
						// With no subject only -1 is accepted. Setting a value that already
						// matches returns without checking it.
						if (value != -1)
							throw new ApplicationException("Cannot specify selected index if Subject is null");
						return;
					}
					for (int i = 0; i < Subject.Count; i++)
						if (i == value)
						{
							((CogToggleButton) _selectorControls[Subject[i]]).Checked = true;
							return;
						}
					// Reached for any value outside 0 to Count - 1, including -1 while a subject
					// is set and an item is selected.
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Occurs when <see cref='Cognex.VisionPro.Implementation.Internal.CogListEdit.ItemHeight' /> is about to change.  
		/// The <see cref="CancelEventArgs.Cancel"/> property can be set to true in a <see cref="ItemHeightChanging"/>
		/// event handler on this control to prevent the change from occuring.
		/// </summary>
		public event CancelEventHandler ItemHeightChanging;

		/// <summary>
		/// Gets or sets the height in pixels of each item, including the button part
		/// </summary>
		[ DefaultValue(29) ]
		public int ItemHeight
		{
			get { return _itemHeight; }
			set
			{
				// Unlike RowPadding there is no equality test, so assigning the current height
				// still raises both events and relays out.
				CancelEventArgs changingEventArgs = new CancelEventArgs(false);
				OnItemHeightChanging(changingEventArgs);
				if (!changingEventArgs.Cancel)
				{
					_itemHeight = value;
					OnItemHeightChanged();
				}					
			}
		}

		/// <summary>
		/// Occurs when <see cref='Cognex.VisionPro.Implementation.Internal.CogListEdit.ItemHeight' /> has changed.  
		/// </summary>
		public event EventHandler ItemHeightChanged;

		/// <summary>
		/// Occurs when <see cref='Cognex.VisionPro.Implementation.Internal.CogListEdit.RowPadding' /> is about to change.  
		/// The <see cref="CancelEventArgs.Cancel"/> property can be set to true in a <see cref="RowPaddingChanging"/>
		/// event handler on this control to prevent the change from occuring.
		/// </summary>
		public event CancelEventHandler RowPaddingChanging;

		/// <summary>
		/// Amount of space between each item
		/// </summary>
		[ DefaultValue(0) ]
		public int RowPadding
		{
			get { return _rowPadding; }
			set
			{
				if (_rowPadding != value)
				{
					CancelEventArgs changingEventArgs = new CancelEventArgs(false);
					OnRowPaddingChanging(changingEventArgs);
					if (!changingEventArgs.Cancel)
					{
						_rowPadding = value;
						OnRowPaddingChanged();
					}
				}
			}
		}

		/// <summary>
		/// Occurs when <see cref='Cognex.VisionPro.Implementation.Internal.CogListEdit.RowPadding' /> has changed.  
		/// </summary>
		public event EventHandler RowPaddingChanged;

		/// <summary>
		/// A collection of the controls that can select items in the list.
		/// Maps each item in the subject list to a control.  When an item is selected
		/// the control maps to that item, the <see cref='CogToggleButton.Checked'/>
		/// property of the control will be true and the <see cref='CogToggleButton.Content'/>
		/// for the control will contain the edit control for the subject component that the control is mapped to.
		/// </summary>
		public IDictionary SelectorControls
		{
			get { return _selectorControlsViewer; }
		}
		#endregion

		#region Event invokers
		protected override void OnSubjectChanged(EventArgs e)
		{
			// Old buttons are unhooked and removed before the table is cleared, otherwise they
			// would stay as child controls still wired to this control.
			foreach (Control selectorControl in _selectorControls.Values)
			{
				if (selectorControl is CogToggleButton)
				{
					((CogToggleButton)selectorControl).CheckedChanging -= new CancelEventHandler(button_CheckedChanging);
					((CogToggleButton)selectorControl).CheckedChanged -= new EventHandler(button_CheckedChanged);
					if (((CogToggleButton)selectorControl).Content is Control)
						((Control)((CogToggleButton)selectorControl).Content).Dispose();
				}
				this.Controls.Remove(selectorControl);
				selectorControl.Dispose();
			}
			_selectorControls.Clear();
			// Must run before buttons are built, because the initial Checked state below reads the
			// new currency manager's Current.
			UpdateSubjectCurrencyManager();

			if (GetSubject() != null)
			{
				int top = 0;
				foreach (object o in Subject)
				{
					// Hashtable keys compare with Equals and GetHashCode, so two items that are
					// equal by Equals count as duplicates even if they are distinct objects.
					if (_selectorControls.Contains(o))
						throw new NotSupportedException(string.Format(
																"Duplicate items not supported.  Provided list contains multiple instances of {0}",
																o.ToString()));
					CogToggleButton button = new CogToggleButton();
					// Set before the handlers are attached, so the initial state raises no
					// CheckedChanging or CheckedChanged; the colors below are therefore set by
					// hand.
					button.Checked = Object.Equals(_subjectCurrencyManager.Current, o);
					button.CheckedChanging += new CancelEventHandler(button_CheckedChanging);
					button.CheckedChanged += new EventHandler(button_CheckedChanged);
					_selectorControls[o] = button;

					button.Text = o.ToString();
					button.Top = top;
					button.Width = this.ClientSize.Width;
					button.Height = _itemHeight;
					button.BackColor = button.Checked
																	 ? SystemColors.Highlight
																	 : SystemColors.Control;
					button.ForeColor = button.Checked
																	 ? SystemColors.HighlightText
																	 : SystemColors.ControlText;
					button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

					Control editControl = CreateEditControl(o);
					if (editControl != null)
					{
						button.Content = editControl;
					}
					this.Controls.Add(button);
					// Rows stack downwards; with height 29 and padding 4 the tops are 0, 33, 66.
					top += button.Height + _rowPadding;
				}
			}
			Invalidate();

			base.OnSubjectChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedIndexChanged"/> event.
		/// </summary>
		protected virtual void OnSelectedIndexChanged()
		{
			Invalidate();
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the <see cref="ItemHeightChanging"/> event.
		/// </summary>
		/// <param name="e"><see cref="CancelEventArgs"/> object containing 
		/// event data.</param>
		protected virtual void OnItemHeightChanging(CancelEventArgs e)
		{
			if (ItemHeightChanging != null)
			{
				ItemHeightChanging(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="ItemHeightChanged"/> event.
		/// </summary>
		protected virtual void OnItemHeightChanged()
		{
			LayoutControls();
			Invalidate();
			if (ItemHeightChanged != null)
			{
				ItemHeightChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the <see cref="RowPaddingChanging"/> event.
		/// </summary>
		/// <param name="e"><see cref="CancelEventArgs"/> object containing 
		/// event data.</param>
		protected virtual void OnRowPaddingChanging(CancelEventArgs e)
		{
			if (RowPaddingChanging != null)
			{
				RowPaddingChanging(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="RowPaddingChanged"/> event.
		/// </summary>
		protected virtual void OnRowPaddingChanged()
		{
			LayoutControls();
			Invalidate();
			if (RowPaddingChanged != null)
			{
				RowPaddingChanged(this, EventArgs.Empty);
			}
		}
		#endregion
		#endregion

		#region Private stuff
		#region Misc Helpers
		private void LayoutControls()
		{
			if (Subject != null)
			{
				int top = 0;
				foreach (object o in Subject)
				{
					if (_selectorControls.Contains(o))
					{
						Control selectorControl = (Control) _selectorControls[o];
						selectorControl.Top = top;
						selectorControl.Height = _itemHeight;
						// Uses the height just assigned, so rows stack the same way as when they
						// were built.
						top += selectorControl.Height + _rowPadding;
					}
				}
			}
			Invalidate(true);
		}

		private void UpdateSubjectCurrencyManager()
		{
			if (_subjectCurrencyManager != null)
			{
				_subjectCurrencyManager.CurrentChanged -= new EventHandler(_subjectCurrencyManager_CurrentChanged);
				_subjectCurrencyManager = null;
			}
			if (Subject != null)
			{
				// BindingContext hands out one manager per list, so other controls bound to the
				// same list in this context share its position.
				_subjectCurrencyManager = (CurrencyManager) BindingContext[ Subject ];
				_subjectCurrencyManager.CurrentChanged += new EventHandler(_subjectCurrencyManager_CurrentChanged);
			}
			UpdateSelector();
		}

		private void UpdateSelector()
		{
			if (_subjectCurrencyManager != null)
			{
				object currentItem = _subjectCurrencyManager.Position >= 0 ? _subjectCurrencyManager.Current : null;
				CogToggleButton current = currentItem != null ? (CogToggleButton) _selectorControls[currentItem] : null;
				_updatingSelector = true;
				try
				{
					foreach (CogToggleButton button in _selectorControls.Values)
					{
						// Exactly the button for Current ends up checked; if Current has no button,
						// all are unchecked.
						button.Checked = Object.ReferenceEquals(button, current);
					}
				}
				finally
				{
					_updatingSelector = false;
				}
			}
		}

		private static Control CreateEditControl(object component)
		{
			// get control to support editing this component
			AttributeCollection attributes = TypeDescriptor.GetAttributes(component);
			// Only the first EditorAttribute whose base type is Control is used; the method
			// returns at it even when no editor instance results.
			foreach (Attribute attribute in attributes)
			{
				EditorAttribute eb = attribute as EditorAttribute;
				if (eb != null)
				{
					Type editorBase = Type.GetType(eb.EditorBaseTypeName);
					if (editorBase == typeof(Control))
					{
						Type editorType = Type.GetType(eb.EditorTypeName);
						Control editor = Activator.CreateInstance(editorType) as Control;
						if (editor != null)
						{
							try
							{
								editorType.InvokeMember("Subject",
									BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty,
									null,
									editor,
									new object[] {component});
							}
							catch (Exception e)
							{
								// The editor is still returned after a failed Subject assignment.
								MessageBox.Show(e.Message, "Unable to set the Subject property");
							}
						}
						return editor;
					}
				}
			}
			return null;
		}

		private static object GetFirstKeyForValue(IDictionary dictionary, object value)
		{
			IDictionaryEnumerator enumerator = dictionary.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// Compares by reference, so the key found is the item mapped to this exact button;
				// null when none matches.
				if (enumerator.Value == value)
					return enumerator.Key;
			}
			return null;
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CogListEdit
			// 
			this.AutoScroll = true;
			this.Name = "CogListEdit";
		}
		#endregion
		#region Event handlers

		private void _subjectCurrencyManager_CurrentChanged(object sender, EventArgs e)
		{
			UpdateSelector();
		}

		private void button_CheckedChanging(object sender, CancelEventArgs e)
		{
			if (!_updatingSelector && ((CogToggleButton) sender).Checked)
			{
				// selected button can only be toggled off if another one is toggled on
				foreach (CogToggleButton button in _selectorControls.Values)
				{
					// Unchecking is allowed only while another button is checked, so clicking the
					// selected button cannot leave the list with no selection.
					if (button.Checked && !ReferenceEquals(button, sender))
					{
						return;
					}
				}
				e.Cancel = true;
			}
		}

		private void button_CheckedChanged(object sender, EventArgs e)
		{
			CogToggleButton button = sender as CogToggleButton;

			if (button != null)
			{
				button.BackColor = button.Checked
								 ? SystemColors.Highlight
								 : SystemColors.Control;
				button.ForeColor = button.Checked
								 ? SystemColors.HighlightText
								 : SystemColors.ControlText;
			}

			// Only the newly checked button acts, so one selection change raises
			// SelectedIndexChanged once rather than again for the button being unchecked.
			if (this._subjectCurrencyManager != null &&
				button != null && button.Checked)
			{
				object selected = GetFirstKeyForValue(_selectorControls, sender);
				if (selected != _subjectCurrencyManager.Current)
				{
					// Changing Position raises CurrentChanged, which runs UpdateSelector and
					// unchecks the previous button.
					_subjectCurrencyManager.Position = _subjectCurrencyManager.List.IndexOf(selected);
				}
				OnSelectedIndexChanged();
			}
		}

		#endregion
		#endregion
	}
}
