using Cognex.Controls.Commands;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Base class for a view model used for a window
    /// </summary>
    public abstract class BasePopupViewModel : BaseViewModel
    {
        /// <summary>
        /// Message and caption are fixed at construction, so they need no change notification.
        /// </summary>
        readonly string mMessage;
        readonly string mCaption;

        /// <summary>
        /// Create a  base popup view model
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="caption">Caption</param>
        public BasePopupViewModel(string message, string caption)
            : base()
        {
            mMessage = message;
            mCaption = caption;
        }

        /// <summary>
        /// Message to display
        /// </summary>
        public string Message{get { return mMessage; }}

        /// <summary>
        /// Caption for the dialog
        /// </summary>
        public string Caption{get { return mCaption; }}
    }
}
