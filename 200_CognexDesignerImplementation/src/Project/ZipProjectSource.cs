/*
 * Backs a project with one zip archive, keeping layouts under "Layouts/<path>.json", metadata
 * under "MetaData/<path>.json" and binary resources under "BlobData/<path>.blob". The constructor
 * opens the archive, first rebuilding an existing file that RequiresConversion flags, and then
 * wraps the same archive in a BlobResources table exposed through ResourceData. The Store methods
 * only replace entries in the in-memory archive; nothing reaches disk until Save, which also
 * writes the "api|<version>|" comment that RequiresConversion and TryGetProjectFileMetaData read
 * later. The static helpers open their own archive on the file and dispose it again.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Implementation.Log4J;
using Cognex.Designer.Plugin;
using Ionic.Crc;
using Ionic.Zip;
using Newtonsoft.Json;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Cognex.Designer.Implementation.Project
{
  /// <summary>
  /// Files are normally stored as encrypted zip archives.
  /// </summary>
  public partial class ZipProjectSource : IProjectSource
  {
    /// <summary>
    /// Entry the conversion tool is expected to leave in the rebuilt archive; its warnings and
    /// worse are replayed into the startup log.
    /// </summary>
    private const string ConversionLogEntry = "ConversionLog.xml";

    /// <summary>
    /// Applied to entry names and comments whenever an archive is opened; ProjectArchiveEncoding
    /// exposes it so that other code opens archives the same way.
    /// </summary>
    private static readonly Encoding ArchiveEncoding = Encoding.UTF8;

    /// <summary>
    /// UTF-8 with no byte-order mark that throws on invalid characters, so layout entries begin
    /// directly with the JSON text.
    /// </summary>
    private static readonly Encoding NoBomUtf8 = new UTF8Encoding(false, true);

    private static readonly Logger Log = SystemLog.GetCurrentClassLogger();

    /// <summary>
    /// Shared with BlobResources, and replaced by a fresh instance when the file had to be
    /// converted.
    /// </summary>
    private readonly ZipFile m_projectArchive;

    private ILargeObjectTable m_resources;

    public static Encoding ProjectArchiveEncoding => ArchiveEncoding;

    private partial class BlobResources : ILargeObjectTable
    {
      private readonly ZipFile m_archive;
      private readonly ILargeObjectConverter m_converter;

      /// <summary>
      /// Reads blobs lazily from the archive the project source owns, so it sees entries added by
      /// StoreResourceData before any Save.
      /// </summary>
      public BlobResources(ZipFile archive, ILargeObjectConverter converter)
      {
        m_archive = archive;
        m_converter = converter;
      }

      public bool ContainsPath(string path)
      {
        return m_archive.ContainsEntry(GetArchivePath(path));
      }

      private string GetArchivePath(string path)
      {
        // For example, "img/logo" maps to "BlobData/img/logo.blob", the same name
        // StoreResourceData writes.
        return "BlobData/" + path + ".blob";
      }

      public bool SupportsType(Type type)
      {
        return m_converter.CanConvert(type);
      }

      /// <summary>
      /// A reference is looked up in the archive, and inline data is converted directly; null or
      /// any other LargeObject subtype gives null.
      /// </summary>
      public object GetValue(LargeObject value)
      {
        var blobRef = value as LargeObjectReference;
        if (blobRef != null)
        {
          var archivePath = GetArchivePath(blobRef.Path);
          if (!m_archive.ContainsEntry(archivePath))
          {
            throw new FileNotFoundException("External blob reference not found" + archivePath);
          }

          // The entry stream is disposed as soon as the converter returns, so the converter must
          // finish reading before then.
          using (var stream = m_archive[archivePath].OpenReader())
          {
            return m_converter.ToObject(blobRef.DataType, stream);
          }
        }


        var blobVal = value as LargeObjectValue;
        if (blobVal != null)
        {
          return m_converter.ToObject(blobVal.DataType, blobVal.Data);
        }

        return null;
      }
    }

    public ILargeObjectTable ResourceData => m_resources;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ZipProjectSource(string filename, string password = null, ILargeObjectConverter converter = null)
    {
      // With no file on disk, ZipFile starts an empty archive bound to this name, which is written
      // on the first Save, and no conversion check is made.
      if (!File.Exists(filename))
      {
        m_projectArchive = new ZipFile(filename, ProjectArchiveEncoding);
        m_projectArchive.Password = password;
      }
      else
      {
        m_projectArchive = new ZipFile(filename, ProjectArchiveEncoding);
        m_projectArchive.Password = password;
        // An existing file counts as old when it has neither an "api" entry nor an "api|" comment;
        // it is then copied to filename
        // + "_Converted" and rebuilt in place under the original name, so the path the caller
        // passed always ends up holding the converted archive.
        if (RequiresConversion(m_projectArchive))
        {
          // Disposing first releases the archive's hold on the file before it is copied and
          // rewritten.
          m_projectArchive.Dispose();
          var convertedProjectPath = filename + "_Converted";
          Log.Info("Converting Project file");
          System.IO.File.Copy(filename, convertedProjectPath, true);
          ConversionTool.ConvertProjectFile(convertedProjectPath, filename, password);

          // Reopened so that this instance reads the converted content rather than the old
          // archive.
          m_projectArchive = new ZipFile(filename, ProjectArchiveEncoding);
          m_projectArchive.Password = password;

          // A missing log or an unreadable event set is only reported as a startup error, and
          // construction still completes with the converted archive.
          try
          {
            if (!m_projectArchive.ContainsEntry(ConversionLogEntry))
            {
              throw new FileNotFoundException("Conversion log not found", ConversionLogEntry);
            }

            using (var stream = m_projectArchive[ConversionLogEntry].OpenReader())
            {
              var eventSet = EventSet.Load(stream);
              // Only events at Warn, Error or Fatal are kept, and each one goes both to the
              // startup error list and to this class's logger at its own level.
              var entries = eventSet.Events
                .Where(ev => LogLevel.FromString(ev.Level) >= LogLevel.Warn)
                .Select(ev => new { Level = LogLevel.FromString(ev.Level), ev.Message });
              foreach (var entry in entries)
              {
                var message = "Project conversion: " + entry.Message;
                SystemLog.LogStartupError(message, null, "Project Conversion");
                Log.Log(entry.Level, message);
              }
            }
          }
          catch (Exception e)
          {
            SystemLog.LogStartupError("Error loading project file", e, "Project Conversion");
          }
        }
      }

      // The converter is passed on as given, including the default null.
      m_resources = new BlobResources(m_projectArchive, converter);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool RequiresConversion(string fileName)
    {
      // Throwing here stops ZipFile from creating an empty archive, which has neither the entry
      // nor the comment and would therefore be reported as needing conversion.
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException();
      }
      using (var archive = new ZipFile(fileName, ProjectArchiveEncoding))
      {
        return RequiresConversion(archive);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool RequiresConversion(ZipFile archive)
    {
      // An entry named "api", or an archive comment starting with "api|" as written by Save, marks
      // the archive as current.
      return !archive.ContainsEntry("api")
        && !(archive.Comment ?? string.Empty).StartsWith("api|", StringComparison.Ordinal);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Core.ProjectContent GetContent(string path)
    {
      // Gives null when the path has no layout entry; otherwise the reader is disposed after
      // deserialization.
      CrcCalculatorStream variable = null;
      if (m_projectArchive.ContainsEntry("Layouts/" + path + ".json"))
      {
        variable = m_projectArchive["Layouts/" + path + ".json"].OpenReader();
      }
      else
      {
        return null;
      }

      using (variable)
      {
        return ObjectSerialization.Deserialize<ProjectContent>(variable);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public T GetMetaData<T>(string path) where T : class
    {
      var entryPath = "MetaData/" + path + ".json";
      // An absent entry gives null instead of an exception, which the class constraint on T
      // allows.
      if (!m_projectArchive.ContainsEntry(entryPath))
      {
        return null;
      }

      using (CrcCalculatorStream stream = m_projectArchive[entryPath].OpenReader())
      {
        return ObjectSerialization.Deserialize<T>(stream);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StoreContent(string path, string text)
    {
      string entryPath = "Layouts/" + path + ".json";
      // The old entry is removed first because ZipFile.AddEntry rejects duplicate names, so
      // storing again overwrites.
      if (m_projectArchive.ContainsEntry(entryPath))
      {
        m_projectArchive.RemoveEntry(entryPath);
      }
      m_projectArchive.AddEntry(entryPath, text, NoBomUtf8);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StoreResourceData(string path, byte[] data)
    {
      string entryPath = "BlobData/" + path + ".blob";
      if (m_projectArchive.ContainsEntry(entryPath))
      {
        m_projectArchive.RemoveEntry(entryPath);
      }
      // The byte array becomes the entry's content as it is; BlobResources reads it back under the
      // same name.
      m_projectArchive.AddEntry(entryPath, data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StoreMetaData<T>(string path, T objectToSave)
    {
      var entryPath = "MetaData/" + path + ".json";
      if (m_projectArchive.ContainsEntry(entryPath))
      {
        m_projectArchive.RemoveEntry(entryPath);
      }

      var json = ObjectSerialization.Serialize(objectToSave);
      // Encoding.UTF8.GetBytes writes no byte-order mark, so this entry starts directly with JSON,
      // like the layout entries.
      var bytes = Encoding.UTF8.GetBytes(json);
      m_projectArchive.AddEntry(entryPath, bytes);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Save()
    {
      // Because the comment is rewritten on every save, an archive saved here passes
      // RequiresConversion even without an "api" entry.
      m_projectArchive.Comment = "api|" + PluginManager.ApiVersionString + "|";
      m_projectArchive.Save();
      // The name is the file name the constructor opened, including after a conversion.
      return m_projectArchive.Name;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TryGetApiVersion(string cdpFileName, out Version fileApiVersion)
    {
      ProjectFileMetaData metaData;
      if (TryGetProjectFileMetaData(cdpFileName, out metaData))
      {
        fileApiVersion = metaData.APIVersion;
        return true;
      }

      // On failure the caller gets Version(), which is 0.0.
      fileApiVersion = new Version();
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TryGetProjectFileMetaData(string cdpFileName, out ProjectFileMetaData metaData)
    {
      // Any exception while opening the archive or parsing its comment is logged as a warning and
      // turned into false with null metadata.
      try
      {
        using (var archive = new ZipFile(cdpFileName, ProjectArchiveEncoding))
        {
          metaData = ProjectFileMetaData.Parse(archive.Comment);
        }
        return true;
      }
      catch (Exception ex)
      {
        Log.WarnException("Failed to get Meta Data for Cdp file", ex);
        metaData = null;
        return false;
      }
    }
  }
}
