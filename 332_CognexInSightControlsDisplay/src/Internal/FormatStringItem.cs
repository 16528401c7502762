/*
 * Holds one editable row of format settings as strings, paired with the StringfFormat passed to
 * the constructor, which cannot be replaced afterwards. Each string setter stores the value and
 * raises PropertyChanged only when it actually differs. Selected raises PropertyChanged on every
 * set, but SelectedChanged only when the value flips.
 */
using System;
using System.ComponentModel;

#pragma warning disable 1591

namespace Cognex.InSight.Controls.Display.Internal {

	public class FormatStringItem : INotifyPropertyChanged {

		public event EventHandler SelectedChanged;

		private bool mSelected;
		public bool Selected {
			get{ return mSelected; }
			set {
				// Computed before assigning so it reflects the old value: setting true twice
				// raises PropertyChanged twice but SelectedChanged once.
				bool notify = (mSelected != value);
				mSelected = value;
				FirePropertyChanged("Selected");
				if (notify && SelectedChanged != null) {
					SelectedChanged(this, EventArgs.Empty);
				}
			}
		}

		private string mLabel;
		public string Label {
			get{ return mLabel; }
			set {
				// The static String.Equals accepts nulls, so null-to-null counts as equal and
				// raises nothing.
				if (!String.Equals(mLabel, value)) {
					mLabel = value;
					FirePropertyChanged("Label");
				}
			}
		}

		private string mCells;
		public string Cells {
			get{ return mCells; }
			set {
				if (!String.Equals(mCells, value)) {
					mCells = value;
					FirePropertyChanged("Cells");
				}
			}
		}

		private string mType;
		public string Type {
			get{ return mType; }
			set {
				if (!String.Equals(mType, value)) {
					mType = value;
					FirePropertyChanged("Type");
				}
			}
		}

		private string mDecimalPlaces;
		public string DecimalPlaces {
			get{ return mDecimalPlaces; }
			set {
				if (!String.Equals(mDecimalPlaces, value)) {
					mDecimalPlaces = value;
					FirePropertyChanged("DecimalPlaces");
				}
			}
		}

		private string mFieldWidth;
		public string FieldWidth {
			get{ return mFieldWidth; }
			set {
				if (!String.Equals(mFieldWidth, value)) {
					mFieldWidth = value;
					FirePropertyChanged("FieldWidth");
				}
			}
		}

		private string mPad;
		public string Pad {
			get{ return mPad; }
			set {
				if (!String.Equals(mPad, value)) {
					mPad = value;
					FirePropertyChanged("Pad");
				}
			}
		}

		public StringfFormat Format {get; private set;}

		/// <summary>
		/// Setting this raises no notification, so bound views are not told of changes.
		/// </summary>
		public string Error{get; set;}

		#region INotifyPropertyChanged members

		private event PropertyChangedEventHandler mPropertyChanged;
		/// <summary>
		/// Explicit implementation: handlers can subscribe only through an INotifyPropertyChanged
		/// reference.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
			add { mPropertyChanged += value; }
			remove { mPropertyChanged -= value; }
		}

		protected virtual void FirePropertyChanged(string propertyName) {
			if (mPropertyChanged != null) {
				mPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public FormatStringItem(StringfFormat format) {
			Format = format;
		}

	}
}
