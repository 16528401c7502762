/*
 * Computes and caches the rectangle of the display that holds cells, in grid coordinates, from the
 * grid dimensions and the scaled header size. Reading Value validates first, which runs Update
 * only after an input has changed. Update raises Changed only when the result differs from the
 * cached rectangle.
 */
using System;
using Cognex.InSight;
using System.Drawing;

using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed location of the cells within the display. This rectangle doesn't
	/// take into account valid ranges in the cell
	/// </summary>
	sealed class DisplayCellsRectangle : DynamicValueComputed
	{
		private readonly DisplayGridDimensions mGridDimensions;
		private readonly DisplayHeaderSize mHeaderSize;

		private Rectangle mValue;

		public DisplayCellsRectangle( DisplayGridDimensions gridDimensions, DisplayHeaderSize headerSize )
			: base( gridDimensions, headerSize )
		{
			mGridDimensions = gridDimensions;
			mHeaderSize = headerSize;
		}

		public Rectangle Value
		{
			get
			{
				Validate( );
				return mValue;
			}
		}

		protected override void Update( )
		{
			// Left and top start past the border and the scaled header. Right and bottom take the
			// smaller of the inset border edge and the grid edge. With border width B and a 32x16
			// scaled header, the top-left corner is (B+32, B+16).
			Rectangle rclt = Rectangle.FromLTRB(
				SolmetorInSightDisplayController.BorderWidth + mHeaderSize.ScaledSize.Width,
				SolmetorInSightDisplayController.BorderWidth + mHeaderSize.ScaledSize.Height,
				Math.Min( mGridDimensions.BorderBounds.Right - SolmetorInSightDisplayController.BorderWidth, mGridDimensions.GridBounds.Right ),
				Math.Min( mGridDimensions.BorderBounds.Bottom - SolmetorInSightDisplayController.BorderWidth, mGridDimensions.GridBounds.Bottom ) );
			// Clipping to GridBounds keeps the cells inside the grid; Rectangle.Intersect yields
			// Empty when there is no overlap.
			rclt.Intersect( mGridDimensions.GridBounds );

			// Clamping keeps the width and height non-negative before the conversion.
			if( rclt.Width < 0 )
				rclt.Width = 0;

			if( rclt.Height < 0 )
				rclt.Height = 0;

			// The result is relative to the grid origin, and ClientToGrid returns Empty for any
			// non-positive size.
			Rectangle newRect = mGridDimensions.ClientToGrid( rclt );

			if( mValue != newRect )
			{
				mValue = newRect;
				OnChanged( );
			}
		}

	}
}
