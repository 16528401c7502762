/*
 * Wraps acquisition properties as typed mock arguments whose values come from the property
 * descriptor and the acquisition service. The autofocus argument treats an update expression of
 * "1" as a command: it runs autofocus behind a waiting dialog, then reads back the focus position
 * into a linked double argument. The long argument only seeds its value and parses integer
 * expressions.
 */
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	internal class AutoFocusPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
	{
		public AutoFocusPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService) : base(argIndex, descriptor, SolmetorFunctionArgTypes.AutofocusLens, acqService, true)
		{
			// Falls back to 0 when the descriptor's value is null or not a boxed int.
			base.CurrentValue = ((descriptor.Value as int?) ?? 0);
		}
		public override bool TryParseProperty(string expression, out int value)
		{
			return int.TryParse(expression, out value);
		}
		public override async Task<bool> UpdateValue(string argExpression, bool force = false)
		{
			// Any expression other than "1" does nothing and returns false.
			if (argExpression == "1")
			{
				// Awaited, so the result is returned only after focusing and the focus-position
				// refresh finish.
				await WaitingDialog.StartActionAsync(Task.Run((Func<Task>)Autofocus), Resources.Focusing);
				return await Task.FromResult(base.RunSequenceOnChange);
			}
			else
			{
				bool result = false;
				return await Task.FromResult(result);
			}
		}
		private async Task Autofocus()
		{
			base.AcqService.Autofocus();
			// Skipped when no focus-position argument was linked.
			if (this.FocusPositionArg != null)
			{
				this.FocusPositionArg.CurrentValue = await base.AcqService.GetPropertyValue<double>(this.FocusPositionArg.Property);
			}
		}
		public DoublePropertyBasedMockArgument FocusPositionArg { get; set; }
	}
	internal class LongPropertyBasedMockArgument : BasePropertyBasedMockArgument<long>
	{
		public LongPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService) : base(argIndex, descriptor, SolmetorFunctionArgTypes.LongInteger, acqService, true)
		{
			// Falls back to 0 when the descriptor's value is null or not a boxed long.
			base.CurrentValue = ((descriptor.Value as long?) ?? 0);
		}
		public override bool TryParseProperty(string expression, out long value)
		{
			return long.TryParse(expression, out value);
		}
	}
}
