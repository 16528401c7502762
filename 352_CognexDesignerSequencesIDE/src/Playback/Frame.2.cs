/*
 * Represents one filmstrip frame: a list of per-camera bursts of acquired images, stored as a
 * numbered recordingN.cfg file in a playback directory. The static factories pick the next free
 * recording file name and create one burst per port, using empty bursts for ports without an
 * image. Load deserializes a frame from JSON and then pads it so each camera index below the
 * device count has a burst. The file path and camera count reach the OnDeserializing and
 * OnDeserialized hooks through a SerializationContext placed in the serializer's StreamingContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils;

using Cognex.Diagnostics.Logging;

using Newtonsoft.Json;

namespace Cognex.Designer.Sequences.IDE.Playback
{
  [DataContract(Name = "FilmstripFrame")]
  public class Frame : INotifyPropertyChanged
  {
    public const string FILE_EXTENSION = "cfg";
    private static readonly ILogger logger = LogManager.GetLogger(typeof(Frame));

    private string FilePath;
    private readonly List<Burst> FrameBursts;

    public Frame()
    {
      FrameBursts = new List<Burst>();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string FileName
    {
      get { return FilePath; }
      private set { FilePath = value; }
    }

    public string SimpleFileName
    {
      get { return Path.GetFileNameWithoutExtension(FileName); }
      set
      {
        // Renames the file on disk but keeps its directory and extension. The comparison ignores
        // case, so a name that differs from the current one only in case does nothing.
        var newFilePath = GetNewFilePath(value);
        if (string.Equals(FileName, newFilePath, StringComparison.OrdinalIgnoreCase))
        {
          return;
        }
        File.Move(FileName, newFilePath);
        FileName = newFilePath;
      }
    }

    /// <summary>
    /// For example, a FileName of C:\p\recording3.cfg with newFileName "shot" gives C:\p\shot.cfg.
    /// </summary>
    public string GetNewFilePath(string newFileName)
    {
      var oldFileDirectory = Path.GetDirectoryName(FileName);
      string oldFileExtension = Path.GetExtension(FileName);

      return Path.ChangeExtension(Path.Combine(oldFileDirectory, newFileName), oldFileExtension);
    }

    public bool IsWritable
    {
      get
      {
        return !string.IsNullOrEmpty(FileName) &&
          !(new FileInfo(FileName)).IsReadOnly;
      }
    }

    public List<Burst> Bursts
    {
      get { return FrameBursts; }
    }

    public bool HasImages
    {
      // False when there are no bursts or when every image is a placeholder.
      get { return Images.Any(i => !i.IsPlaceholder); }
    }

    public IEnumerable<AcquiredImage> Images
    {
      get { return Bursts.SelectMany(burst => burst.Images); }
    }

    [DataMember(Name = "CameraImages")]
    public Burst[] SerializedBurst
    {
      get
      {
        // Bursts whose SerializedImages is empty are left out of the saved file, so padding bursts
        // are not written.
        return Bursts.Where(burst => burst.SerializedImages.Any()).ToArray();
      }
      set
      {
        Bursts.Clear();
        // Each burst goes through AddNewBurst, so its Parent is set and HasImages is raised once
        // per burst.
        value.ForEach(AddNewBurst);
      }
    }

    private void AddNewBurst(Burst burst)
    {
      Bursts.Add(burst);
      burst.Parent = this;
      SendPropertyChanged("HasImages");
    }

    private void AddEmptyBurst(int cameraIndex)
    {
      AddNewBurst(new Burst(cameraIndex));
    }

    public void Write()
    {
      if (string.IsNullOrEmpty(FileName))
      {
        return;
      }

      try
      {
        // FileMode.Create truncates an existing file. Exceptions are only logged, so the caller
        // gets no sign that saving failed.
        using (var fileStream = new FileStream(FileName, FileMode.Create))
        {
          DefaultSettings(FileName).Serialize(this, fileStream);
        }
      }
      catch (Exception e)
      {
        logger.Error(e.Message);
      }
    }

    public void Pad(int numCameras)
    {
      // Adds empty bursts only for missing indices in 0..numCameras-1. For example, with
      // numCameras 3 and bursts at 0 and 2, only index 1 is added. Bursts at higher indices are
      // kept, and 0 adds nothing.
      Enumerable.Range(0, numCameras)
        .Where(numInRange => Bursts.All(i => i.CameraIndex != numInRange))
        .ForEach(AddEmptyBurst);
    }

    public static Frame CreateEmptyFrame(string directory, IEnumerable<int> devicePorts)
    {
      // ValidatePath returns null when the directory is missing or the numbering limit is reached.
      var path = ValidatePath(directory);
      if (string.IsNullOrEmpty(path))
      {
        return null;
      }
      var newFrame = new Frame() { FileName = path };
      devicePorts.ForEach(newFrame.AddEmptyBurst);
      return newFrame;
    }

    public static Frame CreateFrame(string directory, IEnumerable<int> availablePorts, int devicePort, string imagePath)
    {
      var path = ValidatePath(directory);
      if (string.IsNullOrEmpty(path))
      {
        return null;
      }

      var newFrame = new Frame() { FileName = path };
      // Only the port equal to devicePort gets the image. If devicePort is not among
      // availablePorts, every burst is empty.
      foreach (var port in availablePorts)
      {
        if (port == devicePort)
        {
          Burst burst = new Burst(port, imagePath, newFrame);
          newFrame.AddNewBurst(burst);
        }
        else
        {
          newFrame.AddEmptyBurst(port);
        }
      }

      return newFrame;
    }

    public static Frame Load(string fileName, int numDevices)
    {
      try
      {
        using (var input = new FileStream(fileName, FileMode.Open, FileAccess.Read))
        {
          // numDevices travels in the context so that OnDeserialized can pad the loaded frame.
          return DefaultSettings(fileName, numDevices).Deserialize<Frame>(input);
        }
      }
      catch (Exception e)
      {
        logger.Error(e.Message);
      }
      return null;
    }

    static string ValidatePath(string path)
    {
      if (!Directory.Exists(path))
      {
        return null;
      }

      var files = Directory.GetFiles(path, string.Format("*.{0}", "cfg"), SearchOption.TopDirectoryOnly);
      var filter = new Regex("recording[0-9]+");
      // Sorting by name length and then by name puts numbers in numeric order. For example,
      // recording2 and recording10 sort with recording10 last, so num becomes 10 and the next file
      // is recording11.cfg. The regex is unanchored and is tested against the full path.
      var foundFiles = files.Where(f => filter.IsMatch(f))
        .OrderBy(f => Path.GetFileNameWithoutExtension(f).Length)
        .ThenBy(f => Path.GetFileNameWithoutExtension(f), StringComparer.OrdinalIgnoreCase)
        .ToList();

      int num = -1;

      if (foundFiles.Count > 0)
      {
        var fileNum = Path.GetFileNameWithoutExtension(foundFiles.Last());
        // With no matches num stays -1, which gives recording0.cfg. If parsing fails, TryParse
        // sets num to 0, which gives recording1.cfg.
        int.TryParse(fileNum != null ? fileNum.Substring("recording".Length) : null, out num);
      }

      if (num >= 99999)
      {
        return null;
      }

      return Path.Combine(path, string.Format("{0}{1}.{2}", "recording", (num + 1), "cfg"));
    }

    void SendPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Copying the handler to a local means a handler removed after the null check cannot cause a
      // null call.
      var propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
      {
        return;
      }
      propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    private static void LogError(string message)
    {
      logger.Error(message);
    }

    [OnDeserializing]
    void OnDeserializing(StreamingContext streamingContext)
    {
      // The cast needs the serializer to have been built by DefaultSettings. FileName is not a
      // data member, so it is restored from the context here.
      var context = (SerializationContext)streamingContext.Context;
      context.Frame = this;
      FileName = context.FileName;
    }

    [OnDeserialized]
    void OnDeserialized(StreamingContext streamingContext)
    {
      var numCameras = ((SerializationContext)streamingContext.Context).NumCameras;
      Pad(numCameras);
    }

    /// <summary>
    /// Carries the file path and camera count into the serialization callbacks. Setting FileName
    /// also derives PlaybackDirectory.
    /// </summary>
    internal class SerializationContext
    {
      private string fileName;
      private string playbackDirectory;
      private Frame frame;
      private int numCameras;

      public string PlaybackDirectory
      {
        get { return playbackDirectory; }
        private set { playbackDirectory = value; }
      }

      public Frame Frame
      {
        get { return frame; }
        set { frame = value; }
      }

      public string FileName
      {
        get { return fileName; }
        set
        {
          fileName = value;
          PlaybackDirectory = Path.GetDirectoryName(FileName);
        }
      }

      public int NumCameras
      {
        get { return numCameras; }
        set { numCameras = value; }
      }

      public SerializationContext()
      {
      }
    }

    static DefaultJsonSerializer DefaultSettings(string path, int numCameras = 0)
    {
      // Saves the current Context of the shared default settings, assigns a context carrying path
      // and numCameras, builds the serializer from those settings, and then assigns the earlier
      // context back. This keeps the shared settings as they were for other users.
      var oldDefaultSettings = DefaultJsonSerializer.DefaultSettings;
      var context = oldDefaultSettings.Context;

      var newDefaultSettings = oldDefaultSettings;
      newDefaultSettings.Context = new StreamingContext(StreamingContextStates.File, new SerializationContext
      {
        FileName = path,
        NumCameras = numCameras
      });

      var result = new DefaultJsonSerializer(oldDefaultSettings);

      oldDefaultSettings.Context = context;
      return result;
    }

    // Replaces the burst at the given device port with the burst at the given path
    public void ReplaceBurst(int devicePort, string imagePath)
    {
      // the image will be the burst associated with the first device encountered
      int idx = Bursts.FindIndex(p => p.CameraIndex == devicePort);

      // replace the burst at the index
      Bursts[idx] = new Burst(devicePort, imagePath, this);

      // Raised explicitly because assigning into the list bypasses AddNewBurst. If no burst has
      // that port, FindIndex returns -1 and the indexer throws before this line.
      SendPropertyChanged("HasImages");
    }
  }
}
