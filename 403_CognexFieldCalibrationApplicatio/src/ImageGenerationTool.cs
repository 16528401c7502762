/*
 * Turns a scan of depth images, with an optional matching grey scan, into one range image in two
 * stages on a CogFieldCalibrate operator. Callers set Operator and InputDepthScan, plus
 * InputGreyScan if wanted, then call Render. Render produces one range image per scan index, and
 * one grey image too when grey input exists. Meld then combines these into MeldedRangeImage and
 * MeldedGreyImage. The Rendered and Melded flags gate the result getters, which throw until their
 * stage has completed, and Reset clears inputs and results but keeps the operator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Cognex.VisionPro;
using Cognex.FieldCalibration.Core;


namespace Cognex.FieldCalibrationApplication.Core {

    public class ImageGenerationTool {

        //
        // members
        //

        List<ICogImage> mInputDepthScan = null;
        /// <summary>
        /// Optional, with null meaning no grey data; when set it must hold one grey image per depth
        /// image, and Render checks this rather than the setter.
        /// </summary>
        List<CogImage16Grey> mInputGreyScan = null;
        CogFieldCalibrate mOperator = null;

        bool mRendered = false;
        List<CogImage16Range> mRenderedRangeScan = null; // [N]
        List<CogImage16Grey> mRenderedGreyScan = null; // null or [N]

        /// <summary>
        /// Set after a Meld succeeds and cleared by Render and Reset, so melded results from older
        /// rendered images can't be read after a new render.
        /// </summary>
        bool mMelded = false;
        CogImage16Range mMeldedRangeImage = null;
        CogImage16Grey mMeldedGreyImage = null;

        //
        // state
        //

        public List<ICogImage> InputDepthScan {
            get { return mInputDepthScan; }
            set {
                if (value == null) { throw new ArgumentNullException(); }
                if (value.Count == 0) { throw new ArgumentException(); }
                // The whole list must pass ImageHandler.CompareImageType, and then only the first
                // image is checked to be a 16-bit grey or range image.
                if (!ImageHandler.CompareImageType(value)) { throw new ImageGenerationToolInvalidInputDepthScanException(); }

                var image0 = value.First();
                if (!ImageHandler.IsGrey16Image(image0) && !ImageHandler.IsRangeImage(image0)) { throw new ImageGenerationToolInvalidInputDepthScanException(); }

                // Assigning new input leaves earlier rendered and melded results and their flags
                // as they were until Render or Reset runs.
                mInputDepthScan = value;
            }
        }

        public List<CogImage16Grey> InputGreyScan {
            get { return mInputGreyScan; }
            set {
                if (value != null) {
                    if (value.Count == 0) { throw new ArgumentException(); }
                }
                mInputGreyScan = value;
            }
        }

        public CogFieldCalibrate Operator {
            get { return mOperator; }
            set {
                if (value == null) { throw new ArgumentNullException("Operator"); }
                mOperator = value;
            }
        }

        public bool Rendered {
            get { return mRendered; }
        }

        public List<CogImage16Range> RenderedRangeScan {
            get {
                if (!mRendered) { throw new ImageGenerationToolNotRenderedException(); }
                return mRenderedRangeScan;
            }
        }

        public List<CogImage16Grey> RenderedGreyScan {
            get {
                if (!mRendered) { throw new ImageGenerationToolNotRenderedException(); }
                return mRenderedGreyScan;
            }
        }

        public bool Melded {
            get { return mMelded; }
        }

        public CogImage16Range MeldedRangeImage {
            get {
                if (!mMelded) { throw new ImageGenerationToolNotMeldedException(); }
                return mMeldedRangeImage;
            }
        }

        public CogImage16Grey MeldedGreyImage {
            get {
                if (!mMelded) { throw new ImageGenerationToolNotMeldedException(); }
                return mMeldedGreyImage;
            }
        }

        //
        // reset
        //

        public void Reset() {

            Trace.WriteLine("Reseting image generation tool");

            mInputDepthScan = null;
            mInputGreyScan = null;

            mRendered = false;
            mRenderedRangeScan = null;
            mRenderedGreyScan = null;

            mMelded = false;
            mMeldedRangeImage = null;
            mMeldedGreyImage = null;
        }

        //
        // render
        //

        public void Render(
          double xScale,
          double yScale,
          double zScale,
          CogFieldCalibrateClient3DType client3DType,
          int client3DSensorId,
          bool multithreaded,
          int numThreads) {

            Trace.WriteLine("Rendering scan (xScale " + xScale + ", yScale " + yScale + ", zScale " + zScale + ", client3DType " + client3DType + ", sensorId " + client3DSensorId + ", multithreaded " + multithreaded.ToString() + ", numThreads " + numThreads + ")...");

            if ((multithreaded == true) && (numThreads <= 0)) {
                throw new ArgumentOutOfRangeException("numThreads");
            }

            if (mOperator == null) {
                throw new ImageGenerationToolNoOperatorException();
            }

            if (mInputDepthScan == null) {
                throw new ImageGenerationToolNoInputDepthScanException();
            }

            if ((mInputGreyScan != null) && (mInputGreyScan.Count != mInputDepthScan.Count)) {
                throw new ImageGenerationToolInvalidInputGreyScanException();
            }

            // The flags are cleared before any work. If a render call throws, Parallel.For
            // rethrows it inside an AggregateException, and the tool then reports not rendered and
            // not melded. The result lists may still hold a mix of filled slots and nulls.
            mRendered = false;
            mMelded = false;

            mRenderedRangeScan = new List<CogImage16Range>();
            mRenderedGreyScan = (mInputGreyScan == null) ? null : (new List<CogImage16Grey>());

            Trace.WriteLine("\t" + mInputDepthScan.Count + " images with grey " + (mInputGreyScan != null).ToString());

            // Filling every slot with null first lets each parallel iteration write only its own
            // index, instead of calling Add from several threads.
            for (int i = 0; i < mInputDepthScan.Count; ++i) {
                mRenderedRangeScan.Add(null);
                if (mInputGreyScan != null) { mRenderedGreyScan.Add(null); }
            }

            var options = new ParallelOptions();
            // With multithreaded true and numThreads 4, up to four images render at once; when
            // multithreaded is false, numThreads is ignored and the limit is 1.
            options.MaxDegreeOfParallelism = (multithreaded == true) ? numThreads : 1;
            System.Threading.Tasks.Parallel.For(0, mInputDepthScan.Count, options, index => {

                var grey = (mInputGreyScan != null) ? mInputGreyScan[index] : null;

                var transform = mOperator.RenderRangeImage(
                  mInputDepthScan[index],
                  grey,
                  index,
                  xScale,
                  yScale,
                  zScale,
                  client3DType,
                  client3DSensorId);

                // Results go into the slot matching the input position, so rendered order equals
                // input order whatever order the iterations finish in.
                mRenderedRangeScan[index] = transform.Item1;
                if (mInputGreyScan != null) { mRenderedGreyScan[index] = transform.Item2; }
            });

            mRendered = true;
        }

        //
        // meld
        //

        public void Meld(
          ImageMeldMode imageMeldMode,
          List<int> priorityIndices) {

            Trace.WriteLine("Melding rendered range images...");

            if (mOperator == null) {
                throw new ImageGenerationToolNoOperatorException();
            }

            if (!mRendered) {
                throw new ImageGenerationToolNotRenderedException();
            }

            if ((mRenderedGreyScan != null) && (mRenderedGreyScan.Count != mRenderedRangeScan.Count)) {
                throw new ImageGenerationToolInvalidInputGreyScanException();
            }

            // Priority mode requires priorityIndices to be a permutation of 0..N-1 for N rendered
            // images: exactly N entries, each in range, none repeated. For N = 3, {2, 0, 1}
            // passes, {0, 0, 1} fails the duplicate test and {0, 1, 3} fails the range test. In
            // other modes the list is passed on unchecked and may be null.
            if ((imageMeldMode == ImageMeldMode.Priority) && (priorityIndices == null)) {
                throw new ArgumentNullException("priorityIndices");
            }

            if (imageMeldMode == ImageMeldMode.Priority) {
                if (priorityIndices.Count != mRenderedRangeScan.Count) {
                    throw new ImageGenerationToolInvalidPriorityIndexException();
                }
                if (priorityIndices.Any(n => (n < 0))) {
                    throw new ImageGenerationToolInvalidPriorityIndexException();
                }
                if (priorityIndices.Any(n => (n >= mRenderedRangeScan.Count))) {
                    throw new ImageGenerationToolInvalidPriorityIndexException();
                }
                if (priorityIndices
                  .GroupBy(x => x)
                  .Where(x => x.Count() > 1)
                  .Select(x => x.Key)
                  .ToList().Count > 0) {
                    throw new ImageGenerationToolInvalidPriorityIndexException();
                }
            }

            // The cast converts by underlying integer value, so each ImageMeldMode member maps to
            // the CogFieldCalibrateImageMeldMode member with the same number.
            var mode = (CogFieldCalibrateImageMeldMode)imageMeldMode;
            // MeldRangeImages is static, so the operator is used here only through the earlier
            // null check. The grey list is null when Render had no grey input.
            var transform = CogFieldCalibrate.MeldRangeImages(
              mRenderedRangeScan,
              mRenderedGreyScan,
              mode,
              priorityIndices);

            mMeldedRangeImage = transform.Item1;
            mMeldedGreyImage = transform.Item2;

            // mMelded is not cleared before melding, so if the meld throws, the flag and any
            // earlier melded images stay as they were.
            mMelded = true;

            Trace.WriteLine("...melded");
        }
    }

    //
    // exceptions
    //

    public class ImageGenerationToolNotRenderedException : Exception { }

    public class ImageGenerationToolNotMeldedException : Exception { }

    public class ImageGenerationToolNoOperatorException : Exception { }

    public class ImageGenerationToolNoInputDepthScanException : Exception { }

    public class ImageGenerationToolInvalidInputGreyScanException : Exception { }

    public class ImageGenerationToolInvalidInputDepthScanException : Exception { }

    public class ImageGenerationToolInvalidPriorityIndexException : Exception { }
}
