/*
 * Static helpers that build frozen WPF images and pack URIs for resources in an assembly. Most
 * GetImage overloads create a new BitmapImage on each call; only the path, assembly and decode
 * size overload keeps a cache. Overloads without an assembly name resolve it from the calling
 * assembly, and GetIconFor loads the image named by a type's IconAttribute.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;

    public sealed class AssemblyResourceLoader
    {
        /// <summary>
        /// Cache keyed by the full pack URI string and filled only by GetImage(path, assembly,
        /// decodeSize); decode size is not part of the key, so a later call with another size gets
        /// the image that was cached first.
        /// </summary>
        private static readonly Dictionary<string, ImageSource> _icons = new Dictionary<string, ImageSource>();

        private AssemblyResourceLoader()
        {
        }

        public static ImageSource GetImage(string path, string assembly, int decodeSize)
        {
            BitmapImage image;
            var uri = GetResourceUri(path, assembly);
            if (_icons.ContainsKey(uri.OriginalString))
            {
                return _icons[uri.OriginalString];
            }

            image = new BitmapImage();
            image.BeginInit();
            // A positive size decodes the image as a square of that many pixels; zero or less
            // keeps its native size.
            if (decodeSize > 0)
            {
                image.DecodePixelHeight = decodeSize;
                image.DecodePixelWidth = decodeSize;
            }

            image.UriSource = uri;
            image.EndInit();
            // Freezing makes the image immutable, so it can be shared from the cache and used off
            // the creating thread.
            image.Freeze();
            _icons.Add(uri.OriginalString, image);
            return image;
        }

        /// <summary>
        /// No inlining keeps GetCallingAssembly pointing at the real caller; if this method were
        /// inlined, the caller's caller could be reported instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSource GetImage(string path, int decodeSize)
        {
            var uri = path.StartsWith("pack://") ? new Uri(path) : GetResourceUri(path, Assembly.GetCallingAssembly().GetName().Name);
            return GetImage(uri, decodeSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ImageSource GetImage(string path)
        {
            var uri = path.StartsWith("pack://") ? new Uri(path) : GetResourceUri(path, Assembly.GetCallingAssembly().GetName().Name);
            return GetImage(uri);
        }

        public static ImageSource GetImage(string path, string assembly)
        {
            var image = new BitmapImage();

            image.BeginInit();
            image.UriSource = GetResourceUri(path, assembly);
            image.EndInit();
            image.Freeze();
            return image;
        }

        public static ImageSource GetImage(Uri uri, int decodeSize)
        {
            var image = new BitmapImage();
            image.BeginInit();
            if (decodeSize > 0)
            {
                image.DecodePixelHeight = decodeSize;
                image.DecodePixelWidth = decodeSize;
            }

            image.UriSource = uri;
            image.EndInit();
            image.Freeze();
            return image;
        }

        public static ImageSource GetImage(Uri uri)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = uri;
            image.EndInit();
            image.Freeze();
            return image;
        }

        public static ImageSource GetImage(string path, Assembly assemblyObject)
        {
            string assembly = assemblyObject.GetName().Name;
            return GetImage(path, assembly);
        }

        public static Uri GetResourceUri(string path)
        {
            if (path.StartsWith("pack://"))
            {
                return new Uri(path);
            }

            var assemblyName = Assembly.GetCallingAssembly().GetName().Name;

            return GetResourceUri(path, assemblyName);
        }

        public static Uri GetResourceUri(string path, string assemblyName)
        {
            return new Uri(string.Format("pack://application:,,,/{0};component/{1}", assemblyName, path));
        }

        public static ImageSource GetIconFor(Type type)
        {
            var iconAttribute = new AttributeLoader<IconAttribute>(type);
            if (!iconAttribute.AttributesFound)
            {
                // Types without an IconAttribute yield null, and so does an icon whose image
                // construction throws.
                return null;
            }

            Uri iconUri = iconAttribute.GetSingle().GetUri();
            BitmapImage image = null;
            try
            {
                image = new BitmapImage(iconUri);
            }
            catch (Exception)
            {
            }

            return image;
        }
    }
}
