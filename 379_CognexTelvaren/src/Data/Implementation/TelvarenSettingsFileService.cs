/*
 * Stores settings objects as indented XML, one file per settings type, inside a configurable
 * directory, and uses XmlSerializer to write and read them. GetFilePath turns a type into a file
 * path; SaveSettings, GetSettings and RemoveSettings each resolve that path and then act on the
 * file. Every public member, DirectoryPath included, locks the instance itself, so each operation
 * runs whole against one directory value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.Reflection;

using ErrorCodes = Cognex.Telvaren.Interop.ErrorCodes;

namespace Cognex.Telvaren.Data.Implementation
{
    public class TelvarenSettingsFileService : Cognex.Telvaren.Services.ITelvarenSettingsStorageService
    {
        string _directoryPath;

        public TelvarenSettingsFileService(string directoryPath)
        {
            _directoryPath = directoryPath;
        }

        public string DirectoryPath
        {
            get
            {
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
        /// Uses the SettingsName of the first TelvarenSettingsStorageNameAttribute declared on the
        /// type itself (inherited ones are not searched), otherwise the type name without its
        /// namespace; for example a type DisplayConfig with no attribute maps to DisplayConfig.xml
        /// inside DirectoryPath.
        /// </summary>
        protected virtual string GetFilePath(Type settingsType)
        {
            string settingsName;

            object[] attributes = settingsType.GetCustomAttributes(typeof(Cognex.Telvaren.Services.TelvarenSettingsStorageNameAttribute), false);
            if (attributes.Length > 0)
            {
                Cognex.Telvaren.Services.TelvarenSettingsStorageNameAttribute attribute = (Cognex.Telvaren.Services.TelvarenSettingsStorageNameAttribute)attributes[0];
                
                settingsName = attribute.SettingsName;
            }
            else
            {
                settingsName = settingsType.Name;
            }

            return Path.Combine(DirectoryPath, settingsName + ".xml");
        }

        public virtual void SaveSettings(object value)
        {
            lock (this)
            {
                // This check sits before the try block, so a null value raises
                // ArgumentNullException directly instead of being wrapped like the failures below.
                if (value == null)
                    throw new ArgumentNullException();

                Type type = value.GetType();
                try
                {
                    string filePath = GetFilePath(type);

                    // Create any necessary directory
                    string folder = Path.GetDirectoryName(filePath);
                    // Creates DirectoryPath itself if it is missing, or a subfolder when the
                    // settings name contains a path separator.
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    XmlSerializer serializer = new XmlSerializer(type);

                    // Need to make sure we can write the file first
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            FileInfo fileInfo = new FileInfo(filePath);
                            // FileMode.Create below would fail on a read-only file, so that flag
                            // is cleared first; masking out only ReadOnly keeps the file's other
                            // attributes.
                            if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        TelvarenApplication.LogCriticalException("Failure to change settings file from ReadOnly", e);
                        // The outer handler catches this exception and wraps it again, so callers
                        // see an InvalidOperationException whose inner exception is this one.
                        throw new InvalidOperationException("Unable to save " + type.FullName, e);
                    }

                    using (FileStream stream = File.Open(filePath, FileMode.Create, FileAccess.Write))
                    {
                        XmlTextWriter xmlWriter = new XmlTextWriter(stream, null);
                        xmlWriter.Formatting = Formatting.Indented;
                        xmlWriter.Indentation = 2;
                        xmlWriter.IndentChar = ' ';
                        serializer.Serialize(xmlWriter, value);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in path resolution, directory creation, serializer construction
                    // or writing reaches the caller as InvalidOperationException naming the type,
                    // with the original exception inside.
                    throw new InvalidOperationException("Unable to save " + type.FullName, e);
                }
            }
        }

        public virtual object GetSettings(Type settingsType)
        {
            lock (this)
            {
                if (settingsType == null)
                    throw new ArgumentNullException();

                try
                {
                    string filePath = GetFilePath(settingsType);

                    // A missing file is not an error: the method returns null, which callers read
                    // as no saved settings for this type.
                    if (File.Exists(filePath))
                    {
                        XmlSerializer serializer = new XmlSerializer(settingsType);
                        using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                        {
                            object result = serializer.Deserialize(stream);
                            stream.Close();

                            return result;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to load " + settingsType.FullName, e);
                }
            }
        }

        public virtual void RemoveSettings(Type settingsType)
        {
            lock (this)
            {
                if (settingsType == null)
                    throw new ArgumentNullException();

                string filePath = GetFilePath(settingsType);

                // File.Delete does nothing when the file is absent, and unlike save and load, any
                // I/O error here propagates unwrapped.
                File.Delete(filePath);
            }
        }
    }
}
