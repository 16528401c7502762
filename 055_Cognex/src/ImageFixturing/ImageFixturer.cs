/*
 * Shared logic for the auto-fixture database explorer view models. A batch of image additions runs
 * inside a cancellable progress operation, and for each image the caller's add runs first, then
 * the fixture service fixtures and processes the stored image at the stored cell location.
 * SetWorkspaceDetails must be called first. AddImagesAndUpdateProgressControl then opens the
 * operation, and AddImageToDatabase only succeeds while that operation is open, so it has to be
 * reached from within the batch callback. Both methods share the step counters across one batch.
 */
namespace ImageFixturing
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Diagnostics.CodeAnalysis;
    using ViDi2.UI;
    using ViDi2;
    using Cognex.Designer.Spreadsheet.ViDi.IDE;
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.Designer.Utils.Operations;
    using Cognex.Designer.UI.Utils;
    using Cognex.InSight;
    using Cognex.InSight.Services;
    using Properties = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;

    /// <summary>
    /// This class contains the shared logic of an auto-fixtured training database view model.
    /// </summary>
    internal class ImageFixturer
    {
        private readonly IOperationProgressManager _operationProgressManager;
        /// <summary>
        /// This is non-null only while a batch is running, and it guards against nested batches and
        /// against single adds made outside a batch.
        /// </summary>
        private ITopLevelProgressableOperation _operationProgress;
        /// <summary>
        /// Kept only so that a cancellation seen on the operation can be passed on to the control's
        /// token source.
        /// </summary>
        private IViDiProgressControl _progressControl;
        /// <summary>
        /// Starts invalid, so every add is refused until SetWorkspaceDetails supplies a location.
        /// </summary>
        private SolmetorCellLocation _cellLocation = SolmetorCellLocation.Invalid;
        private IViDiFixtureService _viDiFixtureService;
        private double _totalSteps;
        private double _completedSteps;
                
        public ImageFixturer(IOperationProgressManager operationProgressManager)
        {
            this._operationProgressManager = operationProgressManager;
        }

        public void SetWorkspaceDetails(ViDiWorkspaceDetails details)
        {
            this._viDiFixtureService = details.PropertySheetService;
            this._cellLocation = details.OriginalLocation;
        }

        public void AddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images, Action<IProgressControl, CancellationToken, List<Tuple<string, IFileInfo>>> actionToComplete)
        {
            const string InternalException = "Internal Error 7113 - Please contact technical support.";

            if (!this._cellLocation.IsValid || this._viDiFixtureService == null)
            {
                throw new InvalidOperationException(InternalException);
            }

            // A batch is already running, so a nested or overlapping call is refused.
            if (this._operationProgress != null)
            {
                throw new InvalidOperationException(InternalException);
            }

            // The ViDi variant is required because its CancellationTokenSource is used later to
            // pass on cancellation.
            if (progressControl is IViDiProgressControl viDiProgressControl)
            {
                this._progressControl = viDiProgressControl;
            }
            else
            {
                throw new ArgumentException(InternalException);
            }            

            this._totalSteps = images.Count * 3 + 1; // 3 = adding, fixturing and processing of each image; 1 = completion
            this._completedSteps = 0;

            try
            {
                // The operation is stored in the field so that AddImageToDatabase, called during
                // the callback, can report to it, and disposal ends the operation whether the
                // callback returns or throws.
                using (var operationProgress = this._operationProgress = this._operationProgressManager.StartCancellableOperation(Properties.Resources.AddingImages))
                {
                    actionToComplete(progressControl, token, images);
                    this._operationProgress.Report(Properties.Resources.Complete, new ProgressAmount(1));
                }
            }
            finally
            {
                // This reset also runs if the batch throws, so later batches are not refused by
                // the check above.
                this._operationProgress = null;
            }
        }

        public string AddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image, Func<Tuple<string, IFileInfo>, IImage, string> actionToCompleteFunc)
        {
            const string InternalException = "Internal Error 7113 - Please contact technical support.";
            if (!this._cellLocation.IsValid || this._viDiFixtureService == null)
            {
                throw new InvalidOperationException(InternalException);
            }

            if (this._operationProgress == null)
            {
                throw new InvalidOperationException(InternalException);
            }

            var fileName = imageInfo.Item2.Name;

            // Each image advances three steps: before the caller's add, before fixturing and
            // before processing. For example, the second of four images reports steps 4, 5 and 6
            // of 13.
            this._completedSteps += 1;
            this._operationProgress.Report(string.Format(Properties.Resources.AddingImageFormatString, fileName), new ProgressAmount(this._completedSteps, this._totalSteps));

            var imagePath = actionToCompleteFunc(imageInfo, image);

            this._completedSteps += 1;
            this._operationProgress.Report(string.Format(Properties.Resources.FixturingImageFormatString, fileName), new ProgressAmount(this._completedSteps, this._totalSteps));
            // Fixturing uses the path returned by the caller's add, so that add has to succeed
            // first.
            this._viDiFixtureService.FixtureSingle(this._cellLocation, imagePath, image.Bitmap);

            this._completedSteps += 1;
            this._operationProgress.Report(string.Format(Properties.Resources.ProcessingImageFormatString, fileName), new ProgressAmount(this._completedSteps, this._totalSteps));
            this._viDiFixtureService.ProcessSingle(this._cellLocation, imagePath);

            // Cancellation requested on the progress operation is checked only here, so it reaches
            // the control's token source after the current image has been added, fixtured and
            // processed.
            if (this._operationProgress.CancellationToken.IsCancellationRequested)
            {
                this._progressControl.CancellationTokenSource.Cancel();
            }

            return imagePath;
        }
    }
}
