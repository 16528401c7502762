/*
 * Describes one protocol to the EasyBuilder protocol manager base class: a fixed browse name,
 * display name and instructions taken from resources, one identifying GUID, one snippet file path,
 * and a factory that builds EthernetNative objects for a given cell range.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Controls.Display.EZBuilder;
using EzRes = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class EthernetNativeMgr : EasyBuilderProtocolMgr
    {
        public EthernetNativeMgr()
        {
        }

        public override string BrowseName
        {
            get { return "Ethernet Native"; }
        }

        public override string DisplayName
        {
            get { return EzRes.SetupComm_Protocol_EthernetNative; }
        }

        public override string Instructions
        {
            get { return EzRes.SetupComm_Protocol_EthernetNativeInstructions; }
        }

        /// <summary>
        /// The null check runs first, so Sensor is never read when there is no In-Sight connection;
        /// any 2000-series sensor reports the protocol as unsupported.
        /// </summary>
        public override bool IsSupported
        {
            get { return this.EZSystem.InSight != null && this.EZSystem.InSight.Sensor.Is2000Series == false; }
        }

        protected override IEnumerable<Guid> Guids
        {
            // Yields exactly one GUID, and every enumeration yields the same value.
            get { yield return new Guid("A7AE9230-0D42-42f7-8853-E25D33120EE9"); }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.EthernetNativeMgr; }
        }

        public override string GetSnippet(EasyBuilderDevice device)
        {
            // Returns the same relative snippet path whatever device is passed.
            return "EasyBuilder\\ProtocolEthernetNative.cxd";
        }

        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            // The GUID and cell range are passed through unchanged to the new protocol, together
            // with this manager's EZSystem.
            return new EthernetNative(this.EZSystem, cellRange, guid);
        }
    }
}
