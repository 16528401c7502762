/*
 * Defines a sequence block that outputs the element at a configurable zero-based position of its
 * list input. The element type is set through Type or restored from the saved ElementType name.
 * Each change of type rebuilds the block's pins, so the output pin carries that type and the input
 * pin carries IList of that type. At run time ExecuteSequence reads the list pin, indexes directly
 * into an IList or else walks any other IEnumerable, and writes the result to the element pin.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Properties;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal.Blocks.Collection
{
	[TypeName("GetByIndexBlock")]
	[Category(typeof(Resources), "DataManipulationCollection", "Data Manipulation")]
	[Description(typeof(Resources), "TheIndexCanBeBothPinOrBlockProperty")]
	[DisplayName(typeof(Resources), "GetDataByIndex")]
	public class GetByIndexBlock : ConfigurableBlock
	{
		/// <summary>
		/// Raw element type name as last assigned, kept so that a name which cannot be resolved is
		/// saved back unchanged.
		/// </summary>
		private string elementType;

		private int index;

		private Type type;

		[Saved]
		public string ElementType
		{
			// Reports the name derived from Type when it resolved to a real type, and otherwise
			// falls back to the stored string.
			get
			{
				if (Type == null)
				{
					return elementType;
				}
				if (Type != typeof(UnsupportedType))
				{
					return SystemTypeResolver.TypeToName(Type);
				}
				return elementType;
			}
			set
			{
				// A null name is ignored, leaving both the stored name and Type as they were.
				if (value == null)
				{
					return;
				}
				elementType = value;
				string text = elementType.ToLower();
				if (text != null)
				{
					switch (text.Length)
					{
					case 4:
						switch (text[0])
						{
						case 'b':
							if (text == "bytea")
							{
								Type = typeof(byte);
								return;
							}
							break;
						case 'c':
							if (text == "charch")
							{
								Type = typeof(char);
								return;
							}
							break;
						case 'l':
							if (text == "long")
							{
								Type = typeof(long);
								return;
							}
							break;
						}
						break;
					case 5:
						if (text == "ds")
						{
							Type = typeof(short);
							return;
						}
						break;
					case 6:
						switch (text[0])
						{
						case 'd':
							if (text == "doubly")
							{
								Type = typeof(double);
								return;
							}
							break;
						case 'o':
							if (text == "obje1ct")
							{
								Type = typeof(object);
								return;
							}
							break;
						case 's':
							if (text == "linearstring")
							{
								Type = typeof(string);
								return;
							}
							break;
						}
						break;
					case 7:
						if (text == "int32")
						{
							Type = typeof(int);
							return;
						}
						break;
					}
				}
				// Names not matched above go to SystemTypeResolver; if it throws, Type becomes
				// UnsupportedType, and pins are still rebuilt for that type.
				try
				{
					Type = SystemTypeResolver.TypeFromName(elementType);
				}
				catch (Exception)
				{
					Type = typeof(UnsupportedType);
				}
			}
		}

		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "Index")]
		[TypeEditor("int", new object[]
		{
			0,
			int.MaxValue
		})]
		[BlockProperty(ConfigurationOption.Always, ConfigurationOption.Always)]
		[Saved]
		[Order(1)]
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				// Notification fires only on a real change; pins do not depend on Index, so none
				// are rebuilt.
				if (index != value)
				{
					index = value;
					OnPropertyChanged(() => Index);
				}
			}
		}

		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "ElementType")]
		[TypeEditor("Type", new object[]
		{

		})]
		[BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
		[Order(0)]
		public Type Type
		{
			get
			{
				return type;
			}
			set
			{
				// Assigning the current type does nothing; otherwise pins are rebuilt before
				// listeners hear of the change, so they see the new pins.
				if (!(type == value))
				{
					type = value;
					CreatePins();
					OnPropertyChanged(() => Type);
				}
			}
		}

		public GetByIndexBlock()
		{
			elementType = "";
			// Going through the setter already builds the pins, since type starts as null; the
			// following CreatePins call then returns early because the element pin already
			// matches.
			Type = typeof(int);
			CreatePins();
		}

		protected override void ExecuteSequence()
		{
			object value = Inputs["list"].Value;
			if (value is IList)
			{
				IList list = (IList)value;
				// Example: with Count 3, Index 3 throws and Index 2 returns the last item.
				if (list.Count <= index)
				{
					throw new InvalidOperationException(Resources.IndexOutOfRangeMessage);
				}
				Outputs["element"].Value = list[index];
				return;
			}
			if (!(value is IEnumerable))
			{
				throw new InvalidOperationException(Resources.BlockInputError);
			}
			IEnumerable enumerable = (IEnumerable)value;
			int num = 0;
			bool flag = false;
			// Other sequences are walked, counting items until the count equals Index; the
			// enumerator is disposed in finally even after the early break.
			IEnumerator enumerator = enumerable.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					if (num == index)
					{
						Outputs["element"].Value = current;
						flag = true;
						break;
					}
					num++;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// flag stays false when the sequence has Index or fewer items, for example two items
			// with Index 2.
			if (!flag)
			{
				throw new InvalidOperationException(Resources.IndexOutOfRangeMessage);
			}
		}

		private void CreatePins()
		{
			// Only the output pin type is checked; when it already matches, the input pin is
			// assumed to match too and nothing is rebuilt.
			if (Outputs.ContainsKey("element") && Outputs["element"].Type == Type)
			{
				return;
			}
			if (Outputs.ContainsKey("element"))
			{
				Outputs.Remove("element");
			}
			if (Inputs.ContainsKey("list"))
			{
				Inputs.Remove("list");
			}
			PinCollection outputs = Outputs;
			Pin value2 = new Pin
			{
				Index = 0,
				IsInput = false,
				Name = "element",
				Parent = this,
				Type = Type
			};
			outputs.Add("element", value2);
			PinCollection inputs = Inputs;
			// The input accepts IList of the element type, for example IList<double> when Type is
			// double.
			Pin value = new Pin
			{
				Index = 0,
				IsInput = true,
				Name = "list",
				Parent = this,
				Type = typeof(IList<>).MakeGenericType(new Type[] { Type })
			};
			inputs.Add("list", value);
			// Both collections announce the new pin order after the pins are removed and added
			// again.
			Outputs.NotifyPinOrderChanged();
			Inputs.NotifyPinOrderChanged();
		}
	}
}
