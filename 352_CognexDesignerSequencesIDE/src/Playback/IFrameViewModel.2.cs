using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// The interface for the <see cref="FrameViewModel"/> class.
    /// </summary>
    public interface IFrameViewModel : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        IFilmstripViewModel Parent { get; }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        Frame Model { get; }

        /// <summary>
        /// Gets the bursts.
        /// </summary>
        /// <value>
        /// The bursts.
        /// </value>
        IBurstViewModel[] Bursts { get; }

        /// <summary>
        /// Gets the delete frame command.
        /// </summary>
        /// <value>
        /// The delete frame command.
        /// </value>
        ICommand DeleteFrameCommand { get; }
    }
}
