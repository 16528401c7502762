/*
 * A sequence block that outputs the element at a configured zero-based position of its "List"
 * input. The element type can be set directly as a Type or through the saved ElementType text.
 * Either way, RefreshConfigurations then rebuilds the "Value" output pin with that type and the
 * "List" input pin as IList<T> of it. At run time ExecuteSequence indexes an IList directly and
 * otherwise walks any IEnumerable. It throws InvalidOperationException when the input is not
 * enumerable or has too few items.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using System;
using System.Collections;
using System.Collections.Generic;


namespace Cognex.Designer.VisionPro.Internal.Blocks.Collection
{
    [Category(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "DataManipulationCollection", "Data Manipulation")]
    [DisplayName(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "GetDataByIndex")]
    [Description(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "TheIndexCanBeBothPinOrBlockProperty")]
    [TypeName("GetByIndexBlock")]
    public class GetByIndexBlock : ConfigurableBlock
    {
        /// <summary>
        /// Raw type text last assigned through ElementType, kept so a name that could not be
        /// resolved is still what gets saved.
        /// </summary>
        private string _elementType ;

        [Saved]
        public string ElementType
        {
            get 
            {
                // When Type is null or UnsupportedType the stored text is returned as given;
                // otherwise the resolver's name for Type is returned, so a resolved type is saved
                // under that name rather than the typed spelling.
                if (Type == null)
                {
                  return  _elementType ;
                }
                if ( Type == typeof( UnsupportedType ))
                {
                    return _elementType ;
                }

                return SystemTypeResolver.TypeToName( Type);
            }
            set 
            {
                
                _elementType = value ;

                // A null name is stored but leaves Type unchanged.
                if (_elementType == null)
                {
                    return ;
                }
                // Lowercasing makes the aliases case-insensitive, so "Double" and "DOUBLE" both
                // become typeof(double).
                string typeLowerVersion = _elementType.ToLower() ;

                // An empty name has no first character, so '\0' is used, which falls to default
                // and on to the resolver.
                char nameStarter = typeLowerVersion.Length > 0 ? typeLowerVersion[0] : '\0';
                    // The first character narrows the check to a few keyword aliases; a match sets
                    // Type and returns without calling the resolver. For example "Int" becomes
                    // "int", hits case 'i' and gives typeof(int), while "int32" also hits 'i' but
                    // does not match and breaks out.
                    switch (nameStarter)
                    {
                        case 'd':

                            if (typeLowerVersion == "double")
                            {
                                Type = typeof( double);
                                return ;
                            }
                            break;

                        case 'i':
                            if (typeLowerVersion == "int")
                            {
                                Type = typeof( int);
                                return;
                            }
                            break;
                        case 'b':
                            if (typeLowerVersion == "byte")
                            {
                                Type = typeof(byte);
                                return;
                            }
                            break;
                        case 's':
                            if (typeLowerVersion == "string")
                            {
                                Type = typeof(string);
                                return;
                            }
                            if (typeLowerVersion == "short")
                            {
                                Type = typeof(short);
                                return;
                            }
                            break;
                        case 'l':
                            if (typeLowerVersion == "long")
                            {
                                Type = typeof(long);
                                return ;
                            }
                            break;
                        case 'o':
                            if (typeLowerVersion == "object")
                            {
                                Type = typeof(object);
                                return;
                            }
                            break;

                        case 'c':
                            if (typeLowerVersion == "char")
                            {
                                Type = typeof(char);
                                return;
                            }
                            break;
                        default:
                            break;

                    }

                
                // Names not matched above go to the resolver with their original casing; any
                // exception it throws marks Type as UnsupportedType, which makes the getter return
                // the raw text.
                try {
                    Type = SystemTypeResolver.TypeFromName(_elementType );
                
                }
                catch( System.Exception) 
                {
                    Type = typeof(UnsupportedType);
                    
                }
            }
        }

        private int _index ;
        /// <summary>
        /// The editor offers values from 0 to int.MaxValue.
        /// </summary>
        [TypeEditor("int", new object[] { 0, int.MaxValue})]
        [Category(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "Common")]
        [BlockProperty(ConfigurationOption.All, ConfigurationOption.All)]
        [Saved]
        [DisplayName(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "Index")]
        [Order(1)]
        public int Index
        {
            get { return _index; }
            set
            {
                // Skipping equal values avoids raising a change notification when nothing changed.
                if (_index == value)
                    return;
                _index = value;
                OnPropertyChanged(() => Index);
            }
        }

        private Type _ElementType;
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [DisplayName(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "ElementType")]

        [Category(typeof(global::Cognex.Designer.VisionPro.Properties.Resources), "Common")]
    [TypeEditor("Type", new object[] { })]
        [Order(0)]
        public Type Type
        {
            get { return _ElementType; }
            set
            {
                // Returning early on an equal type avoids rebuilding the pins for no change.
                if (_ElementType == value)
                    return;
                _ElementType = value;
                // Pins are rebuilt before the notification, so listeners already see pins of the
                // new type.
                RefreshConfigurations();
                OnPropertyChanged(() => Type);
            }
        }

        public GetByIndexBlock()
        {
            _elementType = "";
            // Type starts as null, so setting int here differs and the setter rebuilds the pins;
            // the next call then finds the output pin already typed int and returns early.
            Type = typeof(int); ;
            RefreshConfigurations();
        }

        protected override void ExecuteSequence()
        {
            IList list = Inputs["List"].Value as IList;
            if (list != null)
            {
                // Count must exceed Index: with 3 items, Index 2 returns the last item and Index 3
                // throws.
                if (list.Count > Index)
                {
                    Outputs["Value"].Value = list[Index];
                }
                else
                {
                    throw new InvalidOperationException("Index out of range");
                }
            }
            else
            {
                bool isSet = false;

                var enumerable = Inputs["List"].Value as IEnumerable;
                // A null input is not an IEnumerable either, so it is reported here.
                if (!(Inputs["List"].Value is IEnumerable))
                {
                    throw new InvalidOperationException("Input is not an IEnumerable");
                }
                Int32 i = 0;
                
                // Items are counted until the position equals Index; for {a, b, c} with Index 2, a
                // and b are skipped and c is output, and break stops enumerating there.
                foreach (object obj in enumerable)
                {
                    if (i == Index)
                    {
                        Outputs["Value"].Value = obj;
                        isSet = true;
                        break;
                    }
                    i++;
                }
                // Reaching the end before Index means the sequence was too short.
                if (!isSet)
                {
                    throw new InvalidOperationException("Index out of range");
                }
            }
        }

        /// <summary>
        /// Rebuilds both pins for the current Type, so Type int gives a "Value" pin of int and a
        /// "List" pin of IList&lt;int&gt;.
        /// </summary>
        private void RefreshConfigurations()
        {
            //nothing to do if the output pin already has the element type
            if (Outputs.ContainsKey("Value") && Outputs["Value"].Type == Type)
            {
                return;
            }

            // The old output pin is removed so that Add can use the "Value" key again.
            if (Outputs.ContainsKey("Value"))
            {
                Outputs.Remove("Value");
            }

            // The input is rebuilt together with the output because its IList<T> type depends on
            // the same element type.
            if (Inputs.ContainsKey("List"))
                Inputs.Remove("List");

            //re-create the output pin
            Outputs.Add("Value", new Pin()
            {
                Index = 0,
                IsInput = false,
                Name = "Value",
                Parent = this,
                Type = Type
            });

            //re-create the input pin
            Inputs.Add("List", new Pin()
            {
                Index = 0,
                IsInput = true,
                Name = "List",
                Parent = this,
                Type = typeof(IList<>).MakeGenericType(Type)
            });

            //pin order changed.
            Outputs.NotifyPinOrderChanged();
            // Both pin collections report the order change because each had a pin removed and
            // re-added.
            Inputs.NotifyPinOrderChanged();
        }
    }
}
