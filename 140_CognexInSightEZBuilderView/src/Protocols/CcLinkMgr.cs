/*
 * Registers CC-Link as a protocol choice and decides support from a firmware check, the device's
 * IO modules and four named functions. It picks the snippet file by a firmware check, and builds
 * CcLink protocols and backups that use that same snippet choice.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class CcLinkMgr : EasyBuilderProtocolMgr, IEasyBuilderProtocolMgrConvert
    {
        public CcLinkMgr()
        {
        }

        public override string BrowseName
        {
            get { return "CC-Link"; }
        }

        public override string DisplayName
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_CcLink; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_CcLinkInstructions; }
        }

        /// <summary>
        /// The result is (firmware check passes and (emulator or all four functions exist)) or the
        /// CcLink IO module is listed, since &amp;&amp; binds tighter than ||. With a passing
        /// firmware check, no emulator and missing functions, only the IO module makes it true.
        /// </summary>
        public override Boolean IsSupported
        {
            get
            {
                Boolean supportsExpansionModule = false;
                Boolean functionsExist = false;
                Boolean isEmulator = false;

                Boolean supportsProtocolService = this.FirmwareCheck(5, 1, 0, EasyBuilderSnippetMgr.Below);

                // Without an InSight connection all three locals stay false, so the result is
                // false whatever the firmware check returned.
                if (this.EZSystem.InSight != null)
                {
                    SolmetorSettings settings = this.EZSystem.InSight.Sensor.GetSettings();

                    // A null settings object leaves only the IO module flag false; the function
                    // and emulator checks still run.
                    if (settings != null)
                    {
                        supportsExpansionModule = settings.GetSupportedIOModules().Any(c => c == SolmetorIOModule.CcLinkIOModule);
                    }

                    functionsExist = this.AllFunctionsExist(new String[] {"WriteCCLinkWordBuffer", 
                            "WriteCCLinkBitBuffer",
                            "ReadCCLinkWordBuffer",
                            "ReadCCLinkBitBuffer"});

                    isEmulator = this.EZSystem.InSight.Sensor.SystemType.IsEmulator();
                }

                return supportsProtocolService && (isEmulator || functionsExist) || supportsExpansionModule;
            }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("5BEA7989-A120-422c-9A76-E4FC0E06C08F");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CcLinkMgr; }
        }

        /// <summary>
        /// The device argument is ignored; only the firmware check inside SnippetFile decides the
        /// file.
        /// </summary>
        public override String GetSnippet(EasyBuilderDevice device)
        {
            return this.SnippetFile;
        }

        /// <summary>
        /// Recomputed on every access, so GetSnippet and CreateBackup follow the current firmware
        /// check. A passing check on 5, 4, 1 selects EasyBuilder\ProtocolCcLink4_3.cxd; otherwise
        /// the result is EasyBuilder\ProtocolCcLink.cxd.
        /// </summary>
        private String SnippetFile
        {
            get
            {
                String fileName = "ProtocolCcLink";
                if (this.FirmwareCheck(5, 4, 1, EasyBuilderSnippetMgr.Below))
                {
                    fileName = "ProtocolCcLink4_3";
                }

                return String.Format(@"EasyBuilder\{0}.cxd", fileName);
            }
        }

        /// <summary>
        /// Creates the CcLink protocol directly; its size limits are read from the camera's CC-Link
        /// settings through this manager's EZSystem.
        /// </summary>
        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            CcLink protocol = new CcLink(this.EZSystem, cellRange, guid);
            return protocol;
        }


        public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
        {
            return new EasyBuilderProtocolBackup(EZSystem, protocol, SnippetFile);
        }
    }
}
