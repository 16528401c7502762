using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
	internal class ImageData
	{
		// Logger 
		private static readonly ILogger _log = LogManager.GetLogger("Cognex.Designer.VisionPro.Web.ImageData");

		private readonly IImageAccessLocker _imageLocker;
		private readonly ICogImage _image;

		public ImageData(ICogImage cogImage, IImageAccessLocker accessLocker)
		{
			_image = cogImage;
			_imageLocker = accessLocker;
		}

		/// <summary>
		/// Writes image to supplied stream. If expected width or height is 0 then original dimensions are used.
		/// Image are processed synchronously. Order of operations: crop, resize.
		/// </summary>
		/// <param name="stream">strem to save image into</param>
		/// <param name="expectedWidth">target image width (0 - use original)</param>
		/// <param name="expectedHeight">target image height( 0 - use original)</param>
		/// <param name="cropSize">rect region to be cropped from image. Empty ignores cropping.</param>
		/// <param name="timeout">download timeout. Default: 10s</param>
		internal void ProcessImage(Stream stream, int expectedWidth, int expectedHeight, Int32Rect cropSize, int timeout = 10000)
		{

				try
				{
					_imageLocker.LockExecuteRelease(_image, () =>
					{
						ICogImage image = _image;

						if (!cropSize.IsEmpty)
						{

							CogCopyRegion copyRegion = new CogCopyRegion();

							ICogRegion cropRegion = new CogRectangle
							{
								X = cropSize.X,
								Y = cropSize.Y,
								Width = cropSize.Width,
								Height = cropSize.Height,
								SelectedSpaceName = "@"
							};
							image = copyRegion.Execute(_image, cropRegion, null, out _, out _, out cropRegion);
						}

						if (expectedWidth != 0 && expectedHeight != 0)
						{
							image = image.ScaleImage(expectedWidth, expectedHeight);
						}

						CogImage8Grey cogImage8G = image as CogImage8Grey;
						if (cogImage8G != null)
						{
							using (var bitmap = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(cogImage8G))
							{
								bitmap.Save(stream, ImageFormat.Bmp);
							}
						}
						else
						{
							using (var bitmap = image.ToBitmap())
							{
								bitmap.Save(stream, ImageFormat.Bmp);
							}
						}
					}, timeout);
				}
				catch(Exception e)
				{ 
                    _log.WarnException("Image processing failure:" + e.Message, e);
                    throw new Exception("Image download failure: synchronization timeout.", e); 
				}
		}

		internal async Task WriteAsync(Stream stream, CancellationToken token, int expectedWidth, int expectedHeight, Int32Rect cropSize)
		{
			if (!(_image is CogImage24PlanarColor) && !(_image is CogImage8Grey))
			{
				throw new HtmlException(400, "Unsupported image type: " + _image.GetType().Name);
			}

			await Task.Factory.StartNew(() => ProcessImage(stream, expectedWidth, expectedHeight, cropSize), token);
		}
	}
}
