/*
 * Reads the selected discrete IO device's lines and copies each value onto the matching output
 * pin. The block is typed as an input-line block and declares that it uses no input pins, so
 * output pins are its only pins.
 */
using System;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Devices.IO;
	using Cognex.Designer.Devices.IO.Helpers;
	using Cognex.Designer.Sequences;
	
	/// <summary>
	/// Reads the input lines of the selected discrete IO device and writes each value to its output pin.
	/// </summary>
	[TypeName("ReadIOBlock")]
	[DisplayName(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "ReadIO")]
	[Description(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "ReadsTheLinesOfTheInputBank0FromTheCommunication")]
	[Category(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "CommunicationDiscreteIO", "Communication")]
	[Published("DiscreteIO")]
	[Cognex.Designer.Sequences.Internal.FixedPinConfiguration()]
	public class ReadIOBlock : DIOBlock
	{
		public ReadIOBlock(Cognex.Designer.Core.Internal.IRegister register) : 
				base(register)
		{
		}
		
		protected override LineCharacteristicType BlockCharacteristicType
		{
			get
			{
				return LineCharacteristicType.Input;
			}
		}
		
		protected override bool InputPinsUsed
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// The read asks for every pin listed as available, in list order, so the returned array
		/// lines up with the output pins' indexes.
		/// </summary>
		protected override void ExecuteBlock(IDIOProvider device)
		{
			object[] Lines;
			Lines = device.ReadLines(PinCollectionVisibility.AvailablePins.ToArray());
			foreach (Pin p in Outputs.Values)
			{
				// Each output pin takes the array element at its own Index, so a pin with Index 2
				// gets the third value read.
				p.Value = Lines[p.Index];
			}
		}
	}
}
