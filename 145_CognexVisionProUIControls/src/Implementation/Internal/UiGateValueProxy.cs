/*
 * Adapts a UiPropertyWatcher to IGateValueProxy by passing connection state and value reads and
 * writes straight to the wrapped watcher, without caching.
 */
using Cognex.Rbbt;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <remarks>
    /// Class to represent a PropertyWatcher in the Gate value propagation mechanism.
    /// </remarks>
    class UiGateValueProxy : IGateValueProxy
    {
        public UiGateValueProxy(UiPropertyWatcher watcher)
        {
            _mWatcher = watcher;
        }

        bool IGateValueProxy.IsConnected
        {
            get { return _mWatcher.IsConnected; }
        }

        object IGateValueProxy.Value
        {
            get { return _mWatcher.Value; }
            // Writes go directly to the watcher's Value, so its setter decides how the value is
            // applied.
            set { _mWatcher.Value = value; }
        }

        UiPropertyWatcher _mWatcher;
    }
}
