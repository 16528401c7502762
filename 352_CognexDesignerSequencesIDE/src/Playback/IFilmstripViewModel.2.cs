using Cognex.Designer.Devices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// A IFilmstripViewModel is sited within an IFilmstripPanel.
    /// It provides a user with a way to test the playback or export to image files to share and/or analyze offline.
    /// </summary>
    public interface IFilmstripViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Get the selected frames.
        /// </summary>
        IEnumerable<IFrameViewModel> SelectedFrames { get; }

        /// <summary>
        /// Get a reference to IAcquisitionDevice used for playing back the image(s).
        /// </summary>
        IAcquisitionDevice[] Devices { get; }

        /// <summary>
        /// Gets a reference to the filmstrip model.
        /// </summary>
        Filmstrip Model { get; }

        /// <summary>
        /// Get an observable collection of frames.
        /// </summary>
        ObservableCollection<IFrameViewModel> Frames { get; }

        /// <summary>
        /// Get the configuration setting for the filmstrip uses to customize its behavior within the specified host.
        /// </summary>
        IFilmstripConfiguration FilmstripConfiguration { get; }
    }
}
