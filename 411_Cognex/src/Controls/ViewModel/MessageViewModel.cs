using Cognex.Controls.Commands;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// View model for a message popup
    /// </summary>
    public class MessageViewModel : BasePopupViewModel
    {
        readonly DelegateCommand mAcceptCommand;

        /// <summary>
        /// Create a message view model
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="caption">Caption</param>
        /// <param name="type">Type of message</param>
        public MessageViewModel(string message, string caption, MessageViewModelType type)
            : base(message, caption)
        {
            // Accepting completes the view model with true, which resumes any SendAndWait caller.
            mAcceptCommand = new DelegateCommand(DoAccept, null);
            Type = type;
        }

        /// <summary>
        /// Command to accept the message
        /// </summary>
        public BaseCommand AcceptCommand
        {
            get { return mAcceptCommand; }
        }

        /// <summary>
        /// Type of message
        /// </summary>
        public MessageViewModelType Type
        {
            get { return GetField<MessageViewModelType>();}
            // Private setter, so the type is fixed once the constructor sets it.
            private set { SetField(value);}
        }

        void DoAccept(object parameter)
        {
            SetCompleted(true);
        }
    }
}
