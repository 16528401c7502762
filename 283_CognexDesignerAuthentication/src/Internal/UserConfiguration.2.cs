/*
 * Data-contract container holding the selected authentication type name, the user field
 * definitions and a settings dictionary.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace Cognex.Designer.Authentication.Internal
{
	[DataContract(Name = "UserConfiguration")]
	public class UserConfiguration
	{
		[DataMember]
		public string AuthenticationType { get; set; }

		[DataMember]
		public UserField[] Fields { get; set; }

		[DataMember]
		public Dictionary<string, object> Settings { get; set; }
	}
}
