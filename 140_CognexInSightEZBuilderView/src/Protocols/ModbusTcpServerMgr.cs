/*
 * Manages the Modbus TCP server protocol: it supplies names and instructions, and reports support
 * only when the sensor offers the Modbus protocol service and the WriteModbusBuffer function.
 * Creating a protocol goes through the base CreateProtocol, which first tries to enable the Modbus
 * service in network settings and then calls CreateNetworkProtocol here to build a
 * ModbusTcpServer. GetSnippet and CreateBackup both use the same snippet file choice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class ModbusTcpServerMgr : NetworkProtocolMgrBase, Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolMgrConvert
    {        
        public ModbusTcpServerMgr()
        {
        }

        public override string BrowseName
        {
            get { return "Modbus TCP Server"; }
        }

        public override string DisplayName
        {
            get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_ModbusTcp; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_ModbusTcpInstructions; }
        }

        public override bool IsSupported
        {
            get { return IsProtocolServiceSupported(SolmetorProtocolServices.Modbus) && FunctionExists("WriteModbusBuffer"); }
        }
        
        protected override IEnumerable<Guid> Guids 
        {
            get 
            {
                yield return new Guid("AA7E5AC1-70F9-460f-AAE3-975DC60C54F2");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ModbusTcpServerMgr; }
        }

        public override string GetSnippet(EasyBuilderDevice device)
        {
            return SnippetFile;
        }

    	private string SnippetFile
    	{
    	    get
    	    {
    	        string file;

    	        // Firmware 5.1.0 or above always gets the 5_1 file. Below that, the presence of
    	        // CombineOutputBuffers picks 4_3 over 4_2. For example, firmware below 5.1.0 that
    	        // has CombineOutputBuffers yields ProtocolModbusTCP4_3.cxd.
    	        if ( FirmwareCheck(5, 1, 0, EasyBuilderSnippetMgr.AboveOrEqual) )
    	        {
    	            file = "EasyBuilder\\ProtocolModbusTCP5_1.cxd";
    	        }
    	        else
    	        {
                    if ( FunctionExists("CombineOutputBuffers") )
                    {
                        file = "EasyBuilder\\ProtocolModbusTCP4_3.cxd";
                    }
                    else
                    {
                        file = "EasyBuilder\\ProtocolModbusTCP4_2.cxd";
                    }
    	        }

    	        return file;
    	    }
    	}

		public override SolmetorProtocolServices Protocol
		{
			// The base class passes this service to TryEnableProtocolService when a protocol is
			// created.
			get { return SolmetorProtocolServices.Modbus; }
		}

		protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
		{
		    return new ModbusTcpServer(EZSystem, cellRange, guid);
		}

        public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
        {
            // The backup keeps the snippet file chosen for the current firmware, so a restore
            // matches what GetSnippet would supply.
            return new EasyBuilderProtocolBackup(EZSystem, protocol, SnippetFile);
        }
    }
}
