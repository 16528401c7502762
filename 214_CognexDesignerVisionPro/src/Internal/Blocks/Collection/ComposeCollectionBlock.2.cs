using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Internal.Helpers;
using Cognex.Designer.VisionPro.Properties;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Collection
{
	[DisplayName(typeof(Resources), "ComposeCollection")]
	[Category(typeof(Resources), "DataManipulationCollection", "Data Manipulation")]
	[Description(typeof(Resources), "CreatesACollectionFromASetOfHomogeneousValues")]
	[FixedPinConfiguration]
	[TypeName("ComposeCollectionBlock")]
	public class ComposeCollectionBlock : ConfigurableBlock, ICollectionHandlerBlock
	{
		private PinCollectionVisibilitySettings visiblePins;
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ComposeCollectionBlock"/> class.
		/// </summary>
		public ComposeCollectionBlock()
		{
			// The settings must exist before CollectionSize is assigned, because that property
			// reads and writes through VisiblePins.
			VisiblePins = new PinCollectionVisibilitySettings(CollectionType.Array, typeof(int), 0);
			CollectionSize = 3;
			UpdatePins();
		}

		#endregion // Construction

		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="ComposeCollectionBlock.CollectionSize"/> of the source collection.
		/// </summary>
		[BlockProperty(ConfigurationOption.Static)]
		[TypeEditor("int", 0, 100000)]
		[DisplayName(typeof(Resources), "CollectionSize")]
		[Category(typeof(Resources), "Common")]
		public int CollectionSize
		{
			get { return VisiblePins.CollectionSize; }
			set { VisiblePins.CollectionSize = value; }
		}

		/// <summary>
		/// Represents the target <see cref="CollectionType"/> of the composition operation.
		/// </summary>
		[DisplayName(typeof(Resources), "CollectionType")]
		[Category(typeof(Resources), "Common")]
		[BlockProperty(ConfigurationOption.Static)]
		public CollectionType CollectionType
		{
			// If the settings have no collection type, Array is used.
			get { return VisiblePins.CollectionType ?? CollectionType.Array; }
			set { VisiblePins.CollectionType = value; }
		}

		/// <summary>
		/// Represents the target <see cref="ElementType"/> of the composition operation.
		/// </summary>
		[DisplayName(typeof(Resources), "ElementType")]
		[Category(typeof(Resources), "Common")]
		[BlockProperty(ConfigurationOption.Static)]
		[TypeEditor("Type")]
		public Type ElementType
		{
			get { return VisiblePins.ElementType; }
			set { VisiblePins.ElementType = value; }
		}

		/// <summary>
		/// Gets or sets the number of elements that will be visible on the instance.
		/// </summary>
		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "VisiblePins")]
		[Saved]
		[BlockProperty(ConfigurationOption.Static)]
		public PinCollectionVisibilitySettings VisiblePins
		{
			get { return visiblePins; }
			set
			{
				if (visiblePins != value)
				{
					// The old instance is kept so its PropertyChanged handler can be detached.
					// Otherwise a replaced settings object would keep driving this block.
					PinCollectionVisibilitySettings visiblePin = visiblePins;
					visiblePins = value;
					SetElementCollectionVisibilitySetting(visiblePin, visiblePins);
					OnPropertyChanged(() => VisiblePins);
				}
			}
		}

		#endregion // Properties

		#region ICollectionHandlerBlock Members

		/// <summary>
		/// This method is called after this block has been loaded from persistent storage.
		/// </summary>
		/// <remarks>
		/// If additional processing is needed to complete load, this method is the place to do it.
		/// </remarks>
		protected override void CompleteLoading()
		{ }

		#endregion // ICollectionHandlerBlock Members

		#region Block Members

		/// <summary>
		/// This method is called by the sequencing engine to execute the sequence.
		/// </summary>
		protected override void ExecuteSequence()
		{
			Type collectionOutputType = CollectionType.ToCollectionType(ElementType);
			// The buffer always has CollectionSize elements, whatever the number of input pins.
			// Each pin writes at its own Index, so that Index must stay below CollectionSize.
			IList items = Activator.CreateInstance(ElementType.MakeArrayType(), CollectionSize) as IList;
			foreach (Pin item in Inputs.Values)
			{
				// Pins exist only for visible indexes, so hidden slots keep the array's default
				// value. A disconnected value-type pin yields that type's default instance rather
				// than null, which a value-type array could not hold.
				items[item.Index] = (ElementType.IsValueType && item.Value == null) ? Activator.CreateInstance(ElementType) : item.Value;
			}
			// An array is created in every case. A List output is then built from it through the
			// constructor of the list type that takes a collection.
			IList collection = (CollectionType != CollectionType.List) ? items : (IList)Activator.CreateInstance(collectionOutputType, items);
			Outputs[Strings.CollectionOut].Value = collection;
		}

		#endregion // Block Members
		#region Helpers

		/// <summary>
		/// This method will recreate the inputs of the block based on the number of visible pins chosen by the user.
		/// </summary>
		/// <param name="parameter">The string format to use for the pins that will be recreated.</param>
		private void AddNewInputsToInputs(string parameter)
		{
			this.Inputs.Clear();
			// Slots that are not visible are skipped, so pin indexes can have gaps. For example,
			// with a size of 3 and visible indexes {0, 2}, only two pins are created.
			for (int index = 0; index < CollectionSize; index++)
			{
				if (!VisiblePins.VisibleIndexes.Contains(index))
				{
					continue;
				}

				this.Inputs.Add(string.Format(parameter, index), new Pin
				{
					Name = string.Format(parameter, index),
					Index = index,
					IsInput = true,
					Parent = this,
					Type = this.ElementType
				});
			}
		}

		/// <summary>
		/// Moves to a new instance of the element collection settings.
		/// </summary>
		/// <param name="oldValue">The previous value.</param>
		/// <param name="newValue">The new value.</param>
		void SetElementCollectionVisibilitySetting(PinCollectionVisibilitySettings oldValue, PinCollectionVisibilitySettings newValue)
		{
			if (oldValue != null)
			{
				oldValue.PropertyChanged -= this.SettingsPropertyChanged;
			}

			if (newValue != null)
			{
				newValue.PropertyChanged += this.SettingsPropertyChanged;
				// Replacing the settings object changes all three derived properties at once, so
				// each one is announced.
				base.OnPropertyChanged(() => this.CollectionSize);
				base.OnPropertyChanged(() => this.ElementType);
				base.OnPropertyChanged(() => this.CollectionType);
			}

			this.UpdatePins();
		}

		/// <summary>
		/// Handles a change to one of the properties in the settings.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		void SettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// A change to VisibleIndexes has no matching block property to forward. VisiblePins is
			// raised for it below, as for every other settings change.
			if (!e.PropertyNameEquals(() => VisiblePins.VisibleIndexes))
			{
				base.OnPropertyChanged(e.PropertyName);
			}

			this.UpdatePins();
			this.OnPropertyChanged(() => this.VisiblePins);
		}

		/// <summary>
		/// This method will recreate the output collection of the Collection Composer.
		/// </summary>
		void RecreateOutputs()
		{
			Type collectionOutputType = CollectionType.ToCollectionType(ElementType);
			// The output pin is left alone when its type already matches, so an unchanged output
			// pin is not replaced by a new one.
			if (this.Outputs.ContainsKey(Strings.CollectionOut) && this.Outputs[Strings.CollectionOut].Type == collectionOutputType)
			{
				return;
			}
			this.Outputs.Remove(Strings.CollectionOut);
			this.Outputs.Add(Strings.CollectionOut,
					new Pin
					{
						Name = Strings.CollectionOut,
						Index = 0,
						IsInput = false,
						Parent = this,
						Type = collectionOutputType
					});
		}

		/// <summary>
		/// This method will update the inputs of the block based on the number of visible pins chosen by the user.
		/// </summary>
		/// <param name="parameter">The string format to use for the pins that will be recreated.</param>
		private void InitInputUpdate(string parameter)
		{
			// ToList takes a snapshot first, because removing entries from Inputs while
			// enumerating it would break the enumeration.
			foreach (Pin pin in this.Inputs.Values.Where(p => p.Index >= CollectionSize || !VisiblePins.VisibleIndexes.Contains(p.Index)).ToList())
			{
				this.Inputs.Remove(pin.Name);
			}

			foreach (int visibleIndex in VisiblePins.VisibleIndexes)
			{
				// A pin is added only for an index that no remaining pin already covers, so
				// repeated updates never create duplicate keys.
				if (visibleIndex < CollectionSize && this.Inputs.Values.All(p => p.Index != visibleIndex))
				{
					this.Inputs.Add(string.Format(parameter, visibleIndex),
							new Pin
							{
								Name = string.Format(parameter, visibleIndex),
								Index = visibleIndex,
								IsInput = true,
								Parent = this,
								Type = this.ElementType
							});
				}
			}
		}

		/// <summary>
		/// Recreates the pins of the block when one of the parameters have changed.
		/// </summary>
		void UpdatePins()
		{
			this.RecreateOutputs();

			// A changed element type makes every existing input pin wrong, so all inputs are
			// rebuilt. Otherwise only the visible set is reconciled, which keeps the pins that are
			// still valid.
			if (!this.Inputs.Any() || this.Inputs.First().Value.Type != this.ElementType)
			{
				this.AddNewInputsToInputs(Strings.ElementIn);
			}
			else
			{
				this.InitInputUpdate(Strings.ElementIn);
			}
			Inputs.NotifyPinOrderChanged();
			Outputs.NotifyPinOrderChanged();
		}

		#endregion // Helpers
	}
}
