using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Reads, from a sensor's settings, what an I/O module display shows: the active module's
    /// name, and for a networked module its address and update rate.
    /// </summary>
    public class SolmetorIoModuleStatusController
    {
        private SolmetorSettings mSubject;

        /// <summary>The settings read; the members below need it set.</summary>
        public SolmetorSettings Subject
        {
            get { return mSubject; }
            set { mSubject = value; }
        }

        /// <summary>Whether the active module is reached over the network (it has an address).</summary>
        public bool HasAddress
        {
            get
            {
                switch (mSubject.ActiveIOModule)
                {
                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public string Address
        {
            get { return mSubject.EthernetIOAddress; }
        }

        public int UpdateRate
        {
            get { return mSubject.EthernetIOPollRate; }
        }

        /// <summary>The active module's name, marked as attached when it is the module the sensor reports.</summary>
        public string GetIoModuleDisplayString()
        {
            string text = IoModuleController.GetIOModuleText(mSubject, mSubject.ActiveIOModule);
            if (mSubject.ActiveIOModule == mSubject.ConnectedIOModule && mSubject.ConnectedIOModule != SolmetorIOModule.CIO_Standard)
            {
                text = string.Format(Resources.InSightDisplay.IOModuleAttachedFormat, text);
            }
            return text;
        }
    }
}
