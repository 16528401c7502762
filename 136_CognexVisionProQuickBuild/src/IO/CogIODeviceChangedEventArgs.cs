using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.IO
{
        /// <summary>
        /// Provides data for I/O device changed event.
        /// </summary>
        public class CogIODeviceChangedEventArgs : CogChangedEventArgs
        {
                /// <summary>
                /// Reference to I/O device on which the event occured.
                /// </summary>
                private CogIODevice sender;

                /// <summary>
                /// Standard constructor.
                /// </summary>
                /// <param name="stateFlags">SfXXX state flags masked together.</param>
                /// <param name="sender">I/O device on which the event occurred.</param>
                public CogIODeviceChangedEventArgs(long stateFlags, CogIODevice sender)
                    : base(stateFlags)
                {
                    // Stored as given. It may be null, and the flags go to the base class.
                    this.sender = sender;
                }

                /// <summary>
                /// Returns the reference to I/O device on which the event occured.
                /// </summary>
                public CogIODevice Sender
                {
                    get
                    {
                        return sender;
                    }
                }
        }
}
