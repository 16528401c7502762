namespace Cognex.Utilities.Controls.ViewModels.Interfaces
{
    /// <summary>
    /// Opens the web pages the utilities' screens link to.
    /// </summary>
    public interface IWebPageOpener
    {
        /// <summary>Opens the support page of the network certificate service.</summary>
        void OpenCnsSupportPage();
    }
}
