/*
 * Loads an image file into a frozen BitmapSource, returning null when the file is missing.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	public abstract class PlaybackHelper
	{
		public static BitmapSource CreateBitmapSource(string filePath)
		{
			if (!File.Exists(filePath))
				return null;

			BitmapImage wpfImage = new BitmapImage();
			wpfImage.BeginInit();
			wpfImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.IgnoreImageCache;
			// OnLoad reads the whole file during EndInit so it is not held open, and Freeze makes
			// the image usable across threads.
			wpfImage.CacheOption = BitmapCacheOption.OnLoad;
			wpfImage.UriSource = new Uri(filePath);
			wpfImage.EndInit();
			wpfImage.Freeze();

			return wpfImage;
		}
	}
}
