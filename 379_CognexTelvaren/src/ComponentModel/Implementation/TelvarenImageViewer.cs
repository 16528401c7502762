using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// The TelvarenImageViewer class enables images produced on systems using other
	/// runtimes to be displayed in systems that do not use a runtime
	/// or on multiple systems simultaneously.
	/// Displaying an image from another runtime could be useful after an execution
	/// to ease troubleshooting of the displayed image.
	/// </summary>
	public class TelvarenImageViewer : TelvarenComponentBase, ITelvarenViewService, ITelvarenServiceProvider, ITelvarenUIDocumentService, ITelvarenZoomPanSettingsService, ITelvarenImageConfigureService, ITelvarenMultiImageConfigureService, ITelvarenMultiZoomPanSettingsService
	{
		#region Data members

		// Image viewer does not support more than 4 sources of images.
		private const int MaximumSupportedSubSystems = 4;

		#region Properties

		#region Standard public static TelvarenPropertyDescriptor[] __propertyDescriptors array
		/// <summary>
		/// Descriptor names map to result slots: "Image" to Result[0] and "Image::n" to Result[n].
		/// All four subscribe to the one ResultChanged event, so any refresh notifies every slot.
		/// </summary>
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]{
						new TelvarenPropertyDescriptor<TelvarenImageViewer, ITelvarenImage>("Image", obj=>obj.Result[0], null, null,
								(obj, h)=>obj.ResultChanged+=h, (obj, h)=>obj.ResultChanged-=h),
						new TelvarenPropertyDescriptor<TelvarenImageViewer, ITelvarenImage>("Image::1", obj=>obj.Result[1], null, null,
								(obj, h)=>obj.ResultChanged+=h, (obj, h)=>obj.ResultChanged-=h),
						new TelvarenPropertyDescriptor<TelvarenImageViewer, ITelvarenImage>("Image::2", obj=>obj.Result[2], null, null,
								(obj, h)=>obj.ResultChanged+=h, (obj, h)=>obj.ResultChanged-=h),
						new TelvarenPropertyDescriptor<TelvarenImageViewer, ITelvarenImage>("Image::3", obj=>obj.Result[3], null, null,
								(obj, h)=>obj.ResultChanged+=h, (obj, h)=>obj.ResultChanged-=h)
				};

		private static TelvarenPropertyDescriptorCollection __properties;

		#endregion
		#region Standard public methods

		/// <summary>
		/// Returns the first-level properties for the type. Supports the Run Time
		/// page in the GUI.
		/// </summary>
		/// <returns>
		/// First-level properties as a PropertyDescriptorCollection.
		/// </returns>
		public override PropertyDescriptorCollection GetProperties()
		{
			// Built on first call and kept in a static field, so every viewer instance shares one
			// collection built from the first caller's base properties.
			if (__properties == null)
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			return __properties;
		}

		#endregion
		#endregion

		#region TelvarenView Management

		private ITelvarenUIDocument[] _uiDocuments;

		#region ITelvarenViewService Members

		/// <summary>
		/// Only browse name "ImageOnly" exists. It must match the document name set in
		/// CreateImageView, or FindDocument in CreateView has nothing to find.
		/// </summary>
		private static readonly ITelvarenNamedItem[] __availableViews = new ITelvarenNamedItem[]{
			   new TelvarenNamedItem("ImageOnly", "Image only", "Image only")
	 };

		// Only one view is always provided by this provider.
		public ITelvarenNamedItem[] AvailableViews
		{
			get
			{
				return __availableViews;
			}
		}

		public event EventHandler AvailableViewsChanged;

		public ITelvarenView CreateView(string browseName)
		{
			AvailableViewsChanged += null;
			// Reading UIDocuments creates the documents on first use, so a view can be created
			// before anything has assigned them.
			ITelvarenView telvarenView = (ITelvarenView) TelvarenUIDocument.FindDocument(this.UIDocuments, browseName).CreateView(typeof(ITelvarenView), this);
			TelvarenTrace.TraceWithTimestamp("Done creating View " + browseName);
			return telvarenView;
		}
		#endregion

		#region ITelvarenUIDocumentService Members

		// ITelvarenUIDocumentService: Get the collection of UI documents.
		public ITelvarenUIDocument[] UIDocuments
		{
			get
			{
				if (_uiDocuments == null)
					_uiDocuments = CreateUIDocuments();
				return _uiDocuments;
			}

			// Raises UIDocumentsChanged on every assignment, even when the same array is set
			// again.
			set
			{
				_uiDocuments = value;
				this.RaiseEvent(UIDocumentsChanged);
			}
		}

		private ITelvarenUIDocument[] CreateUIDocuments()
		{
			List<ITelvarenUIDocument> results = new List<ITelvarenUIDocument>();
			results.Add(CreateImageView());
			return results.ToArray();
		}

		public event EventHandler UIDocumentsChanged;

		// Create a document containing an image only.  
		private TelvarenUIDocument CreateImageView()
		{
			TelvarenUIDocument result = new TelvarenUIDocument();
			result.Name = "ImageOnly";
			result.Editor = "Auto";
			// The grid takes the view count and starting view given to the constructor, which are
			// fixed before the documents can first be created.
			result.AddComponent(TelvarenEasyViewMethods.CreateImageGrid("System.Image", true, false, _numberOfViews, _startingViews));

			return result;
		}
		#endregion
		#endregion

		#region Static Data Members
		/// <summary>
		/// These are static, so the one-image cache per camera index is shared by every viewer
		/// instance. Two viewers showing the same camera index replace each other's cached image.
		/// </summary>
		private static readonly ITelvarenImage[] __lastImage = new ITelvarenImage[MaximumSupportedSubSystems];
		private static readonly int[] __lastImageHashCode = new int[MaximumSupportedSubSystems];
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// A viewer of one image file (camera index 0) in one view; the second path names the
		/// image where it came from (a copy of a remote file is read from the first).
		/// </summary>
		public TelvarenImageViewer(string localFilePath, string filePathForCache)
				: this(new[] { new TelvarenImageViewerInfo { FileFullPath = localFilePath, OriginalFileFullPath = filePathForCache } }, 1, 0)
		{
		}

		/// <summary>
		/// TelvarenImageViewer constructor
		/// </summary>
		public TelvarenImageViewer(IEnumerable<TelvarenImageViewerInfo> imageInfos, int numberOfViews, int startingView)
				: base("ImageViewer", "ImageViewer", "ImageViewer")
		{
			_numberOfViews = numberOfViews;
			_startingViews = startingView;
			_imageInfo = imageInfos;

			// Only the file headers are read here, to build each camera's configuration. Pixel
			// data is read later in GetTransformedImage. A camera index outside 0 to 3 or an
			// unreadable file lands in the catch and only flags that entry.
			foreach (var imageInfo in _imageInfo)
			{
				try
				{
					using (Stream f = File.Open(imageInfo.FileFullPath, FileMode.Open, FileAccess.Read))
					{
						BinaryReader b = new BinaryReader(f);
						TelvarenNativeMethods.BITMAPFILEHEADER fileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER();
						TelvarenNativeMethods.BITMAPINFO nativeBitmapInfo = new TelvarenNativeMethods.BITMAPINFO();

						// read bitmap file header
						fileHeader.Read(b);

						// check magic number
						if (fileHeader.bfType != 0x4D42)
						{
							throw new FormatException("Invalid BMP format");
						}

						// this large structure has a bitmap header with more fields
						nativeBitmapInfo.Read(b);

						// ValidBounds starts half a pixel before the origin. GetTransformedImage
						// truncates the corner toward zero, so -0.5 gives 0 columns and 0 rows to
						// skip.
						_nativeImageConfigurations[imageInfo.CameraIndex] = new TelvarenImageConfiguration
						{
							// set some sensible defaults when displaying the image
							ImageQuality = Imaging.TelvarenImageQuality.Highest,
							Orientation = TelvarenCoordinateOrientation.BottomLeft, // default native BMP orientation
							PixelFormat = nativeBitmapInfo.PixelFormat,
							Size = new TelvarenVector2(nativeBitmapInfo.bmiHeader.biWidth, Math.Abs(nativeBitmapInfo.bmiHeader.biHeight)), // abs as it could be negative sometimes
							ValidBounds = new TelvarenRectangleF(-0.5f, -0.5f, nativeBitmapInfo.bmiHeader.biWidth, Math.Abs(nativeBitmapInfo.bmiHeader.biHeight))
						};

						_imageConfigurations[imageInfo.CameraIndex] = _nativeImageConfigurations[imageInfo.CameraIndex];
					}
				}
				catch (Exception)
				{
					imageInfo.ErrorWhileLoadingImage = true;
				}
			}
			// Built after the loop, so each service starts from the configurations read above.
			// Later assignments to _imageConfigurations are not pushed into these services.
			CreateImageConfigurationServices();

			_invoker = new TelvarenEventNotifier();
			_invoker.Notify += Invoker_Notify;
		}
		#endregion
		#region Public Interface

		/// <summary>
		/// Gets the native image configuration read from the first image file.
		/// </summary>
		public TelvarenImageConfiguration NativeImageConfiguration
		{
			get
			{
				// Only camera 0 is exposed here; other cameras are reached through the multi-image
				// indexer.
				return _nativeImageConfigurations[0];
			}

			internal set
			{
				if (_nativeImageConfigurations[0] != value)
				{
					_nativeImageConfigurations[0] = value;
					this.RaiseEvent(NativeImageConfigurationChanged);
				}
			}
		}

		/// <summary>
		/// Event raised when <see cref="NativeImageConfiguration"/> changes.
		/// </summary>
		public event EventHandler NativeImageConfigurationChanged;

		/// <summary>
		/// Currently active image configuration, changing it will trigger refreshing
		/// all the images across all cameras.
		/// </summary>
		public TelvarenImageConfiguration ImageConfiguration
		{
			get
			{
				return _imageConfigurations[0];
			}

			set
			{
				// _settingValue stays true until the finally block of RefreshImage resets it. A
				// set made while a refresh is running, for example from a ResultChanged handler,
				// is ignored.
				if (!_imageConfigurations[0].Equals(value) && !_settingValue)
				{
					_settingValue = true;
					_imageConfigurations[0] = value;
					// Only camera 0's configuration changes, but every camera's image is
					// regenerated.
					RefreshImage();
				}
			}
		}

		/// <summary>
		/// Indicates if the images captured for this subsystem are to be sent.
		/// </summary>
		public bool SendImagesEnabled
		{
			get
			{
				// Required, always returns the same value.
				return true;
			}

			set
			{
			}
		}
		#endregion	
		#region Private Implementation

		private readonly TelvarenEventNotifier _invoker;
		private readonly IEnumerable<TelvarenImageViewerInfo> _imageInfo;
		private bool _settingValue = false;
		private readonly int _numberOfViews;
		private readonly int _startingViews;
		#endregion
		#region ITelvarenImageConfigureService Implementation
		// Class that allows independent accesss on a per-imager and per-view basis
		// to some services provided independent of the full Runtime.
		private class TelvarenImageConfigureService : ITelvarenImageConfigureService
		{
			private TelvarenImageConfiguration _nativeImageConfiguration;

			internal TelvarenImageConfigureService(TelvarenImageConfiguration imageConfiguration, TelvarenImageConfiguration nativeImageConfiguration)
			{
				this.ImageConfiguration = imageConfiguration;
				this.NativeImageConfiguration = nativeImageConfiguration;
			}

			public TelvarenImageConfiguration NativeImageConfiguration
			{
				get
				{
					return _nativeImageConfiguration;
				}

				private set
				{
					if (_nativeImageConfiguration != value)
					{
						_nativeImageConfiguration = value;
						if (NativeImageConfigurationChanged != null)
						{
							NativeImageConfigurationChanged(this, EventArgs.Empty);
						}
					}
				}
			}

			// ITelvarenImageConfigureService: NativeImageConfiguration changed event
			public event EventHandler NativeImageConfigurationChanged;

			// ITelvarenImageConfigureService: Default image configuration property getter/ setter.
			public TelvarenImageConfiguration ImageConfiguration
			{
				get;
				set;
			}

			public bool SendImagesEnabled
			{
				get
				{
					// Required, always returns the same value.
					return true;
				}

				set
				{
				}
			}
		}
		#endregion	   
		#region Private data members

		private readonly TelvarenImageConfiguration[] _nativeImageConfigurations = new TelvarenImageConfiguration[MaximumSupportedSubSystems];

		// Local copy of the configurations that can be updated then used by the main thread.
		private readonly TelvarenImageConfiguration[] _imageConfigurations = new TelvarenImageConfiguration[MaximumSupportedSubSystems];

		// Array of services that allow independent access on a per-imager basis to some services.
		private ITelvarenImageConfigureService[] _imageConfigurationServices;

		#endregion
		#region ITelvarenMultiImageConfigureService Implementation

		// ITelvarenMultiImageConfigureService: Create multiple image configuration services.
		private void CreateImageConfigurationServices()
		{
			_imageConfigurationServices = new ITelvarenImageConfigureService[MaximumSupportedSubSystems];
			for (int i = 0; i < MaximumSupportedSubSystems; ++i)
			{
				_imageConfigurationServices[i] = new TelvarenImageConfigureService(_imageConfigurations[i], _nativeImageConfigurations[i]);
			}
		}

		// ITelvarenMultiImageConfigureService: Get per-subsystem image configure services.
		ITelvarenImageConfigureService ITelvarenMultiImageConfigureService.this[int subSystem]
		{
			get
			{
				// No fallback here: an index outside 0 to 3 throws IndexOutOfRangeException.
				return this._imageConfigurationServices[subSystem];
			}
		}

		#endregion	   
		#region Image Transformation

		// Resample the image described by localFilePath and render it within the given
		// local bounds and at the given size.  The filePathForCache parameter is used
		// as the basis for caching -- it might not be the same file as localFilePath
		// due to file staging, but it should correspond 1:1 with the given Url.
		private unsafe ITelvarenImage GetTransformedImage(string localFilePath, string filePathForCache, TelvarenRectangleF bound, TelvarenVector2 size, int camera)
		{
			// Rounded to two decimals, the same precision the cache key uses. Example: size.X 320
			// over bound.SizeX 640 gives 0.50, stored in the key as 50.
			float scale = (float)Math.Round(size.X / bound.SizeX, 2);

			// Use the cached image, if possible
			int checksum = filePathForCache.GetHashCode()
					^ bound.GetHashCode()
					^ ((int)(scale * 100.0)).GetHashCode();
			// A hit needs the same path, bounds and rounded scale for this camera, and a cached
			// image whose buffer is still present.
			if (__lastImageHashCode[camera] == checksum
					&& __lastImage[camera] != null && __lastImage[camera].Buffer != null)
			{
				return __lastImage[camera];
			}

			// Otherwise, generate a new one; the cached image is disposed once it has been replaced
			ITelvarenImage previousImage = __lastImage[camera];

			using (Stream f = File.Open(localFilePath, FileMode.Open, FileAccess.Read))
			{
				if (f == null)
				{
					return null;
				}

				// Rescale properly for downsize operations (but not for upsize since we just
				// read in the same bits that we start off with)
				float nativeScale = scale;
				// Clamped to at most 1, so an upscale reads the crop at native resolution and
				// deltaY is never below 65536.
				nativeScale = (nativeScale < 1.0) ? nativeScale : 1.0f;

				// Calculate dimensions of the crop area
				int cropWidth = (int)(bound.SizeX * nativeScale);
				// Example: bounds of 640 by 480 at scale 0.5 give a 320 by 240 crop.
				int cropHeight = (int)(bound.SizeY * nativeScale);

				// read bitmap file header
				BinaryReader b = new BinaryReader(f);
				TelvarenNativeMethods.BITMAPFILEHEADER fileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER();
				TelvarenNativeMethods.BITMAPINFO nativeBitmapInfo = new TelvarenNativeMethods.BITMAPINFO();

				fileHeader.Read(b);

				// check magic number
				if (fileHeader.bfType != 0x4D42)
				{
					throw new FormatException("Invalid BMP format");
				}

				// this large structure has a bitmap header with more fields
				nativeBitmapInfo.Read(b);

				// scan through padding
				b.BaseStream.Seek(fileHeader.bfOffBits - b.BaseStream.Position, SeekOrigin.Current);

				// create the native image buffer - usually, grayscale (8bpp) orrgb32 (24bpp on disk, 32bpp in mem)
				TelvarenPixelFormat pixelFormat = nativeBitmapInfo.PixelFormat;
				// Unknown and Binary32 are rejected before any buffer is allocated. The flag is
				// set here because the catch below only covers the try block.
				if (pixelFormat == TelvarenPixelFormat.Unknown || pixelFormat == TelvarenPixelFormat.Binary32)
				{
					ErrorWhileLoadingImage = true;
					throw new ArgumentException("Unsupported pixel format.");
				}

				// A width of zero or less is rejected because the scanline sizes and the bounds
				// check below are computed from it.
				if (nativeBitmapInfo.bmiHeader.biWidth <= 0)
				{
					ErrorWhileLoadingImage = true;
					throw new FormatException("Invalid BMP format");
				}

				// create the new bitmap using the selected palette from the Bmp for grayscale case to make conversion easy
				// instead of nearest neighbor conversions on the entire image
				ITelvarenImageBuffer sourceBuffer = (pixelFormat != TelvarenPixelFormat.Gray8)
					? TelvarenImage.CreateBuffer(new TelvarenVector2(cropWidth, cropHeight), pixelFormat)
					: TelvarenImage.CreateBuffer(new TelvarenVector2(cropWidth, cropHeight), pixelFormat, nativeBitmapInfo.GetPalette());

				// create the cropped image for data transfer, eventual resample
				TelvarenImage croppedImage = new TelvarenImage
					(bound,	// Size
					TelvarenCoordinateOrientation.BottomLeft,// orientation (always bottom-left)
					sourceBuffer,// buffer
					new TelvarenRectangle(0, 0, cropWidth, cropHeight) // crop
					);

				// Allocate some memory, save the lock
				ITelvarenImageData data = null;
				byte[] scanBuffer = null;
				// Holds the default handle until allocation; the finally block frees it.
				var scanBufferPin = new GCHandle();
				bool loaded = false;

				// Must evenly divide
				uint deltaY = (uint)(65536.0 / nativeScale);

				// deltaY is a 16.16 fixed-point step in source pixels per output pixel. Scale 1
				// gives 65536, one pixel; 0.5 gives 131072, two pixels. The same step is used for
				// rows and columns.
				try
				{
					TelvarenRectangle lockRect = new TelvarenRectangle(0, 0, cropWidth, cropHeight);
					data = sourceBuffer.LockBits(lockRect, TelvarenImageLockMode.WriteOnly);

					// dest memory
					IntPtr dest = data.Scan0;
					// Formats under 8 bits per pixel give 0 here, for example 1 >> 3. That case is
					// rejected below.
					uint bytesPerPixel = ((uint)TelvarenImage.BitsPerPixel(croppedImage.Buffer.PixelFormat)) >> 3; // should be consistent with pixelFormat

					// MANAGED_HELPER: Marshal.Copy equivalent using stream.Read to load the data
					// Load an entire scanline at once and then run through it
					int inputScanWidth = nativeBitmapInfo.bmiHeader.biWidth * (int)bytesPerPixel;
					// The output stride comes from the destination buffer and can exceed
					// outputSkipWidth. The copy loops write only outputSkipWidth bytes per row and
					// then step by the stride.
					int outputScanWidth = ((TelvarenImageBufferDib)sourceBuffer).Stride;

					// input is padded
					uint inputBufferScanWidth = ((uint)(inputScanWidth + 3)) & ~(uint)3;
					// The cast truncates the left edge toward zero, so the default -0.5 becomes 0
					// columns to skip.
					uint inputSkipWidth = ((uint)bound.X) * bytesPerPixel;
					uint outputSkipWidth = (uint)(cropWidth * bytesPerPixel);

					scanBuffer = new byte[inputBufferScanWidth];
					// Pinned so the raw pointer taken below stays valid while lines are read into
					// the array.
					scanBufferPin = GCHandle.Alloc(scanBuffer, GCHandleType.Pinned);
					IntPtr scanBufferPtr = scanBufferPin.AddrOfPinnedObject();

					// every source byte read for a scanline must lie within the scan buffer
					if (bytesPerPixel == 0)
					{
						throw new FormatException("Invalid BMP format");
					}
					if (cropWidth > 0)
					{
						// This is the offset of the last byte the final output column reads: that
						// column's accumulator as a pixel index, times bytes per pixel, plus the
						// left skip. Example: 320 columns at deltaY 131072, with no skip and 1
						// byte per pixel, reach byte 638.
						ulong lastSourceByte = (ulong)inputSkipWidth
							+ ((32768UL + (ulong)(cropWidth - 1) * deltaY) >> 16) * bytesPerPixel
							+ bytesPerPixel - 1;
						if (lastSourceByte >= (ulong)scanBuffer.Length)
						{
							throw new FormatException("Crop area exceeds the image width.");
						}
					}

					int linesToCopy = cropHeight;

					// (0,0) is bottom-left corner of the matrix, and bottom-right next to
					// it, so we copy from bottom to top. As a special case, if the image
					// Height is negative, then it is actually a top-down bitmap and we can
					// save considerable coordinate conversions
					byte* currentSourceLine;
					// A negative biHeight marks a top-down file. Rows are written forward from the
					// buffer start, and the file is advanced by bound.Y rows.
					if (nativeBitmapInfo.bmiHeader.biHeight < 0)
					{
						currentSourceLine = (byte*)dest.ToPointer(); // address of matrix[0][0] - bottom left
						b.BaseStream.Seek((int)(bound.Y) * inputBufferScanWidth, SeekOrigin.Current);
					}
					else
					{
						// start at top left corner
						currentSourceLine = (byte*)dest.ToPointer() + (cropHeight - 1) * outputScanWidth;
						// In a bottom-up file the first row read is the lowest row of the crop.
						// Output therefore starts at the last buffer row, and the stride is
						// negated to move upward.
						outputScanWidth = -outputScanWidth; // we're going backwards

						// scan through intermediate buffer to get to correct Y value to start copying bits from
						int linesToSkip = nativeBitmapInfo.bmiHeader.biHeight - (int)bound.SizeY - (int)bound.Y;
						// Skips the rows below the crop. Example: biHeight 480, a bound height of
						// 200 and bound.Y of 100 skip 180 rows.
						b.BaseStream.Seek(linesToSkip * inputBufferScanWidth, SeekOrigin.Current);
					}
					// This is half a row in 16.16 fixed point; the integer part, found with >> 16,
					// is the row index.
					uint currentLine = 32768;

					while (linesToCopy-- > 0)
					{
						// read whole lines until the correct starting
						// location, if we haven't already read it in
						uint nextLine = currentLine + deltaY;
						// Reads every row the step passes and keeps only the last one in
						// scanBuffer. At deltaY 131072 the first output row reads rows 0 and 1 and
						// keeps row 1.
						for (uint line = currentLine >> 16; line < (nextLine >> 16); ++line)
						{
							b.Read(scanBuffer, 0, (int)inputBufferScanWidth);
						}
						currentLine += deltaY;
						byte* source = (byte*)(scanBufferPtr) + inputSkipWidth;

						// copy/resample the data across 
						uint accumulator = 32768;
						switch (bytesPerPixel)
						{
							case 1: // grayscale
								for (uint d = 0; d < outputSkipWidth; ++d)
								{
									*(currentSourceLine + d) = *(source + (accumulator >> 16));
									accumulator += deltaY;
								}
								break;

							case 2: // RGB16
								for (uint d = 0; d < outputSkipWidth; d += bytesPerPixel)
								{
									uint newSourceLocation = (accumulator >> 16) * 2;
									*(currentSourceLine + d) = *(source + newSourceLocation);
									*(currentSourceLine + d + 1) = *(source + newSourceLocation + 1);

									accumulator += deltaY;
								}
								break;

							// For 4 bytes per pixel, only the first three bytes of each
							// destination pixel are written.
							default:	// 24-bit and 32-bit images simply copy the necessary RGB
								// components and throw the extra bits away in the process
								for (uint d = 0; d < outputSkipWidth; d += bytesPerPixel)
								{
									// scaledItem is byte-offset of beginning of new data.
									uint scaledItem = (accumulator >> 16) * bytesPerPixel;

									*(currentSourceLine + d) = *(source + scaledItem);
									*(currentSourceLine + d + 1) = *(source + scaledItem + 1);
									*(currentSourceLine + d + 2) = *(source + scaledItem + 2);
									accumulator += deltaY;
								}
								break;
						}

						// next line
						currentSourceLine += outputScanWidth;
					}

					// Success!
					ErrorWhileLoadingImage = false;
					loaded = true;
				}
				catch (Exception)
				{
					this.ErrorWhileLoadingImage = true;
					throw;
				}
				finally
				{
					// Cleanup!
					scanBufferPin.Free();
					if (sourceBuffer != null)
						sourceBuffer.UnlockBits(data);
					if (!loaded)
					{
						((IDisposable)croppedImage).Dispose();
						if (sourceBuffer is IDisposable)
							((IDisposable)sourceBuffer).Dispose();
					}
				}

				// Cache the object for next time
				__lastImage[camera] = croppedImage;
				__lastImageHashCode[camera] = checksum;
				if (previousImage != null && previousImage != croppedImage)
				{
					((IDisposable)previousImage).Dispose();
				}
				return croppedImage;
			} // using
		} // GetTransformedImage
		#endregion


		/// <summary>
		/// Whether there was an error while loading image from disk. This is set when loading image and generating snippets.
		/// </summary>
		public bool ErrorWhileLoadingImage { get; private set; }		

		#region TelvarenComponentBase Overrides

		private class NotifyEventArgs : EventArgs
		{
			public readonly EventHandler Handler;

			public NotifyEventArgs(EventHandler handler)
			{
				this.Handler = handler;
			}
		}

		/// <summary>
		/// Handle re-invoking the operation on the main thread if necessary.
		/// </summary>
		private void Invoker_Notify(object sender, EventArgs e)
		{
			// Other event args are ignored. Only a NotifyEventArgs carrying a handler invokes
			// anything, with this viewer as sender.
			if (e is NotifyEventArgs)
			{
				var handler = (e as NotifyEventArgs).Handler;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Returns a service of a particular type from the current component.
		/// </summary>
		/// <param name="serviceType">Type of service to request.</param>
		/// <returns>The requested service if it's available; null otherwise.</returns>
		public override object GetService(Type serviceType)
		{
			// Look for single-imager services
			if (serviceType == typeof(ITelvarenImageConfigureService))
			{
				// Single-imager requests are answered by the viewer itself, whose members address
				// camera 0.
				return this;
			}
			else if (serviceType == typeof(ITelvarenZoomPanSettingsService))
			{
				return this;
			}
			return base.GetService(serviceType);
		}
		#endregion
		#region IZoomPanService implementation

		/// <summary>
		/// One service per camera slot. The viewer's own zoom and pan members forward to entry 0.
		/// </summary>
		private readonly List<ITelvarenZoomPanSettingsService> _zoomPanSettingsServices = new List<ITelvarenZoomPanSettingsService>
		{
			new TelvarenZoomPanSettingsService(),
			new TelvarenZoomPanSettingsService(),
			new TelvarenZoomPanSettingsService(),
			new TelvarenZoomPanSettingsService()
		};

		/// <summary>
		/// Gets the dimensions of the image (in non-binned pixels).
		/// </summary>
		public TelvarenVector2F ROISize
		{
			get
			{
				return _zoomPanSettingsServices[0].ROISize;
			}
		}

		/// <summary>
		/// Gets the pixel offset from the upper left corner of the physical image sensor.
		/// </summary>
		public TelvarenVector2F Offset
		{
			get
			{
				return _zoomPanSettingsServices[0].Offset;
			}
		}

		/// <summary>
		/// Gets the current zoom mode.
		/// </summary>
		public TelvarenZoomMode ZoomMode
		{
			get
			{
				return _zoomPanSettingsServices[0].ZoomMode;
			}
		}

		/// <summary>
		/// Sets zoom and pan values.
		/// </summary>
		/// <param name="roiSize">New ROI size</param>
		/// <param name="offset">New offset</param>
		/// <param name="zoomMode">New zoom mode</param>
		public void SetZoomPanSettings(TelvarenVector2F roiSize, TelvarenVector2F offset, TelvarenZoomMode zoomMode)
		{
			// Forward the call to the current zoom pan service
			_zoomPanSettingsServices[0].SetZoomPanSettings(roiSize, offset, zoomMode);
		}

		/// <summary>
		/// Raised when zoom and pan settings are about to be applied.
		/// </summary>
		event EventHandler ITelvarenZoomPanSettingsService.ApplyZoomPanSettings
		{
			add
			{
				// Subscribers attach to camera 0's service only.
				_zoomPanSettingsServices[0].ApplyZoomPanSettings += value;
			}
			remove
			{
				_zoomPanSettingsServices[0].ApplyZoomPanSettings -= value;
			}
		}

		/// <summary>
		/// Forces the ApplyZoomPanSettings event to fire.
		/// </summary>
		public void RaiseApplyZoomPanSettings()
		{
			_zoomPanSettingsServices[0].RaiseApplyZoomPanSettings();
		}

		#endregion
		#region Result Management

		private readonly ITelvarenImage[] _result = new ITelvarenImage[MaximumSupportedSubSystems];

		public ITelvarenImage[] Result
		{
			get
			{
				return _result;
			}
		}

		public event EventHandler ResultChanged;

		/// <summary>
		/// A failing camera keeps its previous Result entry and is flagged on its imageInfo as well
		/// as on the viewer. ResultChanged is still raised for the cameras that loaded.
		/// </summary>
		public void RefreshImage()
		{
			try
			{
				bool anyFailed = false;
				foreach (TelvarenImageViewerInfo imageInfo in _imageInfo)
				{
					try
					{
						_result[imageInfo.CameraIndex] = GetTransformedImage(imageInfo.FileFullPath, imageInfo.OriginalFileFullPath,
								_imageConfigurations[imageInfo.CameraIndex].ValidBounds, _imageConfigurations[imageInfo.CameraIndex].Size, imageInfo.CameraIndex);
					}
					catch (Exception)
					{
						this.ErrorWhileLoadingImage = true;
						imageInfo.ErrorWhileLoadingImage = true;
						anyFailed = true;
					}
				}
				if (anyFailed)
				{
					this.ErrorWhileLoadingImage = true;
				}
				if (ResultChanged != null)
				{
					ResultChanged(this, EventArgs.Empty);
				}
				return;
			}
			catch (Exception)
			{
				// Reached only for failures outside the per-camera catch, such as enumerating
				// _imageInfo or a ResultChanged handler throwing.
				this.ErrorWhileLoadingImage = true;
			}
			finally
			{
				// Always runs, so the ImageConfiguration setter accepts new values again.
				_settingValue = false;
			}
		}
		#endregion

		//images used to show on the results tab
		public static int ImageNumberInCurrentFolder { get; set; }
		public static int CurrentImageNumber { get; set; }

		ITelvarenZoomPanSettingsService ITelvarenMultiZoomPanSettingsService.this[int subSystem]
		{
			get
			{
				// An index at or past Count falls back to camera 0. A negative index is passed to
				// the list and throws.
				if (_zoomPanSettingsServices.Count > subSystem)
				{
					return _zoomPanSettingsServices[subSystem];
				}
				else // If over flow return the default
				{
					return _zoomPanSettingsServices[0];
				}
			}
		}

		public List<ITelvarenZoomPanSettingsService> ZoomPanSettingsServices
		{
			get
			{
				// Returns the live list, so callers see and can change the same services the
				// viewer forwards to.
				return _zoomPanSettingsServices;
			}
		}
	}
}
