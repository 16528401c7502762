/*
 * A sequence block that reads a collection from its "Data" input pin and writes the element at
 * position Index to its "Element" output pin. Setting ElementType calls UpdatePins, which rebuilds
 * both pins: Data is typed IList<T> and Element is typed T for the chosen element type.
 * ExecuteSequence indexes an IList directly and walks any other IEnumerable until it reaches the
 * position. Any other input raises an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;

namespace Cognex.Designer.Sequences.Internal.Blocks.Collection
{
    [TypeName("GetByIndexBlock")]
    [DisplayName("Get Data By Index")]
    [Description("The index can be both pin or block property.")]
    [Category("Data Manipulation.Collection")]
    public class GetByIndexBlock : ConfigurableBlock
    {
        private ElementType elementType;
        private int index;

        [Category("Common")]
        [Order(1)]
        [DisplayName("Index")]
        [Saved]
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (index == value)
                {
                    return;
                }
                index = value;
                this.OnPropertyChanged(() => Index);
            }
        }

        [Category("Common")]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Saved]
        [DisplayName("Element Type")]
        public ElementType ElementType
        {
            get
            {
                return elementType;
            }
            set
            {
                if (elementType != value)
                {
                    elementType = value;
                    // The pins are rebuilt before the notification fires, so listeners already see
                    // the new pin types.
                    UpdatePins();

                    this.OnPropertyChanged(() => ElementType);
                }
            }
        }

        protected override void ExecuteSequence()
        {
            object obj = Inputs["Data"].Value;
            IList list = obj as IList;
            IEnumerable enumerable;
            if (list != null)
            {
                var count = list.Count;
                // Valid positions run from 0 to Count - 1; with Count 3, indexes 0, 1 and 2 are
                // read, while 3 or -1 throw.
                if (Index < 0 || Index >= count)
                {
                    throw new InvalidOperationException("Index is out of range");
                }

                Outputs["Element"].Value = list[Index];
                return;
            }
            else if ((enumerable = obj as IEnumerable) != null)
            {
                // num counts the elements visited and flag records whether Index was reached; a
                // negative Index never matches, so it ends as out of range.
                int num = 0;
                bool flag = false;
                IEnumerator enumerator = enumerable.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        if (num == Index)
                        {
                            Outputs["Element"].Value = current;
                            flag = true;
                            break;
                        }
                        num++;
                    }
                }
                finally
                {
                    // The non-generic IEnumerator does not itself implement IDisposable, so
                    // disposal is checked at runtime to release enumerators that do.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

                if (flag)
                {
                    return;
                }
                // Reached when the sequence holds Index or fewer elements, for example Index 5
                // over four items.
                throw new InvalidOperationException("Index is out of range");
            }

            // A null Data value also ends here, because both casts yield null.
            throw new InvalidOperationException("Unsupported data type");
        }

        private void UpdatePins()
        {
            // Only the Element pin's type is compared; if it already matches, both pins are left
            // as they are.
            if (Outputs.ContainsKey("Element") && Outputs["Element"].Type == ElementType.ToType())
            {
                return;
            }

            if (Outputs.ContainsKey("Element"))
            {
                Outputs.Remove("Element");
            }

            if (Inputs.ContainsKey("Data"))
            {
                Inputs.Remove("Data");
            }

            Outputs.Add("Element", new Pin
            {
                Index = 0,
                IsInput = false,
                Name = "Element",
                Parent = this,
                Type = ElementType.ToType(),
            });
            Inputs.Add("Data", new Pin
            {
                Index = 0,
                IsInput = true,
                Name = "Data",
                Parent = this,
                Type = typeof(IList<>).MakeGenericType(ElementType.ToType()),
            });

            // Order notifications are sent only after both pins have been added again.
            Outputs.NotifyPinOrderChanged();
            Inputs.NotifyPinOrderChanged();
        }
    }
}
