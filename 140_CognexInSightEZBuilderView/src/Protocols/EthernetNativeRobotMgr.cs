/*
 * Manager for the Ethernet native robot protocol. It decides whether the protocol is offered,
 * lists the GUIDs it identifies itself by, picks a snippet file path from the device's
 * manufacturer browse name, and builds EthernetNativeRobot instances. IsSupported depends on the
 * system family and the sensor. GetSnippet only returns a path string and opens no file.
 * CreateProtocol passes this manager's EZSystem into each new protocol.
 */
namespace Cognex.InSight.EZBuilderView.Protocols
{
    using System;
    using System.Collections.Generic;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Resources = EZBuilderView.Resources.EZBuilderView;

    public class EthernetNativeRobotMgr : EasyBuilderProtocolMgr
    {
        public EthernetNativeRobotMgr()
        {
        }

        public override bool IsSupported
        {
            get
            {
                var family = EZSystem.Family;

                // The ViDi family is excluded first. InSight is then checked for null before
                // Sensor is read, so a system without an InSight yields false instead of throwing.
                return (family != EasyBuilderFamily.ViDi) && (EZSystem.InSight != null) && !EZSystem.InSight.Sensor.Is2000Series;
            }
        }

        public override string BrowseName { get { return @"Ethernet Native Robot"; } }

        public override string DisplayName { get { return Resources.SetupComm_Protocol_EthernetNativeRobot; } }

        public override string Instructions { get { return Resources.SetupComm_Protocol_EthernetNativeRobotInstructions; } }

        /// <summary>
        /// These are the seven GUIDs this manager identifies itself by, one for each variant named
        /// in the trailing comments.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("60730D15-E8EE-4aa7-A6B1-DEAA4D1DD4FE"); // Input/Output
                yield return new Guid("0AA85420-3BB6-4695-BE5D-119CC519991C"); // Input
                yield return new Guid("8A96150C-25D8-4f6e-A18C-5E0BE9A24589"); // Output
                yield return new Guid("3EB3C259-5A5A-402b-857C-D89FC46497AB"); // Input Control
                yield return new Guid("5D0EAB8C-0A76-4165-BCA8-334DE90B6ACD"); // Output Control
                yield return new Guid("B955DBCE-ECE7-47c5-B894-03276CBC913A"); // Field Input
                yield return new Guid("B78801E2-34BE-4766-8C69-F256DB7D7E43"); // Field Output
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.EthernetNativeRobotMgr; } }

        public override string GetSnippet(EasyBuilderDevice device)
        {
            var filepath = "EasyBuilder\\ProtocolEthernetNativeRobot.cxd";

            // A null device, or a manufacturer browse name not listed below, keeps the generic
            // native robot snippet. Matching is exact and case-sensitive because a switch on a
            // string uses ordinal comparison.
            if (device != null)
            {
                switch (device.ManufacturerBrowseName)
                {
                    case "DRAVEVIO":
                        filepath = "EasyBuilder\\ProtocolEthernetDRAVEVIO.cxd";
                        break;
                    case "Denso":
                        filepath = "EasyBuilder\\ProtocolEthernetDenso.cxd";
                        break;
                    case "FANUC":
                        filepath = "EasyBuilder\\ProtocolEthernetFANUC.cxd";
                        break;
                    case "Staubli":
                        filepath = "EasyBuilder\\ProtocolEthernetStaubli.cxd";
                        break;
                }
            }

            return filepath;
        }

        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            var networkProtocol = new EthernetNativeRobot(EZSystem, cellRange, guid);
            return networkProtocol;
        }
    }
}
