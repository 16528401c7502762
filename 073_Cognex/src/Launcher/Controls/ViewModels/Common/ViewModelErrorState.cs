using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     Represents the state of a particular ViewModel that one wishes to communicate to the user that there is some type
    ///     of error.
    /// </summary>
    public class ViewModelErrorState {
        public ViewModelErrorState(string message, ErrorStateStatusLevel level) { Message = message; Level = level; }

        /// <summary>
        ///     Level of severity.
        /// </summary>
        public ErrorStateStatusLevel Level { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        ///     Message to communicate.
        /// </summary>
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    }
}
