using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;

namespace Cognex.Explorer
{
	/// <summary>
	/// Form layout options data object.
	/// </summary>
	public class FormLayoutOptions : Options
	{
		private string mName;
		private string mXmlLayout;

		private Hashtable mButtons = new Hashtable();

        public FormLayoutOptions()
        {
        }

        public FormLayoutOptions(string name)
        {
            Name = name;
        }

        public FormLayoutOptions(string name, string xmlLayout)
        {
            Name = name;
            mXmlLayout = xmlLayout;
        }

        [XmlAttribute]
        public string Name
		{
			get {return mName;}
			set{mName = value;}
		}

        /// <summary>
        /// The buttons and if they are visible or not.
        /// </summary>
        [XmlIgnore]
        public Hashtable Buttons
		{
			get {return mButtons;}
			set {mButtons = value;}
		}
	
        /// <summary>
        /// Not serialized directly; written through FormLayoutElements.
        /// </summary>
        [XmlIgnore]
        public string XmlLayout
		{
			get {return mXmlLayout;}
			set{mXmlLayout = value;}
		}

        /// <summary>
        /// Array where element at zero is Layout and element at 1 is the
        /// buttons visisble state list.
        /// </summary>
		[XmlAnyElement]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XmlElement[] FormLayoutElements
		{
			get
			{
                XmlDocument xmlDoc = new XmlDocument();
                // mXmlLayout must hold well-formed XML, otherwise LoadXml throws and serialization
                // fails.
                xmlDoc.LoadXml(mXmlLayout);
                XmlElement rootElement = xmlDoc.DocumentElement;
				
				XmlElement[] formLayoutElements = new XmlElement[2];
                // Element 0 keeps the root's name and inner XML, but not the root's attributes.
                formLayoutElements[0] = xmlDoc.CreateElement(rootElement.Name);
				formLayoutElements[0].InnerXml = rootElement.InnerXml;
                
                // Element 1 is "Buttons", with one child per button named by its key. Keys must be
                // valid XML names.
                formLayoutElements[1] = xmlDoc.CreateElement("Buttons");
				foreach (DictionaryEntry entry in mButtons)
				{
					XmlElement element = xmlDoc.CreateElement(entry.Key.ToString());
					element.InnerText = entry.Value.ToString();
					
					formLayoutElements[1].AppendChild(element);
				}

				return formLayoutElements;
			}
			set
			{
				if (value == null)
				{
					return;
				}
                
                // layout
                mXmlLayout = value[0].OuterXml;

				// buttons
				mButtons.Clear();
                // With only one element, the button table is left empty.
                if (value.Length >= 2)
                {
                    XmlElement buttons = value[1];
                    foreach (XmlNode node in buttons.ChildNodes)
                    {
                        // do not throw any exception here on bad things, otherwise form layout may not load
                        // and may lead to other problems.
                        try
                        {
                            // Only values Boolean.Parse accepts, such as "True" or "false", are
                            // kept. Any other entry is skipped.
                            mButtons[node.Name] = Boolean.Parse(node.InnerText);
                        }
                        catch
                        {
                        }
                    }
                }
			}
		}
    }
}
