/*
 * Event arguments carrying a connection count fixed at construction; any int is accepted as given,
 * with no validation.
 */
using System;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogIOStreamConnectionChangedEventArgs : System.EventArgs
    {
        private int _connectionCount;
        public CogIOStreamConnectionChangedEventArgs(int count)
        {
            _connectionCount = count;
        }
        public int ConnectionCount { get { return _connectionCount; } }
    }
}
