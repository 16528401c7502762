using System;

namespace Cognex.Designer.Sequences
{
	/// <summary>
	/// Represents a input or output pin of a <see cref="Block"/>. 
	/// Use this type of pin for values that can be automatically converted to and from the generic type.
	/// </summary>
	/// <typeparam name="T">Type of the property associated with the pin.</typeparam>
	public class GenericPin<T> : Pin
	{
		/// <summary>
		/// Value of the <see cref="GenericPin{T}"/>
		/// </summary>
		public T Value
		{
			// Throws InvalidCastException if the stored value is not a T, and
			// NullReferenceException when null and T is a value type.
			get => (T)base.Value;
			set => base.Value = value;
		}
	};
}
