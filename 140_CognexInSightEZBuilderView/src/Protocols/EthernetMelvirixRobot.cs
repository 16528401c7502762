namespace Cognex.InSight.EZBuilderView.Protocols
{
    using System;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Resources = EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Melvirix robot protocol carried over Ethernet; behaviour comes from MelvirixRobotBase
    /// and only names are set here.
    /// </summary>
    public class EthernetMelvirixRobot : MelvirixRobotBase
    {
        public EthernetMelvirixRobot(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
        }

        /// <summary>
        /// Browse name is a fixed string, unlike the display name, which comes from resources.
        /// </summary>
        public override string BrowseName { get { return "Ethernet Native String"; }
        }

        public override string DisplayName
        {
            get { return Resources.SetupComm_Protocol_EthernetNativeString; }
        }
    }
}
