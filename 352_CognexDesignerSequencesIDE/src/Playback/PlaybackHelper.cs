using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	public abstract class PlaybackHelper
	{
		/// <summary>
		/// Creates a <see cref="BitmapSource"/> from the specified file path.
		/// </summary>
		/// <param name="filePath">The file path that contains the image.</param>
		/// <returns>The <see cref="BitmapSource"/>.</returns>
		public static BitmapSource CreateBitmapSource(string filePath)
		{
			// A missing file yields null rather than an exception.
			if (!File.Exists(filePath))
			{
				return null;
			}

			var image = new BitmapImage();
			image.BeginInit();

			// Always preserve the pixel format. We'll convert it to Rgb24 if needed at runtime.
			// Always ignore the image cache in case the user has replaced an image with a new one.
			image.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreImageCache;
			// OnLoad reads the whole image during EndInit, so the file is not held open. Freezing
			// lets the image be shared across threads.
			image.CacheOption = BitmapCacheOption.OnLoad;
			image.UriSource = new Uri(filePath);
			image.EndInit();
			image.Freeze();

			return image;
		}
	}
}
