namespace Cognex.SupportUtility.Services
{
    /// <summary>
    /// This describes how an error message is communicated to the user.
    /// </summary>
    public interface IMessageProvider
    {
        /// <summary>
        /// Shows an error to the user.
        /// </summary>
        /// <param name="title">The title of the message.</param>
        /// <param name="errorMessage">The message to show the user.</param>
        void ShowError(string title, string errorMessage);
    }
}
