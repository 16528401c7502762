/*
 * A list view row that shows one stream element's prefix, property path, format, suffix and order
 * as sub-item text. Setting Element moves the Changed subscription to the new element and
 * refreshes the row, and each later element change repaints it again. The indexer maps a column
 * index to the string property named by that column's Name, so each column Name must match a
 * property here. Index 0, the label, is neither read nor written. Writes through the indexer raise
 * PrePropertyChanged and PostPropertyChanged around the change, but only when the text differs.
 */
#region Using directives
using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.IO;
#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	internal class CogIOStreamElementListViewItem : CogIOListViewItem
	{
		private CogIOStreamElement _element;
        
		public CogIOStreamElementListViewItem() : this("")
		{
		}

		public CogIOStreamElementListViewItem(string label) :
			base(label, null)
		{
		}

		public CogIOStreamElement Element 
		{
			get 
			{
				return _element;
			}
			set 
			{
				// Reassigning the same element returns early, so no duplicate handler is added.
				if (_element == value)
					return;
				if (_element != null) 
				{
					// Unhooking the old element stops its changes from repainting this row.
					_element.Changed -= new CogChangedEventHandler(OnElementChanged);
				}
				_element = value;
				if (_element != null) 
				{
					_element.Changed += new CogChangedEventHandler(OnElementChanged);
					// Setting null skips the refresh, so the old sub-item text stays on screen.
					UpdateData(false);
				}
			}
		}

		private void OnElementChanged(object sender, CogChangedEventArgs e)
		{
            UpdateData(false);
		}

		public void UpdateData(bool isSaving)
		{
			if (!isSaving)
			{
				// Starts at 1 because sub-item 0 is the label, and this[i] reads
				// ListView.Columns[i], so the item must belong to a ListView.
				for (int i = 1; i < this.SubItems.Count; i++)
					this.SubItems[i].Text = this[i];
			}
		}

		private void SendPrePropertyChanged(int index)
		{
			// Copying the handler to a local means a handler removed between the check and the
			// call cannot cause a null call.
			CogChangedEventHandler handler = PrePropertyChanged;
			if (handler != null)
				handler(this, new CogChangedEventArgs(index));
		}

		public event CogChangedEventHandler PrePropertyChanged;

		private void SendPostPropertyChanged(int index)
		{
			CogChangedEventHandler handler = PostPropertyChanged;
			if (handler != null)
				handler(this, new CogChangedEventArgs(index));
		}

		public event CogChangedEventHandler PostPropertyChanged;

		public string this[int index]
		{
			get 
			{
				if (index == 0) // label not stored
					return string.Empty;
				return (string)(this.GetType().GetProperty(this.ListView.Columns[index].Name).GetValue(this, null));
			}
			set 
			{
				if (index == 0) // label not stored
					return;
				// Comparing first means both events fire only for a real change.
				if ((string)(this.GetType().GetProperty(this.ListView.Columns[index].Name).GetValue(this, null)) != value) 
				{
					SendPrePropertyChanged(index);
					this.GetType().GetProperty(this.ListView.Columns[index].Name).SetValue(this, value, null);
					SendPostPropertyChanged(index);
				}
			}
		}

		public string Prefix 
		{
			get 
			{
				if (_element == null)
					return "";
				return _element.Prefix;
			}
			set 
			{
				// The setters need an assigned element, while the getters return "" without one.
				if (_element.Prefix != value)
					_element.Prefix = value;
			}
		}

		public string Property 
		{
			get 
			{
				if (_element == null)
					return "";
				// The displayed path is filtered, but the setter compares against and stores the
				// raw path.
				return CogIOHelper.FilterToolPropertyPath(_element.Property);
			}
			set 
			{
				if (_element.Property != value)
					_element.Property = value;
			}
		}

		public string Format 
		{
			get 
			{
				if (_element == null)
					return "";
				return _element.Format;
			}
			set 
			{
				if (_element.Format != value)
					_element.Format = value;
			}
		}

		public string Suffix 
		{
			get 
			{
				if (_element == null)
					return "";
				return _element.Suffix;
			}
			set 
			{
				if (_element.Suffix != value)
					_element.Suffix = value;
			}
		}

		public string Order 
		{
			get 
			{
				if (_element == null)
					return "";
				return _element.Order.ToString();
			}
			set 
			{
				// Text such as "3" sets Order to 3, while non-numeric text makes int.Parse throw.
				int val = int.Parse(value);
				if (_element.Order != val)
					_element.Order = val;
			}
		}
        
		public bool IsEmpty 
		{
			get 
			{
				// Format and Order are ignored, so a row with a blank prefix, property and suffix
				// but format "F2" still counts as empty.
				if (Element == null)
					return true;
				else if ( (Prefix == null || Prefix.Equals("")) &&
					(Property == null || Property.Equals("")) &&
					(Suffix == null || Suffix.Equals("")) )
					return true;
				else
					return false;
			}
		}
	}
}
