/*
 * Exposes a PropertyWatcher through explicit IGateValueProxy members, passing IsConnected reads
 * and Value reads and writes straight to the watcher.
 */
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    class GateValueProxy : IGateValueProxy
    {
        public GateValueProxy(PropertyWatcher watcher)
        {
            _mWatcher = watcher;
        }

        private readonly PropertyWatcher _mWatcher;

        bool IGateValueProxy.IsConnected
        {
            get { return _mWatcher.IsConnected; }
        }

        object IGateValueProxy.Value
        {
            get { return _mWatcher.Value; }
            set { _mWatcher.Value = value; }
        }
    }
}
