/*
 * Holds an ordered list of field descriptions together with PLC format settings and an array
 * length, and raises ArrayLengthChanged whenever that length actually changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
	[DataContract(Name = "FormatBufferDataDescriptionCollection")]
	public class FormatBufferDataDescriptionCollection
	{
		private int arrayLength;

		/// <summary>
		/// Copies the given sequence into a new list and starts with default format settings.
		/// </summary>
		public FormatBufferDataDescriptionCollection(IEnumerable<FormatBufferDataDescription> other)
		{
			PlcFormatSettings = new PlcFormatSettings();
			InnerList = new List<FormatBufferDataDescription>(other);
		}

		[DataMember(Order = 1)]
		public int ArrayLength
		{
			get => arrayLength;
			set
			{
				// Assigning the current value raises no event: setting 4 when it is already 4 does
				// nothing.
				if (arrayLength != value)
				{
					arrayLength = value;
					OnArrayLengthChanged(EventArgs.Empty);
				}
			}
		}

		[DataMember(Order = 2)]
		public PlcFormatSettings PlcFormatSettings { get; set; }
		[DataMember(Order = 3)]
		public List<FormatBufferDataDescription> InnerList { get; private set; }

		/// <summary>
		/// Forwards to InnerList, so an out-of-range index throws as List does.
		/// </summary>
		public FormatBufferDataDescription this[int index]
		{
			get => InnerList[index];
			set => InnerList[index] = value;
		}

		[DataMember(Order = 4)]
		public bool AutomaticArrayLength { get; set; }

		public event EventHandler ArrayLengthChanged;
		private void OnArrayLengthChanged(EventArgs e)
		{
			ArrayLengthChanged?.Invoke(this, e);
		}
	}
}
