using System;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Data of an I/O module display's ConfigureModuleClicked event: the sensor settings as the
    /// module configuration left them, or null when no module was chosen (the handlers then keep
    /// their settings).
    /// </summary>
    public class SolmetorIoConfigureModuleEventArgs : EventArgs
    {
        private readonly SolmetorSettings mSubject;

        public SolmetorIoConfigureModuleEventArgs(SolmetorSettings subject)
        {
            mSubject = subject;
        }

        public SolmetorSettings Subject
        {
            get { return mSubject; }
        }
    }
}
