/*
 * Wraps an inserted write-image-over-FTP snippet in an In-Sight spreadsheet and exposes its tagged
 * cells as typed properties. The constructor resolves each cell location by tag and then rebuilds
 * the WriteImage function expression. Most setters write one cell through the EasyBuilder system
 * and raise Changed. UpdateWriteImageExpression builds the function call from these locations and
 * from the shared FTP settings for the current Device, and it runs again whenever Device changes.
 * The validity properties, ResetAppendValues and GetSignals read the live Results; apart from
 * GetSignals, they log exceptions instead of throwing them.
 */
using System;
using System.Text;
using Cognex.Telvaren;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class FtpImageSnippet : EasyBuilderNamedSnippet
    {
        /// <summary>
        /// Each field holds the spreadsheet location of one tagged cell of the snippet. Each starts
        /// as Invalid, and several members check IsValid before they use it.
        /// </summary>
        SolmetorCellLocation mEnabledLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mConditionLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mConditionEnabledLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mFileNameLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mMaxAppendValueLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mFileFormatLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mImageSizeLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mDeviceLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mResetAppendValueLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Only GetSignals reads this location, which it exposes as a signal. The write-image
        /// expression uses the combined or plain reset cell instead.
        /// </summary>
        readonly SolmetorCellLocation mExternalResetAppendValueLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// When valid, the expression passes this cell rather than the plain reset cell as the
        /// reset argument.
        /// </summary>
        SolmetorCellLocation mCombinedResetAppendValueLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mSaveGraphicOverlaysValueLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mWriteImageFunctionLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mAppendedLinkLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mAppendLinkEnableLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mAppendTimeStampLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mTimeStampFormatLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// When valid, the expression passes this cell as the file name argument instead of the
        /// file name prefix cell.
        /// </summary>
        SolmetorCellLocation mActualFileNameLocation = SolmetorCellLocation.Invalid;
        public FtpImageSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
        : base(ezSystem, cellRange)
        {
            // NameLocation is inherited, and its tag comes from NameTag rather than a fixed
            // string.
            NameLocation = FindTaggedLocation(Strings.NL(NameTag));

            mEnabledLocation = FindTaggedLocation(Strings.NL("Enabled"));
            mConditionLocation = FindTaggedLocation(Strings.NL("Condition"));
            mConditionEnabledLocation = FindTaggedLocation(Strings.NL("ConditionEnabled"));
            mFileNameLocation = FindTaggedLocation(Strings.NL("FileName"));
            mMaxAppendValueLocation = FindTaggedLocation(Strings.NL("MaxAppendValue"));
            mFileFormatLocation = FindTaggedLocation(Strings.NL("FileFormat"));
            mImageSizeLocation = FindTaggedLocation(Strings.NL("ImageSize"));
            mDeviceLocation = FindTaggedLocation(Strings.NL("Device"));
            mResetAppendValueLocation = FindTaggedLocation(Strings.NL("ResetAppendValue"));
            mExternalResetAppendValueLocation = FindTaggedLocation(Strings.NL("ExternalResetAppendValue"));
            mCombinedResetAppendValueLocation = FindTaggedLocation(Strings.NL("CombinedResetAppendValue"));
            mSaveGraphicOverlaysValueLocation = FindTaggedLocation(Strings.NL("SaveGraphicOverlays"));
            mWriteImageFunctionLocation = FindTaggedLocation(Strings.NL("WriteImageFunction"));
            mAppendedLinkLocation = FindTaggedLocation(Strings.NL("WriteImageAppendedLink"));
            mAppendLinkEnableLocation = FindTaggedLocation(Strings.NL("WriteImageAppendLink"));
            mAppendTimeStampLocation = FindTaggedLocation(Strings.NL("WriteImageTimeStampAppend"));
            mTimeStampFormatLocation = FindTaggedLocation(Strings.NL("WriteImageTimeStampFormat"));
            mActualFileNameLocation = FindTaggedLocation(Strings.NL("WriteImageActualFileName"));

            // This call must come after every lookup above, because the expression is built from
            // those locations. When the function cell and Results exist, it makes the cell match
            // the current Device at construction.
            UpdateWriteImageExpression();
        }

        /// <summary>
        /// Insert this snippet into the spreadsheet grid.
        /// </summary>
        public static FtpImageSnippet InsertSnippet(EasyBuilderSystem system, string name)
        {
            // Sensors below 4.4.0 get an exception and no snippet is inserted. For example, a
            // 4.3.x sensor fails here.
            if (system.InSight.Sensor.Version.CompareTo(4, 4, 0) < 0)
            {
                throw new NotSupportedException(Strings.NL("Ftp not supported on this version."));
            }

            string resource;
            // A version of 4.8.0 or later picks the _4_8 template. Anything from 4.4.0 up to
            // 4.8.0, such as 4.6.0, uses the older template.
            if (system.InSight.Sensor.Version.CompareTo(4, 8, 0) >= 0)
            {
                resource = Strings.NL("EasyBuilder\\WriteImageFtp_4_8.cxd");
            }
            else
            {
                resource = Strings.NL("EasyBuilder\\WriteImageFtp.cxd");
            }
            
            // The cast expects InsertNamedSnippet to have built an FtpImageSnippet for this
            // resource. Any other type causes an InvalidCastException.
            return (FtpImageSnippet) system.InsertNamedSnippet(resource, name);
        }

        /// <summary>
        /// Get/Set the enabled state.
        /// </summary>
        public bool Enabled
        {
            get { return mEasyBuilderSystem.GetCheckbox(mEnabledLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mEnabledLocation, value);
                // Changed fires after every write, even when the new value equals the old one.
                FireChanged();
            }
        }

        /// <summary>
        /// True if the enabled cell is a valid.
        /// </summary>
        public bool EnabledValid
        {
            get 
            {
                try
                {
                    // Returns true only when the location is valid, Results is loaded and the cell
                    // there is a checkbox. Any failure is logged and the property returns false.
                    if (mEnabledLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        if (mEasyBuilderSystem.InSight.Results.Cells[mEnabledLocation] is SolmetorCellCheckBox)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("EnabledValid", ex);
                }
                
                return false;
            }
        }

        /// <summary>
        /// Image will be saved on trigger success if this expression is true.
        /// </summary>
        public SolmetorCellLocation Condition
        {
            get
            {
                var location = SolmetorCellLocation.Invalid;
                try
                {
                    // The condition cell's expression text is parsed back into a location. If
                    // reading it throws, the exception is logged and Invalid is returned.
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mConditionLocation));
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("Condition", ex);
                }
                return location;
            }
            set
            {
                // An Invalid value writes the literal 1 instead of a cell reference. Any other
                // value writes the location's text form.
                mEasyBuilderSystem.SetExpression(mConditionLocation, value != SolmetorCellLocation.Invalid ? 
                    value.ToString(true, true) : "1", true);
                FireChanged();
            }
        }

        /// <summary>
        /// Get/Set the condition enabled expression.
        /// </summary>
        public SolmetorCellLocation ConditionEnabled
        {
            get
            {
                var location = SolmetorCellLocation.Invalid;
                try
                {
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mConditionEnabledLocation));
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ConditionEnabled", ex);
                }
                return location;
            }
            set
            {
                // This follows the same rule as Condition: Invalid writes 1, and any other
                // location writes its reference text.
                mEasyBuilderSystem.SetExpression(mConditionEnabledLocation, value != SolmetorCellLocation.Invalid ?
                    value.ToString(true, true) : "1", true);
                FireChanged();
            }
        }

        /// <summary>
        /// Gets/Sets the file name prefix.
        /// </summary>
        public string FileName
        {
            get { return mEasyBuilderSystem.GetCellEditString(mFileNameLocation); }
            set
            {
                mEasyBuilderSystem.SetCellEditString(mFileNameLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// True if the file name cell is valid.
        /// </summary>
        public bool FileNameValid
        {
            get
            {
                try
                {
                    if (mFileNameLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        // Besides existing, the cell must be an edit-string cell, so a cell of
                        // another type counts as not valid.
                        if (mEasyBuilderSystem.InSight.Results.Cells[mFileNameLocation] is SolmetorCellEditString)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("FileNameValid", ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Max number appender for file names.
        /// </summary>
        public int MaxAppendValue
        {
            get { return mEasyBuilderSystem.GetCellEditInt(mMaxAppendValueLocation, 0); }
            set
            {
                mEasyBuilderSystem.SetCellEditInt(mMaxAppendValueLocation, value, true);
                FireChanged();
            }
        }

        /// <summary>
        /// Get/Set the file format index.
        /// </summary>
        public int FileFormatIndex
        {
            get { return mEasyBuilderSystem.GetCellListBox(mFileFormatLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mFileFormatLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Get/Set the image size index.
        /// </summary>
        public int ImageSizeIndex
        {
            get { return mEasyBuilderSystem.GetCellListBox(mImageSizeLocation); }
            set
            {
                mEasyBuilderSystem.SetCellListBox(mImageSizeLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// True if the save graphic overlays cell exists.
        /// </summary>
        public bool SaveGraphicOverlaysValid
        {
            // Only the location is checked, not the live cell type, unlike FileNameValid.
            get { return mSaveGraphicOverlaysValueLocation.IsValid; }
        }

        /// <summary>
        /// True if graphic overlays will be saved with an image.
        /// </summary>
        public bool SaveGraphicOverlays
        {
            get { return mEasyBuilderSystem.GetCheckbox(mSaveGraphicOverlaysValueLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mSaveGraphicOverlaysValueLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// The device type, 1 for standard ftp, 2 for melvirix got.
        /// </summary>
        public int Device
        {
            // The list box index is zero-based, so index 0 reads as device 1 and index 1 reads as
            // device 2.
            get { return mEasyBuilderSystem.GetCellListBox(mDeviceLocation) + 1;  }
            set
            {
                try
                {
                    // Nothing is written, refreshed or raised when the requested device already
                    // matches the current one.
                    if (Device != value)
                    {
                        // Only 2 maps to index 1, and every other value maps to index 0. For
                        // example, setting 3 while the device is 2 selects index 0, so Device then
                        // reads 1.
                        mEasyBuilderSystem.SetCellListBox(mDeviceLocation, value == 2 ? 1 : 0);
                        // Results are refreshed before the expression is rebuilt, and the rebuild
                        // reads Device from the list box cell again.
                        mEasyBuilderSystem.UpdateResults();
                        UpdateWriteImageExpression();
                        FireChanged();
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ImageSizeIndex", ex);
                }
            }
        }

        public bool AppendLinkValid
        {
            // True when the append link enable location was found. The cell's type is not checked.
            get { return mAppendLinkEnableLocation.IsValid; }
        }

        public bool AppendLink
        {
            get { return mEasyBuilderSystem.GetCheckbox(mAppendLinkEnableLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mAppendLinkEnableLocation, value);
                FireChanged();
            }
        }

        public SolmetorCellLocation AppendedLink
        {
            get
            {
                var location = SolmetorCellLocation.Invalid;
                try
                {
                    // Like Condition, the cell's expression text is parsed as a location, and
                    // Invalid is returned if that throws.
                    location = SolmetorCellLocation.TryParse(mEasyBuilderSystem.GetCellExpression(mAppendedLinkLocation));
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("AppendedLink", ex);
                }
                return location;
            }
            set
            {
                // An Invalid value writes the literal 1. Any other value writes the location's
                // reference text.
                mEasyBuilderSystem.SetExpression(mAppendedLinkLocation, value != SolmetorCellLocation.Invalid ? 
                    value.ToString(true, true) : "1", true);
                FireChanged();
            }
        }

        public bool AppendedLinkValid
        {
            get
            {
                return mAppendedLinkLocation.IsValid;
            }
        }

        public string ActualFileName
        {
            // Read-only; the value is read as a plain cell string.
            get { return mEasyBuilderSystem.GetCellString(mActualFileNameLocation); }
        }

        public string ActualFileNameErrorString
        {
            get
            {
                // The result stays empty when the location is invalid, Results is missing, the
                // cell is null or an exception is logged.
                var result = string.Empty;
                try
                {
                    if (mActualFileNameLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        var cell = mEasyBuilderSystem.InSight.Results.Cells[mActualFileNameLocation];
                        if (cell != null)
                        {
                            result = cell.ErrorString;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ActualFileName", ex);
                }

                return result;
            }
        }

        public bool ActualFileNameValid
        {
            get
            {
                try
                {
                    // Any non-null cell at the location counts as valid, whatever its type.
                    if (mActualFileNameLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        var cell = mEasyBuilderSystem.InSight.Results.Cells[mActualFileNameLocation];
                        if (cell != null)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ActualFileNameValid", ex);
                }

                return false;
            }
        }


        public bool AppendTimeStampValid
        {
            // True when the time stamp append location was found. The cell's type is not checked.
            get { return mAppendTimeStampLocation.IsValid; }
        }

        public bool AppendTimeStamp
        {
            get { return mEasyBuilderSystem.GetCheckbox(mAppendTimeStampLocation); }
            set
            {
                mEasyBuilderSystem.SetCheckbox(mAppendTimeStampLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// Get/Set the timestamp value.
        /// </summary>
        public string Timestamp
        {
            get { return mEasyBuilderSystem.GetCellEditString(mTimeStampFormatLocation); }
            set
            {
                mEasyBuilderSystem.SetCellEditString(mTimeStampFormatLocation, value);
                FireChanged();
            }
        }

        /// <summary>
        /// True if the timestamp cell exists.
        /// </summary>
        public bool TimeStampValid
        {
            get
            {
                try
                {
                    if (mTimeStampFormatLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        // Like FileNameValid, this needs an edit-string cell, not just a valid
                        // location.
                        if (mEasyBuilderSystem.InSight.Results.Cells[mTimeStampFormatLocation] is SolmetorCellEditString)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("FileNameValid", ex);
                }

                return false;
            }
        }

        public event EventHandler Changed;

        void FireChanged()
        {
            // Copying the delegate first means a handler that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            var handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets append values of the WriteImage snippet.
        /// </summary>
        public void ResetAppendValues()
        {
            try
            {
                if (mResetAppendValueLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    // The button is clicked only when the cell at the location really is a button.
                    // Otherwise the method does nothing.
                    if (mEasyBuilderSystem.InSight.Results.Cells[mResetAppendValueLocation] is SolmetorCellButton)
                    {
                        mEasyBuilderSystem.InSight.ClickButton(mResetAppendValueLocation);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("ResetAppendValues", ex);
            }
        }

        /// <summary>
        /// Update the expression inside the Write image cell.
        /// </summary>
        public void UpdateWriteImageExpression()
        {
            try
            {
                // Without a valid function cell or loaded Results the method returns silently, and
                // it also does nothing when the FTP settings are null.
                if (mWriteImageFunctionLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    var writeFtpSettings = mEasyBuilderSystem.WriteFtpSettings;
                    if (writeFtpSettings != null)
                    {
                        // For example, a standard connection with a valid actual file name cell, a
                        // combined reset cell and an overlays cell gives
                        // WriteImageAdvFTP($A$0,host,user,password,$A$0,actualName,"",maxAppend,combinedReset,format,overlays,size+1,0),
                        // where each name is that cell's reference.
                        var sb = new StringBuilder();
                        // The connection type comes from the shared settings for the current
                        // device number.
                        var connection = writeFtpSettings.GetConnectionType(Device);

                        // A device set up for secure FTP falls back to standard when the settings
                        // report that secure FTP is not supported.
                        if (!writeFtpSettings.SupportsSecureFtp && connection == FtpConnectionTypes.SecureFtp)
                        {
                            connection = FtpConnectionTypes.Standard;
                        }

                        if (connection == FtpConnectionTypes.SecureFtp)
                        {
                            sb.Append("WriteImageSFTP($A$0,");
                        }
                        else
                        {
                            sb.Append("WriteImageAdvFTP($A$0,");
                        }

                        if (ProgrammingEnvironment.IsUnitTesting)
                        {
                            sb.Append(mConditionLocation.ToString(true, true) + ",");
                            sb.Append(mConditionLocation.ToString(true, true) + ",");
                            sb.Append(mConditionLocation.ToString(true, true) + Strings.NL(",$A$0,"));
                        }
                        else
                        {
                            // The host, user name and password arguments refer to cells by
                            // location from the shared settings. Their values are not placed in
                            // the expression text.
                            sb.Append(writeFtpSettings.GetHostNameLocation(Device).ToString(true, true) + ",");
                            sb.Append(writeFtpSettings.GetUserNameLocation(Device).ToString(true, true) + ",");
                            sb.Append(writeFtpSettings.GetPasswordLocation(Device).ToString(true, true) + Strings.NL(",$A$0,"));
                        }

                        if (mActualFileNameLocation.IsValid)
                        {
                            sb.Append(mActualFileNameLocation.ToString(true, true) + ",");
                        }
                        else
                        {
                            sb.Append(mFileNameLocation.ToString(true,true) + ",");
                        }

                        // Secure FTP calls get no command argument at all, so their argument list
                        // is one shorter than that of the other connection types.
                        if (connection != FtpConnectionTypes.SecureFtp)
                        {
                            // Only the MelvirixGOT connection passes a command cell. Standard FTP
                            // passes an empty string literal in that position.
                            if (connection == FtpConnectionTypes.MelvirixGOT)
                            {
                                sb.Append(writeFtpSettings.GetCommandLocation(Device).ToString(true, true) + ",");
                            }
                            else
                            {
                                sb.Append("\"\",");
                            }
                        }

                        sb.Append(mMaxAppendValueLocation.ToString(true, true) + ",");

                        if (mCombinedResetAppendValueLocation.IsValid)
                        {
                            sb.Append(mCombinedResetAppendValueLocation.ToString(true, true) + ",");
                        }
                        else
                        {
                            sb.Append(mResetAppendValueLocation.ToString(true, true) + ",");
                        }

                        sb.Append(mFileFormatLocation.ToString(true, true) + ",");

                        if (mSaveGraphicOverlaysValueLocation.IsValid)
                        {
                            sb.Append(mSaveGraphicOverlaysValueLocation.ToString(true, true) + ",");
                        }
                        else
                        {
                            sb.Append("0,");
                        }
                       
                        // Adding 1 to the reference shifts the zero-based list index by one, so
                        // index 0 is passed as 1.
                        sb.Append(mImageSizeLocation.ToString(true, true) + "+1,");

                        // The final argument is 1 for MelvirixGOT and 0 for every other
                        // connection.
                        if (connection == FtpConnectionTypes.MelvirixGOT)
                        {
                            sb.Append("1");
                        }
                        else
                        {
                            sb.Append("0");
                        }
                        sb.Append(")");

                        var expr = sb.ToString();
                        // The cell is written only when the built text differs from its current
                        // expression. Repeated calls with unchanged settings therefore leave the
                        // cell alone.
                        if (expr != mEasyBuilderSystem.InSight.Results.Cells[mWriteImageFunctionLocation].Expression)
                        {
                            mEasyBuilderSystem.InSight.SetExpression(mWriteImageFunctionLocation, sb.ToString(), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or writing is logged, and the cell keeps its previous
                // expression.
                TelvarenApplication.LogCriticalException("SetWriteImageExpression", ex);
            }
        }

        /// <summary>
        /// Adds the editable cells of this snippet to the signals.
        /// </summary>
        /// <param name="signals">The signals being updated.</param>
        /// <param name="options">Which signals will be added.</param>
        internal override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            // For any option other than All, the signals are returned without change.
            if (options == SignalOptions.All)
            {
                var signalsToAdd = new System.Collections.Generic.List<EditCellLocation>();
                signalsToAdd.Add(new EditCellLocation(mEnabledLocation, true, false));
                signalsToAdd.Add(new EditCellLocation(mFileNameLocation, true, true));
                signalsToAdd.Add(new EditCellLocation(mResetAppendValueLocation, true, false));
                signalsToAdd.Add(new EditCellLocation(mExternalResetAppendValueLocation, true, false));
                // The overlays cell is offered only when it exists. The other four locations are
                // always listed.
                if (mSaveGraphicOverlaysValueLocation.IsValid)
                {
                    signalsToAdd.Add(new EditCellLocation(mSaveGraphicOverlaysValueLocation, true, false));
                }

                foreach (var ezCell in signalsToAdd)
                {
                    var cell = mEasyBuilderSystem.InSight.Results.Cells[ezCell.CellLocation];
                    // Locations with no cell in Results are skipped rather than added.
                    if (cell != null)
                    {
                        signals.Add(Name, mEasyBuilderSystem.GetEditCellLabel(cell.Location, true), cell.Location);
                    }
                }
            }

            return signals;
        }

    }
}
