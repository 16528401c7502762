using System.Xml;

namespace Cognex.Telvaren.Serialization.Implementation
{
	/// <summary>
	/// Class to translate serialization back and forth between XML and TELVAREN object formats.
	/// </summary>
	public static class TelvarenXmlElementTranslator
	{
		/// <summary>
		/// Translates the TELVAREN XML to TELVAREN objects.
		/// </summary>
		/// <param name="input">XmlReader object.</param>
		/// <param name="output">ITelvarenElementCreator object.</param>
		/// <returns>true, if the XML element was serialized; otherwise false.</returns>
		public static bool Translate(XmlReader input, ITelvarenElementCreator output)
        {
            // Skips declarations, comments and whitespace up to the first element. Returns false
            // if the input ends first.
            while (input.NodeType != XmlNodeType.Element)
            {
                if (!input.Read())
                {
                    return false;
                }
            }
            // A rejected element is skipped along with its whole subtree, so its children are
            // never offered to the output.
            if (!output.StartElement(input.Name))
            {
                input.Skip();
                return false;
            }
            while (input.MoveToNextAttribute())
            {
                // Attribute results are ignored, so unknown or unconvertible attributes are
                // dropped silently.
                output.SetAttribute(input.Name, input.Value);
            }

            input.MoveToElement();
            bool endElement = input.IsEmptyElement;
            bool readNext = true;
            while (!endElement)
            {
                // Move to the next node
                if (readNext && !input.Read())
                {
                    break;
                }
                readNext = true;

                switch (input.NodeType)
                {
                    case XmlNodeType.Text: // Simple types
                        // Element text is sent to the output as an attribute named "Content".
                        output.SetAttribute("Content", input.Value);
                        break;
                    case XmlNodeType.Element: // Complex types
                        // The recursive call consumes the child's end tag and reads one node past
                        // it. The loop then handles that node without reading again, so a sibling
                        // element that follows a child directly is not skipped over.
                        Translate(input, output);
                        readNext = false;
                        break;
                    case XmlNodeType.EndElement:
                        endElement = true; // What we're waiting for
                        break;

                    // Any of these we can ignore:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                    case XmlNodeType.XmlDeclaration:
                    case XmlNodeType.Comment:
                        break;
                }
            }

            // Track at least an element on
            input.Read();

            // Every successful StartElement is closed here, including when the input ended without
            // an end tag.
            output.EndElement();
            return true;
        }
	}
}
