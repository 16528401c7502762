/*
 * Builds a device picture for WPF multi-bindings by stacking a background, a state overlay and a
 * caption overlay. The static constructor preloads every image it can find into one dictionary
 * keyed by URI. These are the generic icons for each device type, the typed icons listed in the
 * assembly's compiled resources, and the state and network-type overlays whose names come from
 * enum member names. Convert rebuilds the same URI forms from its four bound strings and only
 * looks them up, never loading images itself. It renders the layers it finds onto a bitmap sized
 * by the background.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Extensions;
using static Cognex.Launcher.Sdk.DeviceModel;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
	public class DeviceImageConverter : MarkupExtension, IMultiValueConverter
	{
		#region Private Data Members

		/// <summary>
		/// Drawn when no background matches, so Convert always has a layer that fixes the output
		/// size.
		/// </summary>
		private static readonly BitmapImage					nullImage;
		private static readonly Dictionary<Uri, BitmapImage>	deviceBackgroundImages;
		private static readonly List<string>					resourceNames;

		#endregion

		#region Constructors

		static DeviceImageConverter()
		{
			// Fallback for missing image.
			nullImage	= new BitmapImage(ImageUtilities.GetImageUri("images/device_image.png"));

			// List of device type images.
			resourceNames	= new List<string> { "camera", "ioNode", "lightController", "trigger", "controller", "powerSupply" };

			deviceBackgroundImages = new Dictionary<Uri, BitmapImage>();

			// Preload all images.
			var names = GetResourceNames();

			foreach (var type in resourceNames)
			{
				// Add generic icons.
				var genericUri = ImageUtilities.GetImageUri(string.Format("images/{0}.png", type));

				deviceBackgroundImages.Add(genericUri, new BitmapImage(genericUri));

				// Add strongly typed icons (camera pages).
				foreach (var uri in names.Where(path => path.StartsWith($@"images/{type.ToLowerInvariant()}") && !path.Contains("unreadable-1") && !path.Contains("unreadable-2"))
										 .Select(path => new Uri(string.Format("unreadable:{0}", path).ToLowerInvariant(), UriKind.Absolute)).ToList())
				{
					try
					{
						// An IOException skips just this image, leaving its URI absent so Convert
						// treats it as not found.
						var image = new BitmapImage(uri);

						deviceBackgroundImages.Add(uri, image);
					}
					catch (IOException)
					{
					}
				}

				// States.
				foreach (var state in Enum.GetNames(typeof(State)))
				{
					try
					{
						var uri = ImageUtilities.GetImageUri(string.Format(@"images/{0}_{1}.png", type, state));
						var image = new BitmapImage(uri);

						deviceBackgroundImages.Add(uri, image);
					}
					catch (IOException)
					{
					}
				}

				// Network types.
				foreach (var networkType in Enum.GetNames(typeof(NetworkConnectionType)))
				{
					try
					{
						var uri = ImageUtilities.GetImageUri(string.Format(@"images/{0}_{1}.png", type, networkType));
						var image = new BitmapImage(uri);

						deviceBackgroundImages.Add(uri, image);
					}
					catch (IOException)
					{
					}
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reads the keys of the assembly's .g.resources stream, where WPF stores compiled
		/// resources such as images; each key is a resource path.
		/// </summary>
		public static List<string> GetResourceNames()
		{
			var assembly			= Assembly.GetExecutingAssembly();
			var resourceName		= assembly.GetName().Name + ".g.resources";
			using (var stream		= assembly.GetManifestResourceStream(resourceName))
			using (var reader		= new ResourceReader(stream))
				return (from entry	in reader.Cast<DictionaryEntry>() select (string)entry.Key).ToList();
		}

		#endregion

		#region Public Methods

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Values arrive in binding order: device type, name, state, caption; any non-string
			// value becomes null.
			var type	= values[0] as string;
			var name	= values[1] as string;
			var state	= values[2] as string;
			var caption	= values[3] as string;

			// Only type and name are required; a missing state or caption just drops that layer.
			if (type == null || name == null)
			{
				throw new InvalidCastException();
			}

			var backgroundUri	= ImageUtilities.GetImageUri(string.Format(@"images/{0}_{1}.png", type, name).ToLowerInvariant());

			var stateUri		= string.IsNullOrEmpty(state)
				? new Uri("unreadable:none")
				: ImageUtilities.GetImageUri(string.Format(@"images/{0}_{1}.png", type, state));

			// A caption is shown only together with a state, so an empty state suppresses it too.
			var captionUri		= string.IsNullOrEmpty(state) || string.IsNullOrEmpty(caption)
				? new Uri("unreadable:none")
				: ImageUtilities.GetImageUri(string.Format(@"images/{0}_{1}.png", type, caption));

			// URIs that were never preloaded yield the fallback image for the background and null
			// for the overlays.
			var bg		= deviceBackgroundImages.GetValueOrDefault(backgroundUri, nullImage);
			var stateImage	= deviceBackgroundImages.GetValueOrDefault(stateUri);
			var cap		= deviceBackgroundImages.GetValueOrDefault(captionUri);

			var drawingVisual = new DrawingVisual();

			using (var context = drawingVisual.RenderOpen())
			{
				// Every layer is drawn at its own pixel size from the top-left corner; anything
				// beyond the background's size falls outside the output bitmap.
				context.DrawImage(bg, new Rect(0, 0, bg.PixelWidth, bg.PixelHeight));

				if (stateImage != null)
				{
					context.DrawImage(stateImage, new Rect(0, 0, stateImage.PixelWidth, stateImage.PixelHeight));
				}

				if (cap != null)
				{
					context.DrawImage(cap, new Rect(0, 0, cap.PixelWidth, cap.PixelHeight));
				}
			}

			// The output takes the background's pixel dimensions at 96 DPI.
			var bitmap = new RenderTargetBitmap(bg.PixelWidth, bg.PixelHeight, 96, 96, PixelFormats.Pbgra32);
			bitmap.Render(drawingVisual);

			return bitmap;
		}

		/// <summary>
		/// Converting back is not supported; the binding receives UnsetValue.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
			=> new object[] { DependencyProperty.UnsetValue };

		/// <summary>
		/// Returning itself lets XAML create and use the converter inline as a markup extension.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		#endregion
	}
}
