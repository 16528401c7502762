/*
 * Ethernet native robot protocol instance. All behaviour comes from RobotStringProtocolBase; only
 * the browse name and the localized display name are set here. The browse name matches the one
 * EthernetNativeRobotMgr reports.
 */
#region using

using System;
using Cognex.InSight.Controls.Display.EZBuilder;

#endregion

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using Resources = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    public class EthernetNativeRobot : RobotStringProtocolBase
    {
        public EthernetNativeRobot(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
        }

        public override string BrowseName
        {
            get { return @"Ethernet Native Robot"; }
        }

        public override string DisplayName
        {
            get { return Resources.SetupComm_Protocol_EthernetNativeRobot; }
        }
    }
}
