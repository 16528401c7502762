/*
 * Keeps a process-wide cache of decoded images keyed by resource id. LoadImage holds one lock for
 * the lookup, the decode on a miss and the insert, so each id is decoded at most once per
 * successful load. Failures are logged and give null without being cached, so a later call tries
 * again.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.HMI.Internal
{
	public sealed class ImageCache
	{
		private static readonly Dictionary<string, System.Windows.Media.ImageSource> ImagesFromIds = new Dictionary<string, System.Windows.Media.ImageSource>();

		private static readonly object Lock = new object();

		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ImageCache));

		/// <summary>
		/// The private constructor prevents instances; all access goes through the static members.
		/// </summary>
		private ImageCache()
		{
		}

		public static System.Windows.Media.ImageSource LoadImage(string id)
		{
			lock (Lock)
			{
				try
				{
					if (!ImagesFromIds.ContainsKey(id))
					{
						BitmapImage value = LoadBitmapImageFromId(id);
						ImagesFromIds.Add(id, value);
					}
					return ImagesFromIds[id];
				}
				catch (Exception ex)
				{
					Logger.ErrorException("Error loading image with id: " + id, ex);
					return null;
				}
			}
		}

		private static BitmapImage LoadBitmapImageFromId(string id)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			// OnLoad reads all image data during EndInit, which is why the memory stream can be
			// disposed right after.
			bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
			ResourceComponent resourceComponent = (ResourceComponent)((ProjectComponentContainer)ResourceService.GetService()).GetChild(id);
			if (resourceComponent == null)
			{
				throw new Exception("Could not lookup image resource to load (id = " + id + ")");
			}
			using (MemoryStream streamSource = new MemoryStream((byte[])resourceComponent.DataObject.RawData))
			{
				bitmapImage.StreamSource = streamSource;
				bitmapImage.EndInit();
			}
			if (bitmapImage.CanFreeze)
			{
				// A frozen image is read-only and can be used from threads other than the one that
				// created it.
				bitmapImage.Freeze();
			}
			return bitmapImage;
		}
	}
}
