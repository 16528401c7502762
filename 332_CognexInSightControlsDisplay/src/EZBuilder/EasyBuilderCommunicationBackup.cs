/*
 * Records a communication snippet so it can be recreated later. The constructor stores the
 * protocol manager's browse name and has the snippet save its settings into a hashtable.
 * RestoreSnippet inserts a new protocol from the manager whose browse name matches, and
 * RestoreSettings passes the saved table to a protocol's Restore.
 */
using System;
using System.Collections;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class EasyBuilderCommunicationBackup : IEasyBuilderProtocolRestore
    {
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly string mProtocolBrowseName;
        private readonly Hashtable mSettings = new Hashtable();

        public EasyBuilderCommunicationBackup(EasyBuilderSystem easyBuilderSystem, CommunicationSnippet communication)
        {
            mEasyBuilderSystem = easyBuilderSystem;
            // Each string has to equal the BrowseName of a registered protocol manager for
            // RestoreSnippet to find it. PROFIBUS and any unlisted value leave the name null, and
            // a string never equals null, so no manager matches.
            switch (communication.Protocol)
            {
                case EasyBuilderProtocolEnum.CCLink:
                    mProtocolBrowseName = "CC-Link";
                    break;
                case EasyBuilderProtocolEnum.DeviceNet:
                    mProtocolBrowseName = "DeviceNet";
                    break;
                case EasyBuilderProtocolEnum.EthernetIP:
                    mProtocolBrowseName = "EtherNet/IP";
                    break;
                case EasyBuilderProtocolEnum.EthernetNative:
                    mProtocolBrowseName = "Ethernet Native";
                    break;
                case EasyBuilderProtocolEnum.ModbusTCP:
                    mProtocolBrowseName = "Modbus TCP Server";
                    break;
                case EasyBuilderProtocolEnum.PROFINET:
                    mProtocolBrowseName = "PROFINET";
                    break;
                case EasyBuilderProtocolEnum.SerialKuka:
                    mProtocolBrowseName = "Serial Kuka";
                    break;
                case EasyBuilderProtocolEnum.SerialMotoman:
                    mProtocolBrowseName = "Serial Motoman";
                    break;
                case EasyBuilderProtocolEnum.SerialNative:
                    mProtocolBrowseName = "Serial Native";
                    break;
                case EasyBuilderProtocolEnum.SerialText:
                    mProtocolBrowseName = "Serial Text";
                    break;
                case EasyBuilderProtocolEnum.TCPIP:
                    mProtocolBrowseName = "TCP/IP";
                    break;
                case EasyBuilderProtocolEnum.PROFIBUS:
                    break;
            }
            communication.Save(mSettings);
        }

        public void RestoreSnippet()
        {
            // Only the first manager with a matching name is used; if none matches, nothing is
            // inserted.
            foreach (EasyBuilderProtocolMgr mgr in mEasyBuilderSystem.ProtocolMgrs)
            {
                if (mgr.BrowseName.Equals(mProtocolBrowseName))
                {
                    mEasyBuilderSystem.InsertProtocol(null, mgr);
                    return;
                }
            }
        }

        public void RestoreSettings(EasyBuilderProtocol protocol)
        {
            // The same saved table is handed to whichever protocol is passed in.
            protocol.Restore(mSettings);
        }
    }
}
