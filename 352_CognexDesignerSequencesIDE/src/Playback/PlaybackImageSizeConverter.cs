/*
 * Divides an available size by a count for a WPF multi-binding and subtracts a fixed 16-unit
 * border from the share. It returns null when either input is missing or not of the expected boxed
 * type, and it converts one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	internal class PlaybackImageSizeConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// acquisitionImageViewer has alot of chrome. _borderSize should be equal to the resulting (from the theme) acquisitionImageViewer thickness
			var _borderSize = 16;

			var availableSize = values[0] as double?;
			var maxPixelCount = values[1] as int?;

			double? viewableImageSize = null;
			double? perPixelSize = null;

			if (availableSize.HasValue && maxPixelCount.HasValue)
			{
				// For example, 400 over 4 gives 100 and the result is 84.
				viewableImageSize = availableSize.Value / maxPixelCount.Value;
			}

			if (viewableImageSize.HasValue)
			{
				perPixelSize = viewableImageSize.Value - _borderSize;
			}

			return perPixelSize;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
