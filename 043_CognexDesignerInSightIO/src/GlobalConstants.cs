/*
 * Shared defaults for the I/O component: one-element lists holding the first input and output
 * bank, plus the communication device identifier and its event count.
 */
using System.Collections.Generic;
using Cognex.Designer;

namespace Cognex.Designer.InSight.IO
{
	public class GlobalConstants
    {
        public static readonly List<PrioBankConstants> DefaultInputBanks = new List<PrioBankConstants>() { PrioBankConstants.InputBank0 };

        public static readonly List<PrioBankConstants> DefaultOutputBanks = new List<PrioBankConstants>() { PrioBankConstants.OutputBank0 };

        public const string CommunicationDeviceUid = "CommunicationDevice-1";

        public const int ComunicationDeviceEventCount = 8;
    }
}
