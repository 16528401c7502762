/*
 * Holds one dialog's saved name, location, size and language plus free-form settings, in a form
 * XmlSerializer can write and read. Name is written as an attribute. The Settings Hashtable is
 * excluded from serialization and round-trips instead through SettingsElements, as one element per
 * entry.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;

namespace Cognex.Explorer
{
	/// <summary>
	/// Summary description for DialogPosition.
	/// </summary>
	public class DialogPosition : Options
	{
		private string mName;
		private Point mLocation;
		private Size mSize;
		private string mLanguage;
		/// <summary>
		/// Starts empty rather than null, so SettingsElements can always read Count and enumerate
		/// it.
		/// </summary>
		private Hashtable mSettings = new Hashtable();

        public DialogPosition()
        {

        }

        public DialogPosition(string name, Point location, Size size, string language)
        {
            Name = name;
            Location = location;
            Size = size;
            Language = language;
        }

        [XmlAttribute]
        public string Name
		{
			get {return mName;}
			set{mName = value;}
		}

        public Point Location
		{
            get { return mLocation; }
            set { mLocation = value; }
		}

        public Size Size
		{
            get { return mSize; }
            set { mSize = value; }
		}

		public string Language
		{
			get {return mLanguage;}
			set{mLanguage = value;}
		}

		[XmlIgnore]
		public Hashtable Settings
		{
			get {return mSettings;}
			set{mSettings = value;}
		}

		[XmlAnyElement]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XmlElement[] SettingsElements
		{
			get
			{
				// Each key becomes an element name and each value its text, so keys must be valid
				// XML names or CreateElement throws. After reloading, every value comes back as a
				// string.
				XmlDocument doc = new XmlDocument();
				XmlElement[] elements = new XmlElement[mSettings.Count];

				int i = 0;
				foreach (DictionaryEntry entry in mSettings)
				{
					XmlElement element = doc.CreateElement(entry.Key.ToString());
					element.InnerText = entry.Value.ToString();
					elements[i++] = element;
				}
				return elements;
			}
			set
			{
				// Clears first so a reload replaces the old settings. A null array leaves them
				// empty, and for repeated element names the last one wins.
				mSettings.Clear();

				if(value != null)
				{
					foreach(XmlElement element in value)
					{
						mSettings[element.Name] = element.InnerText;
					}
				}
			}
		}
	}
}
