namespace Cognex.Launcher.Controls.ViewModels.Common
{
    /// <summary>
    /// Asks for a folder: the prompt starts in DefaultDirectory and reports back whether a folder was
    /// picked, using the completion of the base message view model.
    /// </summary>
    public class SelectDirectoryViewModel : BaseMessageViewModel
    {
        public string DefaultDirectory { get; set; }
        public string SelectedDirectory { get; set; }

        /// <summary>
        /// Pass false when the user cancelled, so SelectedDirectory should not be read.
        /// </summary>
        public void MarkComplete(bool wasDirectorySelected)
        {
            Complete(wasDirectorySelected);
        }
    }
}
