/*
 * Manager for the EtherNet/IP robot protocol. It inherits EthernetIPMgr but reports the robot
 * protocol's names and instructions, and it builds EthernetIPRobot instances. It only offers the
 * protocol when an InSight is present and its sensor is not 2000-series. For a device whose
 * manufacturer browse name matches the one checked in IsSupportedDevice, it returns its own
 * snippet path; any other device, including null, gets the snippet a plain EthernetIPMgr gives.
 */
namespace Cognex.InSight.EZBuilderView.Protocols
{
    using System;
    using System.Collections.Generic;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Resources = EZBuilderView.Resources.EZBuilderView;

    public class EthernetIPRobotMgr : EthernetIPMgr
    {
        public override string BrowseName
        {
            get { return EthernetIPRobot.Name; }
        }

        public override string DisplayName
        {
            get { return Resources.SetupComm_Protocol_EthernetIPRobot; }
        }

        public override string Instructions
        {
            get { return Resources.SetupComm_Protocol_EthernetIPRobotInstructions; }
        }

        public override bool IsSupported
        {
            // The null check on InSight comes first, so Sensor is never read when no InSight is
            // attached; that case simply yields false.
            get { return EZSystem.InSight != null && !EZSystem.InSight.Sensor.Is2000Series; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("6B5DD68F-643B-40BA-BA7D-EBFCCB52CB07"); // Input/Output
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.EthernetIPRobotMgr; } }

        public override string GetSnippet(EasyBuilderDevice device)
        {
            EthernetIPMgr anIPMgr = new EthernetIPMgr();
            // A null or non-matching device falls back to the generic EtherNet/IP snippet, taken
            // from a fresh base manager rather than from this override.
            if (!IsSupportedDevice(device))
                return anIPMgr.GetSnippet(device);
            return "EasyBuilder\\ProtocolEthernetIPFANUC.cxd";
        }

        protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            return new EthernetIPRobot(EZSystem, cellRange, guid);
        }

        public override bool IsSupportedDevice(EasyBuilderDevice device)
        {
            return device != null && device.ManufacturerBrowseName == "FANUC";
        }
    }
}
