/*
 * Reads a packed project from a zip archive using DotNetZip. The constructor opens the archive,
 * applies an optional password and parses an XML data table that maps object ids to entry names.
 * Each lookup goes from id to FileEntry through the table's indexer, then from entry name to zip
 * entry. LoadObject deserializes that entry with protobuf-net, while OpenEntry and OpenFile return
 * a raw reader stream. The archive stays open until Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Cognex.Designer.ProjectConverter.Resources;
using Ionic.Zip;
using NLog;
using ProtoBuf;

namespace Cognex.Designer.ProjectConverter.Core
{
    public class ProtoProjectFile : IDisposable
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Open archive shared by every read; it is released only in Dispose(true).
        /// </summary>
        private readonly ZipFile _zip;
        private readonly FileDataTable _dataTable;

        #endregion

        #region Constructor

        // value not in the sources: the entry that holds the data table
        private const string DataTableFileName = "FileDataTable.xml";

        // The constructor is not in the sources: it opens the packed project and reads its data table with the
        // project's XML serializer; a password (null: none) opens encrypted entries, as JsonProjectFile sets one.
        public ProtoProjectFile(string fileName, string password)
        {
            _zip = ZipFile.Read(fileName);
            // A null password leaves the archive's password unset, so entries are read without
            // one.
            if (password != null)
            {
                _zip.Password = password;
            }

            // The table is read before any id lookup can work; if the archive lacks this entry,
            // OpenFile throws FileNotFoundException and construction fails.
            using (Stream stream = OpenFile(DataTableFileName))
            {
                _dataTable = Serialization.DeserializeXml<FileDataTable>(stream);
            }
        }

        #endregion

        #region File access

        /// <summary>
        /// Returns the deserialized table's array directly, in the order the XML listed the
        /// entries.
        /// </summary>
        public IEnumerable<FileEntry> EnumerateFiles()
        {
            return _dataTable.Entries;
        }

        /// <summary>
        /// Returns false both when the table lacks the id and when the table names a file the
        /// archive lacks; a duplicated id makes the indexer throw instead.
        /// </summary>
        public bool ContainsObject(string id)
        {
            var entry = _dataTable[id];
            if (entry == null)
            {
                return false;
            }

            return _zip.ContainsEntry(entry.FileName);
        }

        public T LoadObject<T>(string id)
        {
            var entry = _dataTable[id];
            if (entry == null)
            {
                throw new KeyNotFoundException(ConverterMessages.DataTableNoIdFoundException + id);
            }

            // A separate check, so that a table row pointing at an absent entry gives
            // FileNotFoundException carrying the entry name.
            if (!_zip.ContainsEntry(entry.FileName))
            {
                throw new FileNotFoundException(
                          ConverterMessages.ProjectFileNotFoundException, entry.FileName);
            }

            try
            {
                var zipEntry = _zip[entry.FileName];
                using (Stream stream = zipEntry.OpenReader())
                {
                    // protobuf-net reads the entry, so T must be a protobuf contract type, or an
                    // array of one as the services use.
                    return Serializer.Deserialize<T>(stream);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ConverterMessages.LoadingFailureExceptionMessage + id, ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Unlike the generic overload, this path does not log failures; a missing id or file
        /// surfaces as the exceptions from GetEntry or OpenFile.
        /// </summary>
        public object LoadObject(Type type, string id)
        {
            using (Stream stream = OpenEntry(id))
            {
                return Serializer.NonGeneric.Deserialize(type, stream);
            }
        }

        public FileEntry GetEntry(string id)
        {
            var entry = _dataTable[id];
            if (entry == null)
            {
                throw new KeyNotFoundException(ConverterMessages.DataTableNoIdFoundException + id);
            }

            return entry;
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it, as both LoadObject overloads
        /// do.
        /// </summary>
        public Stream OpenEntry(string id)
        {
            return OpenFile(GetEntry(id).FileName);
        }

        public Stream OpenFile(string fileName)
        {
            // Looks the name up in the archive and turns a null result into FileNotFoundException.
            var entry = _zip[fileName];
            if (entry == null)
            {
                throw new FileNotFoundException(ConverterMessages.FileNotFoundException + fileName);
            }

            return entry.OpenReader();
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // ReSharper disable once VirtualMemberNeverOverriden.Global
        protected virtual void Dispose(bool disposing)
        {
            // When not disposing, nothing is released, because the archive is a managed object.
            if (!disposing)
            {
                return;
            }

            _zip?.Dispose();
        }

        #endregion

        #region FileEntry

        /// <summary>
        /// One row of the data table; the XML element Filename maps to the FileName property.
        /// </summary>
        [Serializable, XmlType("Entry"), DebuggerDisplay("Entry: {Id}")]
        public class FileEntry
        {
            #region Properties

            [XmlElement("Id")]
            public string Id { get; set; }

            [XmlElement("Filename")]
            public string FileName { get; set; }

            [XmlElement("FileType")]
            public string FileType { get; set; }

            #endregion
        }

        #endregion

        #region FileDataTable

        [Serializable, XmlRoot(ElementName = "FileDataTable", Namespace = "", IsNullable = false)]
        public class FileDataTable
        {
            #region Properties

            [XmlElement("Entry", typeof(FileEntry))]
            public FileEntry[] Entries { get; set; }

            [XmlIgnore]
            public FileEntry this[string id]
            {
                // Matching is ordinal and case-sensitive, so ids "A" and "a" differ. It returns
                // null when no row has the id and throws InvalidOperationException when two rows
                // share it.
                get { return Entries.SingleOrDefault(e => string.Equals(e.Id, id, StringComparison.Ordinal)); }
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Uses Any, so a duplicated id returns true rather than throwing as the indexer does.
            /// </summary>
            public bool ContainsId(string id)
            {
                return Entries.Any(e => string.Equals(e.Id, id, StringComparison.Ordinal));
            }

            #endregion
        }

        #endregion
    }
}
