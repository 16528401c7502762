using Cognex.Telvaren.ComponentModel.Implementation;
using System.Windows.Forms;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// A presenter interface for the save image dialog
    /// </summary>
    public interface ISaveImagePresenter
    {
        /// <summary>
        /// Indicates whether the SaveImageDialog currently allows, or will allow, images
        /// to the saved every result.
        /// </summary>
        bool AutoSaveEnabled { get; set; }

        /// <summary>
        /// Indicates whether the SaveImageDialog currently displays, or will display, a
        /// message when a save fails.
        /// </summary>
        bool DisplayAutoSaveFailure { get; set; }

        /// <summary>
        /// The list of connections which are currently saving.
        /// </summary>
        TelvarenSystemConnection[] CurrentSavingConnections { get; }

        /// <summary>
        /// Prevents the SaveImageDialog from saving images for the given connection.
        /// </summary>
        /// <param name="system">The system whose images are no longer to be saved.</param>
        /// <param name="screen">The screen that this dialog invokes ui operations on.</param>
        /// <returns><code>True</code> if no system was saving, and the system provided is now blocked from saving; <code>False</code>
        ///   otherwise.</returns>
        bool DisableSavesOnConnection(TelvarenSystemConnection system, Control screen);

        /// <summary>
        /// Resumes saving the images for the given system.
        /// </summary>
        /// <param name="system">The system, whose images are to be automatically saved.</param>
        void EnabledSavesOnConnection(TelvarenSystemConnection system);

        /// <summary>
        /// Event for observing the state of the save proccess
        /// </summary>
        event SaveConnectionEvent SaveConnectionStateChanged;
    }

    /// <summary>
    /// An event delegate for observing the save state
    /// </summary>
    /// <param name="action">An action describing whether this event signals an end or beginning.</param>
    /// <param name="connection">The connection that started or was blocked from saving.</param>
    public delegate void SaveConnectionEvent(SaveImageActions action, TelvarenSystemConnection connection);

    /// <summary>
    /// An enum of save boundaries
    /// </summary>
    public enum SaveImageActions
    {
        /// <summary>
        /// Signals the beginning of a save on the connection
        /// </summary>
        SaveStarted,
        /// <summary>
        /// Signals the end of a save on the connection
        /// </summary>
        SaveCompeleted
    }
}
