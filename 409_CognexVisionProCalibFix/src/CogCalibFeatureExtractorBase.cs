/*
 * Runs a calibration feature extractor over a grid of images indexed by pose and camera, spreading
 * the per-image work over a small set of worker slots. Execute validates the grid and pre-fills
 * the result tables with null slots. It then feeds images round-robin to workers, each running the
 * single-image Execute on a thread-pool thread, and collects results in that same round-robin
 * order. Each worker receives its job and returns its result through a pair of AutoResetEvents.
 * Every collected result passes through ProcessExceptionAndEvent, which rethrows a worker's
 * failure or raises FeaturesExtracted and turns a cancel request into an exception. The workers
 * are stopped in a finally block whether the run succeeds or throws.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.CalibFix;
using System.Threading;

namespace Cognex.VisionPro.CalibFix {
    [Serializable()]
    public abstract class CogCalibFeatureExtractorBase : CogSerializableChangedEventBase, ICogCalibFeatureExtractor {
        
        /// <summary>
        /// Base bit value for derived types, whose constants are distinct powers of two so they can
        /// be combined by bitwise OR without overlap; the checkerboard extractor hides this with
        /// 8192, after its own 1 through 4096.
        /// </summary>
        protected const long SfNextSf = 1;
        
        /// <summary>
        /// Backing delegate for FeaturesExtracted. Only the synchronized add and remove accessors
        /// replace it, with new combined delegates, and raise_FeaturesExtracted reads it.
        /// </summary>
        private CogCalibFeaturesExtractedEventHandler mFeaturesExtractedHandler;
        
        /// <summary>
        /// Extracts features from one image. The grid Execute calls this from worker threads,
        /// concurrently on this same instance when IsThreadSafe is true and multithreading is
        /// enabled.
        /// </summary>
        public abstract CogCalibFeatureExtractorResult Execute(ICogImage image);
        
        /// <summary>
        /// When true, the grid Execute may run PellaRioToolMultiThreading.ThreadCount workers at
        /// once instead of one.
        /// </summary>
        public abstract bool IsThreadSafe { get; }
        
        /// <summary>
        /// Turns one collected worker result into either an exception or a FeaturesExtracted event.
        /// A null Features marks a failed job. Pose and camera both -1 is the marker ThreadProc
        /// sets for a security violation, which is thrown anew with the worker's message, or "." if
        /// there is none. Any other failure rethrows the wrapped exception the worker built. On
        /// success the event is raised, and a cancel request becomes a CogCanceledException that
        /// leaves the grid Execute through its finally block.
        /// </summary>
        private void ProcessExceptionAndEvent(FeatureExtractThread thread) {
            if ((thread.Features == null)) {
                string szMsg = ".";
                if ((thread.ErrorMessage != null)) {
                    szMsg = thread.ErrorMessage;
                }
                if (((thread.CameraIndex == -1) 
                            && (thread.PoseIndex == -1))) {
                    throw new CogSecurityViolationException(szMsg);
                }
                // Throwing the stored object restarts its stack trace here; the worker's original
                // exception stays reachable as its inner exception.
                throw thread.ExceptionReceived;
            }
            bool bContinue;
            // Handlers run synchronously on the thread calling the grid Execute, not on the worker
            // thread.
            bContinue = this.OnFeaturesExtracted(thread.PoseIndex, thread.CameraIndex, thread.Features);
            if ((bContinue == false)) {
                throw new CogCanceledException(CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys), Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkCalibFixCanceledByUser));
            }
        }
        
        protected CogCalibFeatureExtractorBase(SerializationInfo Info, StreamingContext Ctxt) : 
                base(Info, Ctxt) {
        }
        
        protected CogCalibFeatureExtractorBase() {
        }
        
        /// <summary>
        /// Maps the image corners (0,0) and (Width,Height) through the inverse of the image's
        /// PixelFromRootTransform and returns the rounded box between them. Example: if that
        /// inverse only shifts by (10.4, 20.6), a 640x480 image gives corners (10.4, 20.6) and
        /// (650.4, 500.6), so the rectangle is (10, 21, 640, 480). Math.Round rounds halves to
        /// even, so 2.5 becomes 2.
        /// </summary>
        protected static Rectangle PelRectFromImage(ICogImage inputImage) {
            if ((null == inputImage)) {
                throw new System.ArgumentNullException("inputImage");
            }
            double width;
            double height;
            width = inputImage.Width;
            height = inputImage.Height;
            const double Topmost = 0;
            
            const double Leftmost = 0;
            double Topmost0;
            double Leftmost0;
            double BottomMost0;
            double RightMost0;
            ICogTransform2D pixelFromImageMapTransform;
            pixelFromImageMapTransform = inputImage.PixelFromRootTransform.InvertBase();
            pixelFromImageMapTransform.MapPoint(Leftmost, Topmost, out Leftmost0, out Topmost0);
            pixelFromImageMapTransform.MapPoint(width, height, out RightMost0, out BottomMost0);
            Rectangle pelRect;
            int rectLeft;
            rectLeft = (int)Math.Round(Leftmost0);
            int rectTop;
            rectTop = (int)Math.Round(Topmost0);
            int rectWidth;
            // Width and height are rounded from the mapped difference, not from the rounded
            // corners. With corners 0.5 and 1.6, left is 0 and width is 1, though the right corner
            // rounds to 2.
            rectWidth = (int)Math.Round((RightMost0 - Leftmost0));
            int rectHeight;
            rectHeight = (int)Math.Round((BottomMost0 - Topmost0));
            pelRect = new Rectangle(rectLeft, rectTop, rectWidth, rectHeight);
            return pelRect;
        }
        
        /// <summary>
        /// Add and remove are synchronized on this instance, so concurrent subscribers cannot lose
        /// each other's changes to the backing delegate.
        /// </summary>
        public event Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventHandler FeaturesExtracted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.mFeaturesExtractedHandler = ((Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventHandler)(System.Delegate.Combine(this.mFeaturesExtractedHandler, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.mFeaturesExtractedHandler = ((Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventHandler)(System.Delegate.Remove(this.mFeaturesExtractedHandler, value)));
            }
        }
        
        /// <summary>
        /// Copies the delegate into a local before the null check so a concurrent remove cannot
        /// empty it between the check and the call; handlers are invoked in the order they were
        /// added.
        /// </summary>
        [SpecialName()]
        protected void raise_FeaturesExtracted(object value0, Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventArgs value1) {
            Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventHandler recipient;
            recipient = this.mFeaturesExtractedHandler;
            if ((null != recipient)) {
                recipient(value0, value1);
            }
        }
        
        /// <summary>
        /// One worker slot holding one job at a time. The feeding thread writes PoseIndex,
        /// CameraIndex and Image and signals StartEvent_. ThreadProc then writes Features,
        /// ErrorMessage and ExceptionReceived and signals DoneEvent_, after which the feeder reads
        /// them. The two events order these hand-offs, so no lock guards the fields. Every property
        /// throws ObjectDisposedException once the slot is disposed.
        /// </summary>
        private class FeatureExtractThread : IDisposable {
            
            [NonSerialized()]
            private bool mIsDisposed;
            
            /// <summary>
            /// Loop condition for ThreadProc; Stop clears it and then wakes the worker so it can
            /// leave its wait.
            /// </summary>
            private bool mThreadEnable;

            private ICogImage mImage;
            private int mCamera;
            private int mPose;
            private CogCalibFeatureExtractorResult mFeatures;
            private CogCalibFeatureExtractorBase mExtractor;
            private string mErrorMessage;
            /// <summary>
            /// Set only for ordinary failures; a security violation leaves it untouched and is
            /// reported through the -1 pose and camera marker instead.
            /// </summary>
            private System.Exception mExceptionReceived;

            /// <summary>
            /// Auto-reset, so each Set releases exactly one WaitOne, and a Set given before the
            /// wait begins is not lost.
            /// </summary>
            public System.Threading.AutoResetEvent StartEvent_;

            public System.Threading.AutoResetEvent DoneEvent_;
            
            public FeatureExtractThread() {
                this.mIsDisposed = false;
                this.StartEvent_ = new System.Threading.AutoResetEvent(false);
                this.DoneEvent_ = new System.Threading.AutoResetEvent(false);
                this.mThreadEnable = true;
                this.mErrorMessage = null;
            }
            
            /// <summary>
            /// The body runs only once: it clears the references and closes both events, then marks
            /// the slot disposed so that later property calls throw.
            /// </summary>
            private void ReleaseReferences() {
                if ((this.mIsDisposed != true)) {
                    this.mImage = null;
                    this.mFeatures = null;
                    this.mExtractor = null;
                    this.mErrorMessage = null;
                    this.StartEvent_.Close();
                    this.DoneEvent_.Close();
                }
                this.mIsDisposed = true;
            }
            
            public bool ThreadEnable {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ThreadEnable");
                    }
                    return this.mThreadEnable;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ThreadEnable");
                    }
                    this.mThreadEnable = value;
                }
            }
            
            public ICogImage Image {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Image");
                    }
                    return this.mImage;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Image");
                    }
                    this.mImage = value;
                }
            }
            
            public int CameraIndex {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("CameraIndex");
                    }
                    return this.mCamera;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("CameraIndex");
                    }
                    this.mCamera = value;
                }
            }
            
            public System.Exception ExceptionReceived {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ExceptionReceived");
                    }
                    return this.mExceptionReceived;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ExceptionReceived");
                    }
                    this.mExceptionReceived = value;
                }
            }
            
            public string ErrorMessage {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ErrorMessage");
                    }
                    return this.mErrorMessage;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("ErrorMessage");
                    }
                    this.mErrorMessage = value;
                }
            }
            
            public int PoseIndex {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("PoseIndex");
                    }
                    return this.mPose;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("PoseIndex");
                    }
                    this.mPose = value;
                }
            }
            
            public CogCalibFeatureExtractorResult Features {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Features");
                    }
                    return this.mFeatures;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Features");
                    }
                    this.mFeatures = value;
                }
            }
            
            public CogCalibFeatureExtractorBase Extractor {
                get {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Extractor");
                    }
                    return this.mExtractor;
                }
                set {
                    if ((this.mIsDisposed == true)) {
                        throw new System.ObjectDisposedException("Extractor");
                    }
                    this.mExtractor = value;
                }
            }
            
            public void Start() {
                if ((this.mIsDisposed == true)) {
                    throw new System.ObjectDisposedException("Start");
                }
            }
            
            /// <summary>
            /// Holds the slot's lock while clearing ThreadEnable and signalling. ThreadProc
            /// disposes under the same lock, so the events cannot be closed between these two
            /// steps. A worker busy with a job finishes it, signals DoneEvent_, then sees the
            /// cleared flag and exits.
            /// </summary>
            public void Stop() {
                if ((this.mIsDisposed == true)) {
                    throw new System.ObjectDisposedException("Stop");
                }
                lock (this) {
                    this.ThreadEnable = false;
                    this.StartEvent_.Set();
                }
            }
            
            /// <summary>
            /// Worker loop run on a thread-pool thread with the slot itself as param. Each pass
            /// waits for a job, runs the extractor's single-image Execute, and stores either the
            /// result or the failure. It then signals DoneEvent_ in every case, so the collector
            /// never waits forever on a failed job. The loop ends once Stop clears ThreadEnable,
            /// and the slot then disposes itself.
            /// </summary>
            public void ThreadProc(object param) {
                FeatureExtractThread lThis = ((FeatureExtractThread)(param));
                CogSecurityViolationException securityViolationException = null;
                CogCalibFixDotCorrespondenceFailedException dotCrspFailedException = null;
                CogCalibFixNoFiducialException noFiducialException = null;
                CogCalibFixDataMatrixNotFoundException dataMatrixNotFoundException = null;
                CogCalibFixDataMatrixDecodeErrorException dataMatrixDecodeErrorException = null;
                CogCalibFixDataMatrixParseErrorException dataMatrixParseErrorException = null;
                System.Exception except = null;
                // Prefix naming the camera and pose, built before Execute so every wrapped failure
                // message for this job starts with it.
                string errMsg = "";
                while (lThis.ThreadEnable) {
                    lThis.StartEvent_.WaitOne();
                    if ((lThis.ThreadEnable == false)) {
                        break; 
                    }
                    try {
                        // Without an image or an extractor the job yields an empty result rather
                        // than a failure, so the collector still finds a non-null Features.
                        if (((lThis.Image != null) 
                                    && (lThis.Extractor != null))) {
                            errMsg = (string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys), Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkCalibFixFeatureExtractionFailed_2), lThis.CameraIndex.ToString(), lThis.PoseIndex.ToString()) + " ");
                            lThis.Features = lThis.Extractor.Execute(lThis.Image);
                        }
                        else {
                            lThis.Features = new CogCalibFeatureExtractorResult();
                        }
                    }
                    catch (CogSecurityViolationException ex) {
                        securityViolationException = ex;
                        lThis.CameraIndex = -1;
                        lThis.PoseIndex = -1;
                        lThis.Features = null;
                        lThis.ErrorMessage = securityViolationException.Message;
                    }
                    catch (CogCalibFixDotCorrespondenceFailedException ex) {
                        dotCrspFailedException = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + dotCrspFailedException.Message);
                        lThis.ExceptionReceived = new CogCalibFixDotCorrespondenceFailedException(lThis.ErrorMessage, dotCrspFailedException);
                    }
                    catch (CogCalibFixNoFiducialException ex) {
                        noFiducialException = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + noFiducialException.Message);
                        lThis.ExceptionReceived = new CogCalibFixNoFiducialException(lThis.ErrorMessage, noFiducialException);
                    }
                    catch (CogCalibFixDataMatrixNotFoundException ex) {
                        dataMatrixNotFoundException = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + dataMatrixNotFoundException.Message);
                        lThis.ExceptionReceived = new CogCalibFixDataMatrixNotFoundException(lThis.ErrorMessage, dataMatrixNotFoundException);
                    }
                    catch (CogCalibFixDataMatrixDecodeErrorException ex) {
                        dataMatrixDecodeErrorException = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + dataMatrixDecodeErrorException.Message);
                        lThis.ExceptionReceived = new CogCalibFixDataMatrixDecodeErrorException(lThis.ErrorMessage, dataMatrixDecodeErrorException);
                    }
                    catch (CogCalibFixDataMatrixParseErrorException ex) {
                        dataMatrixParseErrorException = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + dataMatrixParseErrorException.Message);
                        lThis.ExceptionReceived = new CogCalibFixDataMatrixParseErrorException(lThis.ErrorMessage, dataMatrixParseErrorException);
                    }
                    catch (System.Exception ex) {
                        except = ex;
                        lThis.Features = null;
                        lThis.ErrorMessage = (errMsg + except.Message);
                        lThis.ExceptionReceived = new CogInternalErrorException(lThis.ErrorMessage, except);
                    }
                    lThis.DoneEvent_.Set();
                }
                lock (lThis) {
                    lThis.Dispose();
                }
            }

            [HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
                if ((disposing == true)) {
                    this.ReleaseReferences();
                }
                else {
                    this.ReleaseReferences();
                }
            }
            
            public void Dispose() {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Extracts features from every image of a pose-by-camera grid and packs them into one
        /// results object. The grid must be non-null, every pose must hold as many cameras as pose
        /// 0, and no image may be null. Each result is stored by the pose and camera recorded in
        /// its worker. FeaturesExtracted is raised once per image, in pose-major, camera-minor
        /// order, because results are collected in feed order.
        /// </summary>
        public virtual CogCalibFeatureExtractorResults Execute(CogImageCollectionMCamerasNPoses images) {
            int nCountOfPoses = 0;
            int nCountOfCameras = 0;
            int nPoseNumber = 0;
            int nCamNumber = 0;
            FeatureExtractThread[] workerArr;
            if ((null == images)) {
                throw new System.ArgumentNullException("images");
            }
            if ((null == images[0])) {
                throw new System.ArgumentNullException("images[0]");
            }
            // images[0] is checked first because its camera count sets the expected count for
            // every pose.
            nCountOfPoses = images.Count;
            nCountOfCameras = images[0].Count;
            CogFeatureCrspsMCamerasNPoses mCamFeatureCrsps;
            mCamFeatureCrsps = new CogFeatureCrspsMCamerasNPoses();
            List<List<CogCalibFeaturesSymbolParseResults>> symResultList;
            symResultList = new List<List<CogCalibFeaturesSymbolParseResults>>();
            Rectangle[] imageSize;
            imageSize = new Rectangle[nCountOfCameras];
            for (nPoseNumber = 0; (nPoseNumber < nCountOfPoses); nPoseNumber = (nPoseNumber + 1)) {
                if ((null == images[nPoseNumber])) {
                    throw new System.ArgumentNullException(("images[" 
                                    + (nPoseNumber + "]")));
                }
                // A pose with a different camera count throws ArgumentException naming that pose,
                // for example "images[2]".
                if ((images[nPoseNumber].Count != nCountOfCameras)) {
                    throw new System.ArgumentException(("images[" 
                                    + (nPoseNumber + "]")));
                }
                CogFeatureCrspsMCameras mcamFeature;
                mcamFeature = new CogFeatureCrspsMCameras();
                List<CogCalibFeaturesSymbolParseResults> symResults;
                symResults = new List<CogCalibFeaturesSymbolParseResults>();
                for (nCamNumber = 0; (nCamNumber < nCountOfCameras); nCamNumber = (nCamNumber + 1)) {
                    if ((null == images[nPoseNumber][nCamNumber])) {
                        throw new System.ArgumentNullException(("image[" 
                                        + (nPoseNumber + ("]" + ("[" 
                                        + (nCamNumber + "]"))))));
                    }
                    // Null placeholders size each pose list to the camera count so that results
                    // can later be written by index.
                    mcamFeature.Add(null);
                    symResults.Add(null);
                    // Sizes come from pose 0 only, as rectangles at the origin; images of later
                    // poses are not compared against them.
                    if ((nPoseNumber == 0)) {
                        imageSize[nCamNumber] = new Rectangle(0, 0, images[0][nCamNumber].Width, images[0][nCamNumber].Height);
                    }
                }
                mCamFeatureCrsps.Add(mcamFeature);
                symResultList.Add(symResults);
            }
            const int OrgThreadNum = 1;
            int ThreadNum;
            ThreadNum = OrgThreadNum;
            bool toolMT;
            // The global setting is read once; the finally block restores it from this copy.
            toolMT = PellaRioToolMultiThreading.Enable;
            // Several workers run only when the extractor reports IsThreadSafe and the global
            // setting is on; otherwise a single worker handles every image in turn.
            if ((this.IsThreadSafe 
                        && (toolMT == true))) {
                ThreadNum = PellaRioToolMultiThreading.ThreadCount;
            }
            workerArr = new FeatureExtractThread[ThreadNum];
            if ((ThreadNum > OrgThreadNum)) {
                // With more than one worker, the global setting is switched off for the whole run,
                // so other code reading it meanwhile sees false, and it is restored afterwards
                // even if extraction throws.
                PellaRioToolMultiThreading.Enable = false;
            }
            int workerCount;
            workerCount = 0;
            for (; (workerCount < ThreadNum); workerCount = (workerCount + 1)) {
                // Each worker is queued to the thread pool at once and blocks on StartEvent_ until
                // it is fed; Start only checks that the slot is not disposed.
                workerArr[workerCount] = new FeatureExtractThread();
                workerArr[workerCount].Extractor = this;
                workerArr[workerCount].Start();
                FeatureExtractThread thread;
                thread = workerArr[workerCount];
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(thread.ThreadProc), thread);
            }
            // nBusyThreadCount counts fed but uncollected jobs. The feed and get indices both walk
            // the workers round-robin, so the collector always waits on the oldest outstanding
            // job, and a worker is fed again only after its last result is taken. Example with 2
            // workers and 3 images: w0 and w1 are fed, then w0 is collected and fed the third
            // image, then the drain loop collects w1 and then w0.
            int nBusyThreadCount;
            nBusyThreadCount = 0;
            int feedThreadIndex;
            feedThreadIndex = 0;
            int getThreadIndex;
            getThreadIndex = 0;
            try {
                for (nPoseNumber = 0; (nPoseNumber < nCountOfPoses); nPoseNumber = (nPoseNumber + 1)) {
                    for (nCamNumber = 0; (nCamNumber < nCountOfCameras); nCamNumber = (nCamNumber + 1)) {
                        // Every worker is busy, so the oldest result is taken before its worker is
                        // reused.
                        if ((nBusyThreadCount >= ThreadNum)) {
                            FeatureExtractThread getThread;
                            getThread = workerArr[getThreadIndex];
                            getThread.DoneEvent_.WaitOne();
                            this.ProcessExceptionAndEvent(getThread);
                            // ProcessExceptionAndEvent has already thrown when Features is null,
                            // so these dereferences only ever see successful results.
                            mCamFeatureCrsps[getThread.PoseIndex][getThread.CameraIndex] = getThread.Features.FeatureCrsps;
                            symResultList[getThread.PoseIndex][getThread.CameraIndex] = getThread.Features.SymbolParseResults;
                            getThreadIndex = (getThreadIndex + 1);
                            getThreadIndex = (getThreadIndex % ThreadNum);
                            nBusyThreadCount = (nBusyThreadCount - 1);
                        }
                        FeatureExtractThread putThread;
                        putThread = workerArr[feedThreadIndex];
                        putThread.PoseIndex = nPoseNumber;
                        putThread.CameraIndex = nCamNumber;
                        putThread.Image = images[nPoseNumber][nCamNumber];
                        putThread.StartEvent_.Set();
                        feedThreadIndex = (feedThreadIndex + 1);
                        feedThreadIndex = (feedThreadIndex % ThreadNum);
                        nBusyThreadCount = (nBusyThreadCount + 1);
                    }
                }
                // Drains the jobs still outstanding after the last image was fed, in the same
                // round-robin order.
                for (; (nBusyThreadCount > 0); ) {
                    FeatureExtractThread getThread;
                    getThread = workerArr[getThreadIndex];
                    getThread.DoneEvent_.WaitOne();
                    this.ProcessExceptionAndEvent(getThread);
                    mCamFeatureCrsps[getThread.PoseIndex][getThread.CameraIndex] = getThread.Features.FeatureCrsps;
                    symResultList[getThread.PoseIndex][getThread.CameraIndex] = getThread.Features.SymbolParseResults;
                    getThreadIndex = (getThreadIndex + 1);
                    getThreadIndex = (getThreadIndex % ThreadNum);
                    nBusyThreadCount = (nBusyThreadCount - 1);
                }
            }
            finally {
                // Each stopped worker leaves its loop, disposes itself, and its pool thread is
                // returned.
                for (workerCount = 0; (workerCount < ThreadNum); workerCount = (workerCount + 1)) {
                    // If a job is still running when an exception leaves the loop, its worker
                    // finishes that job before it sees the stop, and the result is never
                    // collected.
                    workerArr[workerCount].Stop();
                }
                if ((ThreadNum > OrgThreadNum)) {
                    PellaRioToolMultiThreading.Enable = toolMT;
                }
            }
            // Wraps each pose's per-camera parse results, then the list of poses, in the
            // collection types the results object takes.
            List<CogCalibFeaturesSymbolParseResultsMCameras> mCamSymResults;
            mCamSymResults = new List<CogCalibFeaturesSymbolParseResultsMCameras>();
            for (nPoseNumber = 0; (nPoseNumber < symResultList.Count); nPoseNumber = (nPoseNumber + 1)) {
                CogCalibFeaturesSymbolParseResultsMCameras mCamResults;
                mCamResults = new CogCalibFeaturesSymbolParseResultsMCameras(symResultList[nPoseNumber]);
                mCamSymResults.Add(mCamResults);
            }
            CogCalibFeaturesSymbolParseResultsMCamerasNPoses mCamPoseSymResults;
            mCamPoseSymResults = new CogCalibFeaturesSymbolParseResultsMCamerasNPoses(mCamSymResults);
            return new CogCalibFeatureExtractorResults(mCamFeatureCrsps, mCamPoseSymResults, imageSize);
        }

        /// <summary>
        /// Raises FeaturesExtracted with the pose, camera and result. It returns false only when a
        /// handler set CancelRequested on the shared event args, and true when there are no
        /// handlers.
        /// </summary>
        protected bool OnFeaturesExtracted(int poseIndex, int camIndex, CogCalibFeatureExtractorResult features) {
            Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventArgs e;
            e = new Cognex.VisionPro.CalibFix.CogCalibFeaturesExtractedEventArgs(poseIndex, camIndex, features);
            this.raise_FeaturesExtracted(this, e);
            bool bRetVal;
            bRetVal = (e.CancelRequested == false);
            return bRetVal;
        }
    }
}
