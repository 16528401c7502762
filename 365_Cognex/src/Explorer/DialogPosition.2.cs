using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Cognex.Explorer
{
	/// <summary>
	/// Encapsulates the location of a dialog. This class is meant to be serialized
	/// for use the Explorer framework as a persistor. The objective is to remember
	/// the size and locations of dialogs in languages other than the base (en).
	/// </summary>
	public class DialogPosition : Options
	{
		private string mName;
		private Point mLocation;
		private Size mSize;
		private string mLanguage;
		private Hashtable mSettings = new Hashtable();
	
		/// <summary>
		/// Initializes a new instance of the <see cref="DialogPosition"/> class.
		/// </summary>
		public DialogPosition()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DialogPosition"/> class.
		/// </summary>
		public DialogPosition( string name, Point location, Size size, string language )
		{
			Name = name;
			Location = location;
			Size = size;
			Language = language;
		}
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		[XmlAttribute] public string Name
		{
			get { return mName; }
			set { mName = value; }
		}
		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		public Point Location
		{
			get { return mLocation; }
			set { mLocation = value; }
		}
		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		/// <value>The size.</value>
		public Size Size
		{
			get { return mSize; }
			set { mSize = value; }
		}
		/// <summary>
		/// Gets or sets the language.
		/// </summary>
		/// <value>The language.</value>
		public string Language
		{
			get { return mLanguage; }
			set { mLanguage = value; }
		}
		[XmlIgnore] public Hashtable Settings
		{
			get { return mSettings; }
			set { mSettings = value; }
		}
        /// <value>
        /// The XML serialization member. The settings table cannot be serialized
        /// directly, so each entry is written as its own element whose name is the
        /// key and whose text is the value.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyElement()]
        public XmlElement[] SettingsElements
        {
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlElement[] elements = new XmlElement[mSettings.Count];
				int i = 0;
				foreach (DictionaryEntry de in mSettings)
				{
					XmlElement leaf = doc.CreateElement(de.Key.ToString());
		            leaf.InnerText = de.Value.ToString();
		            elements[i++] = leaf;
				}
				return elements;
			}
			set
			{
				mSettings.Clear();
				if ( value != null  )
				{
					foreach (XmlElement element in value)
					{
					    mSettings[element.Name] = element.InnerText;
					}
				}
			}
		}
    }
}
