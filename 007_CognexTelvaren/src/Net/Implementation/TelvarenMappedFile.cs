/*
 * Reads, writes, checks, sizes, deletes and copies one file on a device through a
 * TelvarenMappedFolder, which reaches the file either over FTP or through an ordinary file-system
 * path. Each constructor fixes the full path, the folder and a folder-relative local path, then
 * ExtractFilename splits that local path into a folder part and a file name. On FTP, Exists and
 * Size list that folder part and match the name without regard to case. Only one stream can be
 * open at a time: CreateStream opens it and CloseStream must close it, which on FTP also ends the
 * client's transfer. Exists, Size and CopyFrom record failures in _lastException instead of
 * throwing, and Dispose closes the stream and disposes the folder this instance holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Maintain state necessary to read or write a file on the device.
    /// Use shared folder or FTP as appropriate.
    /// </summary>
    public class TelvarenMappedFile : IDisposable
    {
        /// <summary>
        /// The full path: File APIs use it directly, and on FTP it is parsed as a Uri whose
        /// LocalPath is the server path.
        /// </summary>
        private readonly string _path;
        private TelvarenMappedFolder _folder;
        /// <summary>
        /// The path relative to _folder, using '/' on FTP and '\' otherwise. ExtractFilename and
        /// ToString read it.
        /// </summary>
        private readonly string _localPath;
        /// <summary>
        /// Set by ExtractFilename to the part before the last separator, or to empty when there is
        /// none.
        /// </summary>
        private string _localFolderPath;
        private string _filename;

        private bool _isDisposed;
        /// <summary>
        /// Holds the exception from the most recent failed Exists, Size or CopyFrom; a later
        /// success does not reset it.
        /// </summary>
        private Exception _lastException;
        /// <summary>
        /// Tells CloseStream whether to end an FTP receive or an FTP send.
        /// </summary>
        private bool _ftpReading;

        /// <summary>
        /// The single open stream; a non-null value makes a second CreateStream call throw.
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Constructor accepts the Windows path on the device.
        /// </summary>
        /// <param name="path"></param>
        public TelvarenMappedFile(string path)
        {
            // Only leading spaces are trimmed; trailing spaces stay in the path.
            _path = path.TrimStart(' ');
            _folder = TelvarenMappedFolder.Recreate(_path);
            _localPath = _folder.GetLocalPath(_path);
            ExtractFilename();
        }

        /// <summary>
        /// Constructor accepts the Windows path on the device and the
        /// supplied credentials.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="credentials"></param>
        public TelvarenMappedFile(string path, TelvarenUserCredentials credentials)
        {
            _path = path.TrimStart(' ');
            // The folder is built for the containing directory, using the supplied credentials,
            // instead of through Recreate.
            string folderPath = TelvarenMappedFolder.FolderOf(_path);
            _folder = new TelvarenMappedFolder(folderPath, credentials);
            _localPath = _folder.GetLocalPath(_path);
            ExtractFilename();
        }

        /// <summary>
        /// Constructor for a file that is inside of a mapped folder.
        /// Use the existing mapped folder to create our internal, mapped, folder.,
        /// i.e. use the existing file, don't create a new one.
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="relativePath"></param>
        public TelvarenMappedFile(TelvarenMappedFolder baseFolder, string relativePath)
        {
            _path = baseFolder.Combine(relativePath);
            // Dispose disposes this separate folder instance, not baseFolder, so the caller keeps
            // baseFolder usable.
            _folder = new TelvarenMappedFolder(baseFolder);
            // Separators are normalised to the folder's kind, so that ExtractFilename splits
            // correctly. For example, "sub\a.txt" becomes "sub/a.txt" over FTP.
            _localPath = _folder.Ftp
                             ? relativePath.Replace('\\', '/')
                             : relativePath.Replace('/', '\\');
            ExtractFilename();
        }

        ~TelvarenMappedFile()
        {
            // Even when called from the finalizer, Dispose still closes the stream and disposes
            // the folder.
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        public void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!_isDisposed)
            {
                CloseStream();
                if (_folder != null)
                {
                    _folder.Dispose();
                    _folder = null;

                }
                _isDisposed = true;
                // Suppresses finalization only for an explicit Dispose; the finalizer path has
                // nothing left to suppress.
                if (disposing) GC.SuppressFinalize(this);
            }
        }

        #endregion

        /// <summary>
        /// Boolean indicating whether the file exists.
        /// </summary>
        public bool Exists
        {
            get
            {
                if (_folder.Ftp)
                {
                    try
                    {
                        // Lists the folder part of the local path and looks for a non-directory
                        // entry named _filename, ignoring case. Any failure, including a listing
                        // error, is stored and reported as false.
                        Uri folder = new Uri(_folder.Combine(_localFolderPath));
                        List<Ftp.TelvarenFile> files = _folder.FtpClient.GetFileList(folder.LocalPath);
                        return files.Exists(s => (!s.IsDirectory) && (string.Compare(s.Name, _filename, true) == 0));
                    }
                    catch (Exception exc)
                    {
                        _lastException = exc;
                        return false;
                    }
                }
                return File.Exists(_path);
            }
        }

        /// <summary>
        /// Return size of file.
        /// </summary>
        public long Size
        {
            get
            {
                if (_folder.Ftp)
                {
                    try
                    {
                        Uri folder = new Uri(_folder.Combine(_localFolderPath));
                        List<Ftp.TelvarenFile> files = _folder.FtpClient.GetFileList(folder.LocalPath);
                        // When no entry matches, Find returns null and reading Size throws, so the
                        // catch returns 0 just as it does for any other failure.
                        Ftp.TelvarenFile file = files.Find(s => (!s.IsDirectory) && (string.Compare(s.Name, _filename, true) == 0));
                        return file.Size;
                    }
                    catch (Exception exc)
                    {
                        _lastException = exc;
                        return 0;
                    }
                }
                // Off FTP, FileInfo.Length throws if the file is missing; this path has no catch.
                FileInfo info = new FileInfo(_path);
                return info.Length;
            }
        }

        /// <summary>
        /// Return last Exception.
        /// </summary>
        public Exception LastException
        {
            get
            {
                // An exception recorded by this file takes precedence over the folder's own last
                // exception.
                return _lastException ?? ((_folder != null) ? _folder.LastException : null);
            }
        }

        public override string ToString()
        {
            return _folder.Combine(_localPath);
        }

        /// <summary>
        /// Create and return a stream on the associated file.
        /// Handle FTP as appropriate.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <returns></returns>
        public Stream CreateStream(TelvarenMappedFileMode mode, TelvarenMappedFileAccess access)
        {
            if (_stream != null)
            {
                throw new TelvarenCommunicationException("Cannot create two simultaneous streams to the same TelvarenMappedFile.");
            }

            // A missing FTP client makes this return null instead of throwing, so callers must
            // check the result.
            if (_folder.Ftp)
            {
                TelvarenFtpClient client = _folder.FtpClient;
                if (client == null)
                {
                    return null;
                }
                // The folder's shared client is busy with another file, so a second connection is
                // opened for this stream.
                if (client.TransferInProgress)
                {
                    // Used for multi file transfers.
                    // Create another FTP connection for the transfer.

                    TelvarenMappedFolder secondMappedFolder = new TelvarenMappedFolder(_folder, false);

                    // If the second folder has no client, it is disposed before the throw and
                    // _folder stays unchanged.
                    if (secondMappedFolder == null || secondMappedFolder.FtpClient == null)
                    {
                        if (secondMappedFolder != null)
                        {
                            secondMappedFolder.Dispose();
                        }
                        throw new TelvarenCommunicationException("Unable to create second FTP Client for simultaneous streams.");
                    }

                    // The old folder is disposed and replaced, so CloseStream and Dispose later
                    // use the new client.
                    _folder.Dispose();
                    _folder = secondMappedFolder;
                    client = _folder.FtpClient;
                }

                Uri file = new Uri(_path);
                switch (access)
                {
                    case TelvarenMappedFileAccess.Write:
                        // Append mode appends to the server file; every other mode sends the file
                        // anew.
                        _stream = (mode == TelvarenMappedFileMode.Append)
                                      ? client.BeginAppendFileOnSystem(file.LocalPath)
                                      : client.BeginSendFileToSystem(file.LocalPath);
                        break;
                    case TelvarenMappedFileAccess.Read:
                        _stream = client.BeginReceiveFileFromSystem(file.LocalPath);
                        // Set only when a read stream really opened, so CloseStream ends a receive
                        // and not a send.
                        _ftpReading = (_stream != null);
                        break;
                    default:
                        // Any other access value opens nothing and returns null.
                        _stream = null;
                        break;
                }
            }
            else
            {
                // Relies on TelvarenMappedFileMode and TelvarenMappedFileAccess having the same
                // numeric values as FileMode and FileAccess.
                _stream = new FileStream(_path, (FileMode)mode, (FileAccess)access);
            }
            return _stream;
        }

        /// <summary>
        /// Close stream if present.
        /// </summary>
        public void CloseStream()
        {
            if (_stream != null)
            {
                // With an FTP client present, the transfer is ended first: a receive after
                // reading, otherwise a send, which also covers append.
                if (_folder != null && _folder.FtpClient != null)
                {
                    if (_ftpReading)
                    {
                        _folder.FtpClient.EndReceiveFileFromSystem();
                        _ftpReading = false;
                    }
                    else
                    {
                        _folder.FtpClient.EndSendFileToSystem();
                    }
                }
                // Errors from Close are swallowed so _stream is always cleared and a new stream
                // can be created.
                try
                {
                    _stream.Close();
                }
                catch
                {
                    ;
                }
                _stream = null;
            }
        }

        /// <summary>
        /// Delete file from Windows CE device.
        /// </summary>
        public void Delete()
        {
            // Unlike Exists and Size, Delete lets failures on both paths reach the caller.
            if (_folder.Ftp)
            {
                Uri file = new Uri(_path);
                _folder.FtpClient.RemoveFile(file.LocalPath);
            }
            else
            {
                File.Delete(_path);
            }
        }

        /// <summary>
        /// Returns false if the source is missing, if the destination folder cannot be created, or
        /// if any step of the copy throws; that exception is kept in _lastException.
        /// </summary>
        public bool CopyFrom(TelvarenMappedFile other)
        {
            if (!other.Exists)
            {
                return false;
            }

            if (!_folder.Exists)
            {
                // The folder is created on demand and then checked again, because Create itself
                // reports nothing.
                _folder.Create();

                if (!_folder.Exists)
                {
                    return false;
                }
            }

            try
            {
                using (Stream reader = other.CreateStream(TelvarenMappedFileMode.Open, TelvarenMappedFileAccess.Read))
                {
                    try
                    {
                        using (Stream writer = CreateStream(TelvarenMappedFileMode.Create,
                                                            TelvarenMappedFileAccess.Write))
                        {
                            try
                            {
                                const int bufferSize = 1024; // 1 kb
                                byte[] buffer = new byte[bufferSize];
                                int bytesRead;
                                // Copies in 1 KB chunks until Read returns 0. For example, a
                                // 2500-byte file is read as 1024, 1024 and 452 bytes, then a read
                                // of 0 ends the loop.
                                do
                                {
                                    bytesRead = reader.Read(buffer, 0, buffer.Length);
                                    if (bytesRead > 0)
                                    {
                                        writer.Write(buffer, 0, bytesRead);
                                    }
                                } while (bytesRead > 0);
                                // Flushes before CloseStream so buffered bytes go out before the
                                // FTP send is ended.
                                writer.Flush();
                            }
                            finally
                            {
                                // Ends the FTP transfer on both files while they are still inside the
                                // using blocks, also after an error; the later Close by using then
                                // happens again on a stream that is already closed.
                                CloseStream();
                            }
                        }
                    }
                    finally
                    {
                        // Ends the source's transfer even when creating or writing the destination
                        // failed.
                        other.CloseStream();
                    }
                }
            }
            catch (Exception exc)
            {
                _lastException = exc;
                return false;
            }
            return true;
        }

        private void ExtractFilename()
        {
            // Splits at the last separator of the folder's kind. For example, over FTP
            // "logs/run.txt" gives the folder "logs" and the name "run.txt", while "run.txt" gives
            // an empty folder part.
            int index = _localPath.LastIndexOf(_folder.Ftp ? '/' : '\\');
            if (index >= 0)
            {
                _localFolderPath = _localPath.Substring(0, index);
                _filename = _localPath.Substring(index + 1);
            }
            else
            {
                _localFolderPath = string.Empty;
                _filename = _localPath;
            }
        }
    }
}
