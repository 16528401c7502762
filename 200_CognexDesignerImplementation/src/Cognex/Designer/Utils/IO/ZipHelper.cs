using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Cognex.Designer.Utils.IO
{
    /// <summary>
    /// Reads and writes the zip archives of projects and templates (optionally password protected;
    /// the archive comment carries the unencrypted metadata).
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Opens the archive; a non-empty password is used to decrypt its entries. The caller disposes it.
        /// </summary>
        public static ZipFile GetZip(string filename, string password = null)
        {
            var zip = new ZipFile(filename);
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            return zip;
        }

        /// <summary>
        /// Opens the archive and checks it; false (and no archive) when it can't be opened or read
        /// with the password.
        /// </summary>
        public static bool TryOpenZip(string filename, ref ZipFile zipFile, string password)
        {
            ZipFile zip = null;
            try
            {
                zip = GetZip(filename, password);
                if (!zip.TestArchive(true))
                {
                    zip.Close();
                    return false;
                }
                zipFile = zip;
                return true;
            }
            catch (Exception)
            {
                zip?.Close();
                return false;
            }
        }

        /// <summary>
        /// True when every entry of the archive can be read with the password.
        /// </summary>
        public static bool CheckPassword(string filename, string password)
        {
            ZipFile zip = null;
            var result = TryOpenZip(filename, ref zip, password);
            zip?.Close();
            return result;
        }

        /// <summary>
        /// Throws when the archive can't be read with the password.
        /// </summary>
        public static void VerifyArchive(string path, string password)
        {
            using (var zip = GetZip(path, password))
            {
                if (!zip.TestArchive(true))
                    throw new InvalidDataException("The archive '" + path + "' is damaged or the password is wrong.");
            }
        }

        /// <summary>
        /// True when the file exists and its headers and central directory read as a zip archive.
        /// </summary>
        public static bool IsValidZipFile(string path)
        {
            if (!File.Exists(path))
                return false;
            try
            {
                using (var zip = new ZipFile(path))
                    return zip.TestArchive(false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the file begins with the zip local-header signature.
        /// </summary>
        public static bool IsZipFile(string path)
        {
            if (!File.Exists(path))
                return false;
            using (var stream = File.OpenRead(path))
            {
                var header = new byte[4];
                return stream.Read(header, 0, 4) == 4 && header[0] == 0x50 && header[1] == 0x4B && header[2] == 0x03 && header[3] == 0x04;
            }
        }

        /// <summary>
        /// True when any entry of the archive is encrypted.
        /// </summary>
        public static bool RequiresPassword(string path)
        {
            using (var zip = new ZipFile(path))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsCrypted)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The archive's comment (where projects and templates keep their metadata).
        /// </summary>
        public static string GetComment(string path)
        {
            using (var zip = new ZipFile(path))
                return zip.ZipFileComment;
        }

        /// <summary>
        /// The named entry's bytes as a stream, or null when the archive has no such entry.
        /// </summary>
        public static Stream GetZipEntry(string path, string entryName, string password)
        {
            using (var zip = GetZip(path, password))
            {
                var entry = zip.GetEntry(entryName);
                if (entry == null)
                    return null;
                var result = new MemoryStream();
                using (var input = zip.GetInputStream(entry))
                    input.CopyTo(result);
                result.Position = 0;
                return result;
            }
        }

        /// <summary>
        /// Writes a new archive (replacing the file) holding the entries, with the comment; with a
        /// password the entries are AES encrypted.
        /// </summary>
        public static void CreateZipFromBytesEntries(string path, IEnumerable<ByteEntry> entries, string comment, string password)
        {
            using (var output = new ZipOutputStream(File.Create(path)))
            {
                output.SetLevel(6);
                if (!string.IsNullOrEmpty(password))
                    output.Password = password;
                if (comment != null)
                    output.SetComment(comment);
                foreach (var byteEntry in entries)
                {
                    var entry = new ZipEntry(ZipEntry.CleanName(byteEntry.Name)) { DateTime = DateTime.Now, Size = byteEntry.Content.Length };
                    if (!string.IsNullOrEmpty(password))
                        entry.AESKeySize = 256;
                    output.PutNextEntry(entry);
                    output.Write(byteEntry.Content, 0, byteEntry.Content.Length);
                    output.CloseEntry();
                }
                output.Finish();
            }
        }

        /// <summary>
        /// Writes a new archive of every file below the folder (paths relative to it), with the
        /// comment and optional password.
        /// </summary>
        public static void CreateZipFileFromFolder(string folder, string path, string comment, string password)
        {
            var entries = new List<ByteEntry>();
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                var fullName = Path.GetFullPath(file);
                entries.Add(new ByteEntry { Name = fullName.Substring(root.Length), Content = File.ReadAllBytes(fullName) });
            }
            CreateZipFromBytesEntries(path, entries, comment, password);
        }
    }
}
