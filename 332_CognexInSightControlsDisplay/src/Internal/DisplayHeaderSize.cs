/*
 * Computes the header size, both unscaled and multiplied by the grid scale. Headers have a size
 * only while grid lines are shown; otherwise both sizes are Size.Empty. Changed is raised only
 * when either size differs from the cached one.
 */
using System;
using Cognex.InSight;
using System.Drawing;

using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed size of headers in the display.
	/// </summary>
	sealed class DisplayHeaderSize : DynamicValueComputed
	{
		/// <summary>
		/// Header width and height before scaling.
		/// </summary>
		private const int UnscaledWidth = 32;
		private const int UnscaledHeight = 16;

		private readonly DisplayShowGridLinesNow mShowGridLinesNow;
		private readonly DisplayGridScale mGridScale;

		private Size mUnscaledSize;
		private Size mScaledSize;

		public DisplayHeaderSize( DisplayShowGridLinesNow showGridLinesNow, DisplayGridScale gridScale )
			: base( showGridLinesNow, gridScale )
		{
			mShowGridLinesNow = showGridLinesNow;
			mGridScale = gridScale;
		}

		public Size UnscaledSize
		{
			get
			{
				Validate( );
				return mUnscaledSize;
			}
		}

		public Size ScaledSize
		{
			get
			{
				Validate( );
				return mScaledSize;
			}
		}

		protected override void Update( )
		{
			Size unscaledSize, scaledSize;
			if( mShowGridLinesNow.Value )
			{
				unscaledSize = new Size( UnscaledWidth, UnscaledHeight );
				// Math.Ceiling rounds up, so scale 1.5 gives 48x24 and scale 1.1 gives 36x18 (35.2
				// and 17.6 rounded up).
				scaledSize = new Size( ( int ) Math.Ceiling( UnscaledWidth * mGridScale.Value ), ( int ) Math.Ceiling( UnscaledHeight * mGridScale.Value ) );
			}
			else
			{
				unscaledSize = scaledSize = Size.Empty;
			}

			if( mUnscaledSize != unscaledSize || mScaledSize != scaledSize )
			{
				mUnscaledSize = unscaledSize;
				mScaledSize = scaledSize;
				OnChanged( );
			}
		}
	}
}
