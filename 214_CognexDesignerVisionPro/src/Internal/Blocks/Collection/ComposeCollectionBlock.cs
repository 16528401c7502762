/*
 * Builds an array or list from a configurable set of input pins and publishes it on a single
 * "Collection" output pin. Size, element type and collection type all live in one
 * PinCollectionVisibilitySettings object, and the block's three matching properties read and write
 * through it. Replacing that object, or any change it reports, leads to UpdatePins. UpdatePins
 * recreates the output pin when its type no longer fits, then either adjusts the input pins in
 * place or rebuilds them all. At execution each input pin's value lands in the slot given by its
 * Index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Internal.Helpers;
using Cognex.Designer.VisionPro.Properties;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Collection
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [TypeName("ComposeCollectionBlock")]
    [Category(typeof(Resources), "DataManipulationCollection", "Data Manipulation")]
    [DisplayName(typeof(Resources), "ComposeCollection")]
    [Description(typeof(Resources), "CreatesACollectionFromASetOfHomogeneousValues")]
    [Cognex.Designer.Sequences.Internal.FixedPinConfiguration]
    public class ComposeCollectionBlock : ConfigurableBlock, ICollectionHandlerBlock
    {
        /// <summary>
        /// Formatted with a pin index, e.g. 2 gives "Element2"; the result is both the Inputs key
        /// and the pin name, so removal by name finds the same entry.
        /// </summary>
        private const string InputPinNamePattern = "Element{0}";

        private PinCollectionVisibilitySettings visiblePins;

        public ComposeCollectionBlock()
        {
            // Assigning through the property rather than the field subscribes to the settings'
            // change events before the size is set.
            this.VisiblePins = new PinCollectionVisibilitySettings(new CollectionType?(CollectionType.Array), typeof (int), 0);
            this.CollectionSize = 3;
            this.UpdatePins();
        }

        [DisplayName(typeof(Resources), "CollectionSize")]
        [TypeEditor("int", new object[] {0, 100000})]
        [Category(typeof(Resources), "Common")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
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

        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "CollectionType")]
        public CollectionType CollectionType
        {
            get
            {
                CollectionType? collectionType = this.VisiblePins.CollectionType;
                // An unset collection type on the settings reads as Array.
                return collectionType ?? CollectionType.Array;
            }
            set
            {
                this.VisiblePins.CollectionType = new CollectionType?(value);
            }
        }

        [DisplayName(typeof(Resources), "ElementType")]
        [TypeEditor("Type", new object[] {})]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Category(typeof(Resources), "Common")]
        public System.Type ElementType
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

        [Saved]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [DisplayName(typeof(Resources), "VisiblePins")]
        [Category(typeof(Resources), "Common")]
        public PinCollectionVisibilitySettings VisiblePins
        {
            get
            {
                return this.visiblePins;
            }
            set
            {
                // Reassigning the same instance returns early, so the handler is not subscribed a
                // second time.
                if ((object) this.visiblePins == (object) value)
                    return;
                PinCollectionVisibilitySettings collectionVisibilitySettings = this.visiblePins;
                this.visiblePins = value;
                // Handlers are moved and pins rebuilt before listeners hear that VisiblePins
                // changed.
                this.OnVisiblePinsPropertyChanged(collectionVisibilitySettings, this.visiblePins);
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>) (() => (object) this.VisiblePins));
            }
        }

        protected override void CompleteLoading()
        {
        }

        protected override void ExecuteSequence()
        {
            System.Type collectionType = CollectionTypeExtensions.ToCollectionType(this.CollectionType, this.ElementType);
            // Creates an array of CollectionSize elements, e.g. size 3 with int gives {0, 0, 0};
            // slots with no input pin keep that default.
            IList list1 = Activator.CreateInstance(this.ElementType.MakeArrayType(), (object) this.CollectionSize) as IList;
            foreach (Pin pin in this.Inputs.Values)
                list1[pin.Index] = this.ElementType.IsValueType && pin.Value == null ? Activator.CreateInstance(this.ElementType) : pin.Value;
            // For List, the type from ToCollectionType is constructed with the filled array as its
            // one argument; any other collection type outputs the array itself.
            IList list2 = this.CollectionType != CollectionType.List ? list1 : (IList) Activator.CreateInstance(collectionType, (object) list1);
            this.Outputs["Collection"].Value = (object) list2;
        }

        private void AddVisibilityPins(string namePattern)
        {
            // Full rebuild: every pin is discarded and only visible indexes below CollectionSize
            // are recreated.
            this.Inputs.Clear();
            for (int index = 0; index < this.CollectionSize; ++index)
            {
                if (this.VisiblePins.VisibleIndexes.Contains<int>(index))
                    this.Inputs.Add(string.Format(namePattern, (object) index), new Pin()
                    {
                        Name = string.Format(namePattern, (object) index),
                        Index = index,
                        IsInput = true,
                        Parent = (IBlock) this,
                        Type = this.ElementType
                    });
            }
        }

        private void OnVisiblePinsPropertyChanged(PinCollectionVisibilitySettings oldValue, PinCollectionVisibilitySettings newValue)
        {
            // Unhooks the replaced instance so its later changes no longer rebuild this block's
            // pins.
            if (oldValue != null)
                oldValue.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnVisiblePinsChanged);
            if (newValue != null)
            {
                newValue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnVisiblePinsChanged);
                // The three forwarding properties now read from the new instance, so all three are
                // reported as changed.
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>) (() => (object) this.CollectionSize));
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>) (() => (object) this.ElementType));
                this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>) (() => this.CollectionType));
            }
            this.UpdatePins();
        }

        private void OnVisiblePinsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The other names are forwarded as they are because the block's forwarding properties
            // share them; VisibleIndexes has no such property on the block.
            if (!e.PropertyNameEquals((System.Linq.Expressions.Expression<System.Func<object>>) (() => this.VisiblePins.VisibleIndexes)))
                this.OnPropertyChanged(e.PropertyName);
            this.UpdatePins();
            // VisiblePins is reported as changed too, since its contents changed even though the
            // instance did not.
            this.OnPropertyChanged((System.Linq.Expressions.Expression<System.Func<object>>) (() => this.VisiblePins));
        }

        private void CollectionTypeChanged()
        {
            System.Type collectionType = CollectionTypeExtensions.ToCollectionType(this.CollectionType, this.ElementType);
            // The output pin stays untouched when its type already matches; it is replaced only
            // when the element or collection type changed.
            if (this.Outputs.ContainsKey("Collection") && this.Outputs["Collection"].Type == collectionType)
                return;
            if (this.Outputs.ContainsKey("Collection"))
                this.Outputs.Remove("Collection");
            this.Outputs.Add("Collection", new Pin()
            {
                Name = "Collection",
                Index = 0,
                IsInput = false,
                Parent = (IBlock) this,
                Type = collectionType
            });
        }

        private void VisibleIndexesChanged(string namePattern)
        {
            // Picks pins now out of range or hidden, e.g. shrinking size from 5 to 3 picks
            // Element3 and Element4; ToList takes the snapshot before the dictionary is changed.
            List<Pin> list = this.Inputs.Values.Where<Pin>(p => p.Index >= this.CollectionSize || !this.VisiblePins.VisibleIndexes.Contains<int>(p.Index)).ToList<Pin>();
            foreach (Pin pin in list)
                this.Inputs.Remove(pin.Name);
            foreach (int index in this.VisiblePins.VisibleIndexes)
            {
                // A local copy is captured by the All predicate below.
                int i = index;
                // Adds only indexes below CollectionSize that have no pin yet, so a repeated
                // visible index adds one pin.
                if (i < this.CollectionSize && this.Inputs.Values.All<Pin>(p => p.Index != i))
                    this.Inputs.Add(string.Format(namePattern, (object) i), new Pin()
                    {
                        Name = string.Format(namePattern, (object) i),
                        Index = i,
                        IsInput = true,
                        Parent = (IBlock) this,
                        Type = this.ElementType
                    });
            }
        }

        private void UpdatePins()
        {
            this.CollectionTypeChanged();
            // Only the first input pin's type is compared: if it still equals ElementType, pins
            // are adjusted in place; if there are no pins or the type changed, e.g. int to double,
            // all are recreated with the new type.
            if (this.Inputs.Any<KeyValuePair<string, Pin>>() && this.Inputs.First<KeyValuePair<string, Pin>>().Value.Type == this.ElementType)
                this.VisibleIndexesChanged(InputPinNamePattern);
            else
                this.AddVisibilityPins(InputPinNamePattern);
            // Both pin collections report a new order after any add or remove.
            this.Inputs.NotifyPinOrderChanged();
            this.Outputs.NotifyPinOrderChanged();
        }
    }
}
