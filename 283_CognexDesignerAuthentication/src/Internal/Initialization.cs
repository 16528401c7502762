/*
 * Registers the two built-in authenticator types under the names "Windows" and "Local Database" at
 * startup, and always reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    class Initialization : IInitialization
    {
        public bool Initialize()
        {
            UserAuthentication.RegisterAuthenticator("Windows", typeof(WindowsAuthentication));
            UserAuthentication.RegisterAuthenticator("Local Database", typeof(StandardAuthentication));
            return true;
        }
    }
}
