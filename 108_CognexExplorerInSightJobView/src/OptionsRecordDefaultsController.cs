/*
 * Drives the record/playback defaults page, reading a JobViewOptions instance into the view
 * through the base controller's ReadData and writing it back with WriteData. As on the Job View
 * page, assigning Options fills the view before change notification is switched on, and after that
 * every change hook funnels into FireOptionsChanged. Apply then also copies the stored record
 * settings into DisplayRecorderSystemDefaults.
 */
namespace Cognex.Explorer.InSight.JobView
{
  using System.IO;
  using Cognex.InSight.Controls.Display.Internal;

  internal class OptionsRecordDefaultsController : BaseRecordOptionsController
  {
    #region Instance Variables...

    private bool mInitializationComplete;

    #region View interface

    private readonly IOptionsRecordDefaultsView mView;

    #endregion

    #region Data Members

    /// <summary>
    /// Job View Record Options
    /// </summary>
    private JobViewOptions mJobViewOptions;

    #endregion //Data Members

    #endregion //Instance Variables...

    #region Methods...

    #region Constructors/Destructor

    public OptionsRecordDefaultsController(IOptionsRecordDefaultsView iControl)
      : base(iControl)
    {
      mView = iControl;
    }

    #endregion //Constructors/Destructor

    #region Data Methods

    public JobViewOptions Options
    {
      get { return mJobViewOptions; }
      set
      {
        mJobViewOptions = value;
        if (mJobViewOptions != null)
        {
          Init();
        }
        // Notification is switched on only after the first fill, so hooks triggered by ReadData
        // are not reported as edits.
        mInitializationComplete = true;
      }
    }

    public void Init()
    {
      InternalInit(mJobViewOptions);
    }

    public void RestoreDefaults()
    {
      // Refills the view from defaults without touching the stored instance; nothing is kept until
      // Apply runs.
      InternalInit(new JobViewOptions());
    }

    private void InternalInit(JobViewOptions options)
    {
      ReadData(options, int.MaxValue);
    }

    public void Apply()
    {
      WriteData(mJobViewOptions);

      // Additionally Set System Recorder Defaults
      DisplayRecorderSystemDefaults.RecordFolder = mJobViewOptions.RecordFolder;
      DisplayRecorderSystemDefaults.RecordMaxLimit = mJobViewOptions.RecordMaxLimit;
      // RecordMax is read through its clamping getter, so the value copied here never exceeds
      // RecordMaxLimit.
      DisplayRecorderSystemDefaults.RecordMax = mJobViewOptions.RecordMax;
      DisplayRecorderSystemDefaults.RecordResolution = mJobViewOptions.RecordResolution;
      DisplayRecorderSystemDefaults.RecordFilenameFormat = mJobViewOptions.RecordFileFormat;
      DisplayRecorderSystemDefaults.RecordBitDepth = mJobViewOptions.RecordBitDepth;
    }


    private void FireOptionsChanged()
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    private void UpdateIsValid(bool valid, string error)
    {
      mView.SetIsRecordDataValid(valid);
      mView.RecordFolderErrorInfo = error;
    }

    protected override bool IsFullColorBitDepthSupported()
    {
      return true;
    }

    protected override bool IsImageResolutionSupported()
    {
      return true;
    }

    /// <summary>
    /// Building a DirectoryInfo checks only the form of the path and does not need the folder to
    /// exist, so a well-formed but missing folder counts as valid. An overlong path gets the
    /// too-long message. Invalid characters, an empty path, a null path (ArgumentNullException is
    /// an ArgumentException) or an unsupported colon get the invalid-format message, and the
    /// options-changed notice follows in every case.
    /// </summary>
    protected override void InternalRecordFolderChanged(string path)
    {
      try
      {
        DirectoryInfo dir = new DirectoryInfo(path);
        UpdateIsValid(true, string.Empty);
      }
      catch (PathTooLongException)
      {
        UpdateIsValid(false, RecordPlaybackErrors.PathTooLongError);
      }
      catch (global::System.ArgumentException)
      {
        UpdateIsValid(false, RecordPlaybackErrors.PathInvalidFormatError);
      }
      catch (global::System.NotSupportedException)
      {
        UpdateIsValid(false, RecordPlaybackErrors.PathInvalidFormatError);
      }
      FireOptionsChanged();
    }

    protected override void ValidateRecordFolder()
    {
      // Do not raise property changed
    }

    protected override void UpdateIsRecordDataValid()
    {
      // Do not raise property changed
    }

    public void OnRecordMaxChanged()
    {
      FireOptionsChanged();
    }

    public void OnRecordResolutionChanged()
    {
      FireOptionsChanged();
    }

    public void OnRecordFileFormatChanged()
    {
      FireOptionsChanged();
    }

    protected override void InternalFilenamePrefixChanged(string prefix)
    {
      FireOptionsChanged();
    }

    protected override void InternalFilenameTypeChanged()
    {
      FireOptionsChanged();
    }

    protected override void InternalFilenameFormatChanged()
    {
      FireOptionsChanged();
    }

    #endregion //Data Methods

    #endregion //Methods
  }
}
