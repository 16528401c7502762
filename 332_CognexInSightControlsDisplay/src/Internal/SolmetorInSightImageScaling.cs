/*
 * Works out which part of a camera's native image to crop, and at what output size, for a display
 * that scrolls, zooms and rotates the picture. The three GetImageConfig methods each build a
 * TelvarenImageConfiguration from the native and current configurations: one for the full image,
 * one for a crop at native resolution, and one for a crop with scaling. Each crop variant turns
 * the requested display size into native pixels and maps the scroll offset into native coordinates
 * by orientation. ClipRequestedValidBounds then clamps the result, using the half-pixel rounding
 * helpers at the end of the file. The interpolation mode is read once from configuration and
 * shared by every result.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Configuration;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Stateless helpers. The only shared state is the interpolation mode, which is fixed when the
	/// type is first used.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	internal static class SolmetorInSightImageScaling
	{
		#region Static Data

		static readonly TelvarenVector2F sHalfPixel = new TelvarenVector2F( 0.5f, 0.5f );
		/// <summary>
		/// Assigned only in the static constructor, so changing the setting takes effect only after
		/// the process restarts.
		/// </summary>
		static readonly TelvarenInterpolationAlgorithm sInterpolationAlgorithm;

		#endregion Static Data

		#region Constructor

		static SolmetorInSightImageScaling()
		{
			// Only the exact, case-sensitive text "Bilinear" selects bilinear interpolation; the
			// default and any other value fall through to nearest neighbour.
			string interpolationSetting = AppConfiguration.GetOrDefault<string>( "ImageScaleMode", "Subsampling" );
			if( interpolationSetting == "Bilinear" )
			{
				sInterpolationAlgorithm = TelvarenInterpolationAlgorithm.Bilinear;
			}
			else
			{
				sInterpolationAlgorithm = TelvarenInterpolationAlgorithm.NearestNeighbor;
			}
		}

		#endregion Constructor

		#region Public Implementation

		/// <summary>
		/// Inverse of TransformClientToDrawn: this shifts the location by +0.5 on both axes and the
		/// other subtracts 0.5, leaving the size unchanged either way.
		/// </summary>
		public static TelvarenRectangleF TransformDrawnToClient( TelvarenRectangleF drawnBounds )
		{
			drawnBounds.Location += sHalfPixel;
			return drawnBounds;
		}

		public static TelvarenRectangleF TransformClientToDrawn( TelvarenRectangleF clientBounds )
		{
			clientBounds.Location -= sHalfPixel;
			return clientBounds;
		}

		/// <summary>
		/// Gives the whole native image's size once scaled and laid out in display orientation, so
		/// 90° rotations swap width and height.
		/// </summary>
		static TelvarenVector2F CalcClientSize( TelvarenRectangleF nativeValidBounds, double scale, SolmetorImageOrientation orientation )
		{
			TelvarenVector2F size;
			if( orientation == SolmetorImageOrientation.Normal || orientation == SolmetorImageOrientation.Rotate180 )
			{
				size = new TelvarenVector2F( (float)(nativeValidBounds.SizeX * scale), (float)(nativeValidBounds.SizeY * scale) );
			}
			else
			{
				size = new TelvarenVector2F( (float)(nativeValidBounds.SizeY * scale), (float)(nativeValidBounds.SizeX * scale) );
			}
			return size;
		}

		/// <summary>
		/// Maps a display-oriented size back to native orientation; only the two 90° rotations swap
		/// X and Y.
		/// </summary>
		static TelvarenVector2F NormalizeSizeToRotation( TelvarenVector2F size, SolmetorImageOrientation orientation )
		{
			var retVal = size;
			if( orientation == SolmetorImageOrientation.RotateClockwise90 || orientation == SolmetorImageOrientation.RotateCounterclockwise90 )
			{
				retVal = new TelvarenVector2F( size.Y, size.X );
			}

			return retVal;
		}

		/// <summary>
		/// Forces the requested rectangle inside the native one. The origin is raised to the native
		/// origin, the size is capped at the native size, and a far edge that overshoots slides the
		/// origin back by the overshoot, so the width or height is kept. Anything still outside is
		/// only traced, not rejected.
		/// </summary>
		static TelvarenRectangleF ClipRequestedValidBounds( TelvarenRectangleF nativeValidBounds, TelvarenRectangleF reqValidBounds )
		{
			reqValidBounds = SolmetorInSightImageScalingUtil.RoundToNearestHalf( reqValidBounds );

			if( reqValidBounds.X < nativeValidBounds.X )
			{
				reqValidBounds.X = nativeValidBounds.X;
			}
			if( reqValidBounds.Y < nativeValidBounds.Y )
			{
				reqValidBounds.Y = nativeValidBounds.Y;
			}
			if( reqValidBounds.SizeX > nativeValidBounds.SizeX )
			{
				reqValidBounds.SizeX = nativeValidBounds.SizeX;
			}
			if( reqValidBounds.LastX > nativeValidBounds.LastX )
			{
				if( reqValidBounds.SizeX <= nativeValidBounds.SizeX )
				{
					reqValidBounds.X -= reqValidBounds.LastX - nativeValidBounds.LastX;
				}
				else
				{
					reqValidBounds.SizeX = nativeValidBounds.LastX - reqValidBounds.X;
				}
			}
			if( reqValidBounds.SizeY > nativeValidBounds.SizeY )
			{
				reqValidBounds.SizeY = nativeValidBounds.SizeY;
			}
			if( reqValidBounds.LastY > nativeValidBounds.LastY )
			{
				if( reqValidBounds.SizeY <= nativeValidBounds.SizeY )
				{
					reqValidBounds.Y -= reqValidBounds.LastY - nativeValidBounds.LastY;
				}
				else
				{
					reqValidBounds.SizeY = nativeValidBounds.LastY - reqValidBounds.Y;
				}
			}

			if( !nativeValidBounds.Contains( reqValidBounds ) )
			{
				SolmetorTrace.Ise.CropScale.TraceMessage( "NativeConfig Bounds {0} do not contain ImageConfig Bounds {1}", nativeValidBounds, reqValidBounds );
			}

			// The half-rounded edges are rounded to whole values before they are returned.
			return (TelvarenRectangleF)reqValidBounds.Round();
		}

		/// <summary>
		/// Full image, no crop. The valid bounds are the native bounds moved by half a pixel and
		/// shrunk by the same half, while the output size is the rounded native size, so no scaling
		/// takes place.
		/// </summary>
		public static TelvarenImageConfiguration GetImageConfigNoCropScale( TelvarenImageConfiguration nativeCfg, TelvarenImageConfiguration currentCfg )
		{
			TelvarenImageConfiguration imageConfig = new TelvarenImageConfiguration
			{
				ImageQuality = nativeCfg.ImageQuality,
				PixelFormat = currentCfg.PixelFormat,
				Orientation = currentCfg.Orientation,
				InterpolationAlgorithm = sInterpolationAlgorithm,
				ValidBounds = new TelvarenRectangleF( nativeCfg.ValidBounds.X + 0.5f, nativeCfg.ValidBounds.Y + 0.5f, nativeCfg.ValidBounds.SizeX - 0.5f, nativeCfg.ValidBounds.SizeY - 0.5f ),
				Size = nativeCfg.ValidBounds.Size.Round()
			};
			return imageConfig;
		}

		/// <summary>
		/// Crop with no resampling: the output Size equals the clipped native extent, so one native
		/// pixel yields one output pixel at any scale.
		/// </summary>
		public static TelvarenImageConfiguration GetImageConfigCropOnly( TelvarenImageConfiguration nativeCfg, TelvarenImageConfiguration currentCfg, TelvarenVector2F scrollOffset, TelvarenVector2F requestedSize, SolmetorImageOrientation orientation, double scale )
		{
			var retVal = new TelvarenImageConfiguration
			{
				ImageQuality = TelvarenImageQuality.Highest,
				PixelFormat = currentCfg.PixelFormat,
				Orientation = currentCfg.Orientation,
				InterpolationAlgorithm = sInterpolationAlgorithm,
			};

			// Turns display pixels into native pixels. For example, a requested 200 px at scale
			// 0.5 covers 400 native pixels.
			var newSize = new TelvarenVector2F( (float)(requestedSize.X / scale), (float)(requestedSize.Y / scale) );

			var normalizedNewSize = NormalizeSizeToRotation( newSize, orientation );
			var clippedNormalizedNewSize = new TelvarenVector2F( Math.Min( normalizedNewSize.X, nativeCfg.ValidBounds.SizeX ), Math.Min( normalizedNewSize.Y, nativeCfg.ValidBounds.SizeY ) );

			// the valid bounds changed to include half of a pixel
			var nativeValidBounds = nativeCfg.ValidBounds;
			nativeValidBounds.Location += sHalfPixel;
			nativeValidBounds.Size -= sHalfPixel;

			TelvarenVector2F location = default( TelvarenVector2F );

			// Under rotation, the display scroll offset runs from the opposite native edge. For
			// example, with Rotate180, native width 640, a crop width of 200 and scroll X of 100,
			// X = 640 − 200 − 100 − 0.5 = 339.5.
			switch( orientation )
			{
				case SolmetorImageOrientation.RotateCounterclockwise90:
					location.X = nativeCfg.ValidBounds.SizeX - clippedNormalizedNewSize.X - scrollOffset.Y - 0.5f;
					location.Y = scrollOffset.X;
					break;
				case SolmetorImageOrientation.Rotate180:
					location.X = nativeCfg.ValidBounds.SizeX - clippedNormalizedNewSize.X - scrollOffset.X - 0.5f;
					location.Y = nativeCfg.ValidBounds.SizeY - clippedNormalizedNewSize.Y - scrollOffset.Y - 0.5f;
					break;
				case SolmetorImageOrientation.RotateClockwise90:
					location.X = scrollOffset.Y;
					location.Y = nativeCfg.ValidBounds.SizeY - clippedNormalizedNewSize.Y - scrollOffset.X - 0.5f;
					break;
				case SolmetorImageOrientation.Normal:
				default:
					location = scrollOffset;
					break;
			}

			var temp = new TelvarenRectangleF( location, clippedNormalizedNewSize );

			retVal.ValidBounds = ClipRequestedValidBounds( nativeValidBounds, temp );

			retVal.Size = temp.Size.Round();

			return retVal;
		}

		/// <summary>
		/// Crop with scaling: the requested size is first capped to the scaled full image in
		/// display orientation, so the view never asks for more than the image holds.
		/// </summary>
		public static TelvarenImageConfiguration GetImageConfigCropScale( TelvarenImageConfiguration nativeCfg, TelvarenImageConfiguration currentCfg, TelvarenVector2F scrollOffset, TelvarenVector2F requestedSize, SolmetorImageOrientation orientation, double scale )
		{
			TelvarenImageConfiguration imageConfig = new TelvarenImageConfiguration
			{
				ImageQuality = TelvarenImageQuality.Highest,
				PixelFormat = currentCfg.PixelFormat,
				Orientation = currentCfg.Orientation,
				InterpolationAlgorithm = sInterpolationAlgorithm
			};

			TelvarenVector2F clientSize = CalcClientSize( nativeCfg.ValidBounds, scale, orientation );

			TelvarenVector2F newSize = new TelvarenVector2F( Math.Min( requestedSize.X, clientSize.X ), Math.Min( requestedSize.Y, clientSize.Y ) );

			TelvarenVector2F normalizedNewSize = NormalizeSizeToRotation( newSize, orientation );

			// the valid bounds changed to include half of a pixel
			var nativeValidBounds = nativeCfg.ValidBounds;
			nativeValidBounds.Location += sHalfPixel;
			nativeValidBounds.Size -= sHalfPixel;

			var temp = nativeValidBounds;
			// The native extent needed is the display size divided by scale, rounded to half
			// pixels on the next line.
			temp.Size = new TelvarenVector2F( (float)(normalizedNewSize.X / scale), (float)(normalizedNewSize.Y / scale) );

			temp = SolmetorInSightImageScalingUtil.RoundToNearestHalf( temp );

			// Scaling is only applied downwards. With native 640×480 and a 200×100 request, scale
			// 0.5 gives valid bounds of 400×200 and an output of 200×100. Scale 2 gives 100×50 for
			// both, so no enlarging takes place here.
			var adjustedSize = scale <= 1.0 ? normalizedNewSize : temp.Size;

			var adjustedScale = Math.Min( scale, 1.0 );

			switch( orientation )
			{
				case SolmetorImageOrientation.RotateCounterclockwise90:
					// adjustedSize / adjustedScale equals the native extent in both branches of
					// the scale test, so the mirrored offset matches the crop size.
					temp.X = nativeCfg.ValidBounds.SizeX - (float)(adjustedSize.X / adjustedScale) - scrollOffset.Y - 0.5f;
					temp.Y += scrollOffset.X;
					break;
				case SolmetorImageOrientation.Rotate180:
					temp.X = nativeCfg.ValidBounds.SizeX - (float)(adjustedSize.X / adjustedScale) - scrollOffset.X - 0.5f;
					temp.Y = nativeCfg.ValidBounds.SizeY - (float)(adjustedSize.Y / adjustedScale) - scrollOffset.Y - 0.5f;
					break;
				case SolmetorImageOrientation.RotateClockwise90:
					temp.X += scrollOffset.Y;
					temp.Y = nativeCfg.ValidBounds.SizeY - (float)(adjustedSize.Y / adjustedScale) - scrollOffset.X - 0.5f;
					break;
				case SolmetorImageOrientation.Normal:
				default:
					// For the unrotated case, the scroll offset is added to the half-shifted
					// native origin rather than replacing it.
					temp.Location += scrollOffset;
					break;
			}

			imageConfig.ValidBounds = ClipRequestedValidBounds( nativeValidBounds, temp );

			imageConfig.Size = adjustedSize.Round();

			return imageConfig;
		}

		/// <summary>
		/// Normalises a rectangle whose far corner lies before its origin, as a rotation transform
		/// can produce, so that the origin is the lower corner and both sizes are non-negative.
		/// </summary>
		public static TelvarenRectangleF FixRotationTransformRect( TelvarenRectangleF rect )
		{
			var retVal = rect;

			if( rect.X > rect.LastLocation.X )
			{
				retVal.X = rect.LastLocation.X;
				retVal.SizeX = rect.X - rect.LastLocation.X;
			}

			if( rect.Y > rect.LastLocation.Y )
			{
				retVal.Y = rect.LastLocation.Y;
				retVal.SizeY = rect.Y - rect.LastLocation.Y;
			}

			return retVal;
		}

		#endregion Public Implementation
	}

	internal static class SolmetorInSightImageScalingUtil
	{
		/// <summary>
		/// Rounds to the nearest multiple of 0.5, measuring the fractional part away from zero.
		/// Above .75 it goes outward, above .25 to .5, and otherwise toward zero. For example,
		/// 2.8→3, 2.3→2.5, 2.25→2, 2.75→2.5 and −2.3→−2.5.
		/// </summary>
		public static double RoundToNearestHalf( double x )
		{
			var remainder = Math.Abs( x - Math.Truncate( x ) );
			if( remainder > 0.75 )
			{
				return x >= 0 ? Math.Ceiling( x ) : Math.Floor( x );
			}
			else if( remainder > 0.25 )
			{
				return x >= 0 ? Math.Truncate( x ) + 0.5 : Math.Truncate( x ) - 0.5;
			}
			return x >= 0 ? Math.Floor( x ) : Math.Ceiling( x );
		}

		public static float RoundToNearestHalf( float x )
		{
			return (float)RoundToNearestHalf( (double)x );
		}

		public static TelvarenVector2F RoundToHearestHalf( this TelvarenVector2F vector )
		{
			return new TelvarenVector2F( RoundToNearestHalf( vector.X ), RoundToNearestHalf( vector.Y ) );
		}

		/// <summary>
		/// Each edge value and size is rounded independently, so the far edge (X + SizeX) can move
		/// by up to a whole pixel.
		/// </summary>
		public static TelvarenRectangleF RoundToNearestHalf( this TelvarenRectangleF rect )
		{
			return new TelvarenRectangleF( RoundToNearestHalf( rect.X ), RoundToNearestHalf( rect.Y ), RoundToNearestHalf( rect.SizeX ), RoundToNearestHalf( rect.SizeY ) );
		}
	}
}
