/*
 * Registers the SLMP/MC protocol with EasyBuilder. It reports whether the protocol is available by
 * looking up the sensor's MC read and write functions, picks a snippet file by firmware level, and
 * creates Melsec objects for a cell range. GetSnippet returns the same snippet path that
 * CreateBackup uses.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class MelsecMgr : MelvirixRobotProtocolMgrBase, IEasyBuilderProtocolMgrConvert
    {
        public override string BrowseName
        {
            get { return "SLMP/MC Protocol"; }
        }

        public override string DisplayName
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Melsec; }
        }

        public override string Instructions
        {
            get { return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_MelsecInstructions; }
        }

        public override bool IsSupported
        {
            get
            {
                // Supported only when an InSight connection exists and its function table contains
                // both WriteMC and ReadMC; if either is missing, the result is false.
                bool Supported = false;

                if (this.EZSystem.InSight != null)
                {
                    SolmetorFunctionTable FunctionTable = this.EZSystem.InSight.GetInternalIsp().FunctionTable;
                    SolmetorFunction Write = FunctionTable.FindFunction("WriteMC");
                    SolmetorFunction Read = FunctionTable.FindFunction("ReadMC");
                    if ((Write != null) && (Read != null))
                    {
                        Supported = true;
                    }
                }

                return Supported;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get 
            {
                // A single fixed identifier for this protocol type.
                yield return new Guid("A5C7B747-40D4-47d5-AE82-EBEA036EB5F0");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.MelsecMgr; }
        }

        private string SnippetFile
        {
            get
            {
                string SnippetFile = string.Empty;
                // Checks run from newest to oldest. Firmware 5.6.2 or later gets ProtocolMelsec,
                // 5.3.2 up to that gets ProtocolMelsec5_3, and anything older gets
                // ProtocolMelsec4_5. For example, 5.4.0 resolves to
                // EasyBuilder\ProtocolMelsec5_3.cxd.
                if (FirmwareCheck(5, 6, 2, EasyBuilderSnippetMgr.AboveOrEqual))
                {
                    SnippetFile = "ProtocolMelsec";
                }
                else if (FirmwareCheck(5, 3, 2, EasyBuilderSnippetMgr.AboveOrEqual))
                {
                    SnippetFile = "ProtocolMelsec5_3";
                }
                else
                {
                    SnippetFile = "ProtocolMelsec4_5";
                }

                return string.Format(@"EasyBuilder\{0}.cxd", SnippetFile);
            }
        }

        /// <summary>
        /// The device argument is not used; the file depends only on the firmware checks.
        /// </summary>
        public override string GetSnippet(EasyBuilderDevice device)
        {
            return SnippetFile;
        }

        public override SolmetorProtocolServices Protocol
        {
            get { return SolmetorProtocolServices.None; }
        }

        protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            // The new protocol gets this manager's system, so its cell reads and writes go through
            // the same EasyBuilder system.
            EasyBuilderProtocol Protocol = new Melsec(EZSystem, cellRange, guid);
            return Protocol;
        }

        public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
        {
            return new EasyBuilderProtocolBackup(EZSystem, protocol, SnippetFile);
        }
    }
}
