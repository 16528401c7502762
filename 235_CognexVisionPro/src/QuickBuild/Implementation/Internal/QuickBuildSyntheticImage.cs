using System;
using System.IO;
using System.Threading;
using System.Collections;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  using Resources = Cognex.VisionPro.QuickBuild.Core.Resources;

  /// <summary>
  /// Synthetic acquisition fifo that supplies images read from a file or
  /// from the image files of a directory.
  /// </summary>
  [Serializable()]
  // derived from CogSerializableChangedEventBase to get events
  public class CogAcqFifoSynthetic: CogSerializableChangedEventBase, Cognex.VisionPro.ICogAcqFifo 
  {
    /// <summary>
    /// Each change flag in this class has its own bit. Bits 0 to 7 are used by the flags declared
    /// throughout the class. SfNextSf (1 &lt;&lt; 8 = 256) is the first bit left free for a derived
    /// class, so a new flag here must take a bit not yet listed.
    /// </summary>
    private const long Sf0		= 1;
    public  const long SfFilename	= Sf0 << 0;
    public  const long SfAcqTime	= Sf0 << 1;
    protected const long SfNextSf	= Sf0 << 8;


    /// <summary>
    /// Constructor that takes in the name of a file to be used as the
    /// input image for this synthetic acquisition fifo.
    /// </summary>
    /// <param name="path">The name of the file or directory.</param>
    public CogAcqFifoSynthetic(String path)
    {
      // Environment variables are expanded only to test what the path points at. For example,
      // "%NAME%\imgs" becomes a real folder path.
      String xpath = System.Environment.ExpandEnvironmentVariables(path);
      
      // first see if the path specifies a single file...
      if (File.Exists(xpath))
      {
        _imageFileTool.Operator.Open(path, CogImageFileModeConstants.Read);
      }
      // now see if the path specifies a directory
      else if (Directory.Exists(xpath))
      {
        SetupDirectory(xpath);
      }
      else
      {
        // it's bogus
        _files = null;
      }
      // The path is stored unexpanded. Every later use expands it again, so the variables are read
      // at the time of use.
      _filename = path;
    }
    
    /// <summary>
    /// Defaults to a null file.
    /// </summary>
    public CogAcqFifoSynthetic()
    {
      _filename = null;
    }

    /// <summary>
    /// Deserialization constructor.
    /// </summary>
    private CogAcqFifoSynthetic(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
      : base(info, context) 
    {
      // do post-deserialization fixup here
      _acqTrigger = null;
      _videoFormat = "Synthetic Acq VideoFormat";
      _frameGrabber = null;
      _selectedSpaceName = CogCoordinateSpaceTree.ImageCoordinateSpaceName;
      
      // _files and both indexes are not serialized. A directory path therefore has its file list
      // rebuilt here, which resets both indexes to 0.
      if (_filename != null)
      {
        String xpath = System.Environment.ExpandEnvironmentVariables(_filename);
        
        // if it's a directory path...
        if(Directory.Exists(xpath))
        {
          SetupDirectory(xpath);
        }
      }
      else
      {
        _files = null;
      }
    }
    
    /// <summary>
    /// The finalizer.
    /// </summary>
    ~ CogAcqFifoSynthetic() 
    {
        // The finalizer passes false so that only unmanaged cleanup would apply.
        Dispose(false);
    }


    private string              _filename;
    /// <summary>
    /// The filename property is a get/set for the filename member.
    /// </summary>
    public string Filename
    {
      get { return _filename; }
      set
      {
        // try to close this file first
        if(_filename != null)
        {
          // The previous file is closed before a new one is opened, so the tool never holds two
          // sources.
          _imageFileTool.Operator.Close();
        }
        
        string xpath = System.Environment.ExpandEnvironmentVariables(value);
        // if it's a single file...
        if(File.Exists(xpath))
        {
          _imageFileTool.Operator.Open(value, CogImageFileModeConstants.Read);
          // Records the image last read, which is one below the tool's next index.
          _idbCount = _imageFileTool.NextImageIndex - 1;
        }
          // if it's a directory path...
        else if(Directory.Exists(xpath))
        {
          SetupDirectory(xpath);
        }
        else
        {
          // it's bogus
          _files = null;
        }
        
        // The new path is stored before the events are raised, so handlers that read Filename see
        // the new value.
        _filename = value;
        OnReadFileOrDirectory();
        OnChanged(SfFilename);
      }
    }


    /// <summary>
    /// Delay in milliseconds added after each CompleteAcquireEx. Zero means no wait.
    /// </summary>
    private int                 _acqTime = 0;
    /// <summary>
    /// The AcqTime property is a get/set for the AcqTime member.  This is
    /// the time (in milliseconds) that it will take to acquire an image.
    /// </summary>
    public int AcqTime
    {
      get { return _acqTime; }
      set { _acqTime = value; OnChanged(SfAcqTime); }
    }


    /// <summary>
    /// Once set, this exception is thrown by every Acquire and CompleteAcquireEx until it is set
    /// back to null. Nothing in this class clears it.
    /// </summary>
    private Cognex.VisionPro.Exceptions.CogAcqException _exception = null;
    /// <summary>
    /// The Exception property is a get/set for the Exception member.  This
    /// uncommon exception, when set successfully, will be thrown by the 
    /// CompleteAcquireEx method.  It is a test for exception handling paths.
    /// 
    /// This is of AcqFifoSynthetic because, hey, there may be just such a
    /// framegrabber developed in the future. :)
    /// </summary>
    public CogAcqException Exception
    {
      get { return _exception; }
      set { _exception = value; }
    }


    [NonSerialized()]
    private System.IO.FileInfo[]   _files;
    /// <summary>
    /// This flag is set by the Files, FilesIndex and IdbCount setters and consumed by the next
    /// acquisition. That acquisition reopens at the user's position instead of advancing.
    /// </summary>
    [NonSerialized()]
    private bool                   _modifiedByUser = false;
    /// <summary>
    /// keep track of the last File object that we get/set here to avoid
    /// having to go through the directory every time we need to access
    /// the next file in the directory.  We only need to do that after
    /// we reset the _filesIndex variable.
    /// </summary>
    public System.IO.FileInfo[] Files
    {
      get { return _files; }
      set
      {
        _files = value;
        _modifiedByUser = true;
      }
    }

    /// <summary>
    /// Index of the next file in the directory to be acquired.
    /// </summary>
    public int FilesIndex
    {
      get { return _filesIndex; }
      set
      {
        _filesIndex = value;
        _modifiedByUser = true;
      }
    }

    /// <summary>
    /// Index of the image within the current image database file.
    /// </summary>
    public int IdbCount
    {
      get { return _idbCount; }
      set
      {
        _idbCount = value;
        _modifiedByUser = true;
      }
    }

    private CogImageFileTool    _imageFileTool = new CogImageFileTool();
    /// <summary>
    /// Expose this to current QuickBuild access
    /// </summary>
    public CogImageFileTool ImageFileTool
    {
      get
      {
        return _imageFileTool;
      }
    }

    /// <summary>
    /// Builds a file-dialog filter: the image file's own filter, followed by an all-files entry
    /// listing each supported type. For example, types "bmp" and "tif" append
    /// "|&lt;label&gt;(*.bmp;*.tif)|*.bmp;*.tif".
    /// </summary>
    public static string FilterText
    {
      get
      {
        CogImageFile imageFile = new CogImageFile();
        string s = imageFile.FilterText;
        s = s + string.Format("|{0}", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkImageFilterTextAllFiles"));

        string strTypes = "";
        foreach (string strFileType in imageFile.SupportedFileTypes)
        {
          // A separator goes only between entries, never before the first.
          if (strTypes != "")
            strTypes = strTypes + ";";
          strTypes = strTypes + string.Format("*.{0}", strFileType);
        }
        return s + string.Format("({0})|{0}", strTypes);
      }
    }

    // this indexes to the bitmap file in the directory that will be
    // returned on the next call to AcquireEx
    [NonSerialized()]
    private int                    _filesIndex = -1;

    [NonSerialized()]
    private int                    _idbCount = -1;
    
    /// <summary>
    /// -1 means no rate has been set. The getter then derives the rate from the interval.
    /// </summary>
    private double    _startFrameRate = -1;
    /// <summary>
    /// The StartFrameRate property is a get/set for the StartFrameRate member.
    /// This setting is only useful when the associated ImageSource coordinate
    /// system is set to FreeRun.
    /// </summary>
    public double StartFrameRate
    {
      get
      {
        if (_startFrameRate == -1)
        {
          // For example, the default 200 ms gives 1 / 0.2 = 5 frames per second.
          _startFrameRate = 1 / (_autoTriggerInterval * .001);
        }
        return _startFrameRate;
      }
      set
      {
        // Zero and negative rates are ignored without raising a change event.
        if (value > 0)
        {
          // The exact rate is kept while the interval is rounded. For example, 60 fps gives 16.67
          // ms, stored as 17, which read back would be about 58.8 fps.
          _startFrameRate = value;

          // for backwards compat set _autoTriggerInterval
          _autoTriggerInterval = Math.Max(1, (int)Math.Round(1/value * 1000));

          // Both flags are raised because both stored values change.
          OnChanged(SfStartFrameRate | SfAutoTriggerInterval);
        }
      }
    }

    private int                 _autoTriggerInterval = 200; 
    /// <summary>
    /// The AutoTriggerInterval property is a get/set for the AutoTriggerInterval member.
    /// This setting is only useful when the associated ImageSource coordinate
    /// system is set to FreeRun.
    /// </summary>
    [Obsolete(
       "This property is depricated in favor of StartFrameRate\r\n     see CRs 49323 and 47175... The QuickBuild ImageSource dialog\r\n     used to let the user set a frame rate that was then converted \r\n     to a millisecond interval for this property.  Some Frame rates \r\n     (ie 60fps) result in a fractional number of milliseconds \r\n     which is truncated.  When the control would later read back this \r\n     property and convert it to a frame rate a different value than \r\n     the value set could result (i.e. 60fps -> 62.5fps).  We now hide\r\n     this from the user by storing the actual value that was set in the\r\n     new StartFrameRate property.", false
       )]
    public int AutoTriggerInterval
    {
      get { return _autoTriggerInterval; }
      set
      {
        // Zero and negative intervals are ignored, so the trigger thread never gets a non-positive
        // interval from this setter.
        if (value > 0)
        {
          _autoTriggerInterval = value;

          // keep _startFrameRate in step
          _startFrameRate = 1 / (value * .001);

          OnChanged(SfStartFrameRate | SfAutoTriggerInterval);
        }
      }
    }

    /// <summary>
    /// Event handler for overrun
    /// </summary>
    public event CogOverrunEventHandler Overrun;

    /// <summary>
    /// Event handler for complete
    /// </summary>
    public event CogCompleteEventHandler Complete;
    /// <summary>
    /// Event handler for remove
    /// </summary>
    public event CogMovePartEventHandler MovePart;
    /// <summary>
    /// Event handler for directory index changes
    /// </summary>
    public event EventHandler FilesIndexChanged;
    public event EventHandler ReadFileOrDirectory;
    /// <summary>
    /// Event handler for flushed
    /// </summary>
    public event EventHandler Flushed;

    /// <summary>
    /// Dispose interface implementation.
    /// </summary>
    public void Dispose() 
    {
      // Finalization is suppressed first, so the finalizer cannot run Dispose a second time.
      System.GC.SuppressFinalize(this);
      this.Dispose(true);
    }
    
    // event forwarders
    private void OnFilesIndexChanged()
    {
      if(FilesIndexChanged != null)
        FilesIndexChanged(this, new EventArgs());
    }
    private void OnReadFileOrDirectory()
    {
      if(ReadFileOrDirectory != null)
        ReadFileOrDirectory(this, new EventArgs());
    }
    /// <summary>
    /// Thread callback on thread from pool to generate complete
    /// </summary>
    public void ThreadPoolCallback(object threadContext)
    {
      // raise event if there is a handler
      CogCompleteEventHandler handler = Complete;
      // Complete is copied to a local first. A handler removed after the queued item was scheduled
      // then cannot leave a null to be called. Ticket and trigger number are always 1.
      if(handler != null)
        handler(this, new CogCompleteEventArgs(1, 1));
    }
    /// <summary>
    /// Complete is raised on a thread-pool thread, so callers return before any handler runs. When
    /// there are no handlers, nothing is queued.
    /// </summary>
    private void OnComplete()
    {
      // queue complete event to be processed on thread pool if there is a handler
      if(Complete != null)
      {
        // schedule the task to run the complete callback on a thread pool thread
        ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadPoolCallback));
      }
    }
    private void OnOverrun(int ticket, int triggerNumber)
    {
      // raise event if there is a handler
      if(Overrun != null)
        Overrun(this, new CogOverrunEventArgs(ticket, triggerNumber));
    }
    private void OnMovePart(int ticket, int triggerNumber)
    {
      // raise event if there is a handler
      if(MovePart != null)
        MovePart(this, new CogMovePartEventArgs(ticket, triggerNumber));
    }
    private void OnFlushed()
    {
      // raise event if there is a handler
      if(Flushed != null)
        Flushed(this, new EventArgs());
    }
    
    /// <summary>
    /// Implements Dispose.
    /// </summary>
    protected void Dispose(bool disposing) 
    {
      lock (this)
      {
        if (disposing)
        {
          _autoThreadDone = true;
          if (_autoTriggerThread != null)
            _autoTriggerThread.Join();
          if (_imageFileTool.Operator.OpenMode == CogImageFileModeConstants.Read)
            _imageFileTool.Operator.Close();
        }
      }
    }

    /// <summary>
    /// Lists only the top-level files of the folder, sorted by name. It resets both indexes to 0.
    /// An empty result is allowed here and reported at the next acquisition.
    /// </summary>
    private void SetupDirectory(string path)
    {
      System.IO.DirectoryInfo directory = new DirectoryInfo(path);
      
      ArrayList acceptableFiles = new ArrayList();
      
      FileInfo[] allFiles = directory.GetFiles();
      // Sorting happens before filtering, so the kept files stay in name order.
      Array.Sort(allFiles, new FileInfoNameComparer());
      
      foreach(FileInfo file in allFiles)
      {
        // Only these six suffixes are accepted, compared in lower case. Files ending ".tiff" or
        // ".jpeg" are skipped.
        if( 
          file.Name.ToLower().EndsWith(".bmp") || 
          file.Name.ToLower().EndsWith(".tif") ||
          file.Name.ToLower().EndsWith(".png") ||
          file.Name.ToLower().EndsWith(".jpg") ||
          file.Name.ToLower().EndsWith(".idb") ||
          file.Name.ToLower().EndsWith(".cdb")
        )
        {
          acceptableFiles.Add(file);
        }
      }

      _files = (FileInfo[])acceptableFiles.ToArray(typeof(FileInfo));
      _filesIndex = 0;
      _idbCount = 0;
    }
    
    /// <summary>
    /// Loads the next file from the directory.
    /// </summary>
    private void LoadNextFileFromDirectory()
    {
      bool succeeded;
      // User-set position: reopen _files[_filesIndex], seek to image _idbCount, and do not step
      // within the file.
      if (_modifiedByUser)
      {
        _modifiedByUser = false;
        succeeded = false;
        // The loop body runs once. It either opens the file or rethrows, and the finally block
        // advances the index in both cases. A file that fails to open is therefore skipped on the
        // next call.
        while (succeeded != true)
        {
          try
          {
            _imageFileTool.Operator.Open(_filename + '\\' + _files[_filesIndex].Name, CogImageFileModeConstants.Read);
            _imageFileTool.NextImageIndex = _idbCount;
            succeeded = true;
          }
          catch (System.Exception x)
          {
            throw x;
          }
          finally
          {
            _filesIndex++;
            OnFilesIndexChanged();
          }
        }
        return;
      }
      // A multi-image file that still has images steps within itself instead of moving to the next
      // file. For example, with 3 images _idbCount goes 0, 1, 2, and the fourth call opens the
      // next file.
      if (_imageFileTool.Operator.OpenMode == CogImageFileModeConstants.Read &&
          _imageFileTool.Operator.Count > 1 && _idbCount < _imageFileTool.Operator.Count - 1)
      {
        _idbCount++;
        OnFilesIndexChanged();
        return;
      }
      // A new file always starts at its first image. Only a file open for reading is closed.
      _idbCount = 0;
      if (_imageFileTool.Operator.OpenMode == CogImageFileModeConstants.Read)
        _imageFileTool.Operator.Close();
      // A null list means the path was not a directory when last set up.
      if (_files == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqDirectoryDoesNotExist"));
      }
      else
      {
        if (_files.Length == 0)
        {
          throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqDirectoryEmpty"));
        }
      }
      
      // After the last file the folder is scanned again, so added or removed files are picked up.
      // For example, with 3 files an index of 3 rescans and restarts at 0.
      if (_filesIndex >= _files.Length)
      {
        string xpath = System.Environment.ExpandEnvironmentVariables(_filename);
        SetupDirectory(xpath);
        if (_files.Length == 0)
        {
          throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqDirectoryEmpty"));
        }
      }
      
      succeeded = false;
      while (succeeded != true)
      {
        try
        {
          _imageFileTool.Operator.Open(_filename + '\\' + _files[_filesIndex].Name, CogImageFileModeConstants.Read);
          succeeded = true;
        }
        catch (System.Exception x)
        {
          throw x;
        }
        finally
        {
          // After this, _filesIndex always points one past the file just opened.
          _filesIndex++;
          OnFilesIndexChanged();
        }
      }
    }
    
    /// <summary>
    /// Acquire
    /// </summary>
    public Cognex.VisionPro.ICogImage Acquire(out int triggerNumber)
    {
      // if there's no filename, then we must throw an exception
      if(_filename == null)
      {
        // The checks run in a fixed order: missing filename, then the injected exception, then the
        // path existing on disk.
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }
      triggerNumber = 0;
      
      // if exception was set, then we must throw that exception
      if(_exception != null)
      {
        throw _exception;
      }
      #region Get the image from a single file or directory
      string xpath = System.Environment.ExpandEnvironmentVariables(_filename);
      
      // if it's neither a file nor a directory
      if(!File.Exists(xpath) && !Directory.Exists(xpath))
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFileOrDirectoryDoesNotExist"));
      }

      // A directory advances to its next file or image. A single file keeps its open state, and
      // Run reads its next image. AcqTime is not applied on this path.
      if(Directory.Exists(xpath))
      {
        LoadNextFileFromDirectory();
      }
      
      _imageFileTool.Run();
      #endregion
      
      #region Return the image
      return _imageFileTool.OutputImage;
      #endregion
      
    }


    /// <summary>
    /// Vision data of a synthetic fifo is the image it reads, where that image is vision data.
    /// </summary>
    public Cognex.VisionPro.IPellaRioData AcquireVisionData(out int triggerNumber)
    {
      return Acquire(out triggerNumber) as Cognex.VisionPro.IPellaRioData;
    }

    public Cognex.VisionPro.IPellaRioData CompleteAcquireVisionDataEx(Cognex.VisionPro.ICogAcqInfo info)
    {
      return CompleteAcquireEx(info) as Cognex.VisionPro.IPellaRioData;
    }

    /// <summary>
    /// No image is read here. This only schedules Complete and always returns 0 as the ticket.
    /// </summary>
    public int StartAcquire()
    {
      if(_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }

      OnComplete();
      return 0;
    }

    /// <summary>
    /// Completes an acquisition and returns the next image.
    /// </summary>
    public Cognex.VisionPro.ICogImage CompleteAcquireEx(Cognex.VisionPro.ICogAcqInfo info)
    {
      // if there's no filename, then we must throw an exception
      if(_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }
      // Ticket, trigger number and timestamp are always 1. They are filled in before the injected
      // exception, so a caller sees them even when this throws.
      info.Ticket = 1;
      info.TriggerNumber = 1;
      info.TimeStamp = 1;

      // if exception was set, then we must throw that exception
      if(_exception != null)
      {
        throw _exception;
      }
      #region Get the image from a single file or directory
      string xpath = System.Environment.ExpandEnvironmentVariables(_filename);
      
      // if it's neither a file nor a directory
      if(!File.Exists(xpath) && !Directory.Exists(xpath))
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFileOrDirectoryDoesNotExist"));
      }

      if(Directory.Exists(xpath))
      {
        LoadNextFileFromDirectory();
      }
      else if (_modifiedByUser)
      {
        _modifiedByUser = false;
        // If you change _imageFileTool.NextImageIndex, it causes a Changed
        // event, even if the index hasn't changed.  This is treated as a
        // change by the group, and the group resets its output with
        // OnNormalUserChange.  This clears off all the undo/redo information
        // including the change that caused OnNormalUserChange to be called
        _imageFileTool.NextImageIndex = _idbCount;
        OnFilesIndexChanged();
      }
      else
      {
        // For a single file, _idbCount is copied from the tool before Run, so IdbCount reports the
        // image about to be read.
        _idbCount = _imageFileTool.NextImageIndex;
        OnFilesIndexChanged();
      }
      _imageFileTool.Run();
      #endregion

      #region Sleep for acqTime milliseconds
      // The delay runs on the caller's thread after the image is read.
      if(_acqTime != 0)
      {
        System.Threading.Thread.Sleep(_acqTime);
      }
      #endregion

      #region Return the image
      return _imageFileTool.OutputImage;
      #endregion
    }


    /// <summary>
    /// Any requested ticket is accepted. The output ticket and trigger number always come back as
    /// 1.
    /// </summary>
    public Cognex.VisionPro.ICogImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber)
    {
      CogAcqInfo info = new CogAcqInfo();
      info.RequestedTicket = requestedTicket;
      Cognex.VisionPro.ICogImage resultImage = CompleteAcquireEx(info);
      ticket = info.Ticket;
      triggerNumber = info.TriggerNumber;
      return resultImage;
    }

    /// <summary>
    /// Flush
    /// </summary>
    public void Flush()
    {
      // if there's no filename, then we must throw an exception
      if(_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }

      OnFlushed();
    }
    
    public void GetFifoState(out int numPending, out int numReady, out bool busy)
    {
      // if there's no filename, then we must throw an exception
      if (_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }

      // The fifo always reports one image ready, none pending and not busy.
      numPending = 0;
      numReady = 1;
      busy = false;
    }

    /// <summary>
    /// Prepare
    /// </summary>
    public void Prepare()
    {
      // if there's no filename, then we must throw an exception
      if(_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }
    }
    
    /// <summary>
    /// Connect
    /// </summary>
    public void Connect(Cognex.VisionPro.ICogFrameGrabber fg)
    {
    }

    public bool GetInternal(ref double val, int select)
    {
      // No internal settings exist. The value is left unchanged and false is returned.
      return false;
    }

    public bool SetInternal(double val, int select)
    {
      return false;
    }

    public object CreateEventSink(string progIDOrClassID)
    {
      // if there's no filename, then we must throw an exception
      if(_filename == null)
      {
        throw new Exception(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkSyntheticAcqFilenameNotSet"));
      }
      // progIDOrClassID is not used. A plain object is returned whenever a filename is set.
      return new object();
    }

    public bool AutoPrepareEnabled
    {
      get { return _autoPrepareEnabled; }
      set
      {
        _autoPrepareEnabled = value;
        OnChanged(SfAutoPrepareEnabled);
      }
    }

    public int NumCameraPorts
    {
      get { return 1; }
    }

    public string VideoFormat
    {
      get { return _videoFormat; }
    }

    public ICogFrameGrabber FrameGrabber
    {
      get
      {
        // The frame grabber is not serialized. After deserialization it is created again on first
        // access.
        if (_frameGrabber == null)
        {
          _frameGrabber = new CogSyntheticFrameGrabber();
        }
        return _frameGrabber;
      }
    }

    public ICogAcqWhiteBalance OwnedWhiteBalanceParams
    {
      get { return null; }
    }

    public ICogAcqHardwareImagePool OwnedHardwareImagePoolParams
    {
      get { return null; }
    }

    private bool _autoPrepareEnabled = false;
    public const long SfAutoPrepareEnabled	= Sf0 << 4;

    public const long SfAutoTriggerInterval	= Sf0 << 3;
    [NonSerialized()]
    private string _videoFormat = "Synthetic Acq VideoFormat";
    [NonSerialized()]
    private CogSyntheticFrameGrabber _frameGrabber;
    public const long SfStartFrameRate		= Sf0 << 2;

    private int _cameraPort = 0;
    public const long SfCameraPort	= Sf0 << 5;

    public int CameraPort
    {
      get { return _cameraPort; }
      set { _cameraPort = value; OnChanged(SfCameraPort); }
    }

    private double _timeout = 1;
    public const long SfTimeout	= Sf0 << 6;

    public double Timeout
    {
      get { return _timeout; }
      set { _timeout = value; OnChanged(SfTimeout); }
    }
    
    private bool _timeoutEnabled = false;
    public const long SfTimeoutEnabled	= Sf0 << 7;

    public bool TimeoutEnabled
    {
      get { return _timeoutEnabled; }
      set { _timeoutEnabled = value; OnChanged(SfTimeoutEnabled); }
    }
    public CogCoordinateSpaceTree CoordinateSpaceTree
    {
      // Every get returns a new empty tree, and assignments are discarded.
      get { return new CogCoordinateSpaceTree(); }
      set { }
    }
    [NonSerialized()]
    private string _selectedSpaceName = CogCoordinateSpaceTree.ImageCoordinateSpaceName;
    public string SelectedSpaceName
    {
      get { return _selectedSpaceName; }
      // Assignments are ignored, so the space name is always the image space.
      set { }
    }
    private bool _triggerEnable = false;
    internal bool TriggerEnabledInternal
    {
      get { return _triggerEnable; }
      set
      {
        _triggerEnable = value;
        // The thread is started only when the trigger model is FreeRun at the moment of the set.
        // Disabling always stops it.
        if (_triggerModel == CogAcqTriggerModelConstants.FreeRun || !_triggerEnable)
        {
          if (_triggerEnable)
          {
            _autoThreadDone = false;
            _autoTriggerThread = ObriNorProThread.MakeNewThread(new ThreadStart(this.AutoTriggerThread));
            _autoTriggerThread.SetApartmentState(ApartmentState.MTA);
            _autoTriggerThread.Name = "Synthetic Auto Trigger Thread";
            _autoTriggerThread.Start();
          }
          else
          {
            // The done flag must be set before Join. Otherwise Join would wait on a loop that
            // never ends. Join blocks for at most one 250 ms sleep slice.
            _autoThreadDone = true;
            if (_autoTriggerThread != null)
              _autoTriggerThread.Join();
          }
        }
      }
    }

    private bool _triggerLowToHigh;
    internal bool TriggerLowToHighInternal
    {
      get { return _triggerLowToHigh; }
      set
      {
        _triggerLowToHigh = value;
        // nothing to do
      }
    }

    private CogAcqTriggerModelConstants _triggerModel;
    internal CogAcqTriggerModelConstants TriggerModelInternal
    {
      get { return _triggerModel; }
      set 
      {
        _triggerModel = value;
        // nothing to do
      }
    }
    
    [NonSerialized()]
    private CogAcqSyntheticTrigger _acqTrigger = null;
    public ICogAcqTrigger OwnedTriggerParams
    {
      get
      {
        if (_acqTrigger == null)
          _acqTrigger = new CogAcqSyntheticTrigger(this);
        return _acqTrigger;
      }
    }


    private bool _strobeEnable = false;
    internal bool StrobeEnabledInternal
    {
      get { return _strobeEnable; }
      set { _strobeEnable = value; }
    }
    
    [NonSerialized()]
    private CogAcqSyntheticStrobe _acqStrobe = null;
    public ICogAcqStrobe OwnedStrobeParams
    {
      get
      {
        if (_acqStrobe == null)
          _acqStrobe = new CogAcqSyntheticStrobe(this);
        return _acqStrobe;
      }
    }
    public CogImagePixelFormatConstants AcquiredPixelFormat()
    {
      return CogImagePixelFormatConstants.Grey8;
    }
    public CogImagePixelFormatConstants OutputPixelFormat
    {
      get
      {
        return CogImagePixelFormatConstants.Grey8;
      }
      set
      {
      }
    }

    private Thread _autoTriggerThread = null;
    /// <summary>
    /// Written by the caller of TriggerEnabledInternal and read by the trigger thread on every
    /// pass, hence volatile.
    /// </summary>
    private volatile bool _autoThreadDone = false;
    /// <summary>
    /// The auto trigger thread calls OnComplete periodically when the 
    /// acq fifo trigger mode is TriggerModelConstants.FreeRun.  This
    /// differs from the Olive SDK in that we don't use a callbackTimer.
    /// </summary>
    [MTAThread]
    internal void AutoTriggerThread()
    {
      // Read once per thread start. When this variable is set, its value replaces the interval on
      // every pass and must be an integer text, because Convert.ToInt32 throws on anything else.
      string str = Environment.GetEnvironmentVariable("COGQB_SATIME");
      while (!_autoThreadDone)
      {
        // The interval is re-read each pass, so a new frame rate applies from the next cycle.
        int interval = _autoTriggerInterval;
        if (str != null)
          interval = Convert.ToInt32(str);
        // Complete is queued before the first wait, so the first trigger comes at once.
        OnComplete();

        // sleep in short slices so that a stop request is noticed quickly
        while (!_autoThreadDone && interval > 0)
        {
          // For example, 600 ms sleeps 250, 250 and then 100. A zero or negative interval,
          // possible only through the environment variable, fires with no wait.
          int sleepTime = Math.Min(interval, 250);
          Thread.Sleep(sleepTime);
          interval -= sleepTime;
        }
      }
    }

    public ICogAcqTriggerFilter OwnedTriggerFilterParams
    {
      get { return null; }
    }

    public ICogAcqSync OwnedSyncParams
    {
      get { return null; }
    }

    public ICogAcqStrobePulseDuration OwnedStrobePulseDurationParams
    {
      get { return null; }
    }

    public ICogAcqStrobeDelay OwnedStrobeDelayParams
    {
      get { return null; }
    }

    public ICogAcqSimultaneous OwnedSimultaneousParams
    {
      get { return null; }
    }

    public ICogAcqSettlingTime OwnedSettlingTimeParams
    {
      get { return null; }
    }

    public ICogAcqSample OwnedSampleParams
    {
      get { return null; }
    }

    public ICogAcqReadoutDirection OwnedReadoutDirectionParams
    {
      get { return null; }
    }

    public ICogAcqROI OwnedROIParams
    {
      get { return null; }
    }

    public ICogAcqOffsetClamp OwnedOffsetClampParams
    {
      get { return null; }
    }

    public ICogAcqMasterClockFrequency OwnedMasterClockFrequencyParams
    {
      get { return null; }
    }

    public ICogAcqLookupTable OwnedLookupTableParams
    {
      get { return null; }
    }

    public ICogAcqLineScan OwnedLineScanParams
    {
      get { return null; }
    }

    public ICogAcqLight OwnedLightParams
    {
      get { return null; }
    }

    public ICogAcqHorizontalAdjustment OwnedHorizontalAdjustmentParams
    {
      get { return null; }
    }

    public ICogAcqExposure OwnedExposureParams
    {
      get { return null; }
    }

    public ICogAcqGenTLBuffers OwnedGenTLBuffersParams
    {
      get { return null; }
    }

    public ICogAcqDigitalCameraGain OwnedDigitalCameraGainParams
    {
      get { return null; }
    }

    public ICogAcqContrastMultiChannel OwnedContrastMultiChannelParams
    {
      get { return null; }
    }

    public ICogAcqContrast OwnedContrastParams
    {
      get { return null; }
    }

    public ICogAcqChargeTransferInterval OwnedChargeTransferIntervalParams
    {
      get { return null; }
    }

    public ICogAcqCameraCalibration OwnedCameraCalibrationParams
    {
      get { return null; }
    }

    public ICogAcqBrightnessMultiChannel OwnedBrightnessMultiChannelParams
    {
      get { return null; }
    }

    public ICogAcqBrightness OwnedBrightnessParams
    {
      get { return null; }
    }
    public ICogAcq1394DCAM Owned1394DCAMParams
    {
      get { return null; }
    }
    public CogDictionary UserData
    {
      get { return null; }
    }

    public ICogAcqCustomProperties OwnedCustomPropertiesParams
    {
      get { return null; }
    }

    public ICogAcqRangeImage OwnedRangeImageParams
    {
      get { return null; }
    }

    public ICogAcqFieldCalibration OwnedFieldCalibrationParams
    {
      get { return null; }
    }

    public ICogAcqGigEVisionTransport OwnedGigEVisionTransportParams
    {
      get { return null; }
    }

    public ICogAcqProfileCamera OwnedProfileCameraParams
    {
      get { return null; }
    }
  }
  /// <summary>
  /// trigger parameters for synthetic fifo
  /// </summary>
  public class CogAcqSyntheticTrigger : Cognex.VisionPro.ICogAcqTrigger
  {
    /// <summary>
    /// This class holds no state of its own. Every property reads and writes the parent fifo, so
    /// enabling the trigger here starts the parent's FreeRun thread.
    /// </summary>
    private CogAcqFifoSynthetic _parent;
    internal CogAcqSyntheticTrigger(CogAcqFifoSynthetic parent)
    {
      _parent = parent;
    }
    public bool TriggerEnabled
    {
      get { return _parent.TriggerEnabledInternal; }
      set { _parent.TriggerEnabledInternal = value; }
    }

    public bool TriggerLowToHigh
    {
      get { return _parent.TriggerLowToHighInternal; }
      set { _parent.TriggerLowToHighInternal = value; }
    }
    public CogAcqTriggerModelConstants TriggerModel
    {
      get { return _parent.TriggerModelInternal; }
      set { _parent.TriggerModelInternal = value; }
    }
  }
  /// <summary>
  /// strobe parameters for synthetic fifo
  /// </summary>
  public class CogAcqSyntheticStrobe : Cognex.VisionPro.ICogAcqStrobe
  {
    private CogAcqFifoSynthetic _parent;
    internal CogAcqSyntheticStrobe(CogAcqFifoSynthetic parent)
    {
      _parent = parent;
    }

    public bool StrobeEnabled
    {
      get { return _parent.StrobeEnabledInternal; }
      set { _parent.StrobeEnabledInternal = value; }
    }
    public bool StrobeEnabledSupported
    {
      get { return true; }
    }
    public bool StrobePulsePolarityHigh
    {
      get { return false; }
      set { }
    }
    public bool StrobeSupported
    {
      get { return true; }
    }

  }
  /// <summary>
  /// frame grabber  class for Synthetic frame grabber
  /// </summary>
  public class CogSyntheticFrameGrabber : Cognex.VisionPro.ICogFrameGrabber
  {
    /// <summary>
    /// This grabber cannot create fifos and returns null for every request.
    /// </summary>
    public ICogAcqFifo CreateAcqFifo(string videoFormat, CogAcqFifoPixelFormatConstants fifoType, int cameraPort, bool autoPrepare)
    {
      return null;
    }
    public CogStringCollection GetAvailableVideoFormatOptions(CogAcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions)
    {
      return null;
    }
    public int GetNumCameraPorts(string videoFormat)
    {
      return 1;
    }
    public bool GetSupportsPixelFormat(CogAcqFifoPixelFormatConstants format)
    {
      return true;
    }
    public bool SameHardware(ICogFrameGrabber other)
    {
      // Always false, so no two synthetic grabbers are ever treated as the same hardware.
      return false;
    }
    public CogStringCollection AvailableVideoFormats
    {
      get { return null; }
    }
    public int Index
    {
      get { return -1; }
    }
    public CogInputLines InputLines
    {
      get { return null; }
    }
    public string Name
    {
      get { return "Synthetic FrameGrabber"; }
    }
    public int NumVideoChannels
    {
      get { return 1; }
    }
    public CogOutputLines OutputLines
    {
      get { return null; }
    }
    public string SerialNumber
    {
      get { return null; }
    }
    public ICog1394DCAMAccess Owned1394DCAMAccess
    {
      get { return null; }
    }
    public ICogGigEAccess OwnedGigEAccess
    {
      get { return null; }
    }
    public ICogGenTLAccess OwnedGenTLAccess
    {
      get { return null; }
    }
    public ICogImagingDeviceAccess OwnedImagingDeviceAccess
    {
      get { return null; }
    }

    public void Disconnect(bool notUsed)
    {
    }

    public string UniqueID
    {
      get { return ""; }
    }

    public CogFrameGrabberStatusConstants GetStatus(bool cached)
    {
      return CogFrameGrabberStatusConstants.Active;
    }

  }

  // sort the FileInfo objects by filename
  internal class FileInfoNameComparer : IComparer
  {
    public int Compare(object x, object y)
    {
      FileInfo finfo1 = (FileInfo)x;
      FileInfo finfo2 = (FileInfo)y;

      // This is a culture-sensitive text comparison, not a numeric one. For example, "img10.bmp"
      // sorts before "img2.bmp".
      return finfo1.Name.CompareTo(finfo2.Name);
    }
  }
}
