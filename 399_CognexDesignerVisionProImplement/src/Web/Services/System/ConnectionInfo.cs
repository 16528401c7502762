/*
 * Holds one client's connection record; only fields marked DataMember are serialized, so Id and
 * LastKeepAlive stay out of the data contract.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

using Cognex.Designer.Core;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	[DataContract(Name = "ConnectionInfo")]
	internal class ConnectionInfo
	{
		public int Id;
		
		[DataMember(Name = "clientLocation")]
		public string ClientLocation;
		
		[DataMember(Name = "clientType")]
		public int ClientType;
		
		[DataMember(Name = "ipAddrStr")]
		public string IpAddress;

		[DataMember(Name = "version")]
		public string Version;

		/// <summary>
		/// Set on connect and on each keep-alive; the expiry loop compares it with DateTime.Now.
		/// </summary>
		public DateTime LastKeepAlive;
	}
}
