using System.Security.Policy;

namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// A WMI3D and Explorer exclusive service for explorer users to access help on the running service
    /// </summary>
    public interface IHelpItemService : IHostService
    {
        /// <summary>
        /// Opens the help item that has registered itself with the provided guid.
        /// </summary>
        /// <param name="id"></param>
        void Open(string id);


        /// <summary>
        /// A list of the current registered help-items on the running service.
        /// </summary>
        HelpGuide[] HelpGuides { get; }

    }

}
