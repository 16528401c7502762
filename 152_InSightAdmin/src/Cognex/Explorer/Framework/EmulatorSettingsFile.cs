/*
 * Reads and writes key=value lines of a settings.ini file in a given directory, using ASCII
 * encoding. The lines are cached in FileData: ReadKey loads them on its first call and then
 * answers from the cache. WriteKey rereads the file when it exists, replaces the first line whose
 * key matches without regard to case or appends a new line, and then rewrites the whole file. A
 * failed read sets the cache back to null, so a later call loads the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cognex.Explorer.Framework
{
  public class EmulatorSettingsFile
  {
    public const string FileName = "settings.ini";
    public const string AccessKey = "access";
    public const string AuthorizedFtpDirectoryKey = "authorizedftpdirectory";
    public string FullPath { get; private set; }
    public bool ReadOnly { get; private set; }
    /// <summary>
    /// Holds the lines as last read or written; null means not loaded, so ReadKey loads the file on
    /// its next call.
    /// </summary>
    List<string> FileData { get; set; }

    public EmulatorSettingsFile(string directory, bool readOnly)
    {
      this.FullPath = Path.Combine(directory, FileName);
      this.ReadOnly = readOnly;
      FileData = null;
    }

    void ReadFileData()
    {
      try
      {
        // FileShare.ReadWrite allows the read while another process still has the file open for
        // writing.
        using (FileStream fs = new FileStream(this.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (StreamReader sr = new StreamReader(fs, Encoding.ASCII))
        {
          if (FileData == null)
            FileData = new List<string>();
          else
            FileData.Clear();

          for (string line; (line = sr.ReadLine()) != null; )
            FileData.Add(line);
        }
      }
      catch (Exception)
      {
        // Clears the cache on any failure so a partly filled list is never taken for the file's
        // contents, then rethrows to the caller.
        FileData = null;
        throw;
      }
    }

    public string ReadKey(string key)
    {
      if (!File.Exists(FullPath))
        return string.Empty;

      // Only the first call loads the file, so changes made on disk after that load are not seen
      // by later calls.
      if (FileData == null)
      {
        try
        {
          ReadFileData();
        }
        catch (Exception)
        {
          return string.Empty;
        }
      }
      if (FileData != null)
      {
        foreach (string line in FileData)
        {
          int idx = line.IndexOf('=');
          // Example: the line " Access = on " with key "ACCESS" gives "on". Lines without '=' are
          // skipped, and only the first '=' separates key from value, so a value may itself
          // contain '='.
          if ((idx >= 0) &&
              (line.Substring(0, idx).Trim().Equals(key, StringComparison.OrdinalIgnoreCase)))
            return line.Substring(idx + 1).Trim();
        }
      }

      return string.Empty;
    }

    static string StandardizeValue(string value)
    {
      if (value != null)
        return value.Trim();
      else
        return string.Empty;
    }

    bool WriteFileData()
    {
      // FileMode.Create truncates an existing file, so any line missing from FileData is lost.
      using (FileStream fs = new FileStream(this.FullPath, FileMode.Create, FileAccess.Write, FileShare.None))
      using (StreamWriter sw = new StreamWriter(fs, Encoding.ASCII))
      {
        foreach (string line in FileData)
          sw.WriteLine(line);

        return true;
      }
    }

    public bool WriteKey(string key, string value)
    {
      if (this.ReadOnly)
        return false;
      if (string.IsNullOrEmpty(key))
        return false;

      value = StandardizeValue(value);
      string line_n = string.Format("{0}={1}", key, value);

      // Rereads before editing so that lines written since the last load are kept; if this read
      // throws, the exception reaches the caller.
      if (File.Exists(FullPath))
        ReadFileData();

      if (FileData == null)
        FileData = new List<string>();

      bool foundEntry = false;
      for (int i = 0; i < FileData.Count; i++)
      {
        var line_i = FileData[i];
        int idx = line_i.IndexOf('=');
        if ((idx >= 0) &&
            (line_i.Substring(0, idx).Trim().Equals(key, StringComparison.OrdinalIgnoreCase)))
        {
          foundEntry = true;
          FileData[i] = line_n;
          break;
        }
      }
      // Appends when no key matches; the key is written as passed in, without trimming.
      if (!foundEntry)
        FileData.Add(line_n);

      return WriteFileData();
    }
  }
}
