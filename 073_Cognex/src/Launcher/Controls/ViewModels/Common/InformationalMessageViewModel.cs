using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     ViewModel for informational messages appearing in the ShowMessageDialog.
    /// </summary>
    public sealed class InformationalMessageViewModel: BaseMessageViewModel {
        /// <summary>
        ///     Use this to tell the message box to close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkComplete() {
            // Always completes with true; an information message has no negative answer.
            Complete(true);
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InformationalMessageViewModel() {}
    }
}
