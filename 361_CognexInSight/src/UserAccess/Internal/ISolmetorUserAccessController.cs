using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// A connection to a Cognex Network Server through which users, privileges and devices are
    /// administered.
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorUserAccessController : IDisposable
    {
        /// <summary> True while connected to the server. </summary>
        bool Connected { get; }

        /// <summary> Drops the connection and the connected user. </summary>
        void Disconnect();

        /// <summary> True when the connected user has full control of the server. </summary>
        bool ConnectedUserCanModifyCognexNetworkServer { get; }

        /// <summary> The address of the server's administration page, or null. </summary>
        string GetAdminUserInterfaceUrl();

        /// <summary> Connects the given user to the server. </summary>
        SolmetorAuthenticationResult ConnectToCognexNetworkServer(string username, string password);

        /// <summary> Gets the controller of the privilege directory. </summary>
        ISolmetorFenvavelPrivilegeDirectoryController GetPrivilegeDirectoryController();

        /// <summary> Gets the controller of the users. </summary>
        ISolmetorFenvavelUserController GetUserController();

        /// <summary> Gets the controller of the device directory. </summary>
        ISolmetorFenvavelDeviceDirectoryController GetDeviceDirectoryController();
    }
}
