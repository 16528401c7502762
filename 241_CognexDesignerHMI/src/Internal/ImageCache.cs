using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Internal
{
  /// <summary>
  /// Provides an managed container of loaded images.
  /// </summary>
  public sealed class ImageCache
  {
    private static readonly Dictionary<string, ImageSource> LoadedImages = new Dictionary<string, ImageSource>();
    private static readonly object Lock = new object();
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(ImageCache));
    
    private ImageCache()
    {
    }

    /// <summary>
    /// Gets a loaded image for the specified resource identifier.
    /// If loading the image fails, an exception is logged and a <see langword="null"/> value is returned.
    /// </summary>
    /// <param name="id">The resource identifier.</param>
    /// <returns>
    /// Returns the <see cref="ImageSource"/> object corresponding to the specified resource identifier,
    /// or <see langword="null"/> if loading the image failed.
    /// </returns>
    public static ImageSource LoadImage(string id)
    {
      // The check, the load and the read all happen under one lock. This stops two threads from
      // loading the same id and adding a duplicate key.
      lock (Lock)
      {
        try
        {
          if (!LoadedImages.ContainsKey(id))
          {
            // A load that throws adds nothing, so the next call for that id tries again.
            LoadedImages.Add(id, LoadImageIntoCache(id));
          }

          return LoadedImages[id];
        }
        catch (Exception exception)
        {
          Logger.ErrorException("Unable to load image " + id, exception);
          // A null id makes the dictionary throw, and that exception is also caught here and
          // logged.
          return null;
        }
      }
    }

    private static System.Windows.Media.Imaging.BitmapImage LoadImageIntoCache(string id)
    {
      System.Windows.Media.Imaging.BitmapImage image;
      image = new System.Windows.Media.Imaging.BitmapImage();
      image.BeginInit();
      // OnLoad decodes the whole stream during EndInit, which lets the MemoryStream be disposed
      // straight after.
      image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;

      // This cast throws if the child is not a ResourceComponent. LoadImage catches that and
      // returns null.
      var component = (ResourceComponent)ResourceService.GetService().GetChild(id);

      if (component == null)
      {
        throw new Exception("Could not load image " + id + " because the resource was not found.");
      }

      using (var ms = new MemoryStream(component.DataObject.RawData))
      {
        image.StreamSource = ms;
        image.EndInit();
      }

      if (image.CanFreeze)
      {
        // A frozen image can be read from any thread, which matters because one cached instance is
        // shared by all callers.
        image.Freeze();
      }

      return image;
    }
  }
}
