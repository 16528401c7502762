namespace Cognex.Utilities.Controls.ViewModels.Interfaces
{
    /// <summary>
    /// Reads certificates the user gives the secure connection screen.
    /// </summary>
    public interface ICertificateUtiltities
    {
        /// <summary>The name the certificate (its text) is issued to.</summary>
        string GetIssuedTo(string certificate);
    }
}
