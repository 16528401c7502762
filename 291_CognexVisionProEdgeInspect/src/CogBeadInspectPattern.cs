/*
 * Holds the training and find state of a bead-inspection pattern: a training image, find
 * parameters, optional find and train results, and training settings, one of which (caliper
 * spacing) lives in a native block reached through a pointer. Every property and the Untrain and
 * Unfind methods first check the disposed flag. Changing the image or the find parameters clears
 * both find and train results. Changing a training setting clears only the train result. Each
 * change raises Changed with flags that OR the property's own bit with the bits of whatever was
 * cleared. The object also listens to its image, its find parameters and their start circle, and
 * clears results when they change.
 */
namespace Cognex.VisionPro.EdgeInspect
{
    [System.Serializable]
    public partial class CogBeadInspectPattern : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable
    {
        private const long Sf0 = 1;
        /// <summary>
        /// State-change bits passed to OnChanged. Each is a distinct power of two, so several can
        /// be ORed into one value, e.g. SfFound | SfFindResults = 20.
        /// </summary>
        public const long SfTrainImage = 1;
        public const long SfFindParams = 2;
        public const long SfFound = 4;
        public const long SfTrained = 8;
        public const long SfFindResults = 16;
        public const long SfTrainResult = 32;
        public const long SfCaliperSpacing = 64;
        public const long SfSmoothingFactor = 128;
        public const long SfCurrentFindResultIndex = 256;
        public const long SfFindResultIndexUsedInTrain = 512;
        public const long SfFixedWidthEnabled = 1024;
        public const long SfFixedWidth = 2048;
        /// <summary>
        /// The first bit above those defined here.
        /// </summary>
        protected const long SfNextSf = 4096;
        [System.NonSerialized]
        private bool mIsDisposed;
        [System.NonSerialized]
        private unsafe ciet_beadTrainParams* mCVTBeadTrainParams;
        [System.NonSerialized]
        private Cognex.VisionPro.CogCircle mStartCircle;
        private Cognex.VisionPro.IPellaRioData mTrainImage;
        private Cognex.VisionPro.EdgeInspect.CogBeadInspectFindParams mFindParams;
        private Cognex.VisionPro.EdgeInspect.CogBeadInspectFindResults mFindResults;
        private Cognex.VisionPro.EdgeInspect.CogBeadInspectTrainResult mTrainResult;
        /// <summary>
        /// The property accepts 0 to 4; internalUnfind resets it to -1.
        /// </summary>
        private int mCurrentFindResultIndex;
        /// <summary>
        /// Reset to -1 by internalUntrain; this class exposes no setter for it.
        /// </summary>
        private int mFindResultIndexUsedInTrain;
        private bool mFixedWidthEnabled;
        private double mFixedWidth;
        /// <summary>
        /// Detaches all three event subscriptions before freeing native memory; only the disposing
        /// path uses it.
        /// </summary>
        private void ReleaseResources()
        {
            this.UnhookTrainImageEvents();
            this.UnhookCircleEvents();
            this.UnhookFindParamsEvents();
            this.FreeNativeResources();
        }

        public Cognex.VisionPro.IPellaRioData TrainImage
        {
            get
            {
                this.ThrowIfDisposed("TrainImage");
                return (Cognex.VisionPro.IPellaRioData)this.mTrainImage;
            }
            set
            {
                this.ThrowIfDisposed("TrainImage");

                // Reference comparison: reassigning the same image object raises nothing, and
                // pixel changes in that image arrive through OnImageChanged instead.
                if (!System.Object.ReferenceEquals(this.mTrainImage, value))
                {
                    // Results are cleared first so the event reports what was lost. If the pattern
                    // was found and trained the flags are 828 | 1 = 829; if neither, just 1.
                    long stateFlags = this.internalUnfind() | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfTrainImage;
                    // Unhook from the old image before replacing the field, otherwise the old
                    // image would keep calling OnImageChanged.
                    this.UnhookTrainImageEvents();
                    this.mTrainImage = (Cognex.VisionPro.IPellaRioData)value;
                    this.HookTrainImageEvents();
                    base.OnChanged(stateFlags);
                }
            }
        }

