using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace Cognex.Explorer
{
	/// <summary>
	/// Encapsulates layout information about a form: its name, control info,
	/// and location/size data. Also holds information about buttons added
	/// to the form.
	/// </summary>
	public class FormLayoutOptions : Options
	{
        // Name
        private string mName;
        // form button names are stored here
        private Hashtable mButtons = new Hashtable();
        // form layout definition
        private string mXmlLayout;
        // constructors
		public FormLayoutOptions()
		{
		}
		public FormLayoutOptions( string name )
		{
	        Name = name;
		}
		public FormLayoutOptions( string name, string xmlLayout )
		{
	        Name = name;
	        mXmlLayout = xmlLayout;
		}
        // serializable part properties
        /// <summary>
		/// Name property
		/// </summary>
        [XmlAttribute] public string Name
        {
			get { return mName; }
			set { mName = value; }
        }
        [XmlIgnore] public Hashtable Buttons
        {
            get { return mButtons; }
            set { mButtons = value; }
        }
        
        [XmlIgnore] public string XmlLayout
        {
			get { return mXmlLayout;  }
			set { mXmlLayout = value; }
        }
        // the actual parts to serialize/deserialize
        // form elements
        /// <value>
        /// The XML serialization member. Since the layout is stored as an XML element,
        /// the XML Serializer would happily break it up as is, producing *awful* output.
        /// Instead, we use this additional member that manually serializes the XML layout
        /// into a part of our serialized data. It's kinda ugly, but the XML Serializer
        /// seems to follow some pretty irrational rules. Normally it would just attach the
        /// layout element to the serialized data, in a .NET-like format.
        /// It breaks the XML layout up and puts it in as just from the schema, and thus invalid..
        /// Probably wouldn't be so bad if XmlElement.OuterXml wasn't `override sealed string`
        /// </value>
        [XmlAnyElement()]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public XmlElement[] FormLayoutElements
        {
	        get
	        {
				XmlDocument doc = new XmlDocument();
				doc.LoadXml( mXmlLayout );
				XmlElement root = doc.DocumentElement;
				XmlElement[] elements = new XmlElement[2];
				elements[0] = doc.CreateElement( root.Name );
				elements[0].InnerXml = root.InnerXml;
				elements[1] = doc.CreateElement( "Buttons" );
				// Save the button enables/disables
				foreach (DictionaryEntry de in mButtons)
				{
				    XmlElement leaf = doc.CreateElement( de.Key.ToString() );
		            leaf.InnerText = de.Value.ToString();
		            elements[1].AppendChild( leaf );
				}
				return elements;
			}
			set
			{
				if ( value != null  )
				{
					mXmlLayout = value[0].OuterXml;
					mButtons.Clear();
					// since this is earlier revisions did
					// not save this level, test before proceeding
					if ( value.Length >= 2 )
					{
						XmlElement buttons = (XmlElement)value[1];
						foreach (XmlNode child in buttons.ChildNodes)
						{
							try
							{
								mButtons[child.Name] = Boolean.Parse(child.InnerText);
							}
							catch
							{
								// In case the value is weird, we'll ignore it.
							}
						}
					}
				}
			}
		}
    }
}
