/*
 * Block view model for a sub-task's outputs block; creating an input pin here adds a matching
 * output to the parent sub-task.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System;
using System.Linq;
using System.Composition;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	[Shared]
	public class SubTaskOutputsBlockViewModel : BlockViewModel<OutputsBlock>, ISupportAutoPinCreation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubTaskOutputsBlockViewModel() : this(null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubTaskOutputsBlockViewModel(OutputsBlock model) : base(model)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pin AutoCreateInputPin(Type t, string name)
		{
			var newName = name;
			var defaultNameCounter = 1;
			// Appends 1, 2 and so on until the name is unused: with Out and Out1 taken, Out
			// becomes Out2.
			while (Model.Inputs.Any(p => p.Key == newName))
			{
				newName = String.Format("{0}{1}", name, defaultNameCounter++);
			}

			newName = newName.Replace("UNREADABLE_STRING", "");

			// Model.Parent must be a SubTask, whose Outputs receive the pin.
			var parent = Model.Parent as SubTask;
			// Index is one past the highest existing output index, or 0 when there are none.
			var pin = new SubTaskInOutBlockPin(newName, t, Model.Parent as IBlock)
			{
				Index = parent.Outputs.Any() ? parent.Outputs.Max(p => p.Value.Index) + 1 : 0,
				IsInput = false
			};

			parent.Outputs.Add(newName, pin);

			// The new pin is read back from the block's Inputs by name.
			var addedPin = Model.Inputs.FirstOrDefault(p => p.Key == newName);
			
			return addedPin.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SupportsType(Type type)
		{
			// Every type is accepted.
			return true;
		}
	}
}
