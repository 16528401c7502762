/*
 * Holds a check-list entry's caption, icon, checked state and caption-edit flag, and can hand out
 * one lazily built view that mirrors them. Until CreateView runs, values live only in the fields
 * and the setters raise CaptionChanged or CheckedChanged directly. Afterwards the setters push
 * values into the view, and the Caption and Checked getters read back from it so user edits are
 * seen. Once the view exists, the item's events come from the view's CheckedChanged and
 * TextChanged, which CreateView wires to the same private handlers.
 */
using System;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using System.Windows.Forms;
using Cognex.Telvaren.Data;
using System.Xml.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation {
	public class TelvarenCheckListItem : ITelvarenServiceProvider, Cognex.Telvaren.View.ITelvarenViewService {

		#region construction

		public TelvarenCheckListItem() { }

		public TelvarenCheckListItem(string caption) {
			Caption = caption;
		}

		/// <summary>
		/// Sets the fields directly, so no change event is raised and a null caption is stored as
		/// is; the Caption getter still returns an empty string for it.
		/// </summary>
		public TelvarenCheckListItem(string caption, ITelvarenImage icon, TelvarenCondition isChecked) {
			_caption = caption;
			_icon = icon;
			_checked = isChecked;
		}

		public TelvarenCheckListItem(TelvarenCheckListItem other) {
			// Goes through the public setters, so other must not be null, and other's Caption and
			// Checked are read back from its own view if it has one.
			CopyFrom(other);
		}

		#endregion

		private string _caption = string.Empty;
		private ITelvarenImage _icon;
		private TelvarenCondition _checked;
		private bool _allowCaptionEdit;
		private Cognex.Telvaren.View.Implementation.TelvarenCheckListItemView _view;

		public string Caption {
			get {
				// The view may have been edited by the user, so its text is pulled back into the
				// field before returning.
				if (_view != null) {
					_caption = _view.Text;
				}
				return _caption == null ? string.Empty : _caption;
			}
			set {
				// Null becomes an empty string. With a view, CaptionChanged comes only through the
				// view's TextChanged handler wired in CreateView.
				_caption = value == null ? string.Empty : value;
				if (_view != null) {
					_view.Text = _caption;
				} else {
					this.CaptionProperty_ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public ITelvarenImage Icon {
			get {
				return _icon;
			}
			set {
				_icon = value;
				if (_view != null) {
					_view.Icon = _icon;
				}
			}
		}

		public TelvarenCondition Checked {
			get {
				if (_view != null) {
					_checked = _view.Checked;
				}
				return _checked;
			}
			set {
				_checked = value;
				if (_view != null) {
					_view.Checked = _checked;
				} else {
					CheckedProperty_ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public bool AllowCaptionEdit {
			get {
				return _allowCaptionEdit;
			}
			set {
				_allowCaptionEdit = value;
				if (_view != null) {
					_view.AllowCaptionEdit = _allowCaptionEdit;
				}
			}
		}

		public event EventHandler CheckedChanged;

		private void CheckedProperty_ValueChanged(object sender, EventArgs e) {
			if (CheckedChanged != null) {
				CheckedChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler CaptionChanged;

		private void CaptionProperty_ValueChanged(object sender, EventArgs e) {
			if (CaptionChanged != null) {
				CaptionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Resets through the setters, so an attached view is updated and change events fire; for
		/// example, Checked becomes Unknown.
		/// </summary>
		public void Clear() {
			Caption = string.Empty;
			Icon = null;
			Checked = TelvarenCondition.Unknown;
			AllowCaptionEdit = false;
		}

		public void CopyFrom(TelvarenCheckListItem other) {
			this.Caption = other.Caption;
			this.Icon = other.Icon;
			this.Checked = other.Checked;
			this.AllowCaptionEdit = other.AllowCaptionEdit;
		}

		public override string ToString() {
			// For example, caption "Lens" with Checked Unknown gives "<Lens:Unknown>".
			return "<" + Caption + ":" + Checked.ToString() + ">";
		}

		/// <summary>
		/// Does nothing until CreateView has built the view.
		/// </summary>
		public void EditCaption() {
			if (_view != null) {
				_view.EditText();
			}
		}

		#region ITelvarenViewService Members

		[TelvarenNonSerialized()]
		[XmlIgnore()]
		public Cognex.Telvaren.ComponentModel.ITelvarenNamedItem[] AvailableViews {
			get {
				// Builds a fresh one-element array on each call, and its single name is the only
				// view this item offers.
				return new Cognex.Telvaren.ComponentModel.ITelvarenNamedItem[] { new TelvarenNamedItem("CheckListItemView", null, null) };
			}
		}

		public Cognex.Telvaren.View.ITelvarenView CreateView(string browseName){
			// Only one view is ever made per item; later calls resync it from the current values and
			// return the same instance, so handlers are attached once.
			if (_view == null) {
				_view = new Cognex.Telvaren.View.Implementation.TelvarenCheckListItemView(null);
				// The fields are copied directly here, because going through the Caption getter at
				// this point would overwrite _caption with the new view's Text.
				_view.Text = _caption;
				_view.Icon = _icon;
				_view.Checked = _checked;
				_view.AllowCaptionEdit = AllowCaptionEdit;
				_view.CheckedChanged += this.CheckedProperty_ValueChanged;
				_view.TextChanged += this.CaptionProperty_ValueChanged;
			} else {
				// Caption and Checked read from the view first, so these lines write back the
				// view's own current values; Icon and AllowCaptionEdit come from the fields.
				_view.Text = Caption;
				_view.Icon = _icon;
				_view.Checked = Checked;
				_view.AllowCaptionEdit = AllowCaptionEdit;
			}
			// Content is reassigned on every call, whether first or repeat.
			_view.Content = this;
			return _view;
		}

		public event System.EventHandler AvailableViewsChanged;

		protected void OnAvailableViewsChanged() {
			if (AvailableViewsChanged != null) {
				AvailableViewsChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region ITelvarenServiceProvider Members

		public virtual object GetService(Type serviceType) {
			// Returns the item itself for any type it is, such as ITelvarenViewService, and null
			// otherwise; a null serviceType throws.
			return serviceType.IsAssignableFrom(this.GetType()) ? this : null;
		}

		public event System.EventHandler ServicesChanged;

		protected void OnServicesChanged() {
			if (ServicesChanged != null) {
				ServicesChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
