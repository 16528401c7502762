using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Resources;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Edit;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Controller for RecordOptions dialog
    /// </summary>
    internal abstract class BaseRecordOptionsController
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view"><see cref="IRecordOptionsView"/> object to associate with the controller.</param>
        public BaseRecordOptionsController(IRecordOptionsView view)
        {
            mView = view;
            // These error texts are set once so folder validation reports record-specific
            // messages.
            mRecordFolder.FolderDoesNotExistError = RecordPlaybackErrors.FolderDoesNotExistError;
            mRecordFolder.NoWritePermissionsError = RecordPlaybackErrors.RecordFolderPermissionsError;
        }

        /// <summary>
        /// Is image resolution supported for IS device.
        /// </summary>
        protected abstract bool IsImageResolutionSupported();

        /// <summary>
        /// Is full color(12bit/24bit) bit depth supported for IS device.
        /// </summary>
        protected abstract bool IsFullColorBitDepthSupported();

        /// <summary>
        /// Read data from model object to view.
        /// </summary>
        /// <param name="model"><see cref="IRecordOptionsModel"/> object with data to read into the view.</param>
        /// <param name="maxReductionFactor">Maximum supported reduction factor for the device's record resolution options.</param>
        protected void ReadData(IRecordOptionsModel model, int maxReductionFactor = int.MaxValue)
        {
            mView.RecordMaxLimit= model.RecordMaxLimit;
            mView.RecordImageCount = model.RecordImageCount;
            mView.RecordMax = model.RecordMax;
            mView.RecordFolder = model.RecordFolder;
            mView.CurrentRecordMode = model.RecordMode; // this should be read before SetRecordResolutions

            // Original is never offered. The cast compares the enum value with maxReductionFactor:
            // with a factor of 4, only resolutions whose numeric value is at most 4 remain, listed
            // in ascending order.
            var availableResolutions = RecordPlaybackHelper.Resolutions
                .Where(r => r != SolmetorImageResolution.Original && r <= (SolmetorImageResolution)maxReductionFactor)
                .OrderBy(r => r)
                .ToArray();

            mView.SetRecordResolutions(availableResolutions);
            var targetResolution = model.RecordResolution;
            if (targetResolution == SolmetorImageResolution.Original)
            {
                // Since SolmetorImageResolution.Original is not always supported, we used to select the item at index 0 if this happens.
                targetResolution = SolmetorImageResolution.Half;
            }
            // Make sure that the target resolution is a valid one to select, some devices may not have all options.
            if (!availableResolutions.Contains(targetResolution))
            {
                // LastOrDefault takes the largest remaining value. An empty list gives
                // default(SolmetorImageResolution).
                targetResolution = availableResolutions.LastOrDefault();
            }
            mView.RecordResolution = targetResolution;

            mView.SetFilenameFormats(RecordPlaybackHelper.Formats);
            mView.FilenameFormat = RecordPlaybackHelper.TextToFilenameFormat(model.RecordFilenameFormat);

            mView.SetFilenameTypes(RecordPlaybackHelper.Types);
            // Format and type are both parsed from the single stored string, which WriteData
            // builds as prefix, format text and type text.
            mView.FilenameType = RecordPlaybackHelper.TextToFilenameType(model.RecordFilenameFormat);
            mView.FilenameExampleString = BuildFilenameExampleString(model.RecordFilenameFormat);

            string initialFilenamePrefix = RecordPlaybackHelper.ExtractFilenamePrefix(model.RecordFilenameFormat);
            mView.FilenamePrefix = initialFilenamePrefix;

            var isImageResolutionSupported = IsImageResolutionSupported();
            mView.ImageResolutionEnabled = isImageResolutionSupported;
            if (!isImageResolutionSupported)
            {
                // This overrides the resolution chosen above when the device cannot change
                // resolution.
                mView.RecordResolution = SolmetorImageResolution.Half;
            }

            var isFullBitDepthSupported = IsFullColorBitDepthSupported();
            mView.BitDepthEnabled = isFullBitDepthSupported;
            // The bit depth list is only filled when full color is supported; otherwise the view
            // keeps whatever it had.
            if (isFullBitDepthSupported)
            {
                SetValidBitDepths(model.RecordBitDepth);
            }

            this.mRecordFolder.FullPath = model.RecordFolder;
            // mFilenamePrefixValid is still false here, so the combined validity reads invalid
            // until the prefix check below runs.
            this.ValidateRecordFolder();

            // This runs last so the combined validity covers both folder and prefix, and derived
            // classes see the initial prefix.
            OnFilenamePrefixChanged(initialFilenamePrefix);
        }

        /// <summary>
        /// Write data from view to model object, assumes that the validity check on everything passed beforehand.
        /// </summary>
        /// <param name="model"><see cref="IRecordOptionsModel"/> object with data to write from the view.</param>
        protected void WriteData(IRecordOptionsModel model)
        {
            model.RecordFolder = mView.RecordFolder;
            model.RecordMax = mView.RecordMax;
            model.RecordResolution = mView.RecordResolution;
            // Bit depth is written only when supported, matching ReadData.
            if (IsFullColorBitDepthSupported())
            {
                model.RecordBitDepth = mView.BitDepth;
            }
            model.UpdateRecordSettings();
            string recordFilenameFormatString = mView.FilenamePrefix;
            string fileFormatText = RecordPlaybackHelper.FilenameFormatToText(mView.FilenameFormat);
            string fileTypeText = RecordPlaybackHelper.FilenameTypeToText(mView.FilenameType);

            // The layout is prefix, format text, then type text, the same string ReadData parses
            // back.
            StringBuilder recordFilenameFormat = new StringBuilder();
            recordFilenameFormat.Append(recordFilenameFormatString);
            recordFilenameFormat.Append(fileFormatText);
            recordFilenameFormat.Append(fileTypeText);

            model.RecordFilenameFormat = recordFilenameFormat.ToString();
            model.RecordMode = mView.CurrentRecordMode;
        }

        /// <summary>
        /// Update validity indicators for record folder.
        /// </summary>
        protected virtual void ValidateRecordFolder()
        {
            mView.RecordFolderErrorInfo = mRecordFolder.Validate();
            this.UpdateIsRecordDataValid();
        }

        /// <summary>
        /// Update validity of record data.
        /// </summary>
        protected virtual void UpdateIsRecordDataValid()
        {
            this.mView.SetIsRecordDataValid(this.mRecordFolder.IsValid && this.mFilenamePrefixValid);
        }

        private string BuildFilenameExampleString(string filenameFormat)
        {
            // filenameFormat contains prefix + ext
            string ext = Path.GetExtension(filenameFormat);
            // Path.GetExtension includes the leading dot and returns empty text when there is no
            // extension.
            string strResult = CommonControlSupport.BuildSampleString(
                    filenameFormat, ext);
            return strResult;
        }

        private void SetValidBitDepths(SolmetorColorBitDepth? desiredDepth = null)
        {
            // JPEG admits only eight-bit depth; other types admit every depth in
            // RecordPlaybackHelper.BitDepths. First below throws if the set is empty.
            HashSet<SolmetorColorBitDepth> validDepths = RecordPlaybackHelper.BitDepths.Where(IsValidBitDepth).ToHashSet();
            // Without a requested depth, the current selection is kept if it is still valid.
            SolmetorColorBitDepth target = desiredDepth ?? mView.BitDepth;

            mView.SetBitDepths(validDepths);

            if (!validDepths.Contains(target))
            {
                // HashSet enumeration order is not guaranteed, so the fallback is whichever valid
                // depth enumerates first.
                target = validDepths.First();
            }

            mView.BitDepth = target;
        }

        private bool IsValidBitDepth(SolmetorColorBitDepth depth)
        {
            return (mView.FilenameType != RecordFilenameType.JPEG) || (depth == SolmetorColorBitDepth.eight);
        }

        private string BuildFilenameExampleString(RecordFilenameFormat formatIndex, RecordFilenameType fileTypeIndex)
        {
            // This builds the example from the view's current selections, not from the stored
            // format string.
            string standardStem = RecordPlaybackHelper.FilenameFormatToText(formatIndex);
            string fileExtension = RecordPlaybackHelper.FilenameTypeToText(fileTypeIndex);
            string strResult = CommonControlSupport.BuildSampleString(
                    standardStem, fileExtension);
            return strResult;
        }

        private void UpdateExampleString()
        {
            mView.FilenameExampleString = BuildFilenameExampleString(mView.FilenameFormat, mView.FilenameType);
        }

        /// <summary>
        /// Call this when record folder changed
        /// </summary>
        public void OnRecordFolderChanged(string path)
        {
            this.mRecordFolder.FullPath = path;
            this.ValidateRecordFolder();

            this.InternalRecordFolderChanged(path);
        }

        /// <summary>
        /// Allow derived classes to do something on record folder changed.
        /// </summary>
        protected virtual void InternalRecordFolderChanged(string path)
        {
        }
        /// <summary>
        /// Call this when filename prefix changed
        /// </summary>
        public void OnFilenamePrefixChanged(string prefix)
        {
            bool isPrefixValid = CommonControlSupport.ValidateRecordPlaybackFileCharacters(prefix);
            if (isPrefixValid)
            {
                // The flag is set before UpdateIsRecordDataValid, which reads it.
                this.mFilenamePrefixValid = true;
                this.UpdateIsRecordDataValid();
                this.mView.FilenamePrefixErrorInfo = "";
            }
            else
            {
                this.mFilenamePrefixValid = false;
                this.UpdateIsRecordDataValid();
                this.mView.FilenamePrefixErrorInfo = RecordPlaybackErrors.FolderPathCharacterError;
            }

            this.InternalFilenamePrefixChanged(prefix);
        }

        /// <summary>
        /// Allow derived classes to do something on filename prefix changed.
        /// </summary>
        protected virtual void InternalFilenamePrefixChanged(string prefix)
        {
        }

        /// <summary>
        /// Call this when filename type changed
        /// </summary>
        public void OnFilenameTypeChanged()
        {
            // A type change, such as switching to JPEG, can invalidate the selected depth, so
            // depths are recomputed before the example is rebuilt.
            SetValidBitDepths();
            this.UpdateExampleString();

            this.InternalFilenameTypeChanged();
        }

        /// <summary>
        /// Allow derived classes to do something on filename type changed.
        /// </summary>
        protected virtual void InternalFilenameTypeChanged()
        {
        }

        /// <summary>
        /// Call this when filename format changed
        /// </summary>
        public void OnFilenameFormatChanged()
        {
            this.UpdateExampleString();

            this.InternalFilenameFormatChanged();
        }

        /// <summary>
        /// Allow derived classes to do something on filename format changed.
        /// </summary>
        protected virtual void InternalFilenameFormatChanged()
        {
        }

        // These are presentation-layer RecordPlayback options
        private readonly IRecordOptionsView mView;
        private readonly RecordPlaybackFolder mRecordFolder = new RecordPlaybackFolder(true);
        /// <summary>
        /// This starts false, so record data counts as invalid until a prefix has been checked.
        /// </summary>
        private bool mFilenamePrefixValid = false;
    }
}
