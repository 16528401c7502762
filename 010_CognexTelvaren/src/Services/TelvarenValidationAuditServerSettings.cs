/*
 * Plain audit server settings; a default instance is disabled, with null strings and port 0.
 */
namespace Cognex.Telvaren.Services
{	
	public struct TelvarenValidationAuditServerSettings
	{
		public bool Enabled;
		public string IPAddress;
		public int Port;
		public string Connection;
		public string User;
	}
}
