/*
 * Implements a block that nests other blocks and exposes its own input and output pins. Those pins
 * are mirrored by one InputsBlock child and one OutputsBlock child, and on a move the mirrored
 * collections (the InputsBlock's outputs and the OutputsBlock's inputs) are reordered with the
 * same indices. The two children are created on demand by GetInputsBlock and GetOutputsBlock,
 * which place them left and right of the other blocks; CanContain and OnAddingChild keep them
 * single. FillPinOperations flattens pin operations into name-keyed dictionaries for saving, and
 * CompleteInitialization reattaches them to pins after load. Password protection is delegated to a
 * ProtectionController.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Database;
using Cognex.Designer.Core.Deployment;
using Cognex.Designer.Core.Home;
using Cognex.Designer.Core.Hostable;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Sequences.Blocks.InputOutputBlocks.UndoRedoActions;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
	[TypeAlias("SubSequence", "Sequence")]
	[DisplayName(typeof(Resources), "SubTask")]
	[Category(typeof(Resources), "Structure", "Structure")]
	[TypeName("SubTask")]
	[Description(typeof(Resources), "EncapsulatesMultipleBlocksIntoASingleBlock")]
	[Published("SubTask")]
	public class SubTask : Sequence, IInputOutputOperationSupport, IPinReorderingSupport, IInputPinCreator, IProtectable, IApplicationComponent
	{
		/// <summary>
		/// Maps pin name to pin operation. FillPinOperations rebuilds it and AttachOperationsToPins
		/// reads it back; it stays null until one of them or the setter assigns it.
		/// </summary>
		private Dictionary<string, object> _outputOperations;

		private Dictionary<string, object> _inputOperations;

		private readonly ProtectionController _protectionController;

		[Saved]
		public override PinCollection Inputs
		{
			get
			{
				return base.Inputs;
			}
			set
			{
				// The setter does not replace the collection: it parents each incoming pin to this
				// SubTask and appends it to the existing base collection. The PinOrderChanged
				// subscription made in the constructor therefore stays attached to the collection
				// in use.
				foreach (KeyValuePair<string, Pin> keyValuePair in value)
				{
					keyValuePair.Value.Parent = this;
					Inputs.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		[Saved]
		public override PinCollection Outputs
		{
			get
			{
				return base.Outputs;
			}
			set
			{
				foreach (KeyValuePair<string, Pin> keyValuePair in value)
				{
					keyValuePair.Value.Parent = this;
					Outputs.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		[Saved]
		public Dictionary<string, object> OutputOperations
		{
			get
			{
				return this._outputOperations;
			}
			set
			{
				this._outputOperations = value;
			}
		}

		[Saved]
		public Dictionary<string, object> InputOperations
		{
			get
			{
				return this._inputOperations;
			}
			set
			{
				this._inputOperations = value;
			}
		}

		public SubTask(IRegister register, ISystemInformation systemInformation = null, [ImportMany] IEnumerable<ITaskContentVerifier> taskContentVerifiers = null) : base(register, systemInformation, taskContentVerifiers)
		{
			this._protectionController = new ProtectionController();
			// A reorder on either of this SubTask's pin collections is forwarded to the matching
			// in/out block by PinOrderChanged.
			base.Inputs.PinOrderChanged += this.PinOrderChanged;
			base.Outputs.PinOrderChanged += this.PinOrderChanged;
		}

		/// <summary>
		/// SingleOrDefault throws if two InputsBlocks are already children. When none exists, the
		/// new one goes 300 left of the leftmost ordinary block, clamped to at least 0, at the
		/// blocks' average Y, raised to at least 500. For example, blocks at X 400 and 900 with Y
		/// 200 and 600 give (100, 500). With no ordinary blocks it goes to (500, 500).
		/// </summary>
		public virtual InputsBlock GetInputsBlock()
		{
			InputsBlock inputsBlock = base.ChildComponents.SingleOrDefault((IProjectComponent p) => p is InputsBlock) as InputsBlock;
			bool flag = inputsBlock != null;
			InputsBlock result;
			if (flag)
			{
				result = inputsBlock;
			}
			else
			{
				List<IProjectComponent> list = (from p in base.ChildComponents
				where p is IBlock && !(p is SubTaskInOutBlock)
				select p).ToList<IProjectComponent>();
				bool flag2 = list.Any<IProjectComponent>();
				double offsetX;
				double offsetY;
				if (flag2)
				{
					offsetX = Math.Max(list.Min((IProjectComponent p) => (double)((IBlock)p).OffsetX) - 300.0, 0.0);
					offsetY = Math.Max(list.Average((IProjectComponent p) => (double)((IBlock)p).OffsetY), 500.0);
				}
				else
				{
					offsetX = 500.0;
					offsetY = 500.0;
				}
				inputsBlock = (InputsBlock)SequenceService.CreateBlock(typeof(InputsBlock), this, offsetX, offsetY, "None");
				base.AddChild(inputsBlock);
				result = inputsBlock;
			}
			return result;
		}

		/// <summary>
		/// Mirrors GetInputsBlock, but places the new block 300 right of the rightmost ordinary
		/// block, with no clamp on X. For example, blocks at X 400 and 900 give X 1200, and with no
		/// blocks it goes to (800, 500).
		/// </summary>
		public OutputsBlock GetOutputsBlock()
		{
			OutputsBlock outputsBlock = base.ChildComponents.SingleOrDefault((IProjectComponent p) => p is OutputsBlock) as OutputsBlock;
			bool flag = outputsBlock == null;
			if (flag)
			{
				List<IProjectComponent> list = (from p in base.ChildComponents
				where p is IBlock && !(p is SubTaskInOutBlock)
				select p).ToList<IProjectComponent>();
				bool flag2 = list.Any<IProjectComponent>();
				double offsetX;
				double offsetY;
				if (flag2)
				{
					offsetX = list.Max((IProjectComponent p) => (double)((IBlock)p).OffsetX) + 300.0;
					offsetY = Math.Max(list.Average((IProjectComponent p) => (double)((IBlock)p).OffsetY), 500.0);
				}
				else
				{
					offsetX = 800.0;
					offsetY = 500.0;
				}
				outputsBlock = (OutputsBlock)SequenceService.CreateBlock(typeof(OutputsBlock), this, offsetX, offsetY, "None");
				base.AddChild(outputsBlock);
			}
			return outputsBlock;
		}

		public void ReArrange()
		{
			IEnumerable<IBlock> blocks = base.ChildComponents.Where((IProjectComponent p) => p is IBlock && !(p is SubTaskInOutBlock)).Select((IProjectComponent p) => p as IBlock);
			// Max, Min and Average throw when the SubTask holds no ordinary blocks, so then the
			// in/out blocks are left where they are. They are excluded from these extents.
			if (!blocks.Any())
			{
				this.GetOutputsBlock();
				this.GetInputsBlock();
				this.UpdateOrder();
				return;
			}
			// Unlike the create-on-demand placement, nothing here is clamped. For example, blocks
			// at X 100 and 600 with Y 200 and 400 put the outputs block at (900, 300) and the
			// inputs block at (-200, 300).
			double num = blocks.Max((IBlock p) => (double)p.OffsetX);
			double num2 = blocks.Min((IBlock p) => (double)p.OffsetX);
			double num3 = blocks.Average((IBlock p) => (double)p.OffsetY);
			OutputsBlock outputsBlock = this.GetOutputsBlock();
			InputsBlock inputsBlock = this.GetInputsBlock();
			outputsBlock.OffsetX = num + 300.0;
			outputsBlock.OffsetY = num3;
			inputsBlock.OffsetX = num2 - 300.0;
			inputsBlock.OffsetY = num3;
			this.UpdateOrder();
			List<SubTaskInOutBlock> oldItems = new List<SubTaskInOutBlock>
			{
				inputsBlock,
				outputsBlock
			};
			// Raises a Replace change listing both in/out blocks as old and new items, reporting
			// their moved positions without changing membership.
			base.OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, oldItems, oldItems));
		}

		/// <summary>
		/// Both dictionaries are rebuilt from scratch, and pins without an operation are left out.
		/// Because entries are keyed by pin Name, two pins with the same Name would make Add throw.
		/// </summary>
		public override void FillPinOperations()
		{
			this.InputOperations = new Dictionary<string, object>();
			foreach (Pin pin in this.Inputs.Values)
			{
				bool flag = pin.Operation != null;
				if (flag)
				{
					this.InputOperations.Add(pin.Name, pin.Operation);
				}
			}
			this.OutputOperations = new Dictionary<string, object>();
			foreach (Pin pin2 in this.Outputs.Values)
			{
				bool flag2 = pin2.Operation != null;
				if (flag2)
				{
					this.OutputOperations.Add(pin2.Name, pin2.Operation);
				}
			}
		}

		public override void CompleteInitialization()
		{
			base.CompleteInitialization();
			// Runs after base initialization, using whatever dictionaries were loaded into
			// InputOperations and OutputOperations.
			this.AttachOperationsToPins();
		}

		/// <summary>
		/// A null dictionary is skipped. A pin with no entry keeps its current operation. A stored
		/// value that is not an IPinOperation throws InvalidCastException on the cast. When an
		/// operation is non-null, it gets a back-reference to its pin.
		/// </summary>
		private void AttachOperationsToPins()
		{
			Dictionary<string, object> inputOperations = this.InputOperations;
			bool flag = inputOperations != null;
			if (flag)
			{
				foreach (Pin pin in this.Inputs.Values)
				{
					bool flag2 = inputOperations.ContainsKey(pin.Name);
					if (flag2)
					{
						pin.Operation = (IPinOperation)inputOperations[pin.Name];
						bool flag3 = pin.Operation != null;
						if (flag3)
						{
							pin.Operation.AttachedPin = pin;
						}
					}
				}
			}
			Dictionary<string, object> outputOperations = this.OutputOperations;
			bool flag4 = outputOperations != null;
			if (flag4)
			{
				foreach (Pin pin2 in this.Outputs.Values)
				{
					bool flag5 = outputOperations.ContainsKey(pin2.Name);
					if (flag5)
					{
						pin2.Operation = (IPinOperation)outputOperations[pin2.Name];
						bool flag6 = pin2.Operation != null;
						if (flag6)
						{
							pin2.Operation.AttachedPin = pin2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Refuses a second InputsBlock or OutputsBlock and otherwise defers to the base rules. The
		/// test is exact type equality against the current Blocks.
		/// </summary>
		public override bool CanContain(Type childType, ProjectContent childContent = null)
		{
			bool flag2 = childType == typeof(InputsBlock);
			bool flag3 = childType == typeof(OutputsBlock);
			bool flag4 = flag2 && this.Blocks.Any((IBlock p) => p is InputsBlock);
			bool result;
			if (flag4)
			{
				result = false;
			}
			else
			{
				bool flag5 = flag3 && this.Blocks.Any((IBlock p) => p is OutputsBlock);
				if (flag5)
				{
					result = false;
				}
				else
				{
					bool flag6 = !base.CanContain(childType, childContent);
					result = !flag6;
				}
			}
			return result;
		}

		protected override void OnAddingChild(IProjectComponent component)
		{
			// Compares runtime types, so adding a SubTaskInOutBlock of a type already among the
			// children throws ApplicationException before the base add runs. Other components pass
			// straight to the base.
			bool flag = component is SubTaskInOutBlock;
			if (flag)
			{
				bool flag2 = base.ChildComponents.Any((IProjectComponent p) => p.GetType() == component.GetType());
				if (flag2)
				{
					throw new ApplicationException("subtask只能包含一個參數輸入/輸出方塊。");
				}
			}
			base.OnAddingChild(component);
		}

		/// <summary>
		/// Once registration completes, both in/out blocks are guaranteed to exist, with the inputs
		/// block created first.
		/// </summary>
		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			this.GetInputsBlock();
			this.GetOutputsBlock();
		}

		private void PinOrderChanged(object sender, EventArgs e)
		{
			// The sender is compared by reference with Inputs; any other sender is treated as the
			// Outputs collection.
			bool flag = sender == this.Inputs;
			if (flag)
			{
				this.GetInputsBlock().Outputs.NotifyPinOrderChanged();
			}
			else
			{
				this.GetOutputsBlock().Inputs.NotifyPinOrderChanged();
			}
		}

		/// <summary>
		/// Persists the controller's encrypted password, so a reloaded SubTask keeps its protection
		/// state.
		/// </summary>
		[Saved]
		public string SecurityKey
		{
			get
			{
				return this._protectionController.EncryptedPassword;
			}
			set
			{
				this._protectionController.EncryptedPassword = value;
			}
		}

		public event ProtectionChangedEventHandler ProtectionChanged;

		public bool IsProtected
		{
			get
			{
				return this._protectionController.IsProtected;
			}
		}

		public bool CanBeProtected
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// ProtectionChanged is raised with null event args, and only after the controller call
		/// returns. If Protect throws, no event fires.
		/// </summary>
		public void Protect(string password)
		{
			this._protectionController.Protect(password);
			ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
			bool flag = protectionChanged != null;
			if (flag)
			{
				protectionChanged(this, null);
			}
		}

		/// <summary>
		/// Same pattern as Protect: the event follows a controller call that returns normally.
		/// </summary>
		public void Unprotect(string password)
		{
			this._protectionController.Unprotect(password);
			ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
			bool flag = protectionChanged != null;
			if (flag)
			{
				protectionChanged(this, null);
			}
		}

		public bool IsPasswordValid(string password)
		{
			return this._protectionController.IsPasswordValid(password);
		}

		/// <summary>
		/// The same index move is applied to this SubTask's pin collection and to the mirrored
		/// collection on the in/out block. This keeps pin N of the SubTask paired with pin N of the
		/// block. Only the SubTask's own collection is then notified.
		/// </summary>
		public void MovePin(int oldIndex, int newIndex, bool isInputPin)
		{
			if (isInputPin)
			{
				this.MovePin(this.Inputs, oldIndex, newIndex);
				this.MovePin(this.GetInputsBlock().Outputs, oldIndex, newIndex);
				this.Inputs.NotifyPinOrderChanged();
			}
			else
			{
				this.MovePin(this.Outputs, oldIndex, newIndex);
				this.MovePin(this.GetOutputsBlock().Inputs, oldIndex, newIndex);
				this.Outputs.NotifyPinOrderChanged();
			}
		}

		/// <summary>
		/// Reorders by rewriting Index values rather than moving list entries. It assumes list
		/// positions equal Index values and that both indices are in range, otherwise list access
		/// throws. Moving 1 to 3 in pins 0 to 4 decrements the pins at positions 2 and 3 to 1 and
		/// 2, then sets the moved pin to 3. Moving 3 to 1 increments positions 1 and 2 instead.
		/// </summary>
		private void MovePin(PinCollection pinCollectionToMove, int oldIndex, int newIndex)
		{
			List<Pin> list = pinCollectionToMove.GetOrderedPins().ToList<Pin>();
			bool flag = oldIndex < newIndex;
			if (flag)
			{
				for (int i = oldIndex + 1; i < newIndex + 1; i++)
				{
					Pin pin = list[i];
					pin.Index = pin.Index - 1;
				}
			}
			else
			{
				for (int j = newIndex; j < oldIndex; j++)
				{
					Pin pin2 = list[j];
					pin2.Index = pin2.Index + 1;
				}
			}
			list[oldIndex].Index = newIndex;
		}

		public Pin CreateInputPin(Type t, string name)
		{
			// Replace strips every occurrence of "Name". "ValueName" first tries "ValueData"; if
			// that key is taken, it tries "Value(1)", "Value(2)" and so on, which no longer carry
			// the "Data" suffix.
			string pureName = (name + "Data").Replace("Name", "");
			int num = 1;
			while (base.Inputs.Any((KeyValuePair<string, Pin> p) => p.Key == pureName))
			{
				pureName = string.Format("{0}({1})", name, num++).Replace("Name", "");
			}
			// The new pin's Index is one past the current highest, or 0 when there are no inputs.
			// It is added only to this SubTask's Inputs, not to the InputsBlock.
			SubTaskInOutBlockPin result = new SubTaskInOutBlockPin(pureName, t, this)
			{
				Index = (base.Inputs.Any<KeyValuePair<string, Pin>>() ? (base.Inputs.Max((KeyValuePair<string, Pin> p) => p.Value.Index) + 1) : 0),
				IsInput = true
			};
			base.Inputs.Add(pureName, result);
			return result;
		}

		/// <summary>
		/// Every type is accepted.
		/// </summary>
		public bool CanCreateInputPin(Type type)
		{
			return true;
		}
	}
}
