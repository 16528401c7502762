/*
 * Saves the files behind a set of playback frames as one zip archive. Export asks for a target
 * path, then inside a waiting-dialog action raises Exporting, collects file names via GetFiles and
 * zips those that exist. Errors are logged rather than thrown, and Exported is raised afterwards
 * in every case.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Ionic.Zip;
using Microsoft.Win32;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[Shared]
	[Export(typeof(IFilmstripExporter))]
	internal class FilmstripExporter : IFilmstripExporter
	{
		private static readonly ILogger logger = (ILogger)LogManager.GetLogger(typeof(PlaybackViewModel));
		private readonly IProjectSource projectSource;
		private readonly IApplicationFolders applicationFolders;

		public event EventHandler Exporting;

		public event EventHandler Exported;

		[ImportingConstructor]
		public FilmstripExporter(IProjectSource projectSource, IApplicationFolders applicationFolders)
		{
			this.projectSource = projectSource;
			this.applicationFolders = applicationFolders;
		}

		public void Export(IEnumerable<Frame> frames, string playbackDirectory)
		{
			// A missing project path, or a blank last segment once slashes are trimmed, falls back
			// to Playback.
			string title = projectSource.ProjectPath?.Segments.LastOrDefault().Trim('/')
				?? "Playback";

			if (string.IsNullOrWhiteSpace(title))
				title = "Playback";

			// For a project named MyProject the suggested name is MyProject;yyyyMMdd_HHmmss in
			// local time, with a .zip extension.
			SaveFileDialog sfd = new SaveFileDialog()
			{
				Title = Resources.SelectTheRecordAndPlaybackDirectory,
				InitialDirectory = applicationFolders.GetPublicUserDataFolder(),
				CheckPathExists = true,
				DefaultExt = ".zip",
				FileName = $"{title};{DateTime.Now:yyyyMMdd_HHmmss}"
			};

			bool? result = sfd.ShowDialog();

			// Cancelling or closing the dialog returns before either event is raised.
			if (!result.HasValue || !result.Value)
				return;

			WaitingDialog.StartAction(() =>
			{
				try
				{
					Exporting?.Invoke(this, EventArgs.Empty);

					// The existence filter runs lazily when AddFiles enumerates the sequence, so
					// files missing at that moment are skipped.
					var files = GetFiles(frames, playbackDirectory).Where(File.Exists);
					if (File.Exists(sfd.FileName))
						File.Delete(sfd.FileName);

					using (var zip = new ZipFile(sfd.FileName))
					{
						// Files are stored at the archive root without their folder hierarchy.
						zip.AddFiles(files, false, string.Empty);
						zip.Save(sfd.FileName);
					}
				}
				catch (Exception ex)
				{
					logger.ErrorException("Failed to export playback filmstrip.", ex);
				}
				finally
				{
					Exported?.Invoke(this, EventArgs.Empty);
				}
			}, Resources.ExportingFilmstrip ?? "");
		}

		private IEnumerable<string> GetFiles(IEnumerable<Frame> frames, string playbackDirectory)
		{
			List<string> files = new List<string>();

			foreach (var frame in frames)
				files.AddRange(frame.GetFileNames());


			// Each name is cut to its bare file name and joined to playbackDirectory; the second
			// Distinct drops duplicates that appear only after this, such as one name from two
			// folders.
			return files.Distinct()
				.Where(file => !string.IsNullOrWhiteSpace(file) == true)
				.Select(file => Path.Combine(playbackDirectory, Path.GetFileName(file)))
				.Distinct();
		}
	}
}
