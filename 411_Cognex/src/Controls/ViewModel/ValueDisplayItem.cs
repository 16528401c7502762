using System;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Helper for <see cref="ValueDisplayItem{T}"/> so you don't have to type out the generic type
    /// </summary>
    public static class ValueDisplayItem
    {
        /// <summary>
        /// Create a new <see cref="ValueDisplayItem{T}"/>
        /// </summary>
        /// <typeparam name="T">Generic type for value</typeparam>
        /// <param name="value">Value</param>
        /// <returns>New instance where <see cref="ValueDisplayItem{T}.Display"/> will use
        /// the value to display instead of being something separate</returns>
        public static ValueDisplayItem<T> New<T>(T value)
        {
            // Lets the compiler infer T from the argument.
            return new ValueDisplayItem<T>(value);
        }

        /// <summary>
        /// Create a new <see cref="ValueDisplayItem{T}"/>
        /// </summary>
        /// <typeparam name="T">Generic type for value</typeparam>
        /// <param name="value">Value</param>
        /// <param name="display">String to display representing the value</param>
        /// <returns>New instance where <see cref="ValueDisplayItem{T}.Display"/> is set to <paramref name="display"/></returns>
        public static ValueDisplayItem<T> New<T>(T value, string display)
        {
            return new ValueDisplayItem<T>(value, display);
        }
    }

    /// <summary>
    /// Object to give a value more context, ie:
    /// Value=ColorScale.Intensity
    /// Display=Intensity
    /// </summary>
    /// <typeparam name="T">Type for value</typeparam>
    public class ValueDisplayItem<T> : IValueDisplayItem
    {
        /// <summary>
        /// Without an explicit display, the text comes from value.ToString(), so a null value fails
        /// in the one-argument constructor.
        /// </summary>
        readonly T mValue;
        readonly string mDisplay;

        /// <summary>
        /// Constructor, displayable value will be set to <see cref="ToString"/>
        /// </summary>
        /// <param name="value">Value</param>
        public ValueDisplayItem(T value) : this(value, value.ToString())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="display">Displayable value</param>
        public ValueDisplayItem(T value, string display)
        {
            mValue = value;
            mDisplay = display;
        }

        /// <summary>
        /// Value
        /// </summary>
        public T Value
        {
            get { return mValue;}
        }

        /// <summary>
        /// User facing value, eg 'Select...'
        /// </summary>
        public string Display
        {
            get { return mDisplay;}
        }

        /// <summary>
        /// Gives non-generic consumers the value boxed as object.
        /// </summary>
        object IValueDisplayItem.Value
        {
            get { return Value; }
        }

        /// <summary>
        /// Converts to <see cref="Display"/>
        /// </summary>
        /// <returns>Value of <see cref="Display"/></returns>
        public override string ToString()
        {
            // List controls that show ToString therefore show the display text rather than the
            // value.
            return Display;
        }
    }
}
