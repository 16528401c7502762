/*
 * Describes the EtherNet/IP protocol to EasyBuilder communication setup through a fixed browse
 * name, resource-based display name and instructions, one GUID, a snippet-manager index and a
 * protocol service value. A snippet file path is chosen from base-class firmware and function
 * checks, and that same path feeds both GetSnippet and CreateBackup. CreateNetworkProtocol builds
 * EthernetIP objects for a cell range using the base class's EZSystem.
 */
namespace Cognex.InSight.EZBuilderView.Protocols
{
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Sensor;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class EthernetIPMgr : NetworkProtocolMgrBase, IEasyBuilderProtocolMgrConvert
    {
        public EthernetIPMgr()
        {
        }

        public override string BrowseName
        {
            get
            {
                return "EtherNet/IP";
            }
        }

        public override string DisplayName
        {
            get
            {
                return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetIp;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("D4F3309B-29BA-4445-B70E-1DECB30CA5D1");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.EthernetIPMgr;
            }
        }

        public override string Instructions
        {
            get
            {
                return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetIpInstructions;
            }
        }

        public override string GetSnippet(EasyBuilderDevice device)
        {
            return this.SnippetFile;
        }

        public override SolmetorProtocolServices Protocol
        {
            get
            {
                return SolmetorProtocolServices.EthernetIp;
            }
        }

        protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            return new EthernetIP(base.EZSystem, cellRange, guid);
        }

        public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
        {
            // The backup gets the same snippet path that GetSnippet returns, so it is built with
            // the snippet matching the current firmware checks.
            return new EasyBuilderProtocolBackup(base.EZSystem, protocol, this.SnippetFile);
        }

        private string SnippetFile
        {
            get
            {
                string str;
                // Checks run newest first because AboveOrEqual is open-ended: firmware 5.4.1 would
                // also pass the 5.1.0 test, so swapping the order would never select the 5_4_1
                // snippet. Firmware 5.2.0, for example, fails this test and gets
                // ProtocolEthernetIP5_1.
                if (base.FirmwareCheck(5, 4, 1, EasyBuilderSnippetMgr.AboveOrEqual))
                {
                    str = "ProtocolEthernetIP5_4_1";
                }
                else if (base.FirmwareCheck(5, 1, 0, EasyBuilderSnippetMgr.AboveOrEqual))
                {
                    str = "ProtocolEthernetIP5_1";
                }
                else if (base.FunctionExists("CombineOutputBuffers"))
                {
                    str = "ProtocolEthernetIP4_3";
                }
                else
                {
                    str = "ProtocolEthernetIP4_2";
                }
                // For example, 5_1 yields EasyBuilder\ProtocolEthernetIP5_1.cxd, with the
                // backslash escaped in the literal.
                return string.Format("EasyBuilder\\{0}.cxd", str);
            }
        }
    }
}
