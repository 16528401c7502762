/*
 * Saves and loads settings objects as XML through XmlSerializer, mapping each one to a file either
 * by its type or by a name the caller gives. The overloads taking a name fall back to the
 * type-based ones when the name is null or empty. Save and load failures reach the caller as
 * InvalidOperationException naming the type, while loading from a missing file yields null.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Services;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Stores each settings object as an indented XML file under DirectoryPath. Constructing an
    /// instance registers it as the platform's ITelvarenSettingsStorageService, replacing any
    /// earlier one. Every operation locks on this instance.
    /// </summary>
    public class TelvarenSettingsFileService : ITelvarenSettingsStorageService
    {
        /// <summary>
        /// Every save, load and remove holds the instance lock while reading this through
        /// DirectoryPath, so setting a new path waits for any running operation to finish.
        /// </summary>
        private string _directoryPath;
        public TelvarenSettingsFileService(string directoryPath)
        {
            _directoryPath = directoryPath;
            // Registration happens inside the constructor, so the platform can hand out this
            // instance before a derived class's constructor body has run.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ITelvarenSettingsStorageService), this);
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
        /// The name comes from TelvarenSettingsStorageNameAttribute declared on the type itself,
        /// since an inherited one is ignored, and otherwise from the type's short name. Example:
        /// type Foo without the attribute maps to DirectoryPath\Foo.xml.
        /// </summary>
        protected virtual string GetFilePath(Type settingsType)
        {
            string settingsName;

            object[] attributes = settingsType.GetCustomAttributes(typeof(TelvarenSettingsStorageNameAttribute), false);
            if (attributes.Length > 0)
            {
                // When several attributes are returned, only the first one names the file.
                TelvarenSettingsStorageNameAttribute x = (TelvarenSettingsStorageNameAttribute)attributes[0];
                settingsName = x.SettingsName;
            }
            else
                settingsName = settingsType.Name;

            return Path.Combine(this.DirectoryPath, settingsName + ".xml");
        }
        /// <summary>
        /// The name is used as given plus .xml, so a name with a separator lands in a subfolder:
        /// name a\b maps to DirectoryPath\a\b.xml.
        /// </summary>
        protected virtual string GetFilePath(string filename)
        {
            return Path.Combine(this.DirectoryPath, filename + ".xml");
        }

        public virtual void SaveSettings(object value)
        {
            lock (this)
            {
                if (value == null)
                    throw new ArgumentNullException();

                Type settingsType = value.GetType();

                try
                {
                    string filePath = GetFilePath(settingsType);
                    // Creating the parent folder covers both a missing DirectoryPath and a
                    // subfolder taken from a storage name.
                    string directoryPath = Path.GetDirectoryName(filePath);
                    if (!Directory.Exists(directoryPath))
                        Directory.CreateDirectory(directoryPath);

                    // The serializer is built before the file is opened, so a type XmlSerializer
                    // cannot handle fails before any existing file is replaced.
                    XmlSerializer ser = new XmlSerializer(settingsType);
                    try
                    {
                        // Clearing the read-only flag lets the FileMode.Create open below
                        // overwrite a file marked read-only; with the flag set that open would
                        // fail with an access error.
                        if (File.Exists(filePath))
                        {
                            FileInfo fi = new FileInfo(filePath);
                            if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                fi.Attributes = fi.Attributes & ~FileAttributes.ReadOnly;
                        }
                    }
                    catch (Exception e)
                    {
                        // The outer handler catches this exception too and wraps it again, so the
                        // caller sees two nested InvalidOperationExceptions.
                        throw new InvalidOperationException("Unable to save " + settingsType.FullName, e);
                    }

                    // FileMode.Create replaces any earlier content of the file.
                    using (FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.Write))
                    {
                        // A null encoding makes XmlTextWriter write UTF-8.
                        XmlTextWriter tw = new XmlTextWriter(fs, null);
                        tw.Formatting = Formatting.Indented;
                        tw.Indentation = 2;
                        tw.IndentChar = ' ';
                        ser.Serialize(tw, value);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to save " + settingsType.FullName, e);
                }
            }
        }

        public void SaveSettings(object value,string filename)
        {
            lock (this)
            {

                if (value == null)
                    throw new ArgumentNullException();
                // A null or empty name goes to the type-based overload; the lock is re-entrant, so
                // that nested call does not block on the lock held here.
                if (null == filename || filename.Length < 1)
                {
                    SaveSettings(value);
                    return;
                }

                Type settingsType = value.GetType();

                try
                {
                    string filePath = GetFilePath(filename);
                    string directoryPath = Path.GetDirectoryName(filePath);
                    if (!Directory.Exists(directoryPath))
                        Directory.CreateDirectory(directoryPath);

                    // Unlike the type-based save, this path does not clear a read-only flag, so
                    // overwriting a read-only file fails and is wrapped below.
                    XmlSerializer ser = new XmlSerializer(settingsType);
                    
                    using (FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.Write))
                    {
                        XmlTextWriter tw = new XmlTextWriter(fs, null);
                        tw.Formatting = Formatting.Indented;
                        tw.Indentation = 2;
                        tw.IndentChar = ' ';
                        ser.Serialize(tw, value);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to save " + settingsType.FullName, e);
                }
            }
        }

        public virtual object GetSettings(Type settingsType)
        {
            lock (this)
            {
                if (settingsType == null) throw new ArgumentNullException();

                try
                {
                    string filePath = GetFilePath(settingsType);
                    // A missing file is not an error: callers get null and must supply their own
                    // defaults.
                    if (!File.Exists(filePath))
                        return null;

                    XmlSerializer ser = new XmlSerializer(settingsType);

                    object obj;
                    using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        obj = ser.Deserialize(fs);
                        fs.Close();
                    }

                    return obj;
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to load " + settingsType.FullName, e);
                }
            }
        }

        public object GetSettings(Type settingsType, string filename)
        {
            lock (this)
            {

                if (settingsType == null) throw new ArgumentNullException();

                try
                {
                    // This fallback sits inside the try, so an exception from the type-based load
                    // is wrapped a second time here.
                    if (null == filename || filename.Length < 1)
                        return GetSettings(settingsType);
                    string filePath = GetFilePath(filename);
                    if (!File.Exists(filePath))
                        return null;

                    XmlSerializer ser = new XmlSerializer(settingsType);

                    object obj;
                    using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        obj = ser.Deserialize(fs);
                        fs.Close();
                    }

                    return obj;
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

                if (settingsType == null) throw new ArgumentNullException();

                string filePath = GetFilePath(settingsType);
                // File.Delete does nothing when the file does not exist, so removing settings that
                // were never saved succeeds; the exceptions it does raise pass through unwrapped.
                File.Delete(filePath);
            }
        }


        public void RemoveSettings(string filename)
        {
            lock (this)
            {

                // Only null is rejected; an empty name is not redirected here, unlike in the save
                // and load overloads, and targets DirectoryPath\.xml.
                if (filename == null) throw new ArgumentNullException();
                string filePath = GetFilePath(filename);
                File.Delete(filePath);
            }
        }

    }

}
