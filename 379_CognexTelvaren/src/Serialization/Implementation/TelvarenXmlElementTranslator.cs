/**
///
/// Provides a general translation mechanism between an xml tree and an ITelvarenElementCreator. Is
/// used to provide backwards compatible serialization/deserialization of UI state.
/// 
**/

using System.Xml;
using Cognex.Telvaren.Diagnostics;


namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// Xml element translator.
    /// </summary>
    public static class TelvarenXmlElementTranslator
    {

        /// <summary>
        /// Reads one element and its whole subtree from the reader's current position, recursing
        /// for child elements. It returns false when no element is found before the input ends, or
        /// when the creator rejects the element; in the latter case the subtree is skipped and
        /// EndElement is not called.
        /// </summary>
        public static bool Translate(XmlReader input, ITelvarenElementCreator output) {
            while (input.NodeType != XmlNodeType.Element) {
                if (!input.Read())
                    return false;
            }

            if (!output.StartElement(input.Name)) {
                input.Skip();
                return false;
            }

            while (input.MoveToNextAttribute()) {
                output.SetAttribute(input.Name, input.Value);
            }

            // Moves from the last attribute back to the element, so that IsEmptyElement reports on
            // the element rather than on an attribute.
            input.MoveToElement();
            bool sawEnd = input.IsEmptyElement;
            bool readNext = true;

            while (!sawEnd) {
                if (readNext && !input.Read())
                    break;
                readNext = true;

                switch (input.NodeType) {
                    case XmlNodeType.Text:
                        // Text inside an element is handed to the creator as a Content attribute
                        // on the current element.
                        output.SetAttribute("Content", input.Value);
                        break;
                    case XmlNodeType.Element:
                        Translate(input, output);
                        // The recursive call has already read past the child's end tag and sits on
                        // the next sibling node, so the loop must not call Read again.
                        readNext = false;
                        break;
                    case XmlNodeType.EndElement:
                        sawEnd = true;
                        break;
                    default:
                        break;
                }
            }

            // Consumes the end tag, or the empty element itself, so the caller continues at the
            // following node.
            input.Read();

            output.EndElement();

            return true;
        }
    }
}
