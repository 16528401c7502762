/*
 * Serializable base for objects that start a task: derived generators call NotifyTrigger or
 * NotifyTriggerError to raise Triggered or TriggerError, and every write to Enabled calls the
 * OnEnabledChanged hook they override.
 */
namespace Cognex.Designer.Sequences.Internal
{
	using System;
	using System.Runtime.Serialization;
	using Cognex.Designer.Core.Internal.Process;

	/// <summary>
	/// KnownType lets the data contract serializer handle these derived types wherever this base
	/// type is declared.
	/// </summary>
	[KnownType(typeof(SingleEventGenerator))]
	[KnownType(typeof(MultiEventGenerator))]
	[KnownType(typeof(TimerGenerator))]
	[KnownType(typeof(ContinuousEventGenerator))]
	[DataContract(Name = "TaskStartGenerator")]
	public abstract class TaskStartGenerator
	{
		private bool enabled;
		private string ownerName;

		public string OwnerName
		{
			get
			{
				return ownerName;
			}
			internal set
			{
				ownerName = value;
			}
		}

		public event EventHandler TriggerError;

		[DataMember(Order = 1)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
				OnEnabledChanged();
			}
		}

		public event EventHandler Triggered;

		protected void NotifyTrigger(EventArgs e = null)
		{
			// Copying the delegate first means that a handler removed on another thread after the
			// null check cannot cause a call through null.
			EventHandler eventHandler = Triggered;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e ?? EventArgs.Empty);
		}

		protected void NotifyTriggerError()
		{
			EventHandler eventHandler = TriggerError;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		protected virtual void OnEnabledChanged()
		{
		}

		protected TaskStartGenerator()
		{
		}
	}
}
