using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ImageFile
{
    /// <summary>
    /// An image file, managed (the engine wrappers in Cognex.VisionPro.ImageFile.cs and CogImageFilePNG.cs are kept
    /// out): the images of a BMP, PNG, JPEG, GIF or TIFF file, read through System.Drawing. Open in Read mode loads
    /// every image (every page of a TIFF); in Write mode the appended images are written on Close (several images
    /// only to TIFF); Update mode reads the file and writes it back with the appended images on Close. The maker's
    /// own image databases (.idb, .cdb) are not read here.
    /// </summary>
    public class CogImageFile : CogChangedEventBase, ICogImageFileProvider, IDisposable
    {
        public const long SfCount = 1L << 0;
        public const long SfFileName = 1L << 1;
        public const long SfOpenMode = 1L << 2;

        private readonly List<ICogImage> mImages = new List<ICogImage>();
        private string mFileName = string.Empty;
        private CogImageFileModeConstants mOpenMode = CogImageFileModeConstants.Closed;

        /// <summary>The format of the written file; null takes it from the file name's extension.</summary>
        protected virtual ImageFormat FixedFormat { get { return null; } }

        public int Count { get { return mImages.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return mImages; } }
        public string FileName { get { return mFileName; } }
        public CogImageFileModeConstants OpenMode { get { return mOpenMode; } }
        public virtual string FileTypes { get { return "*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.tif;*.tiff"; } }
        public virtual string Description { get { return "Image files"; } }

        /// <summary>The extensions (without the dot) of the files read and written, from FileTypes.</summary>
        public string[] SupportedFileTypes
        {
            get { return Array.ConvertAll(FileTypes.Split(';'), t => t.TrimStart('*', '.')); }
        }

        /// <summary>A file dialog's filter of the files read and written: "Description (FileTypes)|FileTypes".</summary>
        public string FilterText
        {
            get { return string.Format("{0} ({1})|{1}", Description, FileTypes); }
        }

        public ICogImage this[int index]
        {
            get
            {
                if (mOpenMode == CogImageFileModeConstants.Closed)
                    throw new InvalidOperationException("The image file is not open.");
                return mImages[index];
            }
        }

        public void Open(string fileName, CogImageFileModeConstants mode)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            Close();
            mImages.Clear();
            if (mode == CogImageFileModeConstants.Read || (mode == CogImageFileModeConstants.Update && File.Exists(fileName)))
                Read(fileName);
            mFileName = fileName;
            mOpenMode = mode;
            OnChanged(SfCount | SfFileName | SfOpenMode);
        }

        public void Close()
        {
            if (mOpenMode == CogImageFileModeConstants.Closed)
                return;
            if (mOpenMode == CogImageFileModeConstants.Write || mOpenMode == CogImageFileModeConstants.Update)
                Write(mFileName);
            mImages.Clear();
            mOpenMode = CogImageFileModeConstants.Closed;
            OnChanged(SfCount | SfOpenMode);
        }

        public void Append(ICogImage newImage)
        {
            if (newImage == null)
                throw new ArgumentNullException("newImage");
            if (mOpenMode != CogImageFileModeConstants.Write && mOpenMode != CogImageFileModeConstants.Update)
                throw new InvalidOperationException("The image file is not open for writing.");
            mImages.Add(newImage);
            OnChanged(SfCount);
        }

        public void Delete(int[] imageIndices)
        {
            if (mOpenMode != CogImageFileModeConstants.Update)
                throw new InvalidOperationException("The image file is not open for update.");
            var indices = new List<int>(imageIndices);
            indices.Sort();
            for (int i = indices.Count - 1; i >= 0; i--)
                mImages.RemoveAt(indices[i]);
            OnChanged(SfCount);
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)mImages).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return mImages.GetEnumerator();
        }

        public void Dispose()
        {
            Close();
        }

        private void Read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            using (var image = Image.FromStream(stream))
            {
                int frames = Array.IndexOf(image.FrameDimensionsList, FrameDimension.Page.Guid) >= 0 ? image.GetFrameCount(FrameDimension.Page) : 1;
                for (int i = 0; i < frames; i++)
                {
                    if (frames > 1)
                        image.SelectActiveFrame(FrameDimension.Page, i);
                    using (var bitmap = new Bitmap(image))
                        mImages.Add(IsGrey(image.PixelFormat, image.Palette) ? (ICogImage)new CogImage8Grey(bitmap) : new CogImage24PlanarColor(bitmap));
                }
            }
        }

        private void Write(string fileName)
        {
            ImageFormat format = FixedFormat ?? FormatOf(fileName);
            if (mImages.Count > 1 && !format.Equals(ImageFormat.Tiff))
                throw new InvalidOperationException("Only a TIFF file holds more than one image.");
            if (mImages.Count == 0)
                return;
            var bitmaps = new List<Bitmap>();
            try
            {
                foreach (ICogImage image in mImages)
                    bitmaps.Add(image.ToBitmap());
                if (bitmaps.Count == 1)
                {
                    bitmaps[0].Save(fileName, format);
                    return;
                }
                ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
                using (var parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                    bitmaps[0].Save(fileName, codec, parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                    for (int i = 1; i < bitmaps.Count; i++)
                        bitmaps[0].SaveAdd(bitmaps[i], parameters);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                    bitmaps[0].SaveAdd(parameters);
                }
            }
            finally
            {
                foreach (Bitmap bitmap in bitmaps)
                    bitmap.Dispose();
            }
        }

        private static ImageFormat FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".png": return ImageFormat.Png;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".gif": return ImageFormat.Gif;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: throw new NotSupportedException("No image format is known for the file " + fileName + ".");
            }
        }

        // an 8-bit indexed image whose palette holds only greys
        private static bool IsGrey(PixelFormat format, ColorPalette palette)
        {
            if (format == PixelFormat.Format16bppGrayScale)
                return true;
            if (format != PixelFormat.Format8bppIndexed)
                return false;
            foreach (Color c in palette.Entries)
                if (c.R != c.G || c.G != c.B)
                    return false;
            return true;
        }
    }

    /// <summary>A PNG image file, managed (the engine wrapper in CogImageFilePNG.cs is kept out): written as PNG whatever the extension.</summary>
    public class CogImageFilePNG : CogImageFile
    {
        protected override ImageFormat FixedFormat { get { return ImageFormat.Png; } }
        public override string FileTypes { get { return "*.png"; } }
        public override string Description { get { return "PNG image files"; } }
    }

    /// <summary>
    /// The image file tool, managed (the engine wrapper in CogImageFileTool.cs is kept out): a run on a file open for
    /// reading gives the image at NextImageIndex as OutputImage, makes it the current image and advances NextImageIndex
    /// by ImageIndexIncrement, starting again at the first image after the last.
    /// </summary>
    public class CogImageFileTool : CogToolBase
    {
        // the state flags of the wrapper's source
        public const long SfOperator = 256L;
        public const long SfCurrentImageIndex = 512L;
        public const long SfNextImageIndex = 1024L;
        public const long SfImageIndexIncrement = 2048L;
        public const long SfOutputImage = 4096L;

        private CogImageFile mOperator = new CogImageFile();
        private int mCurrentImageIndex = -1;
        private int mNextImageIndex;
        private int mImageIndexIncrement = 1;
        [NonSerialized]
        private ICogImage mOutputImage;

        public CogImageFile Operator
        {
            get { return mOperator; }
            set
            {
                if (!ReferenceEquals(mOperator, value))
                {
                    mOperator = value;
                    mCurrentImageIndex = -1;
                    mNextImageIndex = 0;
                    OnChanged(SfOperator | SfCurrentImageIndex | SfNextImageIndex);
                }
            }
        }

        /// <summary>The index of the image of the last run; -1 before one.</summary>
        public int CurrentImageIndex { get { return mCurrentImageIndex; } }

        public int NextImageIndex
        {
            get { return mNextImageIndex; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("NextImageIndex", "The index must not be negative.");
                if (mNextImageIndex != value)
                {
                    mNextImageIndex = value;
                    OnChanged(SfNextImageIndex);
                }
            }
        }

        public int ImageIndexIncrement
        {
            get { return mImageIndexIncrement; }
            set
            {
                if (mImageIndexIncrement != value)
                {
                    mImageIndexIncrement = value;
                    OnChanged(SfImageIndexIncrement);
                }
            }
        }

        public ICogImage OutputImage { get { return mOutputImage; } }

        protected override object Clone()
        {
            var tool = new CogImageFileTool();
            tool.mOperator = mOperator;
            tool.mNextImageIndex = mNextImageIndex;
            tool.mImageIndexIncrement = mImageIndexIncrement;
            return tool;
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            if (mOperator == null || mOperator.OpenMode != CogImageFileModeConstants.Read)
            {
                message = "The tool has no image file open for reading.";
                return CogToolResultConstants.Error;
            }
            int count = mOperator.Count;
            if (count == 0)
            {
                message = "The image file holds no image.";
                return CogToolResultConstants.Error;
            }
            int index = mNextImageIndex % count;
            mOutputImage = mOperator[index];
            mCurrentImageIndex = index;
            mNextImageIndex = ((index + mImageIndexIncrement) % count + count) % count;
            OnChanged(SfOutputImage | SfCurrentImageIndex | SfNextImageIndex);
            return CogToolResultConstants.Accept;
        }
    }
}
