using System.Drawing;

namespace Cognex.Controls.Theming
{
	/// <summary>
	/// Provides a way of describing a gradient or solid color background.
	/// </summary>
	internal class FillElement
	{
		/// <summary>
		/// Gets or sets the background color or the first section of a background gradient.
		/// </summary>
		public Color BackColor
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the end of a background gradient. Ignored if this is not a gradient.
		/// </summary>
		public Color BackColor2
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the second gradient stop of a background gradient.
		/// </summary>
		public Color BackColor3
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the third gradient stop of a background gradient
		/// </summary>
		public Color BackColor4
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the angle (in degrees) for the background gradient. This field is ignored for
		/// non-gradient elements.
		/// </summary>
		public float GradientAngle
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the first gradient stop, ranging from 0 to 1.
		/// </summary>
		public float GradientPercentage
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the second gradient stop, ranging from 0 to 1.
		/// </summary>
		public float GradientPercentage2
		{
			get;
			set;
		}
		/// <summary>
		/// Indicates whether this element uses a gradient background.
		/// </summary>
		public bool IsGradient
		{
			get;
			set;
		}
		/// <summary>
		/// Indicates how many gradient stops this element uses. Determines which fields
		/// <see cref="BackColor4"/> etc. are valid.
		/// </summary>
		public int NumberOfColors
		{
			get;
			set;
		}
	}
}
