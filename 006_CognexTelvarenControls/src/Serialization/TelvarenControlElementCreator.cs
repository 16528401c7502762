using System;
using Cognex.Telvaren.Serialization.Implementation;
using Cognex.Telvaren.Serialization;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace Cognex.Telvaren.Controls.Serialization
{
    /// <summary>
    /// Telvaren control element creator.
    /// </summary>
    public class TelvarenControlElementCreator : TelvarenObjectElementCreator
    {
        /// <summary>
        /// Creates the element.
        /// </summary>
        /// <returns>The element.</returns>
        /// <param name="className">Class name.</param>
        public override object CreateElement(string className)
        {
            // Only the four names known to TelvarenControlElementNames map to a type; any other
            // class name yields null so the caller can skip the element.
            Type t = TelvarenControlElementNames.GetElementType(className);
            if (t == null)
                return null;
            else
                return Activator.CreateInstance(t);
        }

        /// <summary>
        /// Sets the attribute.
        /// </summary>
        /// <remarks>
        /// SetAttribute must be implemented to attach the attribute specified to the current element using the method
        /// specified in the interface implementation.
        /// </remarks>
        /// <returns>The attribute.</returns>
        /// <param name="attributeName">Attribute name.</param>
        /// <param name="value">Value.</param>
        public override bool SetAttribute(string attributeName, object value)
        {
            // Check for standard attributes
            Control control = CurrentElement as Control;
            // Margin and Content are handled here only for Control elements; anything else, or any
            // other attribute name, falls through to the base creator.
            if( control != null )
            {
                switch (attributeName)
                {
                    case TelvarenControlAttributeNames.Margin:
                        // A Margin that does not split into at least two parts returns false and
                        // leaves the control where it was.
                        return SetControlMargin(control, value.ToString());
                    case TelvarenControlAttributeNames.Content:
                        control.Text = value.ToString();
                        return true;
                }
            }       

            return base.SetAttribute(attributeName, value);
        }

        /// <summary>
        /// Sets the control margin.
        /// </summary>
        /// <remarks>
        /// Converts the position retrieved from a layout into an actual control placement.
        /// </remarks>
        /// <returns><c>true</c>, if control margin was set, <c>false</c> otherwise.</returns>
        /// <param name="control">Control.</param>
        /// <param name="value">Value.</param>
        private bool SetControlMargin(Control control, string value)
        {
            // The layout writes margins as "left,top,0,0", e.g. "12,40,0,0" places the control at
            // (12, 40); only the first two parts are read.
            string[] segments = value.Split(',');
            // Parsing goes through float with the invariant culture so "12.7" is accepted and
            // truncated to 12 regardless of the device locale; a non-numeric part throws.
            if( segments.Length < 2)
                return false;

            // The first two components are the left and top positions, fun
            // with a string.Split - last two components are ignored
            control.Location = new Point(
                (int)float.Parse(segments[0], CultureInfo.InvariantCulture),
                (int)float.Parse(segments[1], CultureInfo.InvariantCulture));

            return true;
        }
    }
}
