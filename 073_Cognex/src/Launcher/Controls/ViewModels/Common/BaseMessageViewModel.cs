using System.Runtime.CompilerServices;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     Base-class for all types of messages appearing in the show message dialog.
    /// </summary>
    public abstract class BaseMessageViewModel: CompletableViewModel {
        /// <summary>
        ///     Heading to display at the top of the message. If non-present, then Exception.Message is displayed, or Message if
        ///     that is also missing.
        /// </summary>
        string heading;

        /// <summary>
        ///     Overall message to display. If non-present, then ExceptionMessage is displayed.
        /// </summary>
        string message;

        /// <summary>
        ///     Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseMessageViewModel() {}

        /// <summary>
        ///     Heading to display at the top of the message. If non-present, then Exception.Message is displayed, or Message if
        ///     that is also missing.
        /// </summary>
        public string Heading {
            // Getter only; the fallback to the exception message or to Message described above is
            // not applied here.
            [MethodImpl(MethodImplOptions.NoInlining)] get => heading;
            // SetField takes the literal name "Heading", so renaming the property without changing
            // this string breaks bindings to it.
            [MethodImpl(MethodImplOptions.NoInlining)] set => SetField(ref heading, value, "Heading");
        }

        /// <summary>
        ///     Overall message to display. If non-present, then ExceptionMessage is displayed.
        /// </summary>
        public string Message {
            [MethodImpl(MethodImplOptions.NoInlining)] get => message;
            // The literal "Message" must match the property name for change notification to reach
            // bound views.
            [MethodImpl(MethodImplOptions.NoInlining)] set => SetField(ref message, value, "Message");
        }
    }
}
