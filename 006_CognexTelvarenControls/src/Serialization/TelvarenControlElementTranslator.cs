using System.Windows.Forms;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Controls.Serialization
{
    /// <summary>
    /// Telvaren control element translator.
    /// </summary>
    public sealed class TelvarenControlElementTranslator
    {
        /// <summary>
        /// Translate the specified input and output.
        /// </summary>
        /// <param name="input">Input.</param>
        /// <param name="output">Output.</param>
        public static bool Translate(Control input, ITelvarenElementCreator output)
        {
            // Controls without an element name return false before StartElement, so no element is
            // opened for them and their children are skipped too.
            string elementName = TelvarenControlElementNames.GetElementName(input.GetType());

            if (elementName == null )
                return false;

            // Start the element
            if (!output.StartElement(elementName))
                return false;

            // Output the basic attributes for the kind of element we
            // are dealing with.
            output.SetAttribute(TelvarenControlAttributeNames.Margin, input.Left.ToString() + "," + input.Top.ToString() + ",0,0");

            // Empty text is not written, so on load such a control keeps its default Text.
            if (input.Text != null && input.Text.Length > 0)
                output.SetAttribute(TelvarenControlAttributeNames.Content, input.Text);

            // Do the layout
            foreach (Control control in input.Controls)
                Translate(control, output);

            // Close the element
            output.EndElement();
            // Child results are ignored: an unnamed child is dropped while the parent still closes
            // normally and returns true.
            return true;
        }
    }
}
