using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// A window's saved look (state, location, client size, bar layout) and its named layout values
	/// (splitter positions, column widths), kept in the options file by XmlSerializer.
	/// </summary>
	public class DialogSettings : IDialogSettings
	{
		private ListDictionary _LayoutValues = new ListDictionary();

		public DialogSettings()
		{
		}

		public DialogSettings(FormWindowState windowState, Point location, Size clientSize)
			: this(windowState, location, clientSize, null)
		{
		}

		public DialogSettings(FormWindowState windowState, Point location, Size clientSize, string sandBarLayout)
		{
			WindowState = windowState;
			Location = location;
			ClientSize = clientSize;
			SandBarLayout = sandBarLayout;
		}

		public DialogSettings(ISandBarDialogSettings window)
			: this(window.WindowState, window.Location, window.ClientSize, window.SandBarLayout)
		{
		}

		public string SandBarLayout { get; set; }
		public Size ClientSize { get; set; }
		public Point Location { get; set; }
		public FormWindowState WindowState { get; set; }

		/// <summary>The named layout values (name to int).</summary>
		[XmlIgnore]
		public ListDictionary LayoutValues
		{
			get { return _LayoutValues; }
		}

		/// <summary>The layout values as the options file holds them.</summary>
		public LayoutValue[] SavedLayoutValues
		{
			get
			{
				LayoutValue[] values = new LayoutValue[_LayoutValues.Count];
				int i = 0;
				foreach (DictionaryEntry entry in _LayoutValues)
					values[i++] = new LayoutValue { Name = (string)entry.Key, Value = (int)entry.Value };
				return values;
			}
			set
			{
				_LayoutValues.Clear();
				if (value != null)
					foreach (LayoutValue item in value)
						AddLayoutValue(item.Name, item.Value);
			}
		}

		/// <summary>Sets a named layout value, replacing one of the same name.</summary>
		public void AddLayoutValue(string name, int value)
		{
			_LayoutValues[name] = value;
		}

		public class LayoutValue
		{
			[XmlAttribute]
			public string Name { get; set; }
			[XmlAttribute]
			public int Value { get; set; }
		}
	}
}