        public Cognex.VisionPro.EdgeInspect.CogBeadInspectFindParams FindParams
        {
            get
            {
                this.ThrowIfDisposed(nameof(FindParams));
                return this.mFindParams;
            }
            set
            {
                this.ThrowIfDisposed(nameof(FindParams));

                // Null is rejected because the hook and unhook methods dereference mFindParams
                // without a check.
                if (value == null)
                    throw new System.ArgumentNullException(nameof(value));

                if (!System.Object.ReferenceEquals(this.mFindParams, value))
                {
                    long stateFlags = this.internalUnfind() | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFindParams;
                    // Unhooking uses the cached old circle. HookCircleEvents must run after the
                    // field is assigned, because it reads StartCircle from mFindParams.
                    this.UnhookCircleEvents();
                    this.UnhookFindParamsEvents();
                    this.mFindParams = value;
                    this.HookCircleEvents();
                    this.HookFindParamsEvents();
                    base.OnChanged(stateFlags);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public bool Found
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                this.ThrowIfDisposed(nameof(Found));
                // Found is defined solely by whether find results are held.
                return (this.mFindResults != null);
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public bool Trained
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                this.ThrowIfDisposed(nameof(Trained));
                return (this.mTrainResult != null);
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public bool FixedWidthEnabled
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                this.ThrowIfDisposed(nameof(FixedWidthEnabled));
                return this.mFixedWidthEnabled;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.ThrowIfDisposed(nameof(FixedWidthEnabled));

                // Untrains but keeps find results. Nothing is raised when the value is unchanged.
                if (this.mFixedWidthEnabled != value)
                {
                    this.mFixedWidthEnabled = value;
                    long stateFlags = this.internalUntrain() | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFixedWidthEnabled;
                    base.OnChanged(stateFlags);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public Cognex.VisionPro.EdgeInspect.CogBeadInspectFindResults FindResults
        {
            get
            {
                this.ThrowIfDisposed("CogBeadInspectFindResults");
                return this.mFindResults;
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public Cognex.VisionPro.EdgeInspect.CogBeadInspectTrainResult TrainResult
        {
            get
            {
                this.ThrowIfDisposed("CogBeadInspectTrainResult");
                return this.mTrainResult;
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdOperator)]
        public unsafe double CaliperSpacing
        {
            get
            {
                this.ThrowIfDisposed(nameof(CaliperSpacing));
                // Stored natively as a float. GC.KeepAlive keeps this object reachable until after
                // the pointer read, so it cannot be finalized while the pointer is in use.
                var lret = ((double)this.mCVTBeadTrainParams->caliperSpacing);
                System.GC.KeepAlive(this);
                return lret;
            }
            set
            {
                this.ThrowIfDisposed("CaliperSpacing");

                // Validation and the no-change test both use the float. A tiny positive double
                // such as 1e-50 rounds to 0 and is rejected, and setting 0.1 twice compares the
                // widened float and returns early the second time.
                float floatValue = unchecked((float)value);
                if (floatValue <= 0)
                {
                    throw new System.ArgumentOutOfRangeException("CaliperSpacing",
                        Cognex.VisionPro.Implementation.Resources.CogLocalizer.FormatString(
                        typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
                        Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2,
                        "value", 0));
                }

                //Return if the value isn't ... changing ....
                if ((double)floatValue == this.mCVTBeadTrainParams->caliperSpacing)
                    return;

                // Caliper spacing is a training setting, so only the train result is cleared; find
                // results stay.
                long stateFlags = this.internalUntrain() | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfCaliperSpacing;
                this.mCVTBeadTrainParams->caliperSpacing = floatValue;
                System.GC.KeepAlive(this);
                base.OnChanged(stateFlags);
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdDeveloper)]
        public double FixedWidth
        {
            get
            {
                this.ThrowIfDisposed("FixedWidth");
                return this.mFixedWidth;
            }
            set
            {
                this.ThrowIfDisposed("FixedWidth");

                // Zero and negative widths throw; an equal value returns without raising Changed.
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException("FixedWidth",
                        Cognex.VisionPro.Implementation.Resources.CogLocalizer.FormatString(
                        typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
                        Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2,
                        "value", 0));
                }

                //Return if the value isn't ... changing ....
                if (value == this.mFixedWidth)
                    return;

                // Like FixedWidthEnabled, this untrains but does not unfind.
                this.mFixedWidth = value;

                long stateFlags = this.internalUntrain() | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFixedWidth;

                base.OnChanged(stateFlags);
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdOperator)]
        public int CurrentFindResultIndex
        {
            get
            {
                this.ThrowIfDisposed(nameof(CurrentFindResultIndex));
                return this.mCurrentFindResultIndex;
            }
            set
            {
                this.ThrowIfDisposed(nameof(CurrentFindResultIndex));

                // Only 0 to 4 is accepted, so 5 throws. The number of find results actually held
                // is not consulted here, unlike IsValidIndex.
                if (value < 0 || value > 5 - 1)
                {
                    throw new System.ArgumentOutOfRangeException("CurrentFindResultIndex",
                        Cognex.VisionPro.Implementation.Resources.CogLocalizer.FormatString(
                        typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
                        Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3,
                        "value", 0, 5));
                }

                //Return if the value isn't ... changing ....
                if (value == this.mCurrentFindResultIndex)
                    return;

                this.mCurrentFindResultIndex = value;

                // Selecting another result neither untrains nor unfinds, so only its own bit (256)
                // is raised.
                var stateFlags = Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfCurrentFindResultIndex;

                base.OnChanged(stateFlags);
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.ThresholdOperator)]
        public int FindResultIndexUsedInTrain
        {
            get
            {
                this.ThrowIfDisposed("FindResultIndexUsedInTrain");
                return this.mFindResultIndexUsedInTrain;
            }
        }

        /// <summary>
        /// Raises Changed only if a train result was actually cleared, so calling it on an
        /// untrained pattern is silent.
        /// </summary>
        public void Untrain()
        {
            this.ThrowIfDisposed(nameof(Untrain));
            long stateFlags = this.internalUntrain();

            if (stateFlags != 0)
                base.OnChanged(stateFlags);
        }

        /// <summary>
        /// Also untrains through internalUnfind. It raises only when something was found or
        /// trained.
        /// </summary>
        public void Unfind()
        {
            this.ThrowIfDisposed(nameof(Unfind));
            long stateFlags = this.internalUnfind();

            if (stateFlags != 0)
                base.OnChanged(stateFlags);
        }

        private void HookTrainImageEvents()
        {
            // A null image means there is nothing to hook.
            Cognex.VisionPro.ICogImage trainImage = (Cognex.VisionPro.ICogImage)this.mTrainImage;
            if (trainImage != null)
            {
                trainImage.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnImageChanged);
            }
        }

        private void UnhookTrainImageEvents()
        {
            Cognex.VisionPro.ICogImage trainImage = (Cognex.VisionPro.ICogImage)this.mTrainImage;
            if (trainImage != null)
            {
                // Removing a newly built delegate works because delegates with the same target and
                // method compare equal.
                trainImage.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.OnImageChanged);
            }
        }

        /// <summary>
        /// mFindParams is assumed non-null here; the FindParams setter refuses null.
        /// </summary>
        private void HookFindParamsEvents()
        {
            this.mFindParams.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnFindParameterChanged);
        }

        private void UnhookFindParamsEvents()
        {
            this.mFindParams.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.OnFindParameterChanged);
        }

        private void HookCircleEvents()
        {
            // The circle is read from the current find parameters and cached for the matching
            // unhook.
            this.mStartCircle = this.mFindParams.StartCircle;
            this.mStartCircle.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnStartCircleChanged);
        }

