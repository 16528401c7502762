/*
 * Launches the designer executable and keeps a most-recent-first list of project folders.
 * StartDesigner builds a command line from its own arguments plus values read from
 * CommandLineArgs, starts the process from this assembly's folder and tries to bring its window
 * forward. GetRecentProjects reads the list file, keeps only folders that still hold a project,
 * and appends unlisted projects found in the default project folder. AddToRecentProjectList
 * rebuilds that result with the chosen path first and writes it back, so vanished entries drop out
 * on each save. The static fields behind the public properties hold launch state shared across the
 * process.
 */
namespace Cognex.Designer.Launcher.Controls
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using Cognex.Designer.UI.Utils;
	using Cognex.Designer.Utils.IO;
	using Cognex.Designer.Utils.Project;
	using NLog;

	#endregion

	public static class Utilities
	{
		#region Constants

		public const string RuntimeExe = "Cognex.Designer.exe";
		public const string LauncherExe = "Cognex.Designer.Launcher.exe";
		/// <summary>
		/// Used both when reading and when writing the list; at int.MaxValue the count check and
		/// Take never trim anything in practice.
		/// </summary>
		public const int MaxRecentProjects = int.MaxValue;

		#endregion Constants

		#region Private Fields

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private static bool startedUsingLauncher;
		private static string projectPath;
		private static string cdpToLoad;
		private static bool editPluginConfig;
		private static string profile;

		#endregion Private Fields

		#region Public Properties

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string DefaultUserFolder => Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), $"Projects{Environment.NewLine}Projects" );

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string DefaultProjectFolder => Path.Combine( Utilities.DefaultUserFolder, $"MyProjects{Environment.NewLine}MyProjects" );

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string DefaultSampleFolder => Path.Combine( Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ), $"Samples{Environment.NewLine}Samples" );

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string RecentProjectListFileName => Path.Combine( Utilities.DefaultProjectFolder, "RecentProjects.txt" );

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static bool StartedUsingLauncher
		{
			get { return startedUsingLauncher; }
			set { startedUsingLauncher = value; }
		}

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string ProjectPath
		{
			get { return projectPath; }
			set { projectPath = value; }
		}

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string CdpToLoad
		{
			get { return cdpToLoad; }
			set { cdpToLoad = value; }
		}

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static bool EditPluginConfig
		{
			get { return editPluginConfig; }
			set { editPluginConfig = value; }
		}

		[field: MethodImpl( MethodImplOptions.NoInlining )]
		public static string Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Each option appends a fragment that starts with a space, so the pieces concatenate in
		/// the fixed order below and one Trim at the end tidies the result.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void StartDesigner( string pathSelected, string cdpToLoad, string profile, bool enableFullLogging, bool enableEditProjectPlugins = false )
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			// The runtime executable is named without a path, so the process is started from the
			// folder that holds this assembly.
			startInfo.WorkingDirectory = Directory.GetParent( Assembly.GetExecutingAssembly().Location ).FullName;
			startInfo.FileName = Utilities.RuntimeExe;
			if( !string.IsNullOrWhiteSpace( cdpToLoad ) )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, CommandLineArgs.CdpToLoad, cdpToLoad );
			}
			if( !string.IsNullOrWhiteSpace( pathSelected ) )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, CommandLineArgs.ProjectPath, pathSelected );
			}
			if( !string.IsNullOrWhiteSpace( profile ) )
			{
				startInfo.Arguments += string.Format( CultureInfo.CurrentCulture, CommandLineArgs.Workspace, profile );
			}
			if( enableFullLogging )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /LogLevelFile=\"Trace\"" );
			}
			if( enableEditProjectPlugins )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /EditPluginConfig" );
			}
			var startupDelay = CommandLineArgs.StartupDelay;
			if( startupDelay != null )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /StartupDelay={0}", CommandLineArgs.StartupDelay );
			}
			if( !string.IsNullOrWhiteSpace( CommandLineArgs.LogFilePath ) )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /LogFilePath=\"{0}\"", CommandLineArgs.LogFilePath );
			}
			if( CommandLineArgs.LogLevelDevEnv != null )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /LogLevelDevEnv=\"{0}\"", CommandLineArgs.LogLevelDevEnv );
			}
			if( CommandLineArgs.LogLevelFile != null )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /LogLevelFile=\"{0}\"", CommandLineArgs.LogLevelFile );
			}
			if( !string.IsNullOrWhiteSpace( CommandLineArgs.Culture ) )
			{
				startInfo.Arguments = startInfo.Arguments + " /Culture=" + CommandLineArgs.Culture;
			}
			if( !string.IsNullOrWhiteSpace( CommandLineArgs.PluginFolderOverride ) )
			{
				startInfo.Arguments += string.Format( CultureInfo.InvariantCulture, " /PluginFolder=\"{0}\"", CommandLineArgs.PluginFolderOverride );
			}
			// Trim removes the leading space of the first fragment; with only enableFullLogging
			// set, the result is /LogLevelFile="Trace".
			startInfo.Arguments = startInfo.Arguments.Trim();

			var startedProcess = Process.Start( startInfo );
			// Waiting half a second gives the new process a chance to create its main window
			// before its handle is read; if the process has already exited, nothing is brought
			// forward.
			Thread.Sleep( 500 );
			if( startedProcess != null && !startedProcess.HasExited )
			{
				WindowHelper.SetWindowToForeground( startedProcess.MainWindowHandle );
			}
			// Disposing releases only this Process object's handle; the started designer keeps
			// running.
			startedProcess?.Dispose();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void AddToRecentProjectList( string pathSelected )
		{
			// Starting from the filtered list means folders that no longer exist are dropped and
			// default-folder projects get written into the file as well.
			List<string> pathlist = Utilities.GetRecentProjects().Select( c => c.FullName ).ToList();
			// Matching is exact string equality on FullName. Removing and then inserting at index
			// 0 moves an existing entry to the front: A, B, C with B selected becomes B, A, C.
			if( pathlist.Contains( pathSelected ) )
			{
				pathlist.Remove( pathSelected );
			}
			pathlist.Insert( 0, pathSelected );

			try
			{
				// A write failure is only logged as a warning; the caller sees no error.
				File.WriteAllLines( Utilities.RecentProjectListFileName, pathlist.Take( MaxRecentProjects ) );
			}
			catch( Exception exc )
			{
				Logger.WarnException( "Failed to save the list of recently used projects", exc );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static List<DirectoryInfo> GetRecentProjects()
		{
			var recentProjects = new List<DirectoryInfo>();
			try
			{
				// A missing file is treated as an empty list, so a first run still scans the
				// default project folder.
				var lines = File.Exists( Utilities.RecentProjectListFileName ) ? File.ReadAllLines( Utilities.RecentProjectListFileName ) : new string[0];

				foreach( var line in lines )
				{
					if( string.IsNullOrEmpty( line ) )
					{
						continue;
					}
					try
					{
						// A line that is not a valid path makes DirectoryInfo throw; only that
						// entry is logged at trace level and skipped, not the whole list.
						var info = new DirectoryInfo( line );
						if( recentProjects.Count >= Utilities.MaxRecentProjects )
						{
							break;
						}
						// An entry is kept only if its folder exists and ProjectUtilities reports
						// a project file inside, so stale entries disappear without any message.
						if( Directory.Exists( info.FullName ) && ProjectUtilities.ContainsProjectFile( info.FullName ) )
						{
							recentProjects.Add( info );
						}
					}
					catch( Exception exc )
					{
						Logger.TraceException( "Failed to open project at ", exc );
					}
				}

				var projectsInDefault = new DirectoryInfo( Utilities.DefaultProjectFolder );
				if( projectsInDefault.Exists )
				{
					var foundProjects = new List<FileInfo>();
					foreach( var subDir in projectsInDefault.EnumerateDirectories() )
					{
						// Folders already taken from the list file are skipped so none appears
						// twice.
						if( !recentProjects.Any( d => d.FullName == subDir.FullName ) )
						{
							// A subfolder counts as a project only if it holds a .csproj named
							// after itself, e.g. MyApp\MyApp.csproj.
							var csproj = Path.Combine( subDir.FullName, subDir.Name ) + ".csproj";
							var projFile = new FileInfo( csproj );
							if( projFile.Exists )
							{
								foundProjects.Add( projFile );
							}
						}
					}
					// These come after the file's entries, newest .csproj write time first, and
					// are added without the MaxRecentProjects check.
					recentProjects.AddRange( foundProjects.OrderByDescending( c => c.LastWriteTime ).Select( c => c.Directory ) );
				}
			}
			catch( Exception exc )
			{
				// If the list file is unreadable, ReadAllLines throws and lands here,
				// so the default-folder scan is skipped too and an empty list is returned.
				Logger.DebugException( "Failed to read recent project list", exc );
			}

			return recentProjects;
		}

		#endregion Public Methods
	}
}
