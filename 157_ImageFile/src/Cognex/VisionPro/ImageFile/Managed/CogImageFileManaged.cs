using System;
using System.Drawing;
using System.Drawing.Imaging;
using Cognex.VisionPro.Implementation;

// Managed image file and image file tool. The engine's wrappers of both (CogImageFileTool.cs and
// Cognex.VisionPro.ImageFile.cs beside this folder) point to the native engine and are kept out; these
// read the images of a file (bitmap, PNG, JPEG, GIF, multi-page TIFF) through the framework's codecs.
namespace Cognex.VisionPro.ImageFile
{
    /// <summary>An image file opened for reading: its images by index.</summary>
    public class CogImageFile : IDisposable
    {
        private Image mImage;
        private int mCount;
        private CogImageFileModeConstants mOpenMode = CogImageFileModeConstants.Closed;

        /// <summary>Opens the file; only Read is served (the images are read on demand).</summary>
        public void Open(string filename, CogImageFileModeConstants mode)
        {
            if (filename == null)
                throw new ArgumentNullException("filename");
            if (mode != CogImageFileModeConstants.Read)
                throw new NotSupportedException("Image files are opened for reading only.");
            Close();
            mImage = Image.FromFile(filename);
            mCount = mImage.GetFrameCount(FrameDimension.Page);
            mOpenMode = mode;
        }

        public void Close()
        {
            if (mImage != null)
                mImage.Dispose();
            mImage = null;
            mCount = 0;
            mOpenMode = CogImageFileModeConstants.Closed;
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
