/*
 * Holds the Job View settings in one JobViewOptions instance that is created on first use, shared
 * by the whole process and restored from an XML string kept in SystemOptions. The instance also
 * carries the record defaults, the per-sensor entries and the two Inspection Results panel
 * layouts. The first read of Options deserializes the stored XML with XmlSerializer, or falls back
 * to a fresh instance, and every later read returns that same object, so all callers edit shared
 * state. DetailedResultsDisplayOptions and JobViewSensorOptions are plain records referenced from
 * it, and XmlSerializer writes and reads back their public fields and read/write properties.
 */
namespace Cognex.Explorer.InSight.JobView
{
  using System;
  using System.Collections;
  using System.IO;
  using System.Xml.Serialization;
  using Cognex.Explorer;
  using Cognex.InSight;
  using Cognex.InSight.Controls.Display;
  using Cognex.InSight.Controls.Display.Internal;
  using Cognex.InSight.Controls.Filmstrip;
  using Cognex.InSight.JobView.Resources;
  using Cognex.InSight.Sensor;

  public class JobViewOptions : Options, IRecordOptionsModel
  {
    private static JobViewOptions sOptions;

    public static JobViewOptions Options
    {
      get
      {
        // The first read runs Read, which also registers the instance, and every later read
        // returns the same object without touching the stored XML again.
        if (sOptions == null)
        {
          sOptions = Read();
        }
        return sOptions;
      }
    }

    private static JobViewOptions Read()
    {
      JobViewOptions options = null;

      // Any exception while reading or deserializing is swallowed and leaves options null, so a
      // missing key, a null string or unreadable XML all end in a default-valued instance rather
      // than an error.
      try
      {
        string optionsAsString = SystemOptions.GetOptions("JobViewOptions");
        if (optionsAsString != null)
        {
          XmlSerializer serializer = new XmlSerializer(typeof (JobViewOptions));
          // XmlSerializer passes elements it does not recognize to Load_UnknownElement rather than
          // ignoring them.
          serializer.UnknownElement += Load_UnknownElement;
          StringReader stream = new StringReader(optionsAsString);
          options = (JobViewOptions) serializer.Deserialize(stream);
          stream.Close();
        }
      }
      catch (Exception)
      {
      }

      if (options == null)
      {
        //
        // Create JobView Options
        //
        options = new JobViewOptions();
      }

      // Registers whichever instance came out, loaded or default, under the same key it was read
      // from.
      SystemOptions.Add("JobViewOptions", options);

      return options;
    }

    #region IRecordOptionsModel Members

    /// <summary>
    /// These initializers are the defaults whenever the stored XML lacks an element, because
    /// XmlSerializer only sets the properties it finds.
    /// </summary>
    private string mRecordFolder = Path.Combine(ISEWriteDirectory, "RecordPlayback");

    public string RecordFolder
    {
      get { return mRecordFolder; }
      set { mRecordFolder = value; }
    }

    private int mRecordMaxLimit = 10000;

    public int RecordMaxLimit
    {
      get { return mRecordMaxLimit; }
      set { mRecordMaxLimit = value; }
    }

    private int mRecordMax = 10000;

    public int RecordMax
    {
      // Reads are clamped to RecordMaxLimit but writes store the raw value: with 15000 stored and
      // a limit of 10000 this returns 10000, and raising the limit to 20000 makes it return 15000
      // again.
      get { return Math.Min(mRecordMax, RecordMaxLimit); }
      set { mRecordMax = value; }
    }

    private SolmetorImageResolution mRecordResolution = SolmetorImageResolution.Half;

    public SolmetorImageResolution RecordResolution
    {
      get { return mRecordResolution; }
      set { mRecordResolution = value; }
    }

    private string mRecordFileFormat = JobView.ImageString + "[Index].BMP";

    public string RecordFileFormat
    {
      get { return mRecordFileFormat; }
      set { mRecordFileFormat = value; }
    }

    private SolmetorColorBitDepth mRecordBitDepth = SolmetorColorBitDepth.D16;

    public SolmetorColorBitDepth RecordBitDepth
    {
      get { return mRecordBitDepth; }
      set { mRecordBitDepth = value; }
    }

    #endregion

    #region JobView

    private bool mLockedConnections;

