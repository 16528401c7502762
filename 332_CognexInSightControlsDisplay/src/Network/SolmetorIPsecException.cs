/*
 * Exception subclass that is built either with no arguments or with a message string passed to the
 * base Exception.
 */
using System;

namespace Cognex.InSight.Controls.Display.Network
{
    class SolmetorIPsecException : Exception
    {
        public SolmetorIPsecException()
        {
        }
        public SolmetorIPsecException(string message)
            : base(message)
        {
        }
        
    }

}
