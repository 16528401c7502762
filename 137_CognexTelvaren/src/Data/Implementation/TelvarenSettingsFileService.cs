/*
 * Stores settings objects as indented XML files under one directory, one file per settings type or
 * per caller-supplied name. Constructing an instance publishes it on the platform as the
 * ITelvarenSettingsStorageService, replacing any earlier registration. Every public method locks
 * the instance, so saves, loads and removals through one object run one at a time. Save and load
 * overloads that take a filename fall back to the type-based path when the name is null or empty.
 * Save and load failures surface as InvalidOperationException naming the settings type.
 */
using System;
using Cognex.Telvaren.Services;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
  public class TelvarenSettingsFileService : ITelvarenSettingsStorageService
  {
    public TelvarenSettingsFileService(string directoryPath)
    {
      // The path is stored before registering, because RegisterService raises ServicesChanged and
      // a handler may call straight back into this object.
      _directoryPath = directoryPath;
      TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ITelvarenSettingsStorageService), this);
    }

    string _directoryPath;

    public string DirectoryPath
    {
      get
      {
        // This is the same lock the public methods hold while they call GetFilePath; Monitor locks
        // are reentrant, so reading the path there does not deadlock.
        lock (this)
        {
          return _directoryPath;
        }
      }
      set
      {
        lock (this)
        {
          _directoryPath = value;
        }
      }
    }

    /// <summary>
    /// The file name comes from TelvarenSettingsStorageNameAttribute when present, otherwise from
    /// the type's short name; attributes on base types are ignored. Example: type Foo with no
    /// attribute maps to DirectoryPath\Foo.xml.
    /// </summary>
    protected virtual string GetFilePath(Type settingsType)
    {
      string storageName;

      // Passing false means an attribute declared only on a base class is not seen by derived
      // settings types.
      object[] nameAttribs = settingsType.GetCustomAttributes(typeof(TelvarenSettingsStorageNameAttribute), false);
      if (nameAttribs.Length > 0)
      {
        storageName = ((TelvarenSettingsStorageNameAttribute)nameAttribs[0]).SettingsName;
      }
      else
      {
        storageName = settingsType.Name;
      }
      return Path.Combine(DirectoryPath, storageName + ".xml");
    }

    protected virtual string GetFilePath(string filename)
    {
      return Path.Combine(DirectoryPath, filename + ".xml");
    }

    #region ITelvarenSettingsStorageService Members

    public virtual void SaveSettings(object value)
    {
      lock (this)
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }

        Type settingsType = value.GetType();

        try
        {
          string filePath = GetFilePath(settingsType);
          // The directory comes from the full file path, so a storage name with a subfolder is
          // covered. For example, "Cams\Foo" gives DirectoryPath\Cams, which is created when
          // missing.
          string directoryPath = Path.GetDirectoryName(filePath);
          if (!Directory.Exists(directoryPath))
          {
            Directory.CreateDirectory(directoryPath);
          }

          // The serializer is built for the runtime type, so a derived object is written with its
          // own members rather than its base type's.
          XmlSerializer serializer = new XmlSerializer(settingsType);

          // The read-only flag is cleared first because File.Open with FileMode.Create cannot
          // write to a read-only file. A failure here is wrapped, then wrapped again by the outer
          // catch, so its cause sits two InnerException levels down.
          try
          {
            // first let's check if we are trying to write over a readonly file
            if (File.Exists(filePath))
            {
              FileInfo info = new FileInfo(filePath);
              if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
              {
                // if so, set it to read/write
                info.Attributes = info.Attributes & ~FileAttributes.ReadOnly;
              }
            }
          }
          catch (Exception ex)
          {
            throw new InvalidOperationException("Unable to save " + settingsType.FullName, ex);
          }

          // FileMode.Create truncates any existing file before the serializer writes the new
          // content.
          using (FileStream fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write))
          {
            // A null encoding makes XmlTextWriter write UTF-8.
            var writer = new XmlTextWriter(fileStream, null);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.IndentChar = ' ';
            serializer.Serialize(writer, value);
          }
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("Unable to save " + settingsType.FullName, ex);
        }
      }
    }

    public void SaveSettings(object value, string filename)
    {
      lock (this)
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }

        if (filename == null || filename.Length < 1)
        {
          // The nested call takes the same lock again; this is allowed because the lock is
          // reentrant.
          SaveSettings(value);
          return;
        }

        Type settingsType = value.GetType();

        try
        {
          // Unlike the type-based save, this path does not clear a read-only attribute, so a
          // read-only target makes File.Open throw, which surfaces as InvalidOperationException.
          string filePath = GetFilePath(filename);
          string directoryPath = Path.GetDirectoryName(filePath);

          if (!Directory.Exists(directoryPath))
          {
            Directory.CreateDirectory(directoryPath);
          }

          XmlSerializer serializer = new XmlSerializer(settingsType);

          using (FileStream fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write))
          {
            var writer = new XmlTextWriter(fileStream, null);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.IndentChar = ' ';
            serializer.Serialize(writer, value);
          }
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("Unable to save " + settingsType.FullName, ex);
        }
      }
    }

    public virtual object GetSettings(Type settingsType)
    {
      lock (this)
      {
        if (settingsType == null)
        {
          throw new ArgumentNullException();
        }

        try
        {
          string filePath = GetFilePath(settingsType);
          // A missing file returns null rather than throwing, so callers must treat null as
          // "nothing saved yet". Malformed XML instead throws from Deserialize and is wrapped.
          if (!File.Exists(filePath))
          {
            return null;
          }

          XmlSerializer serializer = new XmlSerializer(settingsType);
          object results;
          using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
          {
            results = serializer.Deserialize(fileStream);
            fileStream.Close();
          }
          return results;
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("Unable to load " + settingsType.FullName, ex);
        }
      }
    }

    public object GetSettings(Type settingsType, string filename)
    {
      lock (this)
      {
        if (settingsType == null)
        {
          throw new ArgumentNullException();
        }

        try
        {
          if (filename == null || filename.Length < 1)
          {
            // This call is inside the try, so an InvalidOperationException from the type-based
            // load is wrapped a second time.
            return GetSettings(settingsType);
          }

          string filePath = GetFilePath(filename);
          if (!File.Exists(filePath))
          {
            return null;
          }

          XmlSerializer serializer = new XmlSerializer(settingsType);
          object results;
          using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
          {
            results = serializer.Deserialize(fileStream);
            fileStream.Close();
          }
          return results;
        }
        catch (Exception ex)
        {
          throw new InvalidOperationException("Unable to load " + settingsType.FullName, ex);
        }
      }
    }

    public virtual void RemoveSettings(Type settingsType)
    {
      lock (this)
      {
        if (settingsType == null)
        {
          throw new ArgumentNullException();
        }

        // File.Delete does not fail when the file is absent, so removing settings that were never
        // saved is not an error.
        File.Delete(GetFilePath(settingsType));
      }
    }

    public void RemoveSettings(string filename)
    {
      lock (this)
      {
        // Only null is rejected here. An empty name is not redirected to the type-based path and
        // targets DirectoryPath\.xml.
        if (filename == null)
        {
          throw new ArgumentNullException();
        }

        File.Delete(GetFilePath(filename));
      }
    }

    #endregion
  }
}
