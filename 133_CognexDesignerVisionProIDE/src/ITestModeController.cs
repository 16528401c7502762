/*
 * Starts and stops test mode and announces stops through an event.
 */
using System;

namespace Cognex.Designer.VisionPro.IDE
{
    public interface ITestModeController
    {
        event EventHandler TestModeStopped;

        void StartTestMode();

        void StopTestMode(bool forceStop = false);
    }
}
