using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Cognex.VisionPro.Implementation;

// Managed image file and image file tool. The engine's wrappers of both (CogImageFileTool.cs and
// Cognex.VisionPro.ImageFile.cs beside this folder) point to the native engine and are kept out; these
// read and write the images of a file (bitmap, PNG, JPEG, GIF, multi-page TIFF) through the framework's codecs.
namespace Cognex.VisionPro.ImageFile
{
    /// <summary>An image file opened for reading (its images by index) or for writing (images appended, saved on Close).</summary>
    public class CogImageFile : IDisposable
    {
        private Image mImage;
        private string mFileName;
        private List<ICogImage> mAppended;
        private int mCount;
        private CogImageFileModeConstants mOpenMode = CogImageFileModeConstants.Closed;

        /// <summary>Opens the file to Read (the images are read on demand) or to Write (a new file); Update is not served.</summary>
        public void Open(string filename, CogImageFileModeConstants mode)
        {
            if (filename == null)
                throw new ArgumentNullException("filename");
            if (mode != CogImageFileModeConstants.Read && mode != CogImageFileModeConstants.Write)
                throw new NotSupportedException("Image files are opened to read or to write only.");
            Close();
            mFileName = filename;
            if (mode == CogImageFileModeConstants.Read)
            {
                mImage = Image.FromFile(filename);
                mCount = mImage.GetFrameCount(FrameDimension.Page);
            }
            else
                mAppended = new List<ICogImage>();
            mOpenMode = mode;
        }

        /// <summary>Adds image at the end of a file opened to write; gives its index.</summary>
        public int Append(ICogImage image)
        {
            if (mOpenMode != CogImageFileModeConstants.Write)
                throw new InvalidOperationException("The image file is not open to write.");
            if (image == null)
                throw new ArgumentNullException("image");
            mAppended.Add(image);
            return mCount++;
        }

        /// <summary>Closes the file; a file opened to write is saved then, in the format its extension names
        /// (several images only in a TIFF file).</summary>
        public void Close()
        {
            if (mImage != null)
                mImage.Dispose();
            mImage = null;
            List<ICogImage> appended = mAppended;
            mAppended = null;
            mCount = 0;
            mOpenMode = CogImageFileModeConstants.Closed;
            if (appended != null && appended.Count > 0)
                Save(mFileName, appended);
        }

        private static void Save(string filename, List<ICogImage> images)
        {
            string ext = System.IO.Path.GetExtension(filename).ToLowerInvariant();
            ImageFormat format = ext == ".png" ? ImageFormat.Png : ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg
                : ext == ".gif" ? ImageFormat.Gif : ext == ".tif" || ext == ".tiff" ? ImageFormat.Tiff : ImageFormat.Bmp;
            if (images.Count > 1 && format != ImageFormat.Tiff)
                throw new NotSupportedException("Only a TIFF file holds several images.");
            List<Bitmap> bitmaps = images.ConvertAll(i => i.ToBitmap());
            try
            {
                if (bitmaps.Count == 1)
                {
                    bitmaps[0].Save(filename, format);
                    return;
                }
                ImageCodecInfo tiff = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
                EncoderParameters frame = new EncoderParameters(1);
                frame.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                bitmaps[0].Save(filename, tiff, frame);
                frame.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                for (int i = 1; i < bitmaps.Count; i++)
                    bitmaps[0].SaveAdd(bitmaps[i], frame);
                frame.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                bitmaps[0].SaveAdd(frame);
            }
            finally
            {
                bitmaps.ForEach(b => b.Dispose());
            }
        }

        /// <summary>The number of images in the open file (0 when closed).</summary>
        public int Count
        {
            get { return mCount; }
        }

        /// <summary>The image at index: grey images as CogImage8Grey, the others as CogImage24PlanarColor.</summary>
        public ICogImage this[int index]
        {
            get
            {
                if (mImage == null)
                    throw new InvalidOperationException("No image file is open.");
                if (index < 0 || index >= mCount)
                    throw new ArgumentOutOfRangeException("index");
                mImage.SelectActiveFrame(FrameDimension.Page, index);
                using (Bitmap bitmap = new Bitmap(mImage))
                {
                    if (IsGrey(mImage))
                        return new CogImage8Grey(bitmap);
                    return new CogImage24PlanarColor(bitmap);
                }
            }
        }

        private static bool IsGrey(Image image)
        {
            if ((image.Flags & (int)ImageFlags.ColorSpaceGray) != 0 || image.PixelFormat == PixelFormat.Format16bppGrayScale)
                return true;
            if ((image.PixelFormat & PixelFormat.Indexed) == 0)
                return false;
            foreach (Color c in image.Palette.Entries)
            {
                if (c.R != c.G || c.G != c.B)
                    return false;
            }
            return true;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>A tool whose run gives the next image of its open file, going back to the first after the last.</summary>
    public class CogImageFileTool : CogToolBase
    {
        public const long SfOutputImage = SfNextSf;

        private readonly CogImageFile mOperator = new CogImageFile();
        private ICogImage mOutputImage;
        private int mNextIndex;

        public CogImageFile Operator
        {
            get { return mOperator; }
        }

        public ICogImage OutputImage
        {
            get { return mOutputImage; }
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            if (mOperator.Count == 0)
            {
                message = "No image file is open, or it holds no image.";
                return CogToolResultConstants.Error;
            }
            if (mNextIndex >= mOperator.Count)
                mNextIndex = 0;
            mOutputImage = mOperator[mNextIndex++];
            OnChanged(SfOutputImage);
            return CogToolResultConstants.Accept;
        }
    }
}
