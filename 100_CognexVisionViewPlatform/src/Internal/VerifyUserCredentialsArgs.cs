/*
 * Carries the decoded user name and password to VerifyUserCredentialsEvent handlers.
 * ValidCredentials, the only writable property, starts false.
 */
using System;
namespace Cognex.VisionView.Platform.Internal
{
    internal sealed class VerifyUserCredentialsArgs : EventArgs
    {

        public string UserName{get; private set; }
        public string Password { get; private set; }
        public bool ValidCredentials { get; set; }
        public VerifyUserCredentialsArgs(string user, string pass)
        {
            UserName = user;
            Password = pass;
        }
    }

    
}
