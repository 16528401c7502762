/*
 * Event data carrying the password of a protection change, fixed at construction.
 */
using System;

namespace Cognex.Designer.Core.Project
{
    public class ProtectionChangedEventArgs : EventArgs
    {
        public ProtectionChangedEventArgs(string password)
        {
            Password = password;
        }
        
        
        public string Password { get; }
    }
}
