/*
 * Holds the user's record and playback settings for a display recorder, with setters that
 * normalize or clamp what they are given. Counts and delays are limited to fixed ranges, the
 * filename format and playback folder pass through helper normalizers, and the watch cell is kept
 * as a parsed cell location but exposed as text. Alongside it are boolean dynamic values, each
 * starting false, that describe the recorder's play, record, job-load and trigger state, and a
 * small class of numeric limits.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
    #region Settings

    /// <summary>
    /// [Serializable] serializes the fields directly, so deserialized values skip the clamping and
    /// normalization done by the setters.
    /// </summary>
    [Serializable]
    public class SolmetorInSightDisplayRecorderOptions
    {
        bool mAlwaysShowOptions;
        string mRecordFilenameFormat;
        string mRecordFolder;
        int mRecordMax;
        SolmetorRecordMode mRecordMode;
        Sensor.SolmetorImageResolution mRecordResolution;
        /// <summary>
        /// Other settings start at their type defaults, while the bit depth starts at D24.
        /// </summary>
        Sensor.SolmetorColorBitDepth mRecordBitDepth = Sensor.SolmetorColorBitDepth.D24;
        SolmetorCellLocation mWatchCell;

        /// <summary>
        /// The default playback folder lies under the public documents folder; unlike assignments
        /// through PlaybackFolder, this initial value is not passed through
        /// FixUserDirectoryPath.Fix.
        /// </summary>
        string mPlaybackFolder = Path.Combine(global::Cognex.Explorer.Options.PublicDocuments, @"Sample Jobs\EasyBuilder");
        bool mPlaybackContinuous;
        double mPlaybackDelay;

        public bool AlwaysShowOptions
        {
            get { return mAlwaysShowOptions; }
            set { mAlwaysShowOptions = value; }
        }

        public string RecordFilenameFormat
        {
            get { return mRecordFilenameFormat; }
            set { mRecordFilenameFormat = SolmetorInSightDisplayRecorder.StandardizeRecordFilenameFormat(value); }
        }

        public string RecordFolder
        {
            get { return mRecordFolder; }
            set { mRecordFolder = value; }
        }

        public int RecordMax
        {
            get { return mRecordMax; }
            set
            {
                // Out-of-range values are clamped rather than rejected: -5 becomes 0, and anything
                // above RecordMaxLimit becomes that limit.
                if (value < 0)
                    value = 0;
                if (value > Internal.DisplayRecorderSystemDefaults.RecordMaxLimit)
                    value = Internal.DisplayRecorderSystemDefaults.RecordMaxLimit;
                mRecordMax = value;
            }
        }

        public SolmetorRecordMode RecordMode
        {
            get { return mRecordMode; }
            set { mRecordMode = value; }
        }

        public Sensor.SolmetorImageResolution RecordResolution
        {
            get { return mRecordResolution; }
            set { mRecordResolution = value; }
        }

        public Sensor.SolmetorColorBitDepth RecordBitDepth
        {
            get { return mRecordBitDepth; }
            set { mRecordBitDepth = value; }
        }

        public string RecordWatchCell
        {
            get
            {
                // An unset watch cell reads back as an empty string rather than as the text of
                // Invalid.
                if (mWatchCell != SolmetorCellLocation.Invalid)
                    return mWatchCell.ToString();
                return string.Empty;
            }
            set
            {
                // Null or empty text leaves the watch cell as Invalid.
                mWatchCell = SolmetorCellLocation.Invalid;
                if (value != null && value.Length > 0)
                {
                    try
                    {
                        // Uppercased with the invariant culture before parsing, so the case of the
                        // input does not change which cell is parsed.
                        mWatchCell = new SolmetorCellLocation(value.ToUpper(CultureInfo.InvariantCulture));
                    }
                    catch
                    {
                        // Text the constructor cannot parse falls back to cell A0 instead of
                        // leaving the cell Invalid.
                        mWatchCell = new SolmetorCellLocation("A0");
                    }
                }
            }
        }

        public bool PlaybackContinuous
        {
            get { return mPlaybackContinuous; }
            set { mPlaybackContinuous = value; }
        }

        public double PlaybackDelay
        {
            get { return mPlaybackDelay; }
            set
            {
                // Clamped to 0..MaxDelay: -1.0 becomes 0.0, and 75.0 becomes 60.0.
                if (value < 0.0)
                    value = 0.0;
                if (value > DisplayRecorderLimits.MaxDelay)
                    value = DisplayRecorderLimits.MaxDelay;
                mPlaybackDelay = value;
            }
        }

        public string PlaybackFolder
        {
            get { return mPlaybackFolder; }
            set { mPlaybackFolder = Internal.FixUserDirectoryPath.Fix(value); }
        }
    }
#endregion


    #region Dynamic Values

    /// <summary>
    /// Each of these sealed types is a distinct boolean dynamic value constructed with an initial
    /// value of false; they differ only by type.
    /// </summary>
    sealed class DisplayCanPlayFirst : Internal.DynamicValueBoolean
    {
        public DisplayCanPlayFirst() : base(false) { }
    }

    sealed class DisplayCanPlayPrevious : Internal.DynamicValueBoolean
    {
        public DisplayCanPlayPrevious() : base(false) { }
    }

    sealed class DisplayCanPlay : Internal.DynamicValueBoolean
    {
        public DisplayCanPlay() : base(false) { }
    }

    sealed class DisplayCanPlayNext : Internal.DynamicValueBoolean
    {
        public DisplayCanPlayNext() : base(false) { }
    }

    sealed class DisplayCanPlayLast : Internal.DynamicValueBoolean
    {
        public DisplayCanPlayLast() : base(false) { }
    }

    sealed class DisplayRecordActive : Internal.DynamicValueBoolean
    {
        public DisplayRecordActive() : base(false) { }
    }

    sealed class DisplayPlayActive : Internal.DynamicValueBoolean
    {
        public DisplayPlayActive() : base(false) { }
    }

    sealed class DisplayJobLoadInProgress : Internal.DynamicValueBoolean
    {
        public DisplayJobLoadInProgress() : base(false) { }
    }

    sealed class DisplayRepeatingTriggerActive : Internal.DynamicValueBoolean
    {
        public DisplayRepeatingTriggerActive() : base(false) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
    class DisplayRecorderLimits
    {
        /// <summary>
        /// Upper bound applied by the PlaybackDelay setter.
        /// </summary>
        public static readonly double MaxDelay = 60.0;
        public static readonly int SizeOfIndex = 5;
    }

  
#endregion
}
