using System;

namespace Cognex.Telvaren.Controls.Serialization
{
    /// <summary>
    /// Telvaren control element names.
    /// </summary>
    public static class TelvarenControlElementNames
    {
        /// <summary>
        /// The button element name.
        /// </summary>
        public const string Button = "Button";
        /// <summary>
        /// The label element name.
        /// </summary>
        public const string Label = "Label";
        /// <summary>
        /// The check box element name.
        /// </summary>
        public const string CheckBox = "CheckBox";
        /// <summary>
        /// The canvas element name.
        /// </summary>
        public const string Canvas = "Canvas";

        /// <summary>
        /// Gets a element type from a class name.
        /// </summary>
        /// <remarks>
        /// Allows an application to cross reference the element name to see what it is. While the system
        /// will usually handle this on its own, there may be situations where it is desireable for an app
        /// to perform a static conversion.
        /// </remarks>
        /// <returns>The element type.</returns>
        /// <param name="className">Class name.</param>
        public static Type GetElementType(string className)
        {
            // The switch is case-sensitive, so "button" yields null. Keep it in step with
            // GetElementName so saved layouts load back as the same type.
            switch (className)
            {
                // Canvas maps to the base TelvarenControl, which is also the container type for
                // nested elements.
                case Canvas:
                    return typeof(TelvarenControl);
                case Button:
                    return typeof(TelvarenButton);
                case CheckBox:
                    return typeof(TelvarenCheckBox);
                case Label:
                    return typeof(TelvarenLabel);
            }

            return null;
        }

        /// <summary>
        /// Gets a class name from a type.
        /// </summary>
        /// <returns>The element name.</returns>
        /// <param name="type">Type.</param>
        public static string GetElementName(Type type)
        {
            // Exact type comparison: a subclass of a listed control gets no name and is not
            // written out, so it will not be saved.
            if (type == typeof(TelvarenControl))
                return Canvas;
            if (type == typeof(TelvarenButton))
                return Button;
            if (type == typeof(TelvarenCheckBox))
                return CheckBox;
            if (type == typeof(TelvarenLabel))
                return Label;
            return null;
        }
    }
}
