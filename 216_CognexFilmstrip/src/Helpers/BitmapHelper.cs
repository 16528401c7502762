using System;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Cognex.Filmstrip.Helpers
{
    public static class BitmapHelper
    {
        /// <summary>
        /// Returns null for a missing file instead of throwing.
        /// </summary>
        public static BitmapSource CreateBitmapSource(string filePath)
        {
            if (!File.Exists(filePath))
                return null;
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.CreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.DelayCreation;
            // OnLoad decodes the whole file during EndInit so the file is not held open
            // afterwards, and that lets it be overwritten later.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.UriSource = new Uri(filePath);
            bitmapImage.EndInit();
            // Frozen so the image can be used from threads other than the one that created it.
            bitmapImage.Freeze();
            return bitmapImage;
        }

        /// <summary>
        /// Removes a particular image from WPF's internal BitmapImage.UriSource cache. We have to do this anytime we save
        /// over an image that is currently being cached, otherwise WPF will just use its cached version when we load
        /// the file again (this is assuming we didn't use BitmapCacheOption.None when initially opening the image).
        /// </summary>
        public static void RemoveFromImageCache(string imageFileName)
        {
            if (string.IsNullOrEmpty(imageFileName))
                return;

            const string typeName = "System.Windows.Media.Imaging.ImagingCache";
            const string methodName = "RemoveFromImageCache";

            // Non-public WPF internals are reached by reflection. If the type or method is not
            // found, nothing happens. new Uri throws for a relative path.
            Assembly windowsBase = Assembly.GetAssembly(typeof(BitmapSource));
            Type imagingCacheType = windowsBase.GetType(typeName);
            MethodInfo removeFromImageCacheMethod = imagingCacheType?.GetMethod(methodName,
                BindingFlags.NonPublic | BindingFlags.Static);
            removeFromImageCacheMethod?.Invoke(null, new object[] {new Uri(imageFileName)});
        }
    }
}
