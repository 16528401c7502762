/*
 * Pairs a trigger event with an enabled flag for data-contract serialization, which stores the
 * event only as its integer value.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight
{
	[DataContract(Name = "EventChannel")]
	public class EventChannel : IEventChannel
	{
		[DataMember]
		public int TriggerEventValue
		{
			get
			{
				return (int)this.TriggerEvent;
			}
			set
			{
				// The cast accepts any int, including values TriggerEvent does not define.
				this.TriggerEvent = (TriggerEvent)value;
			}
		}

		public TriggerEvent TriggerEvent
		{
			get;
			set;
		}

		[DataMember]
		public bool IsEnabled
		{
			get;
			set;
		}

		public EventChannel(TriggerEvent triggerEvent, bool isEnabled)
		{
			this.TriggerEvent = triggerEvent;
			this.IsEnabled = isEnabled;
		}
	}
}
