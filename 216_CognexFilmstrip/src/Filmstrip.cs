using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// The frames of one filmstrip folder, in file-name order: each frame is a .cfg file of the
    /// folder (see <see cref="Frame"/>).
    /// </summary>
    public class Filmstrip
    {
        private readonly ObservableCollection<Frame> _frames = new ObservableCollection<Frame>();

        public Filmstrip(string projectName)
        {
            ProjectName = projectName;
            Frames = new ReadOnlyObservableCollection<Frame>(_frames);
        }

        public string ProjectName { get; }

        public ReadOnlyObservableCollection<Frame> Frames { get; }

        public string PlaybackDirectory { get; internal set; }

        public IEnumerable<Acquisition> Images => Frames.SelectMany(f => f.Images);

        public void Add(Frame frame)
        {
            if (frame != null)
                _frames.Add(frame);
        }

        public void Remove(Frame frame)
        {
            if (frame != null)
                _frames.Remove(frame);
        }

        /// <summary>
        /// Loads every frame file of the folder; a missing folder gives an empty filmstrip, and a
        /// file that cannot be read is left out.
        /// </summary>
        public static Filmstrip Load(string directory, IEnumerable<IAcquisitionSource> sources, string projectName,
            IAcquisitionCustomDataFactory customDataFactory)
        {
            var filmstrip = new Filmstrip(projectName);
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                return filmstrip;

            filmstrip.PlaybackDirectory = directory;
            foreach (var file in Directory.GetFiles(directory, "*." + Frame.FILE_EXTENSION, SearchOption.TopDirectoryOnly)
                         .OrderBy(Path.GetFileName, StringComparer.Ordinal))
            {
                filmstrip.Add(Frame.Load(file, sources, customDataFactory));
            }
            return filmstrip;
        }
    }
}
