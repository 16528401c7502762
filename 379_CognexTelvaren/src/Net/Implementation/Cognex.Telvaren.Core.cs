/*
 * Wraps one file that lives either on a local or network file system or on an FTP server, and
 * picks the branch from the owning folder's Ftp flag. Each constructor trims the path, gets a
 * TelvarenMappedFolder and derives a folder-relative local path. ExtractFilename then splits that
 * path into the folder part and file name used by the FTP lookups. Only one stream may be open per
 * instance: CreateStream opens it, and CloseStream ends any FTP transfer before closing it. Errors
 * caught in FTP queries and copying are stored and exposed through LastException, which falls back
 * to the folder's own error.
 */
namespace Cognex.Telvaren.Net.Implementation
{
	public class TelvarenMappedFile : System.IDisposable
	{
		private readonly string _path;
		private TelvarenMappedFolder _folder;
		private readonly string _localPath;
		private string _localFolderPath;
		private string _filename;
		private bool _isDisposed;
		private System.Exception _lastException;
		private bool _ftpReading;
		private System.IO.Stream _stream;

		public TelvarenMappedFile (string path)
		{
			// Only leading spaces are removed; trailing ones stay part of the path.
			_path = path.TrimStart (' ');
			_folder = TelvarenMappedFolder.Recreate (_path);
			_localPath = _folder.GetLocalPath (_path);
			ExtractFilename ();
		}

		public TelvarenMappedFile (string path, Cognex.Telvaren.Services.ITelvarenUserCredentials credentials)
		{
			_path = path.TrimStart (' ');
			string folderPath = TelvarenMappedFolder.FolderOf (_path);
			_folder = new TelvarenMappedFolder (folderPath, credentials);
			_localPath = _folder.GetLocalPath (_path);
			ExtractFilename ();
		}

		public TelvarenMappedFile (Cognex.Telvaren.Net.Implementation.TelvarenMappedFolder baseFolder, string relativePath)
		{
			_path = baseFolder.Combine (relativePath);
			_folder = new TelvarenMappedFolder (baseFolder);
			// The separator is made to match the one ExtractFilename searches for. For example,
			// "sub\\a.txt" on FTP becomes "sub/a.txt", giving folder "sub" and name "a.txt".
			if (_folder.Ftp)
				_localPath = relativePath.Replace ('\\', '/');
			else
				_localPath = relativePath.Replace ('/', '\\');
			ExtractFilename ();
		}

