namespace Cognex.Designer.Remote.FileSystem
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Net;
	using System.Security;
	using System.Text.RegularExpressions;
	using System.Threading.Tasks;

	/// <summary>
	/// The interface for the file system of the controller such as a remote Plant Vision controller or a camera.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "The directory enumerator interfaces are used together with the file system.")]
	public interface IControllerFileSystem
	{
		/// <summary>
		/// Gets the remote controller.
		/// </summary>
		ControllerInfo ConInfo { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has valid <see cref="NetworkCredential"/>
		/// </summary>
		bool HasValidCredentials { get; set; }

		/// <summary>
		/// Checks if the current file share credentials are valid.
		/// </summary>
		/// <param name="credentials">The credentials used to check the file share, or <code>null</code> to use the current credentials.</param>
		/// <returns>True if Designer has permission to browse to the file share.</returns>
		bool CheckCredentials(NetworkCredential credentials = null);

		/// <inheritdoc cref="CheckCredentials"/>
		Task<bool> CheckCredentialsAsync(NetworkCredential credentials = null);

		/// <summary>
		/// Delete the selected remote <see cref="ControllerFile"/>
		/// </summary>
		/// <param name="file">the file you want to delete from remote resource</param>
		/// <param name="recursive">whether to recursively delete files from subfolders</param>
		/// <returns>"True" if file deletetion was successful</returns>
		bool Delete(ControllerFile file, bool recursive = true);

		/// <inheritdoc cref="Delete"/>
		Task<bool> DeleteAsync(ControllerFile file, bool recursive = true);

		/// <summary>
		/// Downloads the <paramref name="src"/> file or directory to <paramref name="dst"/>location.
		/// </summary>
		/// <param name="src">The source file.</param>
		/// <param name="dst">The destination.</param>
		/// <param name="overwrite">If a local file needs to be overwritten to perform the download.</param>
		/// <returns>True upon success.</returns>
		bool Download(ControllerFile src, string dst, bool overwrite = true);

		/// <inheritdoc cref="Download"/>
		Task<bool> DownloadAsync(ControllerFile src, string dst, bool overwrite = true);

		/// <summary>
		/// Downloads the <paramref name="src"/> file tree to <paramref name="dst"/> location.
		/// </summary>
		/// <param name="src">The source directory.</param>
		/// <param name="dst">The destination directory.</param>
		/// <param name="overwrite">If a local file needs to be overwritten to perform the download.</param>
		/// <param name="merge">Overwrites files instead of overwrite entire directories.</param>
		/// <param name="filter">A regular expression to filter only certain files or folders.</param>
		/// <returns>True upon success.</returns>
		bool DownloadTree(ControllerFile src, string dst, bool overwrite = true, bool merge = false, Regex filter = null);

		/// <inheritdoc cref="DownloadTree"/>
		Task<bool> DownloadTreeAsync(ControllerFile src, string dst, bool overwrite = true, bool merge = false, Regex filter = null);

		/// <summary>
		/// Creates a root folder on the remote controller.
		/// </summary>
		/// <param name="rootName">The name of the root folder.</param>
		/// <param name="path">The name of the path local to the root.</param>
		/// <returns>true, if the root folder is successfully created or exists.</returns>
		bool EnsureRootFolderExists(string rootName, string path);

		/// <inheritdoc cref="EnsureRootFolderExists(string, string)"/>
		Task<bool> EnsureRootFolderExistsAsync(string rootName, string path);

		/// <summary>
		/// Gets the files.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns>The files.</returns>
		List<ControllerFile> GetFiles(string path);

		/// <summary>
		/// Gets the files.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns>The files.</returns>
		Task<List<ControllerFile>> GetFilesAsync(string path);

		/// <summary>
		/// Gets the files of the folder with their details (size, time, folder or not).
		/// </summary>
		List<ControllerFileDetails> GetFilesWithDetails(string path);

		/// <summary>
		/// Gets the details of the file or folder (Exists false where it is not there).
		/// </summary>
		ControllerFileDetails GetDetails(ControllerFile file);

		/// <summary>
		/// Gets the timestamp.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>The timestamp.</returns>
		DateTime GetTimestamp(ControllerFile file);

		/// <summary>
		/// Gets the timestamp.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>The timestamp.</returns>
		Task<DateTime> GetTimestampAsync(ControllerFile file);

		/// <summary>
		/// Gets a value indicating whether the remote controller is online.
		/// </summary>
		/// <param name="timeout">The request timeout in milliseconds.</param>
		/// <returns>true if the remote device is actively responding on its network interface</returns>
		bool IsOnline(int timeout = 2000);

		/// <inheritdoc cref="IsOnline"/>
		Task<bool> IsOnlineAsync(int timeout = 2000);

		/// <summary>
		/// Makes the <paramref name="directory"/>.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <returns>True upon success.</returns>
		bool MakeDirectory(ControllerFile directory);

		/// <inheritdoc cref="MakeDirectory"/>
		Task<bool> MakeDirectoryAsync(ControllerFile directory);

		/// <summary>
		/// Resolves the specified <paramref name="file"/> to check if it exists.
		/// </summary>
		/// <param name="file">The file to resolve.</param>
		/// <param name="forceRefresh">Whether to force a refresh and clear cached data.</param>
		/// <returns>An value indicating whether the file exists.</returns>
		bool Resolve(ControllerFile file, bool forceRefresh = false);

		/// <inheritdoc cref="Resolve"/>
		Task<bool> ResolveAsync(ControllerFile file, bool forceRefresh = false);

		/// <summary>
		/// Search for credentials working on the current controller and hostname.
		/// </summary>
		/// <returns>True if credentials were found.</returns>
		bool SearchForCredentials();

		/// <inheritdoc cref="SearchForCredentials"/>
		Task<bool> SearchForCredentialsAsync();

		/// <summary>
		/// Sets the network credentials used to validate remote access.
		/// Does not check if the credentials are valid before setting them.
		/// </summary>
		/// <param name="username">The username to try.</param>
		/// <param name="password">The password to try.</param>
		/// <returns>True if settings were adopted and saved. False if there was an error with persistence.</returns>
		bool SetCredentials(string username, SecureString password);

		/// <inheritdoc cref="SetCredentials"/>
		Task<bool> SetCredentialsAsync(string username, SecureString password);

		/// <summary>
		/// Uploads the <paramref name="src"/> file or directory to <paramref name="dst"/> location.
		/// </summary>
		/// <param name="src">The source file.</param>
		/// <param name="dst">The destination.</param>
		/// <param name="overwrite">If a remote file needs to be overwritten to perform the upload.</param>
		/// <returns>True upon success.</returns>
		bool Upload(string src, ControllerFile dst, bool overwrite = true);

		/// <inheritdoc cref="Upload"/>
		Task<bool> UploadAsync(string src, ControllerFile dst, bool overwrite = true);

		/// <summary>
		/// Uploads the <paramref name="src"/> file tree to <paramref name="dst"/> location.
		/// </summary>
		/// <param name="src">The source directory.</param>
		/// <param name="dst">The destination directory.</param>
		/// <param name="overwrite">If a local file needs to be overwritten to perform the upload.</param>
		/// <param name="merge">Overwrites files instead of overwrite entire directories.</param>
		/// <param name="filter">A regular expression to filter only certain files or folders.</param>
		/// <returns>True upon success.</returns>
		bool UploadTree(string src, ControllerFile dst, bool overwrite = true, bool merge = false, Regex filter = null);

		/// <inheritdoc cref="UploadTree"/>
		Task<bool> UploadTreeAsync(string src, ControllerFile dst, bool overwrite = true, bool merge = false, Regex filter = null);
	}

	/// <summary>
	/// The interface providing methods for enumerating the contents of a directory
	/// </summary>
	public interface IProjectDirectoryEnumerator
	{
		/// <summary>
		/// Lazy enumeration of a directory's files
		/// </summary>
		/// <returns>A collection of <see cref="ProjectContentFile"/></returns>
		IEnumerable<ProjectContentFile> GetFiles();

		/// <summary>
		/// Lazy enumeration of a directory's sub directories
		/// </summary>
		/// <returns>A collection of <see cref="ProjectContentDirectory"/></returns>
		IEnumerable<ProjectContentDirectory> GetDirectories();
	}

	/// <summary>
	/// The interface providing methods for instantiating directory enumerators
	/// </summary>
	public interface IProjectDirectoryEnumeratorFactory
	{
		/// <summary>
		/// Instantiates a directory enumerator using the the <paramref name="projectDirectory"/>
		/// </summary>
		/// <param name="projectDirectory">a valid, fully qualified path to a directory.</param>
		IProjectDirectoryEnumerator GetProjectDirectoryEnumerator(string projectDirectory);
	}
}
