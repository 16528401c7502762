/*
 * Registers CC-Link IE Field Basic as a network protocol choice. It reports names and
 * instructions, decides support from the CcLink protocol service, and always hands out the same
 * snippet file. It also creates CcLinkIEFieldBasic instances and backups tied to that file.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class CcLinkIEFieldBasicMgr : NetworkProtocolMgrBase, IEasyBuilderProtocolMgrConvert
    {
        /// <summary>
        /// Shared by GetSnippet and CreateBackup, so both always name the same file for every
        /// device.
        /// </summary>
        private static readonly String sSnippetFile = @"EasyBuilder\ProtocolCcLinkIEFieldBasic.cxd";




        public CcLinkIEFieldBasicMgr()
        {

        }

        public override string BrowseName
        {
            get { return "CC-Link IE Field Basic"; }
        }

        public override string DisplayName
        {
            get { return Resources.EZBuilderView.CCLinkIEFBDisplayName; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.CCLinkIEFBInstructions; }
        }

        public override Boolean IsSupported
        {
            // Support depends only on the device offering the CcLink protocol service, the same
            // service that the Protocol property reports.
            get { return this.IsProtocolServiceSupported(SolmetorProtocolServices.CcLink); }
        }


        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("ED601194-08C0-4403-8177-D205F6D6B878");
            }
        }
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CcLinkIEFBMgr; }
        }

        public override SolmetorProtocolServices Protocol
        {
            get { return SolmetorProtocolServices.CcLink; }
        }

        /// <summary>
        /// The device argument is ignored; every device gets the same snippet path.
        /// </summary>
        public override String GetSnippet(EasyBuilderDevice device)
        {
            return sSnippetFile;
        }

        /// <summary>
        /// Each call builds a new CcLinkIEFieldBasic bound to this manager's EZSystem, with the
        /// cell range and Guid passed in.
        /// </summary>
        protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            var protocol = new CcLinkIEFieldBasic(this.EZSystem, cellRange, guid);
            return protocol;
        }


        public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
        {
            return new EasyBuilderProtocolBackup(EZSystem, protocol, sSnippetFile);
        }
    }
}
