using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     ViewModel for the YesNoPromptView, where the user is expected to indicate either Yes or No.
    /// </summary>
    public class YesNoPromptViewModel : BaseMessageViewModel {
        /// <summary>
        ///     Use this to tell the message box to close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkComplete(bool didSelectYes) {
            // The flag is passed straight to Complete, so callers read yes as true and no as
            // false.
            Complete(didSelectYes);
        }

        /// <summary>
        ///     Constructor for the YesNoPromptViewModel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YesNoPromptViewModel() {}
    }
}
