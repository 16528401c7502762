/*
 * Describes the UDP protocol to the protocol system. It supplies its fixed and localized names and
 * its instructions, and decides whether the connected sensor supports it. It also names the
 * snippet file to load for every device and builds a Udp object bound to a given cell range.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class UdpMgr : EasyBuilderProtocolMgr
    {
        public UdpMgr()
        {
        }

        public override string BrowseName
        {
            get { return "UDP"; }
        }


        public override string DisplayName
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_UDP; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_UDPInstructions; }
        }

        /// <summary>
        /// False when no sensor is attached. Otherwise the sensor's function table must contain all
        /// four of UdpDevice, WriteDevice, ReadDevice and QueryDevice. When
        /// Family.IsIs2000_100SeriesLowEnd() is true, FirmwareCheck(5, 3, 0) with AboveOrEqual must
        /// also pass.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                bool supported = false;
                if (this.EZSystem.InSight != null)
                {
                    SolmetorSettings settings = this.EZSystem.InSight.Sensor.GetSettings();
                    Internal.SolmetorFunctionTable functionTable = this.EZSystem.InSight.GetInternalIsp().FunctionTable;

                    Internal.SolmetorFunction udp = functionTable.FindFunction("UdpDevice");
                    Internal.SolmetorFunction wdevice = functionTable.FindFunction("WriteDevice");
                    Internal.SolmetorFunction rdevice = functionTable.FindFunction("ReadDevice");
                    Internal.SolmetorFunction qdevice = functionTable.FindFunction("QueryDevice");

                    supported = (udp != null && wdevice != null && rdevice != null && qdevice != null);

                    if (this.EZSystem.Family.IsIs2000_100SeriesLowEnd())
                    {
                        supported = supported && FirmwareCheck(5, 3, 0, EasyBuilderSnippetMgr.AboveOrEqual);
                    }
                }

                return supported;
            }
        }

        /// <summary>
        /// Yields exactly one fixed GUID.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get { yield return new Guid("4235B569-AFCC-44a0-8B99-AD8918CAC718"); }
        }
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.UdpMgr; }
        }
        /// <summary>
        /// Always false, whatever the services info holds.
        /// </summary>
        public override bool IsExclusiveProtocol(SolmetorProtocolServicesInfo info)
        {
            return false;
        }
        /// <summary>
        /// Returns the same snippet path whatever the device.
        /// </summary>
        public override string GetSnippet(EasyBuilderDevice device)
        {
            return "EasyBuilder\\ProtocolUDP.cxd";
        }
        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            return new Udp(this.EZSystem, cellRange, guid);
        }
    }
}
