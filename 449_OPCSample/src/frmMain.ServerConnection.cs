using System;

namespace OPCSample
{
	public partial class frmMain
	{
		/// <summary>
		/// Connects to the named server, or, while connected, disconnects and connects again, and takes that
		/// connection's groups. An empty server name is ignored and the current connection is left unchanged.
		/// </summary>
		private void ConnectToServer(string sServerName, string sNodeName)
		{
			if (sServerName != string.Empty)
			{
				if (m_bServerConnected)
				{
					m_oServer.Disconnect();
				}
				else
				{
					m_oServer = new OPCAutomation.OPCServerClass();
					m_oServer.ServerShutDown += m_oServer_ServerShutDown;
				}
				m_oServer.Connect(sServerName, sNodeName);
				m_bServerConnected = true;
				m_oGroups = m_oServer.OPCGroups;
			}
		}
	}
}