    public bool LockedConnections
    {
      get { return mLockedConnections; }
      set
      {
        // The change event fires only on a real change, so assigning the current value again
        // raises nothing.
        if (mLockedConnections != value)
        {
          mLockedConnections = value;
          if (LockedConnectionsChanged != null)
          {
            LockedConnectionsChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler LockedConnectionsChanged;

    private bool mConfirmOnlineTransitions = true;

    public bool ConfirmOnlineTransitions
    {
      get { return mConfirmOnlineTransitions; }
      set
      {
        if (mConfirmOnlineTransitions != value)
        {
          mConfirmOnlineTransitions = value;
          if (ConfirmOnlineTransitionsChanged != null)
          {
            ConfirmOnlineTransitionsChanged(this, EventArgs.Empty);
          }
        }
      }
    }

    public event EventHandler ConfirmOnlineTransitionsChanged;

    private float mDefaultGridOpacity = 0.75f;

    public float DefaultGridOpacity
    {
      get { return mDefaultGridOpacity; }
      // Out-of-range values are clamped rather than rejected: -0.2 is stored as 0 and 1.5 as 1.
      set
      {
        if (value < 0.0f)
        {
          mDefaultGridOpacity = 0.0f;
        }
        else if (value > 1.0f)
        {
          mDefaultGridOpacity = 1.0f;
        }
        else
        {
          mDefaultGridOpacity = value;
        }
      }
    }

    private ArrayList mSensorOptions = new ArrayList();

    /// <summary>
    /// Each list element is written as a SensorOptions element of type JobViewSensorOptions, which
    /// lets the untyped ArrayList round-trip through XML.
    /// </summary>
    [XmlArrayItem(ElementName = "SensorOptions", Type = typeof (JobViewSensorOptions))]
    public ArrayList SensorOptions
    {
      get { return mSensorOptions; }
      set { mSensorOptions = value; }
    }

    /// <summary>
    /// Scans the list and returns the first entry whose Name equals name under ordinal,
    /// case-sensitive comparison, or null when nothing matches, including when name is null.
    /// </summary>
    public JobViewSensorOptions FindSensorOptions(string name)
    {
      JobViewSensorOptions options = null;
      for (int i = 0; i < mSensorOptions.Count; i++)
      {
        JobViewSensorOptions option = mSensorOptions[i] as JobViewSensorOptions;
        if (option.Name.Equals(name))
        {
          options = option;
          break;
        }
      }
      return options;
    }

    private string mSnippetPath = string.Empty;

    /// <summary>
    /// User interface property to return the custom snippet path (unprocessed)
    /// </summary>
    public string CustomSnippetPath
    {
      get { return mSnippetPath; }
      set { mSnippetPath = value; }
    }

    /// <summary>
    /// Gets the processed snippet path, accounting for user-specified path and environment variables.
    /// </summary>
    public string GetSnippetPath()
    {
      string path;
      // A SnippetPath entry in the application configuration wins over CustomSnippetPath and is
      // resolved against the startup folder; Path.Combine returns a rooted value unchanged, so
      // only a relative value becomes a subfolder of the startup folder.
      if (!Configuration.AppConfiguration.TryGetString("SnippetPath", out path))
      {
        // Without a configured entry the custom path is returned as typed, and an empty or null
        // one falls back to the Snippets folder under the startup folder.
        path = CustomSnippetPath;
        if (string.IsNullOrEmpty(path))
          path = Path.Combine(global::System.Windows.Forms.Application.StartupPath, "Snippets");
      }
      else
        path = Path.Combine(global::System.Windows.Forms.Application.StartupPath, path);

      return path;
    }


    /// <summary>
    /// Both panel layouts stay null until set or deserialized; no default layout is created here.
    /// </summary>
    private DetailedResultsDisplayOptions mRunJobDisplayOptions;

    /// <summary>
    /// Current settings for the Run Job panel of Inspection Results
    /// </summary>
    public DetailedResultsDisplayOptions RunJobDisplayOptions
    {
      get { return mRunJobDisplayOptions; }
      set { mRunJobDisplayOptions = value; }
    }


    private DetailedResultsDisplayOptions mPaletteDisplayOptions;

    /// <summary>
    /// Current settings for the Vision Tools panel of Inspection Results
    /// </summary>
    public DetailedResultsDisplayOptions PaletteDisplayOptions
    {
      get { return mPaletteDisplayOptions; }
      set { mPaletteDisplayOptions = value; }
    }


    private bool mShowImmediateFeedback = true;

    public bool ShowImmediateFeedback
    {
      get { return mShowImmediateFeedback; }
      set { mShowImmediateFeedback = value; }
    }

    private bool mJobViewAsDefaultView = false;

    public bool JobViewAsDefaultView
    {
      get { return mJobViewAsDefaultView; }
      set { mJobViewAsDefaultView = value; }
    }

    private bool mFocusMetricVisible = true;

    public bool FocusMetricVisible
    {
      get { return mFocusMetricVisible; }
      set { mFocusMetricVisible = value; }
    }

    #endregion //JobView

    #region EXPLORER TESTBUILD
    /// <summary>
    /// The interface's filename format is mapped onto RecordFileFormat, so both names read and
    /// write the same field.
    /// </summary>
    string IRecordOptionsModel.RecordFilenameFormat
    {
      get { return RecordFileFormat; }
      set { RecordFileFormat = value; }
    }

    /// <summary>
    /// The count below is always 0 and UpdateRecordSettings does nothing. RecordMode is an
    /// auto-property that XmlSerializer does not see, because explicit interface members are not
    /// public.
    /// </summary>
    int IRecordOptionsModel.RecordImageCount
    {
      get { return 0; }
    }

    SolmetorRecordMode IRecordOptionsModel.RecordMode { get; set; }

    void IRecordOptionsModel.UpdateRecordSettings()
    {
    }
    #endregion
  }

  /// <summary>
  /// Flag set for one Inspection Results panel, kept in public fields that XmlSerializer writes and
  /// reads directly.
  /// </summary>
  public class DetailedResultsDisplayOptions
  {
    public bool ShowType = true;
    public bool ShowWellness;
    public bool ShowPassFail;
    public bool ShowPassFailPercent;

    public bool ShowAlternateLineColors;
    public bool ShowInputLine;
    public bool ShowFixture;
    public bool GroupByFixture;
    public bool ShowTime;
    public bool ShowDisabled;
    /// <summary>
    /// Show 'related' tools; ie, if A depends on B, if A is disabled then show the name of B
    /// next to A even if B is currently enabled or disabled.
    /// </summary>
    public bool ShowRelatedTools;
    public bool AutoSizeGrid;
    public bool ShowResultString;
    public bool ShowToolType;
    /// <summary>
    /// Dictionary of column sizes.  Key is the column name (either the result string key, or
    /// a special key), and value is the width.
    /// </summary>
    public global::Cognex.Common.DictionarySerializable<string, int> ColumnSizes;

    /// <summary>
    /// Used by deserialization: every flag starts false except ShowType, and ColumnSizes stays null
    /// until set.
    /// </summary>
    public DetailedResultsDisplayOptions() { }

    /// <summary>
    /// full switches ShowPassFail and ShowTime together and the other flags are fixed. For example,
    /// false gives a layout without pass/fail and time columns that still shows disabled and
    /// related tools, result strings and tool types; ColumnSizes stays null.
    /// </summary>
    public DetailedResultsDisplayOptions(bool full)
    {
      GroupByFixture = false;
      ShowAlternateLineColors = false;
      ShowDisabled = true;
      ShowFixture = false;
      ShowInputLine = false;
      ShowPassFail = full;
      ShowPassFailPercent = false;
      ShowRelatedTools = true;
      ShowTime = full;
      ShowWellness = false;
      AutoSizeGrid = true;
      ShowResultString = true;
      ShowToolType = true;
    }

    /// <summary>
    /// Copies the thirteen flags listed. ShowType and ColumnSizes are not copied, so the copy has
    /// ShowType true and ColumnSizes null whatever the original holds.
    /// </summary>
    public DetailedResultsDisplayOptions(DetailedResultsDisplayOptions original)
    {
      GroupByFixture = original.GroupByFixture;
      ShowAlternateLineColors = original.ShowAlternateLineColors;
      ShowDisabled = original.ShowDisabled;
      ShowFixture = original.ShowFixture;
      ShowInputLine = original.ShowInputLine;
      ShowPassFail = original.ShowPassFail;
      ShowPassFailPercent = original.ShowPassFailPercent;
      ShowRelatedTools = original.ShowRelatedTools;
      ShowTime = original.ShowTime;
      ShowWellness = original.ShowWellness;
      AutoSizeGrid = original.AutoSizeGrid;
      ShowResultString = original.ShowResultString;
      ShowToolType = original.ShowToolType;
    }
  }

  /// <summary>
  /// Per-sensor view settings, found by Name through FindSensorOptions; Name is written as an XML
  /// attribute rather than a child element.
  /// </summary>
  public class JobViewSensorOptions : Options
  {
    #region Properties

    private string mName;

    [XmlAttribute()]
    public string Name
    {
      get { return mName; }
      set { mName = value; }
    }

    private double mGridOpacity;

    public double GridOpacity
    {
      get { return mGridOpacity; }
      set { mGridOpacity = value; }
    }

    private bool mShowPlaybackQueue;

    public bool ShowPlaybackQueue
    {
      get { return mShowPlaybackQueue; }
      set { mShowPlaybackQueue = value; }
    }

    private SolmetorInSightDisplayRecorderOptions mRecorderOptions;

    public SolmetorInSightDisplayRecorderOptions Recorder
    {
      get { return mRecorderOptions; }
      set { mRecorderOptions = value; }
    }

    private SolmetorFilmstripResultsQueueOptions mFilmstripOptions;

    public SolmetorFilmstripResultsQueueOptions Filmstrip
    {
      get { return mFilmstripOptions; }
      set { mFilmstripOptions = value; }
    }

    #endregion //Properties

    #region Constructors

    /// <summary>
    /// The parameterless form used by XmlSerializer leaves Recorder and Filmstrip null and
    /// GridOpacity 0 unless the XML supplies them.
    /// </summary>
    public JobViewSensorOptions()
    {
      ShowPlaybackQueue = false;
    }

    public JobViewSensorOptions(string name, double gridOpacity, SolmetorInSightDisplayRecorderOptions recorderOptions, SolmetorFilmstripResultsQueueOptions filmstripOptions = null, bool showPlaybackQueue = false)
    {
      Name = name;
      GridOpacity = gridOpacity;
      Recorder = recorderOptions;
      // A missing filmstrip argument is replaced by a fresh default object, so instances built
      // here never carry a null Filmstrip; Recorder is stored as given, null included.
      Filmstrip = filmstripOptions ?? new SolmetorFilmstripResultsQueueOptions();
      ShowPlaybackQueue = showPlaybackQueue;
    }

    #endregion
  }
}
