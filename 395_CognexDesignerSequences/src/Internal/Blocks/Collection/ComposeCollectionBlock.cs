using System;

namespace Cognex.Designer.Sequences.Internal.Blocks.Collection
{
    using System.Collections;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Sequences.Internal.Blocks.Helpers;

    /// <summary>
    /// The compose collection block.
    /// </summary>
    [Category("Data Manipulation.Collection")]
    [DisplayName("Compose Collection")]
    [TypeName("ComposeCollectionBlock")]
    [FixedPinConfiguration]
    [Description("Creates a collection from a set of homogeneous values.")]
    public class ComposeCollectionBlock : ConfigurableBlock, ICollectionHandlerBlock
    {
        /// <summary>
        /// The visible pins
        /// </summary>
        private PinCollectionVisibilitySettings visiblePins;

        /// <summary>
        /// Gets or sets the size of the collection.
        /// </summary>
        /// <value>The size of the collection.</value>
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [DisplayName("Collection Size")]
        [TypeEditor("int", 0, 100000)]
        [Category("Common")]
        public int CollectionSize
        {
            get
            {
                return this.VisiblePins.CollectionSize;
            }

            set
            {
                this.VisiblePins.CollectionSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the element.
        /// </summary>
        /// <value>The type of the element.</value>
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [DisplayName("Element Type")]
        [TypeEditor("Type")]
        [Category("Common")]
        public Type ElementType
        {
            get
            {
                return this.VisiblePins.ElementType;
            }

            set
            {
                this.VisiblePins.ElementType = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the collection.
        /// </summary>
        /// <value>The type of the collection</value>
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [DisplayName("Collection Type")]
        [Category("Common")]
        public CollectionType CollectionType
        {
            get
            {
                return this.VisiblePins.CollectionType ?? CollectionType.Array;
            }

            set
            {
                this.VisiblePins.CollectionType = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible pins.
        /// </summary>
        /// <value>The visible pins.</value>
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Category("Common")]
        [DisplayName("Visible Pins")]
        [Saved]
        public PinCollectionVisibilitySettings VisiblePins
        {
            get
            {
                return this.visiblePins;
            }

            set
            {
                // Assigning the same settings object again does nothing, which avoids
                // resubscribing the handler twice and rebuilding pins needlessly.
                if (this.visiblePins != value)
                {
                    var previous = this.visiblePins;
                    this.visiblePins = value;
                    this.OnVisiblePinsChanged(previous, this.visiblePins);
                    this.OnPropertyChanged(() => this.VisiblePins);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Processes inputs and transforms them to outputs.
        /// </summary>
        protected override void ExecuteSequence()
        {
            var outputType = this.CollectionType.ToCollectionType(this.ElementType);
            IList input = null;
            // The array always has CollectionSize slots, visible or not; slots with no input pin
            // keep the element type's default, e.g. size 4 with visible indexes {1, 3} gives int[]
            // { 0, a, 0, b }.
            input = Activator.CreateInstance(this.ElementType.MakeArrayType(), this.CollectionSize) as IList;
            foreach (var pin in this.Inputs.Values)
            {
                // A null pin value cannot be stored in a value-type array, so the element type's
                // default instance is written instead; reference types keep the null.
                input[pin.Index] = this.ElementType.IsValueType && pin.Value == null
                                       ? Activator.CreateInstance(this.ElementType)
                                       : pin.Value;
            }

            // ToCollectionType gave the list type here, which is built by passing the filled array
            // to its constructor; for arrays the array itself is the output.
            if (this.CollectionType == CollectionType.List)
            {
                var finalInput = input;
                input = (IList)Activator.CreateInstance(outputType, finalInput);
            }

            this.Outputs[Resource.Collection].Value = input;
        }

        /// <summary>
        /// Controls pin visibility in block and the type of pins.
        /// </summary>
        private void UpdatePins()
        {
            this.RefreshPins();

            // Existing pins can be kept only while their type still matches ElementType; after a
            // type change every input is rebuilt so no pin keeps the old type.
            if (this.Inputs.Any() && this.Inputs.First().Value.Type == this.ElementType)
            {
                this.SynchronizeInputs(Resource.InputNameFormatString);
            }
            else
            {
                this.RecreateInputs(Resource.InputNameFormatString);
            }

            this.Inputs.NotifyPinOrderChanged();
            this.Outputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// Removes all inputs and creates one for each visible index below the collection size.
        /// </summary>
        /// <param name="nameFormat">The format of the input names.</param>
        private void RecreateInputs(string nameFormat)
        {
            this.Inputs.Clear();
            for (var index = 0; index < this.CollectionSize; index++)
            {
                // Visible indexes at or above CollectionSize get no pin, so shrinking the size
                // hides them without changing the visibility settings.
                if (this.VisiblePins.VisibleIndexes.Contains(index))
                {
                    var pin = new Pin { Name = string.Format(nameFormat, index), Index = index, IsInput = true, Parent = this, Type = this.ElementType };
                    this.Inputs.Add(string.Format(nameFormat, index), pin);
                }
            }
        }

        /// <summary>
        /// Removes the inputs that are no longer visible and adds the missing visible ones.
        /// </summary>
        /// <param name="nameFormat">The format of the input names.</param>
        private void SynchronizeInputs(string nameFormat)
        {
            // The list is copied with ToList before removing so the dictionary is not changed
            // while it is being enumerated.
            this.Inputs.Values.Where(p => p.Index >= this.CollectionSize || !this.VisiblePins.VisibleIndexes.Contains(p.Index)).ToList().ForEach(p => this.Inputs.Remove(p.Name));
            // Like RecreateInputs, only visible indexes below CollectionSize get a pin.
            foreach (var visibleIndex in this.VisiblePins.VisibleIndexes)
            {
                if (visibleIndex < this.CollectionSize && this.Inputs.Values.All(p => p.Index != visibleIndex))
                {
                    var pin = new Pin { Name = string.Format(nameFormat, visibleIndex), Index = visibleIndex, IsInput = true, Parent = this, Type = this.ElementType };
                    this.Inputs.Add(string.Format(nameFormat, visibleIndex), pin);
                }
            }
        }

        /// <summary>
        /// Refreshes the outputs.
        /// </summary>
        private void RefreshPins()
        {
            // CollectionType falls back to Array when the settings hold none, so the output type
            // is always defined by the current settings.
            var outputType = this.CollectionType.ToCollectionType(this.ElementType);
            if (!this.Outputs.ContainsKey(Resource.Collection))
            {
                this.Outputs.Add(Resource.Collection, new Pin { Name = Resource.Collection, Index = 0, IsInput = false, Parent = this, Type = outputType });
            }
            else
            {
                // The output pin is replaced rather than retyped whenever the collection type or
                // element type changes, so its old connections go with it.
                if (this.Outputs[Resource.Collection].Type != outputType)
                {
                    this.Outputs.Remove(Resource.Collection);
                    this.Outputs.Add(Resource.Collection, new Pin { Name = Resource.Collection, Index = 0, IsInput = false, Parent = this, Type = outputType });
                }
            }
        }

        /// <summary>
        /// Moves the change subscription to the new settings and updates the pins.
        /// </summary>
        /// <param name="previous">The previous settings.</param>
        /// <param name="current">The current settings.</param>
        private void OnVisiblePinsChanged(PinCollectionVisibilitySettings previous, PinCollectionVisibilitySettings current)
        {
            // The handler is moved from the old settings to the new ones so edits to a replaced
            // settings object no longer update this block.
            if (previous != null)
            {
                previous.PropertyChanged -= this.Settings_PropertyChanged;
            }

            if (current != null)
            {
                current.PropertyChanged += this.Settings_PropertyChanged;
                // The three properties read through VisiblePins, so a new settings object changes
                // all of them at once and each is announced.
                this.OnPropertyChanged(() => this.CollectionSize);
                this.OnPropertyChanged(() => this.ElementType);
                this.OnPropertyChanged(() => this.CollectionType);
            }

            // Runs even when the settings become null; UpdatePins then reads through a null
            // VisiblePins.
            this.UpdatePins();
        }

        /// <summary>
        /// Called when settings properties are changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // VisibleIndexes is not a block property, so its name is not forwarded; the
            // VisiblePins notification below covers it.
            if (!e.PropertyNameEquals(() => this.VisiblePins.VisibleIndexes))
            {
                this.OnPropertyChanged(e.PropertyName);
            }

            this.UpdatePins();
            // Any change inside the settings is also reported as a change of VisiblePins, so
            // editors bound to the whole settings object refresh.
            this.OnPropertyChanged(() => this.VisiblePins);
        }

        /// <summary>
        /// Called after block loading is complete.
        /// </summary>
        protected override void CompleteLoading()
        {
        }
    }
}
