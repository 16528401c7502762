using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// Asks the user to authorize an action described by <see cref="Description"/> (the text the
    /// authorization window shows). Accepting completes it with true, rejecting with false.
    /// </summary>
    public class AuthorizationViewModel : StandaloneViewModel
    {
        public AuthorizationViewModel(string description)
        {
            Description = description ?? string.Empty;
            AcceptCommand = new DelegateCommand(() => Complete(true));
        }

        public string Description { get; }

        public DelegateCommand AcceptCommand { get; }

        protected override Task DoReject()
        {
            Complete(false);
            return Task.CompletedTask;
        }
    }
}
