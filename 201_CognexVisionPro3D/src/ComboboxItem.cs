namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Used to encapsulate a text (<see langword="string" />) value
	/// and data object.
	/// </summary>
	public class ComboboxItem
	{
		/// <summary>
		/// Gets the display text for the item.
		/// </summary>
		/// <value>
		/// The localized display text for this item.
		/// </value>
            public string Text {get; private set;}

		/// <summary>
		/// Gets the data object for the item.
		/// </summary>
		/// <value>
		/// The data object for this item.
		/// </value>
		public object Value {get; private set;}

		/// <summary>
		/// Initializes a new <see cref="ComboboxItem"/>.
		/// </summary>
		/// <param name="text">
		/// The localized display text for the item.
		/// </param>
		/// <param name="value">
		/// The data object for the item.
		/// </param>
		public ComboboxItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>
		/// The localized display text of this object.
		/// </returns>
		public override string ToString()
		{
			return Text;
		}
	}
}
