namespace Cognex.SupportUtility.Services
{
    /// <summary>
    /// This is responsible for abstracting how the email application to open
    /// and how to respond when a constructed email is ready to express into
    /// the 'real world'.
    ///
    /// Ideally, this would provide an email object that conforms to an 
    /// interface, so that the implementation did not need to reside in
    /// the same library, but I'm taking the view that it's over-engineering.
    ///
    /// In the future, if we need a richer interface to deal with whether
    /// there's an SMTP configuration and how to consume that, I'm open to
    /// it, but refactoring should be easy.
    /// </summary>
    public interface IEmailSenderProvider
    {
        /// <summary>
        /// Gets a value indicating whether this provider has the capability
        /// to bring up a user interface client that would make it easy to
        /// string together a reasonably complete email.
        /// </summary>
        bool SupportsOpeningEmailInClient { get; }

        /// <summary>
        /// Tells the provider to open and configure an email that addresses
        /// the specified file in the email that is constructed.
        /// 
        /// The email's "meaning" is a bit fuzzy and thus there's no abstraction
        /// for it at this stage.
        /// </summary>
        /// <param name="fileInfo">The file to include in the email.</param>
        void OpenInClientApplication(System.IO.FileInfo fileInfo);
    }
}