        private void UnhookCircleEvents()
        {
            // Uses the cached circle, not mFindParams.StartCircle, which may already be a
            // different object.
            this.mStartCircle.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.OnStartCircleChanged);
        }

        private void OnImageChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Any change to the image invalidates the found result and, through internalUnfind,
            // the training too.
            this.Unfind();
        }

        private void OnFindParameterChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // When the change carries bit 1, the start circle is fetched again and rehooked so the
            // handler follows the parameters' current circle. Any parameter change then unfinds.
            if ((e.StateFlags & 1L) != 0)
            {
                this.UnhookCircleEvents();
                this.HookCircleEvents();
            }
            this.Unfind();
        }

        private void OnStartCircleChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Only circle changes whose flags overlap this mask clear results; other circle
            // changes are ignored.
            if ((e.StateFlags & 0xE00000001L) != 0)
            {
                this.Unfind();
            }
        }

        long internalUnfind()
        {
            long stateFlags;

            // Captured before clearing, since Found reads mFindResults.
            bool foundISee = this.Found;

            this.mFindResults = null;
            this.mCurrentFindResultIndex = -1;

            stateFlags = (foundISee ? (
                Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFound
                | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFindResults
                | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfCurrentFindResultIndex
            ) : 0);

            // Unfinding always untrains as well. With both states set the result is 276 | 552 =
            // 828.
            return (this.internalUntrain() | stateFlags);
        }

        long internalUntrain()
        {
            long stateFlags;
            // Captured before clearing, since Trained reads mTrainResult.
            bool trainedISee = this.Trained;

            this.mTrainResult = null;
            this.mFindResultIndexUsedInTrain = -1;

            // The result is 0 when there was no train result, which lets Untrain skip raising
            // Changed.
            stateFlags = (trainedISee ? (
                Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfTrained
                | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfTrainResult
                | Cognex.VisionPro.EdgeInspect.CogBeadInspectPattern.SfFindResultIndexUsedInTrain
            ) : 0);

            return stateFlags;
        }

        private void ThrowIfDisposed(string methodName)
        {
            if (this.mIsDisposed)
                throw new System.ObjectDisposedException(nameof(CogBeadInspectPattern), methodName);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool IsValidIndex(int index)
        {
            // Found is checked before FindResults.Count, so Count is never read from a null
            // result. The index is valid only when 0 <= index < Count.
            if (index < 0) return false;

            if (!this.Found) return false;

            if (index >= this.FindResults.Count) return false;

            return true;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The disposing path also detaches event handlers from managed objects. The finalizer
            // path (false) touches only native memory, since other managed objects may already be
            // finalized.
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                this.FreeNativeResources();
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Native resources are already freed, so finalization is suppressed to avoid freeing
            // them again.
            System.GC.SuppressFinalize(this);
        }
    }
}
