using System.Drawing;
using Cognex.Extensions;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Holds the default cell font.
	/// </summary>
	internal sealed class DisplayDefaultFormat : DynamicValueComputed
	{
		/// <summary>
		/// The name of the default cell font.
		/// </summary>
		private static readonly string DefaultFontName = "Arial";

        /// <summary>
        /// Default cell font size
        /// </summary>
        private const float DefaultFontSize = 9.0f;

        /// <summary>
        /// The font that is used for the unscaled font.
        /// </summary> 
        private static readonly SolmetorFont mUnscaledFont = new SolmetorFont(new Font(DefaultFontName, DefaultFontSize));

        private readonly DisplayGridScale mGridScale;

        private SolmetorCellFormat mValue;

        /// <summary>
        /// Initializes a new instance of the DisplayDefaultFormat class.
        /// </summary>
        public DisplayDefaultFormat(DisplayGridScale gridScale)
            : base(gridScale)
        {
            mGridScale = gridScale;
        }

        /// <summary>
        /// Holds the default cell format.
        /// </summary>
		public SolmetorCellFormat Value
		{
			get
			{
				Validate();
				return mValue;
			}
		}
        /// <summary>
		/// Updates the value of this variable.
		/// </summary>
		protected override void Update()
		{
			SolmetorFont scaledFont;
			// Exact equality is enough here; any other scale builds a new font.
			if (mGridScale.Value == 1.0)
			{
				scaledFont = mUnscaledFont;  // save creation time at 100% scale
			}
			else
			{
				scaledFont = new SolmetorFont(new Font(DefaultFontName, DefaultFontSize * (float) mGridScale.Value));				
			}

			// The default format covers every cell, from row 0, column 0 up to int.MaxValue rows
			// and columns.
			mValue = new SolmetorCellFormat(new SolmetorCellRange(0, 0, int.MaxValue, int.MaxValue));
			// Both fonts are stored, so layout can use the unscaled font and drawing the scaled
			// one.
			mValue.SetDefaultFonts(mUnscaledFont, scaledFont);
			OnChanged();
		}
	}
}