		~TelvarenMappedFile ()
		{
			Dispose (false);
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		/// <summary>
		/// Runs at most once. The finalizer passes false, so SuppressFinalize happens only on an
		/// explicit Dispose, while both paths close the stream and dispose the folder.
		/// </summary>
		public void Dispose (bool disposing)
		{
			if (_isDisposed)
				return;
			CloseStream ();
			if (_folder != null) {
				_folder.Dispose ();
				_folder = null;
			}
			_isDisposed = true;
			if (disposing)
				System.GC.SuppressFinalize (this);
		}

		public bool Exists {
			get {
				if (!_folder.Ftp)
					return System.IO.File.Exists (_path);
				try {
					System.Uri folderUri = new System.Uri (_folder.Combine (_localFolderPath));
					// Lists the parent folder and matches the name case-insensitively, skipping
					// directories. Any failure is recorded and reported as false.
					return _folder.FtpClient.GetFileList (folderUri).Exists (
						s => !s.IsDirectory && string.Compare (s.Name, _filename, true) == 0);
				} catch (System.Exception ex) {
					_lastException = ex;
					return false;
				}
			}
		}

		public long Size {
			get {
				if (!_folder.Ftp) {
					// On the local branch a missing file makes FileInfo.Length throw, and this
					// branch does not catch it.
					System.IO.FileInfo info = new System.IO.FileInfo (_path);
					return info.Length;
				}
				try {
					System.Uri folderUri = new System.Uri (_folder.Combine (_localFolderPath));
					// Failures while listing or matching are recorded, and the property returns 0.
					return _folder.FtpClient.GetFileList (folderUri).Find (
						s => !s.IsDirectory && string.Compare (s.Name, _filename, true) == 0).Size;
				} catch (System.Exception ex) {
					_lastException = ex;
					return 0L;
				}
			}
		}

		public System.Exception LastException {
			get {
				// The file's own error takes priority over the folder's.
				if (_lastException != null)
					return _lastException;
				if (_folder == null)
					return null;
				return _folder.LastException;
			}
		}

		public override string ToString ()
		{
			return _folder.Combine (_localPath);
		}

		public static string NormalizePath (string path, Cognex.Telvaren.Services.ITelvarenUserCredentials userInfo)
		{
			if (path.StartsWith ("ftp://", System.StringComparison.OrdinalIgnoreCase)) {
				try {
					System.Uri uri = TelvarenMappedFolder.GetFtpMappedPathUri (path, userInfo);
					// Uri.Authority carries host and port but no user info, and the path is
					// unescaped. For non-FTP paths or on any failure, the input is returned
					// unchanged.
					return "ftp://" + uri.Authority + System.Uri.UnescapeDataString (uri.AbsolutePath);
				} catch (System.Exception) {
				}
			}
			return path;
		}

		public System.IO.Stream CreateStream (Cognex.Telvaren.Net.Implementation.TelvarenMappedFileMode mode, Cognex.Telvaren.Net.Implementation.TelvarenMappedFileAccess access)
		{
			if (_stream != null)
				throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException ("Cannot create two simultaneous streams to the same TelvarenMappedFile.");

			if (!_folder.Ftp) {
				// The mode and access values are cast numerically onto FileMode and FileAccess.
				_stream = new System.IO.FileStream (_path, (System.IO.FileMode)mode, (System.IO.FileAccess)access);
				return _stream;
			}

			Cognex.Telvaren.Net.Ftp.TelvarenFtpClient client = _folder.FtpClient;
			if (client == null)
				return null;
			// While the current client is busy, a new folder built from the current one replaces
			// it and the old one is disposed. If the new folder has no client, it is disposed and
			// an exception is thrown.
			if (client.TransferInProgress) {
				TelvarenMappedFolder secondFolder = new TelvarenMappedFolder (_folder, false);
				if (secondFolder.FtpClient == null) {
					secondFolder.Dispose ();
					throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException ("Unable to create second FTP Client for simultaneous streams.");
				}
				_folder.Dispose ();
				_folder = secondFolder;
				client = _folder.FtpClient;
			}
			System.Uri fileUri = new System.Uri (_path);
			switch (access) {
			case TelvarenMappedFileAccess.Write:
				// Append uses the append transfer, and any other mode overwrites. Any access other
				// than Write or Read leaves no stream and returns null.
				if (mode == TelvarenMappedFileMode.Append)
					_stream = client.BeginAppendFileOnSystem (fileUri);
				else
					_stream = client.BeginSendFileToSystem (fileUri);
				break;
			case TelvarenMappedFileAccess.Read:
				_stream = client.BeginReceiveFileFromSystem (fileUri);
				// Remembers the direction so that CloseStream calls the matching End method.
				_ftpReading = _stream != null;
				break;
			default:
				_stream = null;
				break;
			}
			return _stream;
		}

		public void CloseStream ()
		{
			if (_stream == null)
				return;
			// The FTP transfer is ended before the stream is closed. Without a folder or client,
			// only the stream is closed, and errors from Close are ignored.
			if (_folder != null && _folder.FtpClient != null) {
				if (_ftpReading) {
					_folder.FtpClient.EndReceiveFileFromSystem ();
					_ftpReading = false;
				} else {
					_folder.FtpClient.EndSendFileToSystem ();
				}
			}
			try {
				_stream.Close ();
			} catch {
			}
			_stream = null;
		}

		public void Delete ()
		{
			if (_folder.Ftp) {
				System.Uri fileUri = new System.Uri (_path);
				_folder.FtpClient.RemoveFile (fileUri);
				return;
			}
			System.IO.File.Delete (_path);
		}

		public bool CopyFrom (Cognex.Telvaren.Net.Implementation.TelvarenMappedFile other)
		{
			if (!other.Exists)
				return false;
			// Creates the missing target folder and gives up if it still does not exist.
			if (!_folder.Exists) {
				_folder.Create ();
				if (!_folder.Exists)
					return false;
			}
			try {
				using (System.IO.Stream source = other.CreateStream (TelvarenMappedFileMode.Open, TelvarenMappedFileAccess.Read)) {
					try {
						using (System.IO.Stream target = CreateStream (TelvarenMappedFileMode.Create, TelvarenMappedFileAccess.Write)) {
							try {
								// Copies in 1024-byte chunks until Read returns 0. A null stream
								// from CreateStream throws here, and the catch below turns that
								// into false.
								byte[] buffer = new byte[1024];
								int read;
								do {
									read = source.Read (buffer, 0, buffer.Length);
									if (read > 0)
										target.Write (buffer, 0, read);
								} while (read > 0);
								target.Flush ();
							} finally {
								CloseStream ();
							}
						}
					} finally {
						other.CloseStream ();
					}
				}
				return true;
			} catch (System.Exception ex) {
				_lastException = ex;
				return false;
			}
		}

		private void ExtractFilename ()
		{
			// For FTP, "a/b/c.txt" gives folder "a/b" and name "c.txt". With no separator, the
			// folder is empty and the whole path is the name.
			int index = _localPath.LastIndexOf (_folder.Ftp ? '/' : '\\');
			if (index >= 0) {
				_localFolderPath = _localPath.Substring (0, index);
				_filename = _localPath.Substring (index + 1);
				return;
			}
			_localFolderPath = string.Empty;
			_filename = _localPath;
		}
	}
}
