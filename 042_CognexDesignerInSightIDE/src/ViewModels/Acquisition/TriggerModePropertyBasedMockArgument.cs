/*
 * Exposes the acquisition trigger mode as an integer enum argument, where each index stands for a
 * pairing of task-start generator and camera trigger mode on the acquisition service. The
 * constructor builds the name-to-index table, reads the service's current generator and trigger
 * mode back into an index, and falls back to Manual when no entry matches. UpdateValue checks
 * input through TryParseProperty, then sets both service properties together for each accepted
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Internal;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Designer.Sequences;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.InSight.IO;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	internal class TriggerModePropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
	{
		/// <summary>
		/// Indices 0 to 4 are the fixed built-in entries, and precision I/O events take 5 upward in
		/// enumeration order.
		/// </summary>
		private const int OnlineIndex = 0;
		private const int TimerIndex = 1;
		private const int ContinuousIndex = 2;
		private const int ManualIndex = 3;
		private const int IndustrialEthernetIndex = 4;

		public TriggerModePropertyBasedMockArgument(int argIndex, UntypedDescribedProperty property, IAcqSystemService acqService) : base(argIndex, property, SolmetorFunctionArgTypes.Int, acqService, true)
		{
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			dictionary.Add(Resources.TriggerModeCamera, OnlineIndex);
			dictionary.Add(Resources.TriggerModeTimerInterval, TimerIndex);
			dictionary.Add(Resources.TriggerModeContinuous, ContinuousIndex);
			dictionary.Add(Resources.TriggerModeManual, ManualIndex);
			dictionary.Add(Resources.TriggerModeIndustrialEthernet, IndustrialEthernetIndex);
			if (AcqService.AreDiscreteInputTriggersSupported)
			{
				IApplicationComponent[] components = Host.Register.FindComponents(typeof(IPrecisionIOEventProvider));
				// Events are appended only when exactly one provider is registered, so zero or
				// several providers leave just the five built-ins.
				if (components.Length == 1)
				{
					foreach (IPrioEvent evt in ((IPrecisionIOEventProvider)components[0]).EventCollection)
					{
						// Count gives the next free index, so the first event gets 5 and the
						// second gets 6. A duplicate name makes Dictionary.Add throw.
						dictionary.Add(evt.Name, dictionary.Count);
					}
				}
			}

			ArgumentDescriptor.Enums = dictionary;

			// The value -1 marks a state with no match, and it is turned into Manual below.
			int currArgValue = -1;
			// A null generator means Manual, and the trigger mode is moved to IndustrialEthernet
			// to match what UpdateValue sets for Manual, Timer and Continuous.
			if (AcqService.TaskStartGenerator == null)
			{
				currArgValue = ManualIndex;
				if (AcqService.TriggerMode != CognexInSight.TriggerMode.IndustrialEthernet)
				{
					AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
				}
			}
			else if (AcqService.TaskStartGenerator is TimerGenerator)
			{
				currArgValue = TimerIndex;
				if (AcqService.TriggerMode != CognexInSight.TriggerMode.IndustrialEthernet)
				{
					AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
				}
			}
			else if (AcqService.TaskStartGenerator is ContinuousEventGenerator)
			{
				currArgValue = ContinuousIndex;
				if (AcqService.TriggerMode != CognexInSight.TriggerMode.IndustrialEthernet)
				{
					AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
				}
			}
			else if (AcqService.TaskStartGenerator is SingleEventGenerator)
			{
				// A single-event generator is resolved by trigger mode: Camera gives Online,
				// Constants.e2_00006 gives IndustrialEthernet, and any other mode is looked up as
				// an event name in the table.
				if (AcqService.TriggerMode == CognexInSight.TriggerMode.Camera)
				{
					currArgValue = OnlineIndex;
				}
				else if (AcqService.TriggerMode == Constants.e2_00006)
				{
					currArgValue = IndustrialEthernetIndex;
				}
				else if (!dictionary.TryGetValue(AcqService.TriggerMode, out currArgValue))
				{
					// TryGetValue leaves 0 on a miss, which would read as Online, so the value is
					// reset to -1.
					currArgValue = -1;
				}
			}

			if (currArgValue == -1)
			{
				currArgValue = ManualIndex;
				// Any other generator type also ends here and gets the Manual configuration
				// applied.
				UpdateValue(currArgValue.ToString(), true);
			}
			CurrentValue = currArgValue;
		}

		/// <summary>
		/// Only integers that exist as table values pass. With two events, valid indices are 0 to
		/// 6, so "7" returns false and sets value to -1.
		/// </summary>
		public override bool TryParseProperty(string expression, out int value)
		{
			if (!int.TryParse(expression, out value))
			{
				value = -1;
				return false;
			}
			var enums = ArgumentDescriptor.Enums;
			if ((enums != null) && enums.Values.Contains(value))
			{
				return true;
			}
			value = -1;
			return false;
		}

		/// <summary>
		/// Input that is unparsable, unknown or equal to the current value leaves the service
		/// untouched. The task always completes with false.
		/// </summary>
		public override Task<bool> UpdateValue(string argExpression, bool force = true)
		{
			if (TryParseProperty(argExpression, out var lVal) && lVal != CurrentValue)
			{
				switch (lVal)
				{
					case OnlineIndex:
						AcqService.TaskStartGenerator = MakeBuiltInEvtGen();
						AcqService.TriggerMode = CognexInSight.TriggerMode.Camera;
						break;
					case TimerIndex:
						AcqService.TaskStartGenerator = new TimerGenerator() { Interval = TimerGenerator.DefaultInterval };
						AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
						break;
					case ContinuousIndex:
						AcqService.TaskStartGenerator = new ContinuousEventGenerator();
						AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
						break;
					case ManualIndex:
						AcqService.TaskStartGenerator = null;
						AcqService.TriggerMode = CognexInSight.TriggerMode.IndustrialEthernet;
						break;
					case IndustrialEthernetIndex:
						AcqService.TaskStartGenerator = MakeBuiltInEvtGen();
						AcqService.TriggerMode = Constants.e2_00006;
						break;
					default:
						AcqService.TaskStartGenerator = MakeBuiltInEvtGen();
						// Event indices map back to their event name by a reverse lookup, and that
						// name becomes the trigger mode.
						AcqService.TriggerMode = ArgumentDescriptor.Enums?.FirstOrDefault(x => x.Value == lVal).Key;
						break;
				}
				CurrentValue = lVal;
			}
			return Task.FromResult(false);
		}
		/// <summary>
		/// Builds the single-event generator for Online, IndustrialEthernet and event modes, bound
		/// to the service's event source.
		/// </summary>
		private SingleEventGenerator MakeBuiltInEvtGen()
		{
			var sEG = new SingleEventGenerator() { EventSource = AcqService.EventSource };
			sEG.SelectedEvent = new GeneralEvent(Constants.e2_00010);
			return sEG;
		}
	}

}
