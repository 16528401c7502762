using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Controls.Theming
{
	/// <summary>
	/// Contains the rectangles and image data produced by calculating the theme data for a
	/// certain control.
	/// </summary>
	internal class ControlLayoutData
	{
		/// <summary>
		/// The bounds for the entire control.
		/// </summary>
		public Rectangle client;

		/// <summary>
		/// The outer bounds of the rectagle representing the inside of the control.
		/// </summary>
		public Rectangle face;

		/// <summary>
		/// Only used by <see cref="RadioButton"/>, represents the area for drawing the inner and outer
		/// rings.
		/// </summary>
		public Rectangle checkArea;

		/// <summary>
		/// Only used by <see cref="RadioButton"/>, represents the area for drawing the inner circle
		/// when checked.
		/// </summary>
		public Rectangle checkBounds;

		/// <summary>
		/// The area for drawing the text starting from the alignment point.
		/// </summary>
		public Rectangle textBounds;

		/// <summary>
		/// Text is wrapped to fit this area. All theme controls are drawn single line, but the logic
		/// in <see cref="ControlLayout"/> does wrap the text into a couple of lines. See
		/// <see cref="ControlLayout.AdjustFieldWrap"/> for details.
		/// <para>
		/// We don't take advantage of that here though.
		/// </para>
		/// </summary>
		public Rectangle field;

		/// <summary>
		/// Contains the rectangle where to draw the focus rectangle indication.
		/// </summary>
		public Rectangle focus;

		/// <summary>
		/// The size of the image.
		/// </summary>
		public Rectangle imageBounds;

		/// <summary>
		/// The upper left corner of the image.
		/// </summary>
		public Point imageStart;
	}
}
