/*
 * Holds the event source of a busy I/O line as one string, serialized through DataContract and
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
	[DataContract(Name = "InSightIOLineBusyDetails")]
	public class InSightIOLineBusyDetails
	{
		private string _eventSource;

		/// <summary>
		/// Json.NET builds the object with this empty constructor, then fills EventSource through
		/// its setter.
		/// </summary>
		[JsonConstructor]
		public InSightIOLineBusyDetails()
		{
		}

		public InSightIOLineBusyDetails(string eventSource)
		{
			EventSource = eventSource;
		}

		[DataMember]
		public string EventSource
		{
			get
			{
				return _eventSource;
			}
			set
			{
				_eventSource = value;
			}
		}
	}
}
