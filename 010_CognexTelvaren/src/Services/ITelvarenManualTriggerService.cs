/*
 * A software trigger service that can start a trigger and reports whether it is triggering, with a
 * change event.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenManualTriggerService : ITelvarenSoftwareTriggerService
	{
		void BeginTrigger();

		TelvarenCondition IsTriggering { get; }
		event EventHandler IsTriggeringChanged;
	}
}
