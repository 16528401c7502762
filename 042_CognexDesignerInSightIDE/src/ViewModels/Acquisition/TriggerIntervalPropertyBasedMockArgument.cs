/*
 * Exposes the trigger interval as an int run argument backed by the acquisition service's
 * task-start generator. The value is read from the generator when it is a TimerGenerator, and from
 * the default interval otherwise. UpdateValue writes parsed changes back to that generator.
 * GetRunArgValue packs the argument index, whether a timer is active, and the current value.
 */
using System.Threading.Tasks;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
	internal class TriggerIntervalPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
	{
		public TriggerIntervalPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty property, IAcqSystemService acqService) : base(argIndex, property, SolmetorFunctionArgTypes.Int, acqService, true)
		{
			this.CurrentValue = (((this.AcqService.TaskStartGenerator is Cognex.Designer.Sequences.Internal.TimerGenerator) ? ((Cognex.Designer.Sequences.Internal.TimerGenerator)this.AcqService.TaskStartGenerator).Interval : Cognex.Designer.Sequences.Internal.TimerGenerator.DefaultInterval));
		}

		public override bool TryParseProperty(string expression, out int value)
		{
			int num;
			bool result;
			if (int.TryParse(expression, out num))
			{
				value = num;
				result = true;
			}
			else
			{
				// A failed parse reports -1 as well as false, and callers must rely on the false.
				value = -1;
				result = false;
			}
			return result;
		}

		public override Task<bool> UpdateValue(string argExpression, bool force = false)
		{
			int num;
			if (this.TryParseProperty(argExpression, out num) && this.CurrentValue != num)
			{
				Cognex.Designer.Sequences.Internal.TimerGenerator timerGenerator = this.AcqService.TaskStartGenerator as Cognex.Designer.Sequences.Internal.TimerGenerator;
				if (timerGenerator != null)
				{
					// With a non-timer generator, only the cached value changes.
					timerGenerator.Interval = num;
				}
				this.CurrentValue = num;
			}
			// The result is a completed false in every case, even after a change was applied.
			return Task.FromResult<bool>(false);
		}

		public override SolmetorRunSingleArg GetRunArgValue()
		{
			// The second argument is true only while the task-start generator is a TimerGenerator.
			return new SolmetorRunSingleArg(this.ArgumentIndex, this.AcqService.TaskStartGenerator is Cognex.Designer.Sequences.Internal.TimerGenerator, false, false, false, this.CurrentValue);
		}
	}
}
