/*
 * Provides the shared base for project sources, which keeps the current project and its path,
 * raises the project lifecycle events and hands file creation to the file factory given at
 * construction. Subclasses implement New, Save and Load, and call the protected On… helpers to
 * notify listeners. GetBackupPath and GetBackupFileList both work with backup names of the form
 * "[Backup]{name}_{lastWriteTime}_{serial}{extension}" in the project's own folder.
 * RemoveOldProjectBackups builds on GetBackupFileList to cap how many of those files remain.
 */
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Implementation
{
	#region Interface

	/// <summary>
	///  基底類: 專案資料來源
	/// </summary>
	public abstract class ProjectSourceBase : IProjectSource
	{
		#region Constructors

		/// <summary>
		/// The logger is static, so every instance and every subclass logs through the same one.
		/// </summary>
		static ProjectSourceBase()
		{
			ProjectSourceBase.logger = LogManager.GetLogger(typeof(ProjectSourceBase));
		}

		#endregion

		#region Methods (1)

		/// <summary>
		///  產生專案備份檔檔名
		/// </summary>
		/// <param name="projectFilePath"> 專案檔路徑 </param>
		/// <returns> 擬產生的專案備份檔檔名 </returns>
		public string GetBackupPath(string projectFilePath)
		{
			// Making the path absolute lets GetDirectoryName return the real folder even for a
			// relative input.
			projectFilePath = Path.GetFullPath(projectFilePath);

			var directory = Path.GetDirectoryName(projectFilePath);
			if (directory == null)
				return null;

			var fileName = Path.GetFileNameWithoutExtension(projectFilePath);
			var createTime = File.GetLastWriteTime(projectFilePath);

			// The project's last write time goes into the name, so backups of different saves of
			// the same project get different prefixes.
			var prefix = string.Format("[Backup]{0}_{1}_", fileName, createTime);

			// 註：由於最後有個流水號放在檔名後面，所以用[Backup]來做分隔區別邊界

			int id;
			try
			{
				// Each match's serial is the text after the prefix with the extension removed; for
				// example, existing "…_0" and "…_2" give ids {0, 2}, and the new id is 3.
				var ids =
					Directory.GetFiles(directory, string.Concat(prefix, "*", ProjectExtension))
						.Select(path => int.Parse(Path.GetFileNameWithoutExtension(path)?.Substring(prefix.Length) ?? "0"))
						.ToArray();
				id =
					ids.Any()
					? ids.Max() + 1
					: 0;
			}
			catch (Exception ex)
			{
				// Any failure, including a suffix that does not parse as an integer, lands here
				// and restarts the serial at 0.
				logger.LogException(LogLevel.Error, "Scan existing project backup files fail.", ex);
				id = 0;
			}

			return Path.Combine(directory, string.Format("[Backup]{0}_{1}_{2}{3}", fileName, createTime, id, ProjectExtension));
		}

		protected virtual void VerifyArchive(string path, string password)
		{
			ZipHelper.VerifyArchive(path, password);
		}

		protected void RemoveOldProjectBackups(string projectFilePath, int maxBackupFiles)
		{
			// A negative limit switches pruning off, while 0 lets every backup be removed.
			if (maxBackupFiles < 0)
				return;

			if (string.IsNullOrWhiteSpace(projectFilePath))
			{
				throw new ArgumentNullException("projectFilePath");
			}

			if (File.Exists(projectFilePath) == false)
			{
				logger.Log(LogLevel.Error,
					string.Concat("[", projectFilePath, "] Remove old project backup fail, file don't exist. "));
				return;
			}

			// The list is sorted by name in descending order, so both loops below start from the
			// end, where the lowest names sit.
			List<string> backupFiles = new List<string>(GetBackupFileList(projectFilePath));


			//刪除未驗證正確的備份檔
			{
				// The first pass removes only files that fail the zip check, and it stops as soon
				// as the count is within the limit.
				for (int i = backupFiles.Count; i-- > 0; )
				{
					if (backupFiles.Count <= maxBackupFiles)
						break;

					var path = backupFiles[i];
					if (ZipHelper.IsValidZipFile(path))
						continue;

					try
					{
						File.Delete(path);
						backupFiles.RemoveAt(i);
					}
					catch (Exception ex)
					{
						// A file that cannot be deleted still counts, so raising the limit by one
						// keeps it from forcing an extra deletion elsewhere.
						maxBackupFiles++;
						logger.LogException(LogLevel.Error, string.Format("Unable to delete file {0}", Path.GetFileName(path)), ex);
					}
				}
			}

			int lastIndex = backupFiles.Count;
			// The second pass then deletes valid backups from the end. For example, with a limit
			// of 2 and three valid files left, it deletes the last one and stops.
			if (backupFiles.Count > maxBackupFiles)
			{
				while (lastIndex-- > 0)
				{
					var path = backupFiles[lastIndex];

					if (ZipHelper.IsValidZipFile(path))
					{
						try
						{
							File.Delete(path);
							backupFiles.RemoveAt(lastIndex);
						}
						catch (Exception ex)
						{
							maxBackupFiles++;
							logger.LogException(LogLevel.Error, string.Format("Unable to delete file {0}", Path.GetFileName(path)), ex);
						}
					}

					if (backupFiles.Count <= maxBackupFiles)
						break;
				}
			}
		}

		protected IEnumerable<string> GetBackupFileList(string projectFilePath)
		{
			try
			{
				projectFilePath = Path.GetFullPath(projectFilePath);
				string dirPath = Path.GetDirectoryName(projectFilePath);
				// Null is returned when the folder cannot be resolved or does not exist, but an
				// empty list is returned when the scan throws.
				if (dirPath == null)
					return null;
				var dirInfo = new DirectoryInfo(dirPath);
				if (!dirInfo.Exists)
					return null;

				string pureName = Path.GetFileNameWithoutExtension(projectFilePath);

				// The wildcards match any timestamp and serial for this project name.
				string filter = string.Format("[Backup]{0}_*_*{1}", pureName, ProjectExtension);

				return
					dirInfo.
						GetFiles(filter, SearchOption.TopDirectoryOnly).
						OrderByDescending(file => file.Name).
						Select(file => file.FullName);
			}
			catch (Exception)
			{
				return new List<string>();
			}
		}

		protected void OnNewProjectCreated()
		{
			if (NewProjectCreated == null)
				return;

			NewProjectCreated(this, EventArgs.Empty);
		}

		protected void OnNewProjectCreating()
		{
			if (NewProjectCreating == null)
				return;

			NewProjectCreating(this, EventArgs.Empty);
		}

		protected void OnProjectChanged(ProjectChange change)
		{
			if (ProjectChanged != null)
				ProjectChanged(this, new ProjectChangedEventArgs(change));

			// Closing and Loaded are raised only after ProjectChanged, and only for their matching
			// change kinds.
			if (change == ProjectChange.Closing)
				Closing?.Invoke(this, EventArgs.Empty);
			else if (change == ProjectChange.Loading)
				Loaded?.Invoke(this, EventArgs.Empty);
		}

		protected void OnProjectChanging(ProjectChange change, Uri newPath, ref bool cancel)
		{
			// The event arguments carry both the requested path and the path that is current at
			// that moment.
			var e = new ProjectChangingEventArgs(change, newPath, ProjectPath);

			if (ProjectChanging != null)
				ProjectChanging(this, e);

			// Cancel is read after all handlers have run, so any one handler can veto the change.
			cancel = e.Cancel;
		}

		#endregion

		// The file format factory this source uses.
		readonly IProjectFileFactory projectFactory;

		/// <summary>
		///  產生專案檔
		/// </summary>		
		/// <param name="path">專案檔完整路徑</param>
		public abstract void New(Uri path);

		/// <summary>
		///  儲存專案檔
		/// </summary>		
		/// <param name="path">專案檔完整路徑</param>
		public abstract void Save(Uri path);

		/// <summary>
		///  載入專案檔
		/// </summary>		
		/// <param name="path">專案檔完整路徑</param>
		/// <param name="password">Password</param>
		public abstract void Load(Uri path, string password);

		/// <summary>
		/// 專案檔改變事件
		/// </summary>		
		/// <remarks>當目前使用專案有改變時，會觸發此事件</remarks>
		public event EventHandler<ProjectChangedEventArgs> ProjectChanged;

		/// <summary>
		/// 專案檔即將改變事件
		/// </summary>		
		/// <remarks>當目前使用專案有改變時，會觸發此事件</remarks>
		public event EventHandler<ProjectChangingEventArgs> ProjectChanging;

		/// <summary>
		///  即將建立新專案事件
		/// </summary>		
		/// <remarks>當目前使用專案即將建立時，會觸發此事件</remarks>
		public event EventHandler NewProjectCreating;

		/// <summary>
		///  已建立新專案事件
		/// </summary>		
		/// <remarks>當目前使用專案已經建立時，會觸發此事件</remarks>
		public event EventHandler NewProjectCreated;

		/// <summary>Raised after ProjectChanged when the change is Closing.</summary>
		public event EventHandler Closing;

		/// <summary>Raised after ProjectChanged when the change is Loading.</summary>
		public event EventHandler Loaded;

		/// <summary>
		/// Constructs a new instance of the ProjectSourceBase class.
		/// </summary>
		/// <param name="fileFactory"> 專案檔格式化工廠 </param>		
		protected ProjectSourceBase(IProjectFileFactory fileFactory)
		{
			this.projectFactory = fileFactory;
		}

		public IProject Current
		{
			get { return this.currentProject; }
			set
			{
				// Setting the property only stores the value; it raises no event.
				if (this.currentProject != value)
					this.currentProject = value;
			}
		}

		public Uri ProjectPath
		{
			get { return this.projectPath; }
			protected set
			{
				this.projectPath = value;
			}
		}

		public string ProjectDisplayName
		{
			// Trailing slashes are trimmed first, so a path ending in a separator still gives its
			// last segment, and "C:\p\Line.xml" gives "Line".
			get { return this.projectPath == null ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(this.projectPath.LocalPath.TrimEnd('\\', '/')); }
		}

		protected string ProjectExtension
		{
			get { return this.baseProjectExtension; }
		}

		protected string LocalProjectPath
		{
			get { return localProjectPath; }
			set { localProjectPath = value; }
		}

		protected bool ContainsProtectedComponent
		{
			// This is true when any component found through Register reports that it is protected.
			get { return Register.FindComponents<IProtectable>().Any(protectable => protectable.IsProtected); }
		}

		#region Fields (5)

		private readonly string baseProjectExtension = ".xml";

		private IProject currentProject;
		private Uri projectPath;

		private string localProjectPath;

		private static readonly ILogger logger;

		#endregion Fields

		protected virtual IWriteableProject CreateProjectFile(string filename, string password)
		{
			// An empty password is changed to null, so the factory receives either null or a
			// non-empty string.
			if (string.IsNullOrEmpty(password))
			{
				password = null;
			}
			return this.projectFactory.Create(filename, password);
		}
	}

	#endregion
}
