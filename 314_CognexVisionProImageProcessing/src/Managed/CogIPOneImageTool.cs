using System;
using System.Collections.ObjectModel;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ImageProcessing
{
    /// <summary>
    /// The one-image processing tool, managed (the engine wrapper in CogIPOneImageTool.cs is kept out): a run passes
    /// InputImage through each operator of Operators in turn and gives the last result as OutputImage.
    /// </summary>
    [Serializable]
    public class CogIPOneImageTool : CogToolBase
    {
        // the state flags of the wrapper's source
        public const long SfInputImage = 256;
        public const long SfOutputImage = 512;

        [NonSerialized]
        private ICogImage mInputImage;
        [NonSerialized]
        private ICogImage mOutputImage;
        private readonly CogIPOneImageOperators mOperators = new CogIPOneImageOperators();

        public CogIPOneImageTool()
        {
        }

        public CogIPOneImageTool(CogIPOneImageTool other) : base(other)
        {
            mInputImage = other.mInputImage;
            foreach (ICogIPOneImageOperator op in other.mOperators)
                mOperators.Add(op);
        }

        /// <summary>The image of the next run.</summary>
        public ICogImage InputImage
        {
            get { return mInputImage; }
            set
            {
                if (!ReferenceEquals(mInputImage, value))
                {
                    mInputImage = value;
                    OnChanged(SfInputImage);
                }
            }
        }

        /// <summary>The operators a run applies, first to last.</summary>
        public CogIPOneImageOperators Operators
        {
            get { return mOperators; }
        }

        /// <summary>The image of the last run; null before one succeeded.</summary>
        public ICogImage OutputImage
        {
            get { return mOutputImage; }
        }

        protected override object Clone()
        {
            return new CogIPOneImageTool(this);
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            if (mInputImage == null)
            {
                message = "The tool has no input image.";
                return CogToolResultConstants.Error;
            }
            ICogImage image = mInputImage;
            foreach (ICogIPOneImageOperator op in mOperators)
                image = op.Execute(image, CogRegionModeConstants.PixelAlignedBoundingBox, null);
            mOutputImage = image;
            OnChanged(SfOutputImage);
            return CogToolResultConstants.Accept;
        }
    }

    /// <summary>The operators of a one-image tool, managed (the engine wrapper in CognexImageProcessingCSx.cs is kept out).</summary>
    [Serializable]
    public class CogIPOneImageOperators : Collection<ICogIPOneImageOperator>
    {
    }

    /// <summary>
    /// Gaussian smoothing and subsampling, managed (the engine wrapper in Cognex.VisionPro.ImageProcessing.cs is kept
    /// out): each pixel is smoothed with a binomial kernel of 2*Smoothness+1 taps (edges repeat the border pixel), then
    /// every SampleX-th column and SampleY-th row is kept.
    /// </summary>
    [Serializable]
    public class CogIPOneImageGaussSampler : ICogIPOneImageOperator
    {
        private int mSampleX = 1, mSampleY = 1, mSmoothnessX, mSmoothnessY;

        public int SampleX { get { return mSampleX; } set { mSampleX = CheckPositive(value, "SampleX"); } }
        public int SampleY { get { return mSampleY; } set { mSampleY = CheckPositive(value, "SampleY"); } }
        public int SmoothnessX { get { return mSmoothnessX; } set { mSmoothnessX = CheckNotNegative(value, "SmoothnessX"); } }
        public int SmoothnessY { get { return mSmoothnessY; } set { mSmoothnessY = CheckNotNegative(value, "SmoothnessY"); } }

        public ICogImage Execute(ICogImage inputImage, CogRegionModeConstants regionMode, ICogRegion region)
        {
            if (inputImage == null)
                throw new ArgumentNullException("inputImage");
            if (region != null)
                throw new NotSupportedException("The sampler works on the whole image only.");
            var grey = inputImage as CogImage8Grey;
            if (grey != null)
                return Sample(grey);
            var color = inputImage as CogImage24PlanarColor;
            if (color == null)
                throw new NotSupportedException("The sampler takes 8-bit grey and 24-bit color images.");
            CogImage8Grey p0 = Sample(color.GetPlane(CogImagePlaneConstants.Red));
            CogImage8Grey p1 = Sample(color.GetPlane(CogImagePlaneConstants.Green));
            CogImage8Grey p2 = Sample(color.GetPlane(CogImagePlaneConstants.Blue));
            var result = new CogImage24PlanarColor(p0.Width, p0.Height);
            for (int y = 0; y < p0.Height; y++)
                for (int x = 0; x < p0.Width; x++)
                    result.SetPixel(x, y, p0.GetPixel(x, y), p1.GetPixel(x, y), p2.GetPixel(x, y));
            return result;
        }

        private CogImage8Grey Sample(CogImage8Grey image)
        {
            int w = image.Width, h = image.Height;
            int[] kx = Binomial(mSmoothnessX), ky = Binomial(mSmoothnessY);
            // smooth along x, then along y (the kernel is separable)
            var rows = new double[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double sum = 0;
                    for (int k = 0; k < kx.Length; k++)
                        sum += kx[k] * image.GetPixel(Clamp(x + k - mSmoothnessX, w), y);
                    rows[y * w + x] = sum;
                }
            double norm = Math.Pow(2, 2 * mSmoothnessX) * Math.Pow(2, 2 * mSmoothnessY);
            int ow = Math.Max(1, w / mSampleX), oh = Math.Max(1, h / mSampleY);
            var result = new CogImage8Grey(ow, oh);
            for (int oy = 0; oy < oh; oy++)
                for (int ox = 0; ox < ow; ox++)
                {
                    int x = ox * mSampleX, y = oy * mSampleY;
                    double sum = 0;
                    for (int k = 0; k < ky.Length; k++)
                        sum += ky[k] * rows[Clamp(y + k - mSmoothnessY, h) * w + x];
                    result.SetPixel(ox, oy, (byte)Math.Min(255, Math.Round(sum / norm)));
                }
            return result;
        }

        // the row of Pascal's triangle with 2*smoothness+1 entries (their sum is 2^(2*smoothness))
        private static int[] Binomial(int smoothness)
        {
            var k = new int[2 * smoothness + 1];
            k[0] = 1;
            for (int i = 1; i < k.Length; i++)
                k[i] = k[i - 1] * (k.Length - i) / i;
            return k;
        }

        private static int Clamp(int i, int n)
        {
            return i < 0 ? 0 : (i >= n ? n - 1 : i);
        }

        private static int CheckPositive(int value, string name)
        {
            if (value < 1)
                throw new ArgumentOutOfRangeException(name, "The value must be greater than zero.");
            return value;
        }

        private static int CheckNotNegative(int value, string name)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(name, "The value must not be negative.");
            return value;
        }
    }
}
