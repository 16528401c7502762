/*
 * Builds WPF pack-style relative URIs of the form /{assembly};component/Resources/Images/{path}
 * and turns them, or http URIs, into frozen BitmapImage sources. Overloads that take only a path
 * read the assembly name from their caller, and the Assembly overload reads it from the object it
 * is given. Only the overload taking a path, an assembly name and a decode size keeps its results
 * in the shared static cache, and the other image overloads build a new bitmap on every call. Type
 * icons come from an IconAttribute instead of the resource path.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.IDE.Internal;

public sealed class AssemblyResourceLoader
{
    /// <summary>
    /// Keyed by the URI's original string: path "open.png" in assembly "Tools" gives the key
    /// "/Tools;component/Resources/Images/open.png".
    /// </summary>
    private static Dictionary<string, ImageSource> cachedBitmaps = new();

    private AssemblyResourceLoader() { }

    public static ImageSource GetImage(string path, string assembly, int decodeSize)
    {
        Uri resourceUri = GetResourceUri(path, assembly);
        if (cachedBitmaps.ContainsKey(resourceUri.OriginalString))
        {
            return cachedBitmaps[resourceUri.OriginalString];
        }
        BitmapImage bitmapImage = new();
        bitmapImage.BeginInit();
        // A decodeSize of 0 or less keeps the image's own pixel size, while 16 sets both height
        // and width so the bitmap decodes at 16×16.
        if (decodeSize > 0)
        {
            bitmapImage.DecodePixelHeight = decodeSize;
            bitmapImage.DecodePixelWidth = decodeSize;
        }
        bitmapImage.UriSource = resourceUri;
        bitmapImage.EndInit();
        // Freezing makes the bitmap read-only, so the one cached instance can be handed to every
        // caller and used from other threads.
        bitmapImage.Freeze();
        cachedBitmaps.Add(resourceUri.OriginalString, bitmapImage);
        return bitmapImage;
    }

    // The calling assembly is read here, not in GetResourceUri(path), where it would be this
    // loader's own assembly.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ImageSource GetImage(string path, int decodeSize)
    {
        // Paths starting with "http" are used as absolute URIs as they stand, and anything else is
        // resolved as a resource of the calling assembly; neither result goes through the cache.
        return GetImage(path.StartsWith("http") ? new Uri(path) : GetResourceUri(path, Assembly.GetCallingAssembly().GetName().Name), decodeSize);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ImageSource GetImage(string path)
    {
        return GetImage(path.StartsWith("http") ? new Uri(path) : GetResourceUri(path, Assembly.GetCallingAssembly().GetName().Name));
    }

    /// <summary>
    /// Unlike the overload that takes a decode size, this decodes at full size and builds a new
    /// bitmap each call without reading or filling the cache.
    /// </summary>
    public static ImageSource GetImage(string path, string assembly)
    {
        BitmapImage bitmapImage = new();
        bitmapImage.BeginInit();
        bitmapImage.UriSource = GetResourceUri(path, assembly);
        bitmapImage.EndInit();
        bitmapImage.Freeze();
        return bitmapImage;
    }

    public static ImageSource GetImage(Uri uri, int decodeSize)
    {
        BitmapImage bitmapImage = new();
        bitmapImage.BeginInit();
        if (decodeSize > 0)
        {
            bitmapImage.DecodePixelHeight = decodeSize;
            bitmapImage.DecodePixelWidth = decodeSize;
        }
        bitmapImage.UriSource = uri;
        bitmapImage.EndInit();
        bitmapImage.Freeze();
        return bitmapImage;
    }

    public static ImageSource GetImage(Uri uri)
    {
        BitmapImage bitmapImage = new();
        bitmapImage.BeginInit();
        bitmapImage.UriSource = uri;
        bitmapImage.EndInit();
        bitmapImage.Freeze();
        return bitmapImage;
    }

    public static ImageSource GetImage(string path, Assembly assemblyObject)
    {
        var assemblyName = assemblyObject.GetName().Name;
        return GetImage(path, assemblyName);
    }

    public static Uri GetResourceUri(string path)
    {
        if (!path.StartsWith("http"))
        {
            // GetCallingAssembly here names the assembly whose code called this method, so its own
            // resources are looked up.
            var assemblyName = Assembly.GetCallingAssembly().GetName().Name;
            return GetResourceUri(path, assemblyName);
        }
        return new Uri(path);
    }

    public static Uri GetResourceUri(string path, string assemblyName)
    {
        // Being relative, the URI is resolved against the application's pack base, so the named
        // assembly must be loadable for the image to be found.
        return new Uri(
            string.Format(
                "/{0};component/Resources/Images/{1}",
                assemblyName,
                path
            ),
            UriKind.Relative
        );
    }

    /// <summary>
    /// Returns null when the type has no IconAttribute, the attribute gives no URI, or creating the
    /// bitmap throws; the image it returns is neither frozen nor cached.
    /// </summary>
    public static ImageSource GetIconFor(Type type)
    {
        AttributeLoader<IconAttribute> attributeLoader = new(type);
        if (attributeLoader.AttributesFound)
        {
            Uri iconUri = attributeLoader.GetSingle().GetUri();
            if (iconUri != null)
            {
                try
                {
                    return new BitmapImage(iconUri);
                }
                catch (Exception) { }
            }
        }
        return null;
    }
}
