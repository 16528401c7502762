using System.Xml;

namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// A TELVAREN object creator that creates serialized TELVAREN objects.
    /// </summary>
    public class TelvarenXmlElementCreator : ITelvarenElementCreator
    {
		private readonly XmlWriter _output;

		/// <summary>
		/// Initializes a new instance of the TelvarenXmlElementCreator class.
		/// </summary>
		/// <param name="output">
		/// The TelvarenXmlElementCreator XML writer.
		/// </param>
		public TelvarenXmlElementCreator(XmlWriter output)
        {
            _output = output;
        }

		/// <summary>
		/// Writes a start element.
		/// </summary>
		/// <param name="className">The name of the element.</param>
		/// <returns>
		/// true if the start element was written; otherwise false. This method
		/// always returns true.
		/// </returns>
		public bool StartElement(string className)
        {
            _output.WriteStartElement(className);
            return true;
        }

		/// <summary>
		/// Ends an element.
		/// </summary>
		public void EndElement()
        {
            _output.WriteEndElement();
        }

		/// <summary>
		/// Gets or sets the attribute of the current element to the specified
		/// value.
		/// </summary>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="value">The value of the attribute.</param>
		/// <returns>true.</returns>
		public bool SetAttribute(string attributeName, object value)
        {
            // A null value throws here rather than returning false.
            _output.WriteAttributeString(attributeName, value.ToString());
            return true;
        }
    }
}
