/*
 * SubTask nests other blocks inside one block and keeps exactly one inputs block and one outputs
 * block among its children, whose pins mirror the subtask's own input and output pins. The port
 * blocks are created on demand, after registration and on rearranging, and are placed relative to
 * the other blocks. For saving, FillPinOperations flattens pin operations into dictionaries keyed
 * by pin name, and CompleteInitialization reattaches them by name after loading. Moving a pin
 * changes the subtask's collection and the matching port block's collection together, and the
 * protection members forward to a controller field.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Sequences.Properties;
using Settings = Cognex.Designer.Properties.Settings;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
	[Category(typeof(Resources), nameof(Resources.Structure))]
	[DisplayName(typeof(Resources), nameof(Resources.SubTask))]
	[Description(typeof(Resources), nameof(Resources.EncapsulatesMultipleBlocksIntoASingleBlock))]
	[Published(new[] { "SubTask" })]
	[TypeName("SubTask")]
	public partial class SubTask : Sequence, IInputOutputOperationSupport, IPinReorderingSupport, IInputPinCreator, IProtectable
	{
		[Saved]
		public override PinCollection Inputs
		{
			get => base.Inputs;
			// Adds each loaded pin to the existing collection instead of replacing it, setting
			// Parent first so the pin belongs to this subtask.
			set
			{
				foreach (var p in value)
				{
					p.Value.Parent = this;
					Inputs.Add(p.Key, p.Value);
				}
			}
		}

		[Saved]
		public override PinCollection Outputs
		{
			get => base.Outputs;
			set
			{
				foreach (var p in value)
				{
					p.Value.Parent = this;
					Outputs.Add(p.Key, p.Value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the serialized dictionary of <see cref="IPinOperation"/>.
		/// </summary>
		[Saved]
		public Dictionary<string, object> OutputOperations { get; set; }

		/// <summary>
		/// Gets or sets the serialized dictionary of <see cref="IPinOperation"/>.
		/// </summary>
		[Saved]
		public Dictionary<string, object> InputOperations { get; set; }

		public virtual InputsBlock GetInputsBlock()
		{
			// SingleOrDefault throws if two inputs blocks exist, so OnAddingChild and CanContain
			// reject a second one.
			InputsBlock block = ChildComponents.SingleOrDefault(p => p is InputsBlock) as InputsBlock;
			if (block == null)
			{
				var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
				// Example: blocks at OffsetX 200 and 700 give 200 - 300 = -100, which is clamped
				// to 0. Average OffsetY values of 100 and 300 give 200, which is raised to 500.
				// With no other blocks the position is (500, 500).
				double x = blocks.Any() ? Math.Max(blocks.Min(p => (p as IBlock)?.OffsetX ?? 0) - 300, 0) : 500;
				double averageY = blocks.Any() ? Math.Max(blocks.Average(p => (p as IBlock)?.OffsetY ?? 0), 500) : 500;

				block = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, x, averageY, Settings.InputsBlockName);
				AddChild(block);
			}
			return block;
		}

		public OutputsBlock GetOutputsBlock()
		{
			OutputsBlock block = ChildComponents.SingleOrDefault(p => p is OutputsBlock) as OutputsBlock;
			if (block == null)
			{
				var blocksOtherThan = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).ToList();
				double x = 800;
				double averageY = 500;
				if (blocksOtherThan.Any())
				{
					// Example: blocks at OffsetX 200 and 700 put the outputs block at 1000. Unlike
					// the inputs block, x is not clamped.
					x = blocksOtherThan.Max(p => (p as IBlock)?.OffsetX ?? 0) + 300;
					averageY = Math.Max(blocksOtherThan.Average(p => (p as IBlock)?.OffsetY ?? 0), 500);
				}

				block = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, x, averageY, Settings.OutputsBlockName);
				AddChild(block);
			}
			return block;
		}

		/// <summary>
		/// Rearrange blocks depending on their offset.
		/// </summary>
		public void ReArrange()
		{
			// Port blocks are excluded so their own offsets do not pull the bounds. With no other
			// blocks the Max, Min and Average calls below would throw, so the port blocks are
			// then left where they are.
			var blocks = ChildComponents.Where(p => p is IBlock && !(p is SubTaskInOutBlock)).Select(p => p as IBlock);
			if (!blocks.Any())
			{
				GetOutputsBlock();
				GetInputsBlock();
				UpdateOrder();
				return;
			}
			// Example: blocks spanning OffsetX 200 to 900 put the outputs block at 1200 and the
			// inputs block at -100. Here the inputs block is not clamped to 0.
			double maxOffsetX = blocks.Max(p => p.OffsetX);
			double minOffsetX = blocks.Min(p => p.OffsetX);
			double averageOffsetY = blocks.Average(p => p.OffsetY);

			var outputsBlock = GetOutputsBlock();
			var inputsBlock = GetInputsBlock();
			outputsBlock.OffsetX = maxOffsetX + 300;
			outputsBlock.OffsetY = averageOffsetY;
			inputsBlock.OffsetX = minOffsetX - 300;
			inputsBlock.OffsetY = averageOffsetY;
			UpdateOrder();

			List<SubTaskInOutBlock> inputOutputBlocks = new List<SubTaskInOutBlock>();
			inputOutputBlocks.Add(inputsBlock);
			inputOutputBlocks.Add(outputsBlock);
			// The same list is passed as both the new and the old items, so listeners see a
			// Replace that refreshes the two moved port blocks.
			OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, inputOutputBlocks, inputOutputBlocks));
		}

		/// <summary>
		/// Fill the attached <see cref="IPinOperation"/> in serializable dictionary.
		/// </summary>
		public override void FillPinOperations()
		{
			// The dictionaries are rebuilt on every call, so pins that were removed leave no
			// entries. Pins without an operation are skipped, and a repeated pin name would make
			// Add throw.
			InputOperations = new Dictionary<string, object>();
			foreach (var pin in Inputs.Values)
			{
				if (pin.Operation != null)
				{
					InputOperations.Add(pin.Name, pin.Operation);
				}
			}
			OutputOperations = new Dictionary<string, object>();
			foreach (var pin in Outputs.Values)
			{
				if (pin.Operation != null)
				{
					OutputOperations.Add(pin.Name, pin.Operation);
				}
			}
		}


		public override void CompleteInitialization()
		{
			base.CompleteInitialization();
			// Operations can only be reattached after base initialization, because the pins must
			// already be loaded.
			RearrangePins();
		}

		private void RearrangePins()
		{
			if (InputOperations != null)
			{
				foreach (var pin in Inputs.Values)
				{
					// A pin that has no entry keeps whatever operation it already had.
					if (!InputOperations.ContainsKey(pin.Name))
					{
						continue;
					}
					// The stored value is cast back, so an entry that is not an IPinOperation
					// throws here.
					pin.Operation = (IPinOperation)InputOperations[pin.Name];
					if (pin.Operation != null)
					{
						pin.Operation.AttachedPin = pin;
					}
				}
			}
			if (OutputOperations != null)
			{
				foreach (var pin in Outputs.Values)
				{
					if (!OutputOperations.ContainsKey(pin.Name))
					{
						continue;
					}
					pin.Operation = (IPinOperation)OutputOperations[pin.Name];
					if (pin.Operation != null)
					{
						pin.Operation.AttachedPin = pin;
					}
				}
			}
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			// Only a second port block of the same type is refused; the first inputs block and the
			// first outputs block pass.
			if (component is SubTaskInOutBlock && ChildComponents.Any(p => p.GetType() == component.GetType()))
			{
				throw new ApplicationException(Settings.CannotModifyInputsPortAndOutputsBlocks);
			}

			base.OnAddingChild(component);
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// Makes sure that both port blocks exist once the subtask is registered.
			GetInputsBlock();
			GetOutputsBlock();
		}

		private void OnPinOrderChanged(object sender, EventArgs e)
		{
			// The subtask's input pins appear as outputs of the inputs block. Any sender other
			// than Inputs is treated as Outputs.
			if (sender == Inputs)
			{
				GetInputsBlock().Outputs.NotifyPinOrderChanged();
				return;
			}

			GetOutputsBlock().Inputs.NotifyPinOrderChanged();
		}

		public override bool CanContain(Type childType)
		{
			bool isInputsBlock = childType == typeof(InputsBlock);
			bool isOutputsBlock = childType == typeof(OutputsBlock);
			// This checks Blocks, while OnAddingChild checks ChildComponents.
			bool alreadyContained = (this.Blocks.Any(p => p is InputsBlock) && isInputsBlock)
				|| (this.Blocks.Any(p => p is OutputsBlock) && isOutputsBlock);

			bool canContain = base.CanContain(childType);
			return canContain && !alreadyContained;
		}

		#region IProtectable
		[Saved]
		public string SecurityKey
		{
			get => _protectionController.EncryptedPassword;
			set => _protectionController.EncryptedPassword = value;
		}
		public bool IsProtected => _protectionController.IsProtected;
		public bool CanBeProtected => true;
		public void Protect(string password)
		{
			_protectionController.Protect(password);
			// The event is raised with null args only after the controller call returns, so it is
			// not raised if that call throws.
			ProtectionChanged?.Invoke(this, null);
		}
		public void Unprotect(string password)
		{
			_protectionController.Unprotect(password);
			ProtectionChanged?.Invoke(this, null);
		}
		public bool IsPasswordValid(string password)
		{
			return _protectionController.IsPasswordValid(password);
		}
		public event ProtectionChangedEventHandler ProtectionChanged;
		#endregion

		public void MovePin(int oldIndex, int newIndex, bool isInputPin)
		{
			if (isInputPin)
			{
				MovePin(Inputs, oldIndex, newIndex);
				// The same indices are applied to the port block's pins, so both collections must
				// have matching counts and order.
				MovePin(GetInputsBlock().Outputs, oldIndex, newIndex);
				Inputs.NotifyPinOrderChanged();
			}
			else
			{
				MovePin(Outputs, oldIndex, newIndex);
				MovePin(GetOutputsBlock().Inputs, oldIndex, newIndex);
				Outputs.NotifyPinOrderChanged();
			}
		}

		private void MovePin(PinCollection pins, int oldIndex, int newIndex)
		{
			// Example: with pins at positions 0 to 3, moving 1 to 3 sets that pin's Index to 3 and
			// lowers the pins at positions 2 and 3 by one, giving 1 and 2. An index outside the
			// list throws ArgumentOutOfRangeException.
			List<Pin> list = pins.GetOrderedPins().ToList();
			list[oldIndex].Index = newIndex;
			if (oldIndex < newIndex)
			{
				for (int i = oldIndex + 1; i < newIndex + 1; i++)
				{
					list[i].Index = list[i].Index - 1;
				}
			}
			else
			{
				for (int i = newIndex; i < oldIndex; i++)
				{
					list[i].Index = list[i].Index + 1;
				}
			}
		}
		#region IInputPinCreator

		public Pin CreateInputPin(Type t, string name)
		{
			// The base name comes from the NewParam format with the separator removed. If it is
			// taken, the counter is appended: when both the base name and base1 exist, the result
			// is base2.
			string newName = string.Format(Resources.NewParam, name).Replace(Settings.SeparatorForPropertyName, "");
			int counter = 1;
			while (Inputs.Any(p => p.Key == newName))
			{
				newName = string.Format(Resources.NewParam, name).Replace(Settings.SeparatorForPropertyName, "") + counter;
				counter++;
			}

			SubTaskInOutBlockPin pin = new SubTaskInOutBlockPin(newName, t, this);
			// The new pin goes after the current highest Index, or at 0 when there are no inputs
			// yet.
			pin.Index = Inputs.Any() ? Inputs.Max(p => p.Value.Index) + 1 : 0;
			pin.IsInput = true;
			Inputs.Add(newName, pin);
			return pin;
		}

		public bool CanCreateInputPin(Type type)
		{
			return true;
		}
		#endregion
	}
}
