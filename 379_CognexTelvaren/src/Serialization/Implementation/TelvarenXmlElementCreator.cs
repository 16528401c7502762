/*
 * Replays the element-creator calls as XML on the supplied XmlWriter, so running the translator
 * into it copies a tree as elements with string attributes.
 */
using System.Xml;


namespace Cognex.Telvaren.Serialization.Implementation
{
    public class TelvarenXmlElementCreator : ITelvarenElementCreator
    {

        public TelvarenXmlElementCreator(XmlWriter output) {
            _output = output;
        }

        public bool StartElement(string className) {
            _output.WriteStartElement(className);
            return true;
        }
        public void EndElement() {
            _output.WriteEndElement();
        }

        /// <summary>
        /// The value is written as its ToString() text, so a null value throws
        /// NullReferenceException here.
        /// </summary>
        public bool SetAttribute(string attributeName, object value) {
            _output.WriteAttributeString(attributeName, value.ToString());
            return true;
        }

        private readonly System.Xml.XmlWriter _output;
    }
}
