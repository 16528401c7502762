/*
 * Holds one allowed-tool entry, a tool Guid plus a result-output flag, which round-trips through
 * Newtonsoft JSON. ToString returns that JSON.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
	[ComVisible(false)]
	public class SolmetorEzToolSettings
	{
		public SolmetorEzToolSettings()
		{
		}

		public SolmetorEzToolSettings(bool allowResultOutput, Guid guid)
		{
			this.AllowResultOutput = allowResultOutput;
			this.Guid = guid;
		}

		[JsonIgnore]
		public Guid Guid { get; private set; }

		[JsonProperty("guid")]
		public string GuidString
		{
			get { return this.Guid.ToString(); }
			// Deserialization sets the Guid through this string, and text that is not a valid Guid
			// makes the Guid constructor throw.
			private set { this.Guid = new Guid(value); }
		}

		[JsonProperty("allowResultOutput")]
		public bool AllowResultOutput { get; private set; }

		public override string ToString()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
