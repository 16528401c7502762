using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Cognex.Explorer
{

    /// <summary>
    /// Manages options related to a particular sensor's view.
    /// </summary>
    public class ViewOptions : Options
    {
        /// <summary>
        /// Each setter stores the reference it is given, so a caller keeps sharing any object it
        /// passes in.
        /// </summary>
        private string mName;
        private FormWindowState mWindowState;
        private Point mLocation;
        private Size mSize;
        /// <summary>
        /// The settings table starts out empty and is written to XML only through SettingsElements.
        /// A value becomes an XML element only if it is marked XmlHierarchicalSetting, is an
        /// XmlElement, or has a ToString that makes sense as text.
        /// </summary>
        private Hashtable mSettings = new Hashtable();

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOptions"/> class.
        /// </summary>
        public ViewOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="state">The state.</param>
        public ViewOptions(string name, FormWindowState state)
        {
            Name = name;
            WindowState = state;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="state">The state.</param>
        /// <param name="location">The location.</param>
        /// <param name="size">The size.</param>
        public ViewOptions(string name, FormWindowState state, Point location, Size size)
        {
            Name = name;
            WindowState = state;
            Location = location;
            Size = size;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the window.
        /// </summary>
        /// <value>The state of the window.</value>
        public FormWindowState WindowState
        {
            get
            {
                return mWindowState;
            }

            set
            {
                mWindowState = value;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public Point Location
        {
            get
            {
                return mLocation;
            }

            set
            {
                mLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public Size Size
        {
            get
            {
                return mSize;
            }

            set
            {
                mSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        [XmlIgnore]
        public Hashtable Settings
        {
            get
            {
                return mSettings;
            }

            set
            {
                mSettings = value;
            }
        }

        /// <summary>
        /// Returns the collection of settings used when serializing/deserializing to/from XML.
        /// </summary>
        [XmlAnyElement]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlElement[] SettingsElements
        {
            get
            {
                XmlDocument document = new XmlDocument();
                // There is one output slot per entry and the slots are filled in enumeration
                // order, so XML order follows the hashtable's order and not the order of
                // insertion.
                XmlElement[] result = new XmlElement[mSettings.Count];

                int i = 0;
                foreach (DictionaryEntry entry in mSettings)
                {
                    XmlElement e;
                    // A null value throws here, because GetType is called on it. Settings must
                    // never hold a null.
                    Type valueType = entry.Value.GetType();
                    if (valueType.GetCustomAttributes(typeof(XmlHierarchicalSetting), true).Length > 0)
                    {
                        // Use the XmlSerializer to serialize this hierarchical setting.
                        XmlSerializer s = new XmlSerializer(valueType);
                        // The XmlSerializer output is written to memory and parsed back, so the
                        // result is an XmlElement that belongs to the shared document.
                        Stream stream = new MemoryStream();
                        TextWriter writer = new StreamWriter(stream);
                        s.Serialize(writer, entry.Value);
                        writer.Flush();
                        stream.Flush();
                        // The stream is rewound after the flush. Without that, the reader would
                        // start at the end and Load would find no root element.
                        stream.Position = 0;
                        TextReader reader = new StreamReader(stream);
                        document.Load(reader);
                        // The serialized root element is named after the type and not the key.
                        // When read back, such an entry is stored under the type's element name.
                        e = document.DocumentElement;

                        // XmlSerializer seems to add unnecessary xmlns:* attributes...
                        // remove them since they don't add any useful info.
                        for (int j = e.Attributes.Count - 1; j >= 0; j--)
                        {
                            XmlAttribute a = e.Attributes[j];
                            if (a.Name == "xmlns" || a.Prefix == "xmlns")
                            {
                                e.Attributes.RemoveAt(j);
                            }
                        }
                    }
                    else 
                    {
                        // Elements cached by the setter come back here unchanged. They are
                        // imported so that every returned element belongs to the same document.
                        e = entry.Value as XmlElement;
                        if (e != null)
                        {
                            // Special treatment for existing elements.
                            e = (XmlElement)document.ImportNode(e, true);
                        }
                        else
                        {
                            // Create a fresh element and serialize the value as a text node.
                            e = document.CreateElement(entry.Key.ToString());
                            // A key that is not a valid XML name makes CreateElement throw, and
                            // then the whole property read fails.
                            e.InnerText = entry.Value.ToString();
                        }
                    }
                    result[i++] = e;
                }
                return result;
            }

            set
            {
                // Assigning any array, even null, first discards every existing setting.
                mSettings.Clear();

                if (value != null)
                {
                    // Check each loaded XML node to determine the best way
                    // to deserialize it.
                    foreach (XmlElement e in value)
                    {
                        // An element with several children, or with a single child that is not
                        // text, is kept whole. An element with no children or with one text node
                        // becomes its inner text. For example, <Zoom>2</Zoom> is stored as the
                        // string "2", so a value written as a number comes back as a string.
                        if (e.ChildNodes.Count > 1 || (e.FirstChild != null && e.FirstChild.NodeType != XmlNodeType.Text))
                        {
                            // If the element has child nodes...
                            // or if it's not a simple text node...
                            // it's probably a rich type, so just
                            // cache the element for now and defer
                            // deserialization until a consumer
                            // attempts to retrieve it from the cache.
                            mSettings[e.Name] = e;
                        }
                        else
                        {
                            // Otherwise, store it as a simple raw string.
                            mSettings[e.Name] = e.InnerText;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Customize XML serialization for settings to be in a 
    /// name/object pair format (e.g .&lt;Name&gt;&lt;Value&gt;).
    /// </summary>
    /// <remarks>Mimics XmlSerializer behavior.</remarks>
    public class XmlHierarchicalSetting : Attribute
    {
    }
}
