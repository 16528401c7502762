using System.Net;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     ViewModel for the UserCredentialsPromptView, where the user is expected to enter username and password for the
    ///     specified device.
    /// </summary>
    public class UserCredentialsPromptViewModel: BaseMessageViewModel {
        /// <summary>
        ///     Device the credentials are related to.
        /// </summary>
        DeviceViewModel device;

        /// <summary>
        ///     Credentials entered by the user;
        /// </summary>
        NetworkCredential credential;

        /// <summary>
        ///     Device the credentials are related to.
        /// </summary>
        public DeviceViewModel Device {
            [MethodImpl(MethodImplOptions.NoInlining)] get => device;
            // Unlike Heading and Message, no change notification is raised, so a bound view does
            // not see later assignments.
            [MethodImpl(MethodImplOptions.NoInlining)] set => device = value;
        }

        /// <summary>
        ///     Credentials entered by the user.
        /// </summary>
        public NetworkCredential UserCredential {
            [MethodImpl(MethodImplOptions.NoInlining)] get => credential;
            // Stored without notification; a bound view will not see a value set after it has read
            // the property.
            [MethodImpl(MethodImplOptions.NoInlining)] set => credential = value;
        }

        /// <summary>
        ///     Use this to tell the message box to close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkComplete(bool didSelectYes) {
            // The flag is passed through as it is, so closing without confirming can be reported
            // as false.
            Complete(didSelectYes);
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserCredentialsPromptViewModel() {}
    }
}
