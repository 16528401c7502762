/*
 * Asks the user for a zip file path, then collects the image files referenced by the given frames
 * and packs them into that archive while a waiting dialog is shown. File paths from the frames are
 * resolved inside the playback directory, and files missing on disk are skipped. Exporting and
 * Exported bracket the background work so listeners can react. Any failure during zipping is
 * logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using System.IO;

using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils.IO.SharpZip;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;

using Microsoft.Win32;
using Cognex.Designer.IDE.Controls.Common;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    [Export(typeof(IFilmstripExporter))]
    [Shared]
    class FilmstripExporter : IFilmstripExporter
    {
        private static readonly ILogger s_Logger = LogManager.GetLogger(typeof(PlaybackViewModel));
        private readonly IProjectSource _projectSource;
        private readonly IApplicationFolders _applicationFolders;

        [ImportingConstructor]
        public FilmstripExporter(IProjectSource projectSource, IApplicationFolders applicationFolders)
        {
            _projectSource = projectSource;
            _applicationFolders = applicationFolders;
        }

        public event EventHandler Exporting;
        public event EventHandler Exported;

        public void Export(IEnumerable<Frame> frames, string playbackDirectory)
        {
            // Takes the last URI segment of the project path without its slash, so a path ending
            // in "MyProj/" gives "MyProj"; with no project path the name falls back to "Cognex".
            var projectFolderName = _projectSource.ProjectPath?.Segments.LastOrDefault().Trim('/');
            if (string.IsNullOrWhiteSpace(projectFolderName))
                projectFolderName = "Cognex";

            var saveDialog = new SaveFileDialog()
            {
                Title = Properties.Resources.SelectTheRecordAndPlaybackDirectory,
                InitialDirectory = _applicationFolders.GetPublicUserDataFolder(),
                CheckPathExists = true,
                DefaultExt = ".zip",
                FileName = $"{projectFolderName} Images {DateTime.Now:yyyy-MM-dd HH-mm-ss}",
            };
            var result = saveDialog.ShowDialog();
            // A cancelled or closed dialog gives false or null; the method then returns without
            // raising either event.
            if (!result.HasValue || !result.Value)
                return;

            WaitingDialog.StartAction(() =>
            {
                try
                {
                    Exporting?.Invoke(this, EventArgs.Empty);

                    // Filtering by File.Exists drops frame files that are no longer on disk, so
                    // the archive holds only files that can be read.
                    var filesToCompress = GetFilesFromFrames(frames, playbackDirectory).Where(File.Exists);
                    // Any file already at the chosen path is removed before the archive is
                    // written.
                    if (File.Exists(saveDialog.FileName))
                        File.Delete(saveDialog.FileName);
                    // Each entry keeps only the file name, so the archive has no folders inside
                    // it.
                    var filesEntriesToCompress = filesToCompress.Select(fe => new FileEntry { FromFilePath = fe, ToFilePath = Path.GetFileName(fe) }).ToArray();
                    ZipHelper.CreateZipFromFilePaths(saveDialog.FileName, filesEntriesToCompress);
                }
                catch (Exception ex)
                {
                    s_Logger.ErrorException("Failed to export filmstrip", ex);
                }
                finally
                {
                    // Raised even after a failure, so whatever listeners set up on Exporting can
                    // always be undone.
                    Exported?.Invoke(this, EventArgs.Empty);
                }
            },
            Properties.Resources.ExportingFilmstrip ?? "");
        }

        private IEnumerable<string> GetFilesFromFrames(IEnumerable<Frame> frames, string playbackDirectory)
        {
            List<string> allFilenames = new List<string>();
            foreach (Frame frame in frames)
            {
                allFilenames.AddRange(frame.GetFileNames());
            }

            // Each name is cut to its file name and rebased into the playback directory, so
            // "C:\old\a.png" becomes playbackDirectory\a.png; blank names are dropped, and the
            // second Distinct removes duplicates that came from different folders with the same
            // file name.
            return allFilenames.Distinct().Where(file => !string.IsNullOrWhiteSpace(file)).Select(file => System.IO.Path.Combine(playbackDirectory, System.IO.Path.GetFileName(file))).Distinct();
        }
    }
}
