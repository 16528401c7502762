using System.ComponentModel;

namespace Cognex.Designer.Sequences.Internal {

    /// <summary>
    /// Defines the pin operation interface.
    /// </summary>
    public interface IPinOperation : INotifyPropertyChanged {

        /// <summary>
        /// Disconnected event.
        /// </summary>
        event System.EventHandler Disconnected;

        /// <summary>
        /// Gets or sets the attached pin.
        /// </summary>
        Pin AttachedPin { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Runs the operation.
        /// </summary>
        void Run();

    }
}
