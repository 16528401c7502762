using System;
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Cell;
using System.Drawing;
using Cognex.InSight.Controls.Display;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Base class for write function snippets
    /// </summary>
    public abstract class WriteFunctionSnippet : EasyBuilderNamedSnippet
    {
        /// <summary>
        /// Each location below is resolved once in the constructor from a tag in the wrapped cell
        /// range and stays fixed for the snippet's lifetime, because the fields are readonly.
        /// </summary>
        protected readonly SolmetorCellLocation mExternalResetAppendValueLocation;
        protected readonly SolmetorCellLocation mWriteFunctionLocation;
        protected readonly SolmetorCellLocation mConditionEnabledLocation;
        protected readonly SolmetorCellLocation mMaxAppendValueLocation;
        protected readonly SolmetorCellLocation mConditionLocation;
        protected readonly SolmetorCellLocation mActualFileNameLocation;
        protected readonly SolmetorCellLocation mAppendedLinkLocation;
        protected readonly SolmetorCellLocation mAppendLinkEnableLocation;
        protected readonly SolmetorCellLocation mAppendTimeStampLocation;
        protected readonly SolmetorCellLocation mCombinedResetAppendValueLocation;
        protected readonly SolmetorCellLocation mEnabledLocation;
        protected readonly SolmetorCellLocation mFileNameLocation;
        protected readonly SolmetorCellLocation mResetAppendValueLocation;
        protected readonly SolmetorCellLocation mTimeStampFormatLocation;
        protected readonly SolmetorCellLocation mDeviceLocation;
        protected readonly SolmetorCellLocation mImageSizeLocation;
        protected readonly SolmetorCellLocation mFileFormatLocation;
        protected readonly SolmetorCellLocation mSaveGraphicOverlaysValueLocation;
        protected readonly SolmetorCellLocation mFileTypeLocation;
        protected readonly SolmetorCellLocation mFileTypeValueLocation;
        protected readonly SolmetorCellLocation mFileContentsLocation;
        protected readonly SolmetorCellLocation mWriteTypeLocation;
        protected readonly SolmetorCellLocation mWriteTypeValueLocation;
        protected readonly SolmetorCellLocation mFilePathLocation;

        #region Base Class Overrides

        /// <summary>
        /// Updates the expression in the spreadsheet for the snippet.
        /// Called when the snippet is created, and when any of the key input parameters changes.
        /// </summary>
        public abstract void UpdateExpression();

        /// <summary>
        /// Subclasses add to the signal collection the edit cells their write function reads, and
        /// return the same collection they were given.
        /// </summary>
        internal abstract override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options);

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor: create an instance and wrap a specific snippet in the spreadsheet.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="ezSystem">the EasyBuilderSystem object containing the spreadsheet</param>
        /// <param name="cellRange">the range of spreadsheet cells that should be wrapped as a snippet</param>
        public WriteFunctionSnippet(string prefix, EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) : base(ezSystem, cellRange)
        {
            // locations cached for frequent use
            NameLocation = this.FindTaggedLocation(NameTag);
            // These tags are looked up without the prefix, so every write snippet shares the same
            // names for its common settings cells.
            mEnabledLocation = this.FindTaggedLocation("Enabled");
            mConditionLocation = this.FindTaggedLocation("Condition");
            mConditionEnabledLocation = this.FindTaggedLocation("ConditionEnabled");
            mFileNameLocation = this.FindTaggedLocation("FileName");
            mMaxAppendValueLocation = this.FindTaggedLocation("MaxAppendValue");
            mDeviceLocation = this.FindTaggedLocation("Device");
            mResetAppendValueLocation = this.FindTaggedLocation("ResetAppendValue");
            mExternalResetAppendValueLocation = this.FindTaggedLocation("ExternalResetAppendValue");
            mCombinedResetAppendValueLocation = this.FindTaggedLocation("CombinedResetAppendValue");
            mFileFormatLocation = this.FindTaggedLocation("FileFormat");
            mImageSizeLocation = this.FindTaggedLocation("ImageSize");
            mSaveGraphicOverlaysValueLocation = this.FindTaggedLocation("SaveGraphicOverlays");
            mFileTypeLocation = this.FindTaggedLocation("FileType");
            mFileTypeValueLocation = this.FindTaggedLocation("FileTypeValue");
            mFileContentsLocation = this.FindTaggedLocation("FileContents");
            mWriteTypeLocation = this.FindTaggedLocation("WriteType");
            mWriteTypeValueLocation = this.FindTaggedLocation("WriteTypeValue");
            mFilePathLocation = this.FindTaggedLocation("FilePath");

            // These tags carry the subclass prefix; WriteImageSnippet passes "WriteImage", so this
            // line looks up the tag "WriteImageFunction".
            mWriteFunctionLocation = this.FindTaggedLocation(prefix + "Function");
            mAppendedLinkLocation = this.FindTaggedLocation(prefix + "AppendedLink");
            mAppendLinkEnableLocation = this.FindTaggedLocation(prefix + "AppendLink");

            mAppendTimeStampLocation = this.FindTaggedLocation(prefix + "TimeStampAppend");
            mTimeStampFormatLocation = this.FindTaggedLocation(prefix + "TimeStampFormat");
            mActualFileNameLocation = this.FindTaggedLocation(prefix + "ActualFileName");

            // UpdateExpression is virtual and runs before the subclass constructor body, so every
            // location it reads must already be assigned above; moving this call earlier would
            // build the expression from unset locations.
            UpdateExpression();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            // Reads the Enabled checkbox state from the spreadsheet on each call rather than
            // caching it.
            get { return mEasyBuilderSystem.GetCheckbox(mEnabledLocation); }
            set
            {
                // Writes the cell first and only then raises Changed, so handlers that read
                // Enabled see the new value.
                mEasyBuilderSystem.SetCheckbox(mEnabledLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// EnabledValid
        /// </summary>
        public bool EnabledValid
        {
            get
            {
                // Any exception from the results lookup is logged and the property falls through
                // to false instead of throwing.
                try
                {
                    // True only when the location is valid, results are loaded and the cell there
                    // is a checkbox; a cell of any other type gives false.
                    if (mEnabledLocation.IsValid
                        && (mEasyBuilderSystem.InSight.Results != null)
                        && (mEasyBuilderSystem.InSight.Results.Cells[mEnabledLocation] as SolmetorCellCheckBox) != null)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "EnabledValid");
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the Condition.
        /// </summary>
        /// <value>
        /// The condition location.
        /// </value>
        public SolmetorCellLocation Condition
        {
            get
            {
                // Stays Invalid if reading or parsing the cell's expression throws, so callers get
                // Invalid rather than an exception.
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                try
                {
                    // The Condition cell holds a reference expression to another cell, and
                    // TryParse turns that text back into a location.
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mConditionLocation));
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "Condition");
                }
                return location;
            }
            set
            {
                // An Invalid location is stored as the literal expression "1" rather than a
                // reference; a valid one is written with both flags true, which the write
                // functions' own comments describe as a resolved absolute reference.
                mEasyBuilderSystem.SetExpression(mConditionLocation, value != SolmetorCellLocation.Invalid ? value.ToString(true, true) : "1", true);
                this.FireChanged();
            }
        }
        /// <summary>
        /// Gets or sets the ConditionEnabled.
        /// </summary>
        /// <value>
        /// The ConditionEnabled location.
        /// </value>
        public SolmetorCellLocation ConditionEnabled
        {
            get
            {
                // Same pattern as Condition: Invalid is returned if the expression cannot be read
                // or parsed.
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                try
                {
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mConditionEnabledLocation));
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "ConditionEnabled");
                }
                return location;
            }
            set
            {
                // As with Condition, an Invalid value writes the literal "1" in place of a cell
                // reference.
                mEasyBuilderSystem.SetExpression(mConditionEnabledLocation, value != SolmetorCellLocation.Invalid ? value.ToString(true, true) : "1", true);
                this.FireChanged();
            }
        }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            // Returns the text of the file name edit-string cell as the user entered it; the
            // resolved name is read through ActualFileName.
            get { return mEasyBuilderSystem.GetCellEditString(mFileNameLocation); }
            set
            {
                mEasyBuilderSystem.SetCellEditString(mFileNameLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// FileNameValid
        /// </summary>
        public bool FileNameValid
        {
            get
            {
                try
                {
                    // True only when the file name cell exists in the current results and is an
                    // edit-string cell.
                    if (mFileNameLocation.IsValid
                        && (mEasyBuilderSystem.InSight.Results != null)
                        && (mEasyBuilderSystem.InSight.Results.Cells[mFileNameLocation] as SolmetorCellEditString) != null)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "FileNameValid");
                }

                return false;
            }
        }

        /// <summary>
        /// MaxAppendValue
        /// </summary>
        public int MaxAppendValue
        {
            // Reads the edit-int cell, passing 0 as the default argument for the read.
            get { return mEasyBuilderSystem.GetCellEditInt(mMaxAppendValueLocation, 0); }
            set
            {
                mEasyBuilderSystem.SetCellEditInt(mMaxAppendValueLocation, value, true);
                FireChanged();
            }
        }

        /// <summary>
        /// Device
        /// </summary>
        public int Device
        {
            // Device is exposed as a one-based number over a zero-based list box.
            get
            {
                if (!mDeviceLocation.IsValid)
                {
                    // A snippet without a Device cell reports device 0, which matches neither list
                    // entry.
                    return 0;
                }
                // List index 0 becomes Device 1 and index 1 becomes Device 2.
                return mEasyBuilderSystem.GetCellListBox(mDeviceLocation) + 1;
            }
            set
            {
                try
                {
                    if (mDeviceLocation.IsValid)
                    {
                        // Skips all work when the value is unchanged, so setting the current
                        // device does not rebuild the expression or raise Changed.
                        if (Device != value)
                        {
                            // Only the value 2 selects list index 1; any other value, including 0
                            // or 3, selects index 0, so setting 3 and reading back gives 1.
                            mEasyBuilderSystem.SetCellListBox(mDeviceLocation, value == 2 ? 1 : 0);
                            // Results are refreshed before UpdateExpression runs, because
                            // UpdateExpression compares against the expression held in the current
                            // results.
                            mEasyBuilderSystem.UpdateResults();
                            this.UpdateExpression();
                            this.FireChanged();
                        }
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "Device");
                }
            }
        }

        /// <summary>
        /// Gets value indicating whether FileFormatIndex property is valid.
        /// </summary>
        public bool IsFileFormatIndexValid { get { return mFileFormatLocation.IsValid; } }

        /// <summary>
        /// FileFormat
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <remarks>
        /// This method does not check whether the FileFormat property is present in
        /// the script and therefore may throw an exception. Use the IsFileFormatIndexValid property to
        /// check the validity of the location before invoking this method.
        /// </remarks>
        public int FileFormatIndex
        {
            // Reads the list box without checking the location; call IsFileFormatIndexValid first.
            get { return mEasyBuilderSystem.GetCellListBox(mFileFormatLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mFileFormatLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Gets value indicating whether ImageSizeIndex property is valid.
        /// </summary>
        public bool IsImageSizeIndexValid { get { return mImageSizeLocation.IsValid; } }

        /// <summary>
        /// Image size to use
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <remarks>
        /// This method does not check whether the ImageSize property is present in
        /// the script and therefore may throw an exception. Use the IsImageSizeIndexValid property to
        /// check the validity of the location before invoking this method.
        /// </remarks>
        public int ImageSizeIndex
        {
            // Same as FileFormatIndex: no validity check, so use IsImageSizeIndexValid first.
            get { return mEasyBuilderSystem.GetCellListBox(mImageSizeLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mImageSizeLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Gets value indicating whether SaveGraphicOverlays property is valid.
        /// </summary>
        public bool IsSaveGraphicOverlaysValid { get { return mSaveGraphicOverlaysValueLocation.IsValid; } }

        /// <summary>
        /// SaveGraphicOverlays
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <remarks>
        /// This method does not check whether the SaveGraphicOverlays property is present in
        /// the script and therefore may throw an exception. Use the IsSaveGraphicOverlaysValid property to
        /// check the validity of the location before invoking this method.
        /// </remarks>
        public bool SaveGraphicOverlays
        {
            // No validity check here; IsSaveGraphicOverlaysValid must be checked first when the
            // snippet may lack this cell.
            get { return mEasyBuilderSystem.GetCheckbox(mSaveGraphicOverlaysValueLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mSaveGraphicOverlaysValueLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// FileType
        /// </summary>
        public int FileTypeIndex
        {
            // Reads the file type list box with no validity check, unlike the image-related
            // properties, which have Is...Valid companions.
            get { return mEasyBuilderSystem.GetCellListBox(mFileTypeLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mFileTypeLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// WriteType
        /// </summary>
        public int WriteTypeIndex
        {
            // Reads the write type list box directly; the resulting value is referenced through a
            // separate WriteTypeValue cell.
            get { return mEasyBuilderSystem.GetCellListBox(mWriteTypeLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mWriteTypeLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// AppendLink
        /// </summary>
        public bool AppendLinkValid
        {
            // Only checks that the tag was found, not that a live result cell exists there.
            get { return mAppendLinkEnableLocation.IsValid; }
        }

        /// <summary>
        /// AppendLink
        /// </summary>
        public bool AppendLink
        {
            // Reads the prefixed AppendLink checkbox; use AppendLinkValid first when the snippet
            // may not contain it.
            get { return mEasyBuilderSystem.GetCheckbox(mAppendLinkEnableLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mAppendLinkEnableLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Get/Set the Appended Link
        /// </summary>
        public SolmetorCellLocation AppendedLink
        {
            get
            {
                // Returns Invalid when the link expression cannot be read or parsed.
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                try
                {
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mAppendedLinkLocation));
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "AppendedLink");
                }
                return location;
            }
            set
            {
                // Like Condition, an Invalid link is written as the literal "1" rather than a
                // reference.
                mEasyBuilderSystem.SetExpression(mAppendedLinkLocation, value != SolmetorCellLocation.Invalid ? value.ToString(true, true) : "1", true);
                this.FireChanged();
            }
        }

        /// <summary>
        /// AppendedLink
        /// </summary>
        public bool AppendedLinkValid
        {
            // Checks only the cached location, not the cell in the current results.
            get { return mAppendedLinkLocation.IsValid; }
        }

        /// <summary>
        /// ActualFileName
        /// </summary>
        public string ActualFileName
        {
            // Reads the computed string in the ActualFileName cell, which is the resolved name the
            // write function uses when that cell exists.
            get { return mEasyBuilderSystem.GetCellString(mActualFileNameLocation); }
        }

        /// <summary>
        /// ActualFileNameErrorString
        /// </summary>
        public string ActualFileNameErrorString
        {
            get
            {
                // Starts empty, so missing results, a missing cell or a caught exception all yield
                // an empty string rather than null.
                string errorString = string.Empty;
                try
                {
                    if (mActualFileNameLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mActualFileNameLocation];
                        // A null cell means nothing is at that location in the current results;
                        // the empty string is kept.
                        if (cell != null )
                        {
                            errorString = cell.ErrorString;
                        }
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "ActualFileNameErrorString");
                }

                return errorString;
            }
        }

        /// <summary>
        /// IsActualFileNameValid
        /// </summary>
        public bool IsActualFileNameValid
        {
            get
            {
                try
                {
                    // Unlike FileNameValid, any cell type counts here; only the cell's presence is
                    // tested.
                    if (mActualFileNameLocation.IsValid
                        && (mEasyBuilderSystem.InSight.Results != null)
                        && (mEasyBuilderSystem.InSight.Results.Cells[mActualFileNameLocation] != null))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "IsActualFileNameValid");
                }

                return false;
            }
        }

        /// <summary>
        /// AppendTimeStamp
        /// </summary>
        public bool IsAppendTimeStampValid
        {
            // Checks only the prefixed TimeStampAppend location, not the live cell.
            get { return mAppendTimeStampLocation.IsValid; }
        }

        /// <summary>
        /// AppendTimeStamp
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <remarks>
        /// This method does not check whether the AppendTimeStamp property is present in
        /// the script and therefore may throw an exception. Use the IsAppendTimeStampValid property to
        /// check the validity of the location before invoking this method.
        /// </remarks>
        public bool AppendTimeStamp
        {
            // No location check; guard with IsAppendTimeStampValid.
            get { return mEasyBuilderSystem.GetCheckbox(mAppendTimeStampLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mAppendTimeStampLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Timestamp
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <remarks>
        /// This method does not check whether the Timestamp property is present in
        /// the script and therefore may throw an exception. Use the IsTimeStampValid property to
        /// check the validity of the location before invoking this method.
        /// </remarks>
        public string Timestamp
        {
            // Reads the prefixed TimeStampFormat edit-string cell; guard with IsTimeStampValid.
            get { return mEasyBuilderSystem.GetCellEditString(mTimeStampFormatLocation); }
            set
            {
                mEasyBuilderSystem.SetCellEditString(mTimeStampFormatLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// TimestampValid
        /// </summary>
        public bool IsTimeStampValid
        {
            get
            {
                try
                {
                    // True only when the format cell exists in the results and is an edit-string
                    // cell.
                    if (mTimeStampFormatLocation.IsValid
                        && (mEasyBuilderSystem.InSight.Results != null)
                        && (mEasyBuilderSystem.InSight.Results.Cells[mTimeStampFormatLocation] as SolmetorCellEditString) != null)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    SolmetorTrace.LogCritical(ex, "IsTimeStampValid");
                }

                return false;
            }
        }

        /// <summary>
        /// FileContentsLocation
        /// </summary>
        public SolmetorCellLocation FileContentsLocation { get { return mFileContentsLocation; } }

        #endregion

        #region UI Control Event Methods

        /// <summary>
        /// Raised after every property setter's write and after a device change; does nothing when
        /// no handler is attached.
        /// </summary>
        protected virtual void FireChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when a value for a UI control changes.
        /// </summary>
        public event EventHandler Changed;

        #endregion

        /// <summary>
        /// Clicks the ResetAppendValue button only when that cell exists and is a button; otherwise
        /// it does nothing, and any exception is logged, not rethrown.
        /// </summary>
        public virtual void ResetAppendValues()
        {
            try
            {
                if (mResetAppendValueLocation.IsValid
                    && (mEasyBuilderSystem.InSight.Results != null)
                    && (mEasyBuilderSystem.InSight.Results.Cells[mResetAppendValueLocation] as SolmetorCellButton) != null)
                {
                    mEasyBuilderSystem.InSight.ClickButton(mResetAppendValueLocation);
                }
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "ResetAppendValues");
            }
        }

        /// <summary>
        /// Does nothing unless the system has a write FTP settings snippet and this snippet has a
        /// FilePath cell.
        /// </summary>
        protected virtual void UpdateFilePath()
        {
            FtpSettingsSnippet ftpSettings = mEasyBuilderSystem.WriteFtpSettings;
            if (ftpSettings != null && mFilePathLocation.IsValid)
            {
                // The port comes from the sensor's network FTP settings, not from the FTP settings
                // snippet.
                int port = mEasyBuilderSystem.InSight.Sensor.GetSettings().NetworkSettings.FtpSettings.RemotePort;

                // The host name cell depends on Device, so changing the device changes which host
                // the path points to.
                string hostNameCellLocation = ftpSettings.GetHostNameLocation(Device).ToString(true, true);
                string currentScriptLocation = mWriteFunctionLocation.ToString(true, true);

                // String literals are wrapped in escaped quotes so that they appear as quoted text
                // inside the spreadsheet expression.
                List<string> concatenateArguments = new List<string> { "\"ftp://\"", hostNameCellLocation };

                // Port 21 is the standard FTP port and is left out of the URL; any other port, for
                // example 2121, adds the argument ":2121".
                if (port != 21)
                {
                    concatenateArguments.Add(string.Format("\":{0}\"", port));
                }

                concatenateArguments.Add("\"/\"");
                // GetFileName is applied to the write function's own cell, so the path tracks the
                // file name that function writes.
                concatenateArguments.Add(string.Format("GetFileName({0})", currentScriptLocation));

                string concat = string.Format("Concatenate({0})", string.Join(", ", concatenateArguments));

                // Writes only when the expression differs, so repeated calls leave an unchanged
                // cell untouched.
                if (!string.Equals(concat, mEasyBuilderSystem.GetCellExpression(mFilePathLocation)))
                {
                    mEasyBuilderSystem.SetExpression(mFilePathLocation, concat, true);
                }
            }
        }
    }
}
