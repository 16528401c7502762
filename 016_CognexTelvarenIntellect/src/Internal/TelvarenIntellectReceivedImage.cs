/*
 * Assembles one inspection image from a sequence of packets read through a
 * TelvarenIntellectBinaryReader. A Start packet fixes the image geometry, creates and locks the
 * destination bitmap and stores fixed-point resampling parameters in the reader's fields.
 * ImageData packets are then decoded as grayscale, per-channel color or run-length marking planes,
 * and PaletteEntries packets fill a 256-entry marking palette. CompleteImage checks that the
 * required planes arrived and unlocks the buffer, and FullResolutionImage finishes a
 * full-resolution image. Every packet other than Start is ignored until a Start has created the
 * bitmap, and the palette and an intensity or full RGB image must precede marking data.
 */
using System;
using System.Drawing;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Imaging;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Intellect.Internal
{
	#region Class: TelvarenIntellectReceivedImage
	internal class TelvarenIntellectReceivedImage : IDisposable
	{
		#region Fields
		/// <summary>
		/// Zero means no Start has been accepted yet; it is set only once the bitmap is created, so
		/// a Start for a Green, Blue or Unknown plane leaves it zero.
		/// </summary>
		int _imageId;

		string _fileName;
		string _fileExtension;

		/// <summary>
		/// Both rectangles come from inclusive corners, so corners 10 and 109 give a width of 100;
		/// once set, every later Start must carry the same values.
		/// </summary>
		Rectangle _fullRect, _rect;
		Size _ccdSize;
		/// <summary>
		/// Latched from the first Start that carries a non-zero factor and then used for Size and
		/// marking scaling across all planes.
		/// </summary>
		byte _skipRows = 0, _skipColumns = 0;

		TelvarenReferenceHandle<TelvarenImage> _bitmap = new TelvarenReferenceHandle<TelvarenImage>();
		ITelvarenImageData _imageData;
		/// <summary>
		/// 256 entries holding either a 16-bit Rgb565 value or three bytes packed blue-low, as
		/// built in ProcessMarkingPaletteData.
		/// </summary>
		int[] _markingPalette;
		sbyte _productResult;		
		#endregion

		#region Progress
		bool _receivedCompleteImage;

		bool _receivedIntensityImage;
		bool _receivedRedImage;
		bool _receivedGreenImage;
		bool _receivedBlueImage;
		bool _receivedMarkingImage;
		bool _receivedMarkingPalette;

		/// <summary>
		/// Counts rows of the current plane only and is reset by each Start.
		/// </summary>
		int _rowsReceived;
		/// <summary>
		/// Shared counter: it counts palette entries while the palette loads and pixel offsets
		/// while marking runs arrive, and is reset to zero when each finishes.
		/// </summary>
		int _currentBufferOffset;
		#endregion

		#region Image Plane
		ImagePlaneFormat _currentPlaneFormat = ImagePlaneFormat.Undefined;
		ImagePlaneType _currentPlaneType;
		byte _currentPlaneSkipRows, _currentPlaneSkipColumns;
		byte _currentPlaneCompressionBits;
		#endregion

		#region Structures
		internal enum ImageSelect : byte
		{
			All, Passing, WarningFailed, Failed, StopOnFailed, NoSkip
		}
		/// <summary>
		/// Only Uncompressed and MarkingImage data is decoded; ImageData packets for the other
		/// formats are read past without effect.
		/// </summary>
		internal enum ImagePlaneFormat : byte
		{
			Uncompressed = 0,
			Huffman1D = 1,
			NBitResidual = 2,
			FullDepth = 3,
			RunLength = 4,
			MarkingImage = 5,
			ColorImage = 6,
			Undefined = 0xFF
		}
		internal enum ImagePlaneType : ushort
		{
			Unknown = 0,
			Red = 1,
			Green = 2,
			Blue = 3,
			System = 4,
			Marking = 5
		}		
		#endregion

		#region Props
		public bool IsComplete
		{
			get { return _receivedCompleteImage; }
		}
		public ITelvarenImage Bitmap
		{
			get { return _bitmap.Get(); }
		}

		public int ID { get { return _imageId; } }

		/// <summary>
		/// Results of 16 and above fail, 0 to 15 warn, -1 passes, and anything lower, including the
		/// -2 set for an uninspected product, is Unknown.
		/// </summary>
		public TelvarenStatusLevel Status
		{
			get {
				if (_productResult >= 16)
					return TelvarenStatusLevel.Fail;
				else if (_productResult > -1)
					return TelvarenStatusLevel.Warning;
				else if (_productResult == -1)
					return TelvarenStatusLevel.Pass;
				else
					return TelvarenStatusLevel.Unknown;
			}
		}

		public bool HasMarkings
		{
			get { return _receivedMarkingImage; }
		}

		/// <summary>
		/// Throws a communication exception if no Start has created the bitmap yet.
		/// </summary>
		TelvarenPixelFormat PixelFormat
		{
			get
			{
				TelvarenImage bmp = _bitmap.Get();
				if (bmp == null)
					throw new TelvarenCommunicationException();
				return bmp.Buffer.PixelFormat;
			}
		}
		/// <summary>
		/// Source size after skipping; for example a width of 640 with a skip of 1 gives (639 / 2)
		/// + 1 = 320 columns.
		/// </summary>
		Size Size
		{
			get
			{
				return new Size(
					(_rect.Width - 1) / (_skipColumns + 1) + 1,
					(_rect.Height - 1) / (_skipRows + 1) + 1);
			}
		}
		/// <summary>
		/// Same formula as Size but with the skip factors of the plane now being received, which
		/// may differ from the latched ones.
		/// </summary>
		Size CurrentPlaneSize
		{
			get
			{
				return new Size(
					(_rect.Width-1)/(_currentPlaneSkipColumns+1)+1,
					(_rect.Height-1)/(_currentPlaneSkipRows+1)+1);
			}
		}
		/// <summary>
		/// True when no rows or columns were skipped, so the received image matches the full
		/// rectangle.
		/// </summary>
		bool FullResolution
		{
			get { return this.Size == _fullRect.Size; }
		}
		#endregion

		#region Public methods
		public void ProcessPacket(TelvarenIntellectBinaryReader response, 
			TelvarenIntellectImagePacketType packetType, TelvarenIntellectImageFormat imageFormat, int expectedImageId, short productId, TelvarenImageConfiguration desiredConfig)
		{
			// Packets arriving after completion are rejected instead of overwriting the finished
			// bitmap.
			if (_receivedCompleteImage)
				throw new TelvarenCommunicationException();

			// Every packet type begins with the image ID, so it is read before dispatching on the
			// type.
			int imageId = response.ReadInt32();

			// Throw away any partial image we have if a new image comes in
			if ((_imageId != 0) && (_imageId != imageId))
				throw new TelvarenCommunicationException();

			// Only checked once an image is under way; an expected ID of zero disables the check.
			if ((_imageId != 0) && (expectedImageId != 0) && (_imageId != expectedImageId))
				throw new TelvarenCommunicationException();

			Rectangle rt = new Rectangle();
			Rectangle fullrt = new Rectangle();
			TelvarenOrthogonalOperation rop;
			TelvarenVector2 dstSize;
			ITelvarenImageBuffer plane;
			TelvarenImage img;
			int bytesPerPixel;

			switch (packetType)
			{
				case TelvarenIntellectImagePacketType.Start:
					rt.X = response.ReadInt16();
					rt.Y = response.ReadInt16();
					rt.Width = response.ReadInt16()+1-rt.X;
					rt.Height = response.ReadInt16()+1-rt.Y;
					if (_rect.IsEmpty)
						_rect = rt;
					else if (_rect != rt)
						throw new TelvarenCommunicationException();

					_currentPlaneFormat = (ImagePlaneFormat) response.ReadUInt8();
					_currentPlaneType = (ImagePlaneType) response.ReadUInt16();

					// A reserved field of the Start layout; it is read only to advance the reader.
					response.ReadUInt16();
					
					_currentPlaneSkipRows = response.ReadUInt8();
					_currentPlaneSkipColumns = response.ReadUInt8();

					if (_skipRows == 0)
						_skipRows = _currentPlaneSkipRows;
					if (_skipColumns == 0)
						_skipColumns = _currentPlaneSkipColumns;

					response.ReadUInt8();
					response.ReadUInt8();
					fullrt.X = response.ReadInt16();
					fullrt.Y = response.ReadInt16();
					fullrt.Width = response.ReadInt16()+1-fullrt.X;
					fullrt.Height = response.ReadInt16()+1-fullrt.Y;

					if (_fullRect.IsEmpty)
						_fullRect = fullrt;
					else if (_fullRect != fullrt)
						throw new TelvarenCommunicationException();

					_currentPlaneCompressionBits = response.ReadUInt8();
					response.ReadUInt8();
					response.ReadUInt8();
					response.ReadUInt8();
					try
					{
						// The field is 16 bits on the wire but must fit a signed byte; a checked
						// cast turns out-of-range results into a communication exception.
						_productResult = checked((sbyte) response.ReadInt16());
						if (_productResult == 0 && productId == -1)
							_productResult = -2;	// Uninspected
					}
					catch (OverflowException ex)
					{
						throw new TelvarenCommunicationException(ex);
					}

					// The CCD size is optional and read only when at least four bytes remain.
					if (response.BytesLeftInLine >= 4)
					{
						_ccdSize.Width = response.ReadInt16();
						_ccdSize.Height = response.ReadInt16();
					}

					_rowsReceived = 0;

					// Create the bitmap here
					if (_bitmap.Get() == null)
					{
						// Sideways orientations swap width and height, so the buffer is allocated
						// with the rotated size.
						rop = TelvarenOrthogonalOperation.ReorientationOperation(default(TelvarenCoordinateOrientation), desiredConfig.Orientation);
						dstSize = desiredConfig.Size;
						if (rop.IsSideways)
							dstSize = new TelvarenVector2(dstSize.Y, dstSize.X);

						// The first plane decides the pixel format: Marking and System give 8-bit
						// indexed, Red gives Rgb32, and RGB565 output overrides both; any other
						// type returns before anything is created.
						switch (_currentPlaneType)
						{
							case ImagePlaneType.Marking:
								if (imageFormat == TelvarenIntellectImageFormat.RGB565)
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.Rgb565, null, false);
								else
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.PaletteIndexed8, null, false);
								break;
							case ImagePlaneType.System:
								if (imageFormat == TelvarenIntellectImageFormat.RGB565)
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.Rgb565, null, false);
								else
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.PaletteIndexed8, null, false);
								break;
							case ImagePlaneType.Red:
								if (imageFormat == TelvarenIntellectImageFormat.RGB565)
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.Rgb565, null, false);
								else
									plane = TelvarenImage.CreateBuffer(dstSize, TelvarenPixelFormat.Rgb32, null, false);
								break;
							default:
								return;
						}

						TelvarenRectangle dstRect = new TelvarenRectangle(TelvarenVector2.Empty, dstSize);
						TelvarenRectangle srcRect = (TelvarenRectangle) _rect;
						img = new TelvarenImage(
							(TelvarenRectangleF) srcRect, desiredConfig.Orientation,
							plane, dstRect);
						// The buffer stays locked from here until CompleteImage, and every plane
						// and marking writer goes through this data.
						_imageData = img.Buffer.LockBits(dstRect, TelvarenImageLockMode.ReadWrite);
						_bitmap.Set(img);

						// First image we got, so set up the resample parameters
						switch (plane.PixelFormat)
						{
							case TelvarenPixelFormat.PaletteIndexed8:
							case TelvarenPixelFormat.Gray8Indexed8:
								bytesPerPixel = 1;
								break;
							case TelvarenPixelFormat.Rgb565:
								bytesPerPixel = 2;
								break;
							case TelvarenPixelFormat.Rgb32:
								bytesPerPixel = 3;
								break;
							default:
								bytesPerPixel = 1;
								break;
						}
						// Horizontal and vertical source steps are 16.16 fixed point, so a source
						// width of 640 and a desired width of 320 give 0x20000, two source pixels
						// per destination pixel.
						response._dstRowsRead = 0;
						response._dstWidth = desiredConfig.Size.X;
						response._dstHeight = desiredConfig.Size.Y;

						response._srcStride = Size.Width;
						response._srcDX16 = (Size.Width << 16) / desiredConfig.Size.X;
						response._srcDY16 = (Size.Height << 16) / desiredConfig.Size.Y;
						response._srcY16 = 0;

						// Don't rescale the bitmap if the size of the bitmap we received is the same as the size we want
						if (Size.Width == desiredConfig.Size.X && Size.Height == desiredConfig.Size.Y && rop.IsEmpty)
						{
							response._imageRescaleRequired = false;
							response._dstStep = bytesPerPixel;
							response._dstStride = _imageData.Stride;
						}
						else
						{
							response._imageRescaleRequired = true;
							if (rop.IsEmpty)
							{
								response._dstStep = bytesPerPixel;
								response._dstStride = _imageData.Stride;
							}
							else
							{
								// With a reorientation the unit x and y vectors are mapped through
								// the buffer transform, turning a rotation into signed byte
								// offsets per destination step and per row.
								ITelvarenTransform2DLinear ropTransform = rop.GetBufferTransform(desiredConfig.Size);
								TelvarenVector2 dstStep = ((ITelvarenTransform2D) ropTransform).MapVector((TelvarenVector2F) new TelvarenVector2(1, 0)).Round();
								TelvarenVector2 dstStride = ((ITelvarenTransform2D) ropTransform).MapVector((TelvarenVector2F) new TelvarenVector2(0, 1)).Round();
								// Real image data coordinates - note to fill the image Step is equal to Y and Stride is X.
								response._dstStep = dstStep.X * bytesPerPixel + dstStep.Y * _imageData.Stride;
								response._dstStride = dstStride.X * bytesPerPixel + dstStride.Y * _imageData.Stride;
							}
						}

						_imageId = imageId;
					}

					break;
				case TelvarenIntellectImagePacketType.ImageName:
					// Name, extension, data, end and palette packets are dropped until a Start has
					// created the bitmap.
					if (_imageId == 0)	// no start packet yet
						break;
					_fileName = response.ReadString();
					break;
				case TelvarenIntellectImagePacketType.ImageExtension:
					if (_imageId == 0)	// no start packet yet
						break;
					_fileExtension = response.ReadString();
					break;

				case TelvarenIntellectImagePacketType.ImageData:
					if (_imageId == 0)	// no start packet yet
						break;
					switch (_currentPlaneFormat)
					{
						case ImagePlaneFormat.Uncompressed:
							this.ProcessUncompressedImageData(response);
							break;
						case ImagePlaneFormat.MarkingImage:
							this.ProcessMarkingImageData(response);
							break;
					}
					break;

				case TelvarenIntellectImagePacketType.End:
					if (_imageId == 0)	// no start packet yet
						break;
					// Resetting the destination row and source position lets the next plane start
					// writing from the top of the bitmap.
					response._dstRowsRead = 0;
					response._srcY16 = 0;
					break;

				case TelvarenIntellectImagePacketType.PaletteEntries:
					if (_imageId == 0)	// no start packet yet
						break;
					ProcessMarkingPaletteData(response);
					break;

				case TelvarenIntellectImagePacketType.CompleteImage:
					if (_imageId == 0)
						break;

					// A red plane implies a color image, so green and blue must both have arrived
					// too.
					if (_receivedRedImage)
					{
						if (!_receivedGreenImage || !_receivedBlueImage)
							throw new TelvarenCommunicationException();
					}

					if (!_receivedIntensityImage)
						throw new TelvarenCommunicationException();

					// Markings need both the run-length image and its palette; having only one of
					// them is rejected.
					if ((_receivedMarkingImage ^ _receivedMarkingPalette))
						throw new TelvarenCommunicationException();

					// Finish the buffer - since we can't do it real-time (like BitmapData does), but only at the end
					TelvarenImage bmp = _bitmap.Get();
					bmp.Buffer.UnlockBits(_imageData);
					_imageData = null;

					// A reduced-resolution image is finished here, while a full-resolution one
					// waits for the FullResolutionImage packet.
					if (!this.FullResolution)
					{
						_receivedCompleteImage = true;
					}
					break;
				case TelvarenIntellectImagePacketType.FullResolutionImage:
					if (_imageId == 0)
						break;
					// Only valid when nothing was skipped; a reduced image must already have been
					// completed by CompleteImage.
					if (!this.FullResolution)
						throw new TelvarenCommunicationException();
					_receivedCompleteImage = true;
					break;
			}
		}
		#endregion

		#region Processors
		private void ProcessUncompressedImageData(
			TelvarenIntellectBinaryReader response)
		{
			// Rows in a packet are its remaining bytes divided by the skipped width, one byte per
			// pixel; a plane counts as received when its running row total reaches Size.Height.
			int desiredWidth = this.Size.Width;
			int bytesPerLine = _imageData.Width;
			int bytesInPacket = response.BytesLeftInLine;	// Uncompressed, 1 byte per pixel & line
			int rowsInPacket = bytesInPacket / desiredWidth;
			bool rowsReceivedFull = (_rowsReceived + rowsInPacket) == this.Size.Height;

			switch (_currentPlaneType)
			{
				// Uncompressed marking data is written as grayscale and counts as the intensity
				// image.
				case ImagePlaneType.Marking:
					// If there's not a system image going to be sent down, use the marking image as black & white
					ProcessGrayscalePlaneImageData(response);
					if (rowsReceivedFull)
						_receivedIntensityImage = true;
					break;
				case ImagePlaneType.System:
					// Once a red plane exists the system plane is not drawn, but its rows are
					// still counted and it still sets the intensity flag.
					if (!_receivedRedImage)
						ProcessGrayscalePlaneImageData(response);
					if (rowsReceivedFull)
						_receivedIntensityImage = true;
					break;
				case ImagePlaneType.Red:
					// The index is the byte within each pixel that the channel fills: 2 for red, 1
					// for green and 0 for blue.
					ProcessColorPlaneImageData(response, 2, response.BytesLeftInLine);
					if (rowsReceivedFull)
						_receivedRedImage = true;
					break;
				case ImagePlaneType.Green:
					ProcessColorPlaneImageData(response, 1, response.BytesLeftInLine);
					if (rowsReceivedFull)
						_receivedGreenImage = true;
					break;
				case ImagePlaneType.Blue:
					ProcessColorPlaneImageData(response, 0, response.BytesLeftInLine);
					if (rowsReceivedFull)
						_receivedBlueImage = true;
					break;
			}
			_rowsReceived += rowsInPacket;
			// Subtracts the consumed rows, in 16.16 units, from the reader's source row position.
			response._srcY16 -= rowsInPacket << 16;
		}
		private void ProcessGrayscalePlaneImageData(TelvarenIntellectBinaryReader response)
		{
			// Eight-bit formats copy gray bytes directly; Rgb565 expands each byte, and any other
			// format is an error.
			switch (this.PixelFormat)
			{
				case TelvarenPixelFormat.PaletteIndexed8:
				case TelvarenPixelFormat.Gray8Indexed8:
					response.ReadGrayToGray(_imageData.Scan0, response.BytesLeftInLine);
					break;
				case TelvarenPixelFormat.Rgb565:
					// Convert grayscale 8-bit to 16-bit
					response.ReadGrayToRGB565(_imageData.Scan0, response.BytesLeftInLine);
					break;
				default:
					throw new InvalidOperationException();
			}
		}
		private void ProcessColorPlaneImageData(TelvarenIntellectBinaryReader response, int colorIndex, int pixelCount)
		{
			if (response.BytesLeftInLine < pixelCount)
				throw new TelvarenCommunicationException();

			switch (this.PixelFormat)
			{
				case TelvarenPixelFormat.Rgb32:
					response.ReadColorTo24bppRgb(_imageData.Scan0, pixelCount, colorIndex);
					break;
				case TelvarenPixelFormat.Rgb565:
					response.ReadColorToRGB565(_imageData.Scan0, pixelCount, colorIndex);
					break;
				default:
					throw new InvalidOperationException();
			}
		}
		private unsafe void ProcessMarkingImageData(TelvarenIntellectBinaryReader response)
		{
			// Palette indices cannot be resolved without the palette, so it must be complete
			// first.
			if (!_receivedMarkingPalette)
				throw new TelvarenCommunicationException();

			// Sequence:
			// - Create Destination bitmap by resampling from points 1:1 space to bitmap
			// - Find mapping source images by resampling from points 1:1 space to desired bitmap size (+ ROI offset & take into account source size being in 1:1 space or not)
			// - Rasterize current bitmap mapping
			// - Rasterize marking image onto bitmap mapping

			// Otherwise some of the markings may be underlaid under the monochrome image
			if (!_receivedIntensityImage)
			{
				if (!_receivedRedImage || !_receivedGreenImage || !_receivedBlueImage)
					throw new TelvarenCommunicationException();
			}

			// Run offsets count pixels across the full source rectangle in row-major order.
			int totalPixels = _rect.Width * _rect.Height;

			// Done once per image
			int sourceScaleY16 = (_skipRows + 1) * response._srcDY16;	// Source image scaled down fraction
			int sourceScaleX16 = (_skipColumns + 1) * response._srcDX16;	// Source image scaled down fraction

			// Each run is a palette index byte followed by a length byte, so fewer than two bytes
			// cannot start a run.
			while (response.BytesLeftInLine >= 2)
			{
				byte paletteIndex = response.ReadUInt8();
				byte length = response.ReadUInt8();	// Total length

				if (_currentBufferOffset + length > totalPixels)
					throw new TelvarenCommunicationException();

				// Index zero is transparent: the run only advances the offset and leaves the
				// underlying image visible.
				if (paletteIndex != 0)
				{
					while (length > 0)
					{
						int wholeY = _currentBufferOffset / _rect.Width;
						int wholeX0 = _currentBufferOffset - wholeY * _rect.Width;
						// A run that crosses a row end is split so each piece lies on a single
						// row; the remainder is handled in the next pass of the loop.
						byte actualLength = (byte)Math.Min(length, _rect.Width - wholeX0);
						_currentBufferOffset += actualLength;
						length -= actualLength;
						int wholeX1 = wholeX0 + actualLength - 1;	// Inclusive

						// This will start with source coordinates
						if (wholeY >= 0 && wholeY < _rect.Height && wholeX0 >= 0 && wholeX1 < _rect.Width)
						{
							wholeX0 = Math.Max(wholeX0, 0);
							wholeX1 = Math.Min(wholeX1, _rect.Width - 1);

							// Convert source to resampled coordinates
							// Translate to destination coordinates
							//	Destination may not be 1:1 pixel width/height as a source image depending on resampling choices
							//	(from marking image to bitmap - double scaling)
							int resampledY0 = (wholeY << 16) / sourceScaleY16;
							int resampledX0 = (wholeX0 << 16) / sourceScaleX16;
							int resampledX1 = (wholeX0 == wholeX1) ? resampledX0 : (wholeX1 << 16) / sourceScaleX16;

							// Keep the run inside the destination bitmap
							if (resampledY0 < 0 || resampledY0 >= response._dstHeight ||
								resampledX0 < 0 || resampledX0 >= response._dstWidth)
								continue;
							resampledX1 = Math.Min(resampledX1, response._dstWidth - 1);

							switch (this.PixelFormat)
							{
								///////////////////////////////////////////////////////////////
								case TelvarenPixelFormat.Rgb32:
									int argb = _markingPalette[paletteIndex];
									byte b = (byte)(argb);
									byte g = (byte)(argb >> 8);
									byte r = (byte)(argb >> 16);
									byte* dstMapScan;
									dstMapScan = (byte*) _imageData.Scan0.ToPointer();
									// A negative stride or step addresses from the opposite end,
									// so the offset is counted back from the last row or column.
									dstMapScan += response._dstStride > 0
										? response._dstStride * resampledY0
										: -response._dstStride * (response._dstHeight-1-resampledY0);
									dstMapScan += response._dstStep > 0
										? response._dstStep * resampledX0
										: -response._dstStep * (response._dstWidth-1-resampledX0);
									byte* dstScan = dstMapScan;

									// After writing blue, green and red the pointer sits on red,
									// so moving by the step minus two lands on the next pixel; a
									// step of 3 advances 1 and a step of -3 moves back 5.
									int step = response._dstStep-2;

									for (int x = resampledX0; x <= resampledX1; x++)
									{
										*dstScan++ = b;
										*dstScan++ = g;
										*dstScan = r;
										dstScan += step;
									}
									break;
								///////////////////////////////////////////////////////////////
								case TelvarenPixelFormat.Rgb565:
									// Have to resample
									ushort index = (ushort) _markingPalette[paletteIndex];
									byte* dstMapScan16;
									dstMapScan16 = (byte*) _imageData.Scan0.ToPointer();
									dstMapScan16 += response._dstStride > 0
										? response._dstStride * resampledY0
										: -response._dstStride * (response._dstHeight-1-resampledY0);
									dstMapScan16 += response._dstStep > 0
										? response._dstStep * resampledX0
										: -response._dstStep * (response._dstWidth-1-resampledX0);
									ushort* dstScan16 = (ushort*) dstMapScan16;

									// The step is in bytes and the pointer is 16-bit, so half the
									// step moves one pixel.
									int stepDiv2 = response._dstStep/2;

									for (int x = resampledX0; x <= resampledX1; x++)
									{
										*dstScan16 = index;
										dstScan16 += stepDiv2;
									}
									break;
								///////////////////////////////////////////////////////////////
								case TelvarenPixelFormat.PaletteIndexed8:
									byte* dstMapScan8;
									dstMapScan8 = (byte*) _imageData.Scan0.ToPointer();
									dstMapScan8 += response._dstStride > 0
										? response._dstStride * resampledY0
										: -response._dstStride * (response._dstHeight-1-resampledY0);
									dstMapScan8 += response._dstStep > 0
										? response._dstStep * resampledX0
										: -response._dstStep * (response._dstWidth-1-resampledX0);
									byte* dstScan8 = dstMapScan8;

									// Indexed output stores the palette index itself; the bitmap's
									// palette supplies the color.
									for (int x = resampledX0; x <= resampledX1; x++)
									{
										*dstScan8 = paletteIndex;
										dstScan8 += response._dstStep;
									}									
									break;
							}
						}
					}
				}
				else
				{
					_currentBufferOffset += length;
				}
			}
			{
				Size size = this.CurrentPlaneSize;
				int totalMarkingPlanePixels = size.Width * this.CurrentPlaneSize.Height;
				// The marking plane is complete when the offset reaches the pixel count of the
				// current plane; the reset frees the counter for the next use.
				if (_currentBufferOffset == totalMarkingPlanePixels)
				{
					_receivedMarkingImage = true;
					_currentBufferOffset = 0;
				}
			}
		}
		private void ProcessMarkingPaletteData(
			TelvarenIntellectBinaryReader response)
		{
			// We've already downloaded the palette - should never get one in a response
			if (_receivedMarkingPalette)
				throw new TelvarenCommunicationException();

			// The leading byte, multiplied by three, must match the running entry offset, so the
			// first packet must carry zero.
			byte dataType = response.ReadUInt8();
			if (_currentBufferOffset != dataType*3)
				throw new TelvarenCommunicationException();

			int bytes = response.BytesLeftInLine;
			// Entries are three bytes each, so a remainder means a truncated entry.
			if (bytes % 3 != 0)
				throw new TelvarenCommunicationException();
			if (_markingPalette == null)
				_markingPalette = new int[256];
			int entries = bytes / 3;
			if (_currentBufferOffset + entries > _markingPalette.Length)
				throw new TelvarenCommunicationException();

			int maxNonZero = -1;

			byte[] ba = new byte[4];
			for (int i = 0 ; i < entries ; i++)
			{
				response.ReadBytes(ba, 0, 3);

				// Perform a viewpoint conversion to little-endian 16bpp format
				if (this.PixelFormat == TelvarenPixelFormat.Rgb565)
				{
					int b = (ba[0] >> 3) & 0x1f;
					int g = (ba[1] << 3) & 0x7e0;
					int r = (ba[2] << 8) & 0xf800;
					_markingPalette[_currentBufferOffset] = b | g | r;
				}
				else
					_markingPalette[_currentBufferOffset] = BitConverter.ToInt32(ba, 0);

				_currentBufferOffset++;

				// Records the last index within this packet whose entry is not the gray level
				// equal to its own index.
				if (ba[0] != i || ba[1] != i || ba[2] != i)
					maxNonZero = i;
			}

			if (_currentBufferOffset == _markingPalette.Length)
			{
				_receivedMarkingPalette = true;
				_currentBufferOffset = 0;

				// Go ahead and set palette now verus later
				// as we'll be overlaying (otherwise we'd set zero->close to zero
				if (this.PixelFormat == TelvarenPixelFormat.PaletteIndexed8)
				{
					// For example, if entries 1 to 5 are colors, the threshold is 6 and every
					// pixel below it is raised to 6, so gray pixels no longer use the marking
					// indices.
					if (maxNonZero > 0)
					{
						TelvarenImage bmp = _bitmap.Get();
						bmp.Buffer.Palette = _markingPalette;

						this.ApplyMinThreshold((byte) (maxNonZero+1));
					}
				}
			}
		}

		private unsafe void ApplyMinThreshold(byte threshold)
		{
			// Covers every byte of every locked row, padding included, so it must run while the
			// buffer is still locked, before CompleteImage.
			int pixels = _imageData.Height * _imageData.Stride;
			byte* scan = (byte*) _imageData.Scan0.ToPointer();
			for (int i = 0 ; i < pixels ; i++)
			{
				if (*scan < threshold)
					*scan = threshold;

				scan++;
			}
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Only the bitmap handle is released here; the class holds no other resource of its own.
		/// </summary>
		public virtual void Dispose()
		{
			// Set the IDisposable of the TelvarenBitmap to the pointer to the TelvarenBitmap
			// It will take care of making sure the TelvarenBitmap is disposed.
			_bitmap.Set(null);
		}
		#endregion
	}
	#endregion
}
