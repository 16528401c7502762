using System;

namespace Cognex.VisionPro.Trevista
{
    /// <summary>
    /// The half of CogTrevista that no part held: the native processor's life (made from ProcessorType,
    /// CpuProcessingThreadCountMax and GPUDeviceIndex, freed on dispose), the run, and the histogram of an output's
    /// floating-point values that the editor draws. The processing itself is the engine's (stubs/Chili: refused here).
    /// </summary>
    public partial class CogTrevista
    {
        ~CogTrevista()
        {
            Dispose(false);
        }

        /// <summary>Frees the native processor; the instance is disposed after it.</summary>
        private unsafe void DisposeMem()
        {
            if (mProcessor != null)
            {
                Chili.Trevista.Processing.Destroy(mProcessor);
                mProcessor = null;
            }
            mIsDisposed = true;
        }

        /// <summary>Replaces the native processor by one made from the current processor settings.</summary>
        private unsafe void RemakeProcessor()
        {
            if (mProcessor != null)
            {
                Chili.Trevista.Processing.Destroy(mProcessor);
                mProcessor = null;
            }
            Chili.Core.Backend backend;
            switch (mProcessorType)
            {
                case CogTrevistaProcessorTypeConstants.GpuOnly:
                    backend = Chili.Core.Backend.Cuda;
                    break;
                case CogTrevistaProcessorTypeConstants.Gpu:
                    backend = IsGpuAvailable ? Chili.Core.Backend.Cuda : Chili.Core.Backend.Cpu;
                    break;
                default:
                    backend = Chili.Core.Backend.Cpu;
                    break;
            }
            mProcessor = Chili.Trevista.Processing.Create(backend, mCpuProcessingThreadCountMax, mGPUDeviceIndex);
        }

        /// <summary>Runs the processor on the lighting images and gives the enabled output images.</summary>
        public unsafe CogTrevistaResult Execute(IPellaRioData inputImages)
        {
            ThrowIfDisposed("Execute");
            if (inputImages == null)
                throw new ArgumentNullException("inputImages");
            Chili.Trevista.Processing.Process(mProcessor, 1);
            return new CogTrevistaResult(
                MakeOutputImage(0, mGreyscaleImageParams), MakeOutputImage(1, mDepthImageParams),
                MakeOutputImage(2, mContourImageParams), MakeOutputImage(3, mShapeHorizontalImageParams),
                MakeOutputImage(4, mShapeVerticalImageParams), MakeOutputImage(5, mShadingImage1Params),
                MakeOutputImage(6, mShadingImage2Params), MakeOutputImage(7, mShadingImage3Params),
                MakeOutputImage(8, mShadingImage4Params));
        }

        /// <summary>
        /// The engine's floating-point output, mapped linearly from BlackLevel..WhiteLevel onto the grey range of the
        /// image type (clipped); null when the output is not enabled or the engine gave none.
        /// </summary>
        private unsafe ICogImage MakeOutputImage(int output, CogTrevistaCommonImageParams imageParams)
        {
            if (!imageParams.Enabled)
                return null;
            int width, height;
            float[] values = Chili.Trevista.Processing.GetFloatImage(mProcessor, output, out width, out height);
            if (values == null)
                return null;
            bool eightBit = imageParams.ImageType == CogTrevistaImageTypeConstants.UInt8;
            double top = eightBit ? byte.MaxValue : ushort.MaxValue;
            double span = imageParams.WhiteLevel - imageParams.BlackLevel;
            var grey8 = eightBit ? new CogImage8Grey(width, height) : null;
            var grey16 = eightBit ? null : new CogImage16Grey(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    double v = values[y * width + x];
                    double g = span == 0 || double.IsNaN(v) ? 0 : Math.Max(0, Math.Min(top, Math.Round((v - imageParams.BlackLevel) / span * top)));
                    if (eightBit)
                        grey8.SetPixel(x, y, (byte)g);
                    else
                        grey16.SetPixel(x, y, (ushort)g);
                }
            return eightBit ? (ICogImage)grey8 : grey16;
        }

        /// <summary>
        /// The histogram, in <paramref name="binCount"/> equal bins from the smallest to the largest value, of the
        /// floating-point values of the output that the last run made; null (and 0, 0) when there are none.
        /// With <paramref name="skipNonFinite"/>, NaN and infinite values are left out.
        /// </summary>
        public unsafe int[] CreateFloatHistogram(CogTrevistaOutputImageConstants outputImage, int binCount, out double minValue, out double maxValue, bool skipNonFinite)
        {
            ThrowIfDisposed("CreateFloatHistogram");
            minValue = 0;
            maxValue = 0;
            if (binCount <= 0)
                return null;
            int width, height;
            float[] values = Chili.Trevista.Processing.GetFloatImage(mProcessor, (int)outputImage, out width, out height);
            if (values == null)
                return null;
            double min = double.PositiveInfinity, max = double.NegativeInfinity;
            foreach (float v in values)
            {
                if (skipNonFinite && (float.IsNaN(v) || float.IsInfinity(v)))
                    continue;
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            if (min > max)
                return null;
            var bins = new int[binCount];
            double scale = max > min ? binCount / (max - min) : 0;
            foreach (float v in values)
            {
                if (skipNonFinite && (float.IsNaN(v) || float.IsInfinity(v)))
                    continue;
                bins[Math.Min(binCount - 1, (int)((v - min) * scale))]++;
            }
            minValue = min;
            maxValue = max;
            return bins;
        }
    }
}
