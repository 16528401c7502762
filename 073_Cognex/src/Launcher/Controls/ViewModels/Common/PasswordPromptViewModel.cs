/*
 * Carries a password prompt for a device, holds the entered password as a SecureString and ends
 * with a yes or no answer.
 */
using System.Security;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.Common
{
    public class PasswordPromptViewModel : BaseMessageViewModel
    {
        public DeviceViewModel Device { get; set; }
        public SecureString Password { get; set; }

        public void MarkComplete(bool didSelectYes)
        {
            Complete(didSelectYes);
        }
    }
}
