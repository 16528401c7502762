/*
 * Reads user data from a factory-protocol device into the UserData output. It also keeps the Pin
 * property's configuration in step with a pin-visibility object. Changing the visible pins
 * rebuilds the property definitions. On load, the saved configuration is copied back into the
 * visible pins before the base loading finishes.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Cognex.Designer.Devices.IO.Blocks
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Devices.IO.Helpers;
	using Cognex.Designer.Sequences;
	
	/// <summary>
	/// Reads the user data sent from the remote device.
	/// </summary>
	[TypeName("ReadPlcUserDataBlock")]
	[DisplayName(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "ReadPLC")]
	[Description(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "ReadsTheUserDataSentFromTheRemoteDeviceToTheVision")]
	[Category(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "CommunicationFactoryProtocol", "Communication")]
	[Published("FactoryProtocol")]
	[Cognex.Designer.Sequences.Internal.FixedPinConfiguration()]
	public class ReadPlcUserDataBlock : FactoryProtocolCardBlock, IIOBlock
	{
		/// <summary>
		/// Backing field for the editable ChannelIndex property.
		/// </summary>
		private int channelIndex;
		
		private PinCollectionVisibility pinCollectionVisibility;
		
		/// <summary>
		/// Holds the bytes from the last read; it stays null until the block first executes.
		/// </summary>
		private byte[] userData;
		
		public ReadPlcUserDataBlock(Cognex.Designer.Core.Internal.IRegister register) : 
				base(register)
		{
			// Constants.Pin is the only pin that can be made visible, and the user may toggle it.
			// Assigning the property here also subscribes the visibility-change handler.
			PinCollectionVisibility = new PinCollectionVisibility() { AvailablePins = new List<string>() { Constants.Pin }};
			PinCollectionVisibility.IsEditable = true;
		}
		
		[Cognex.Designer.Sequences.BlockPropertyAttribute(Cognex.Designer.Sequences.ConfigurationOption.Input | Cognex.Designer.Sequences.ConfigurationOption.Editable, Cognex.Designer.Sequences.ConfigurationOption.Editable)]
		[Cognex.Designer.Core.TypeEditorAttribute("int", new object[] {
				0,
				3})]
		[Cognex.Designer.Core.CategoryAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
		[Cognex.Designer.Core.SavedAttribute()]
		[Cognex.Designer.Core.DisplayNameAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "ChannelIndex")]
		public int ChannelIndex
		{
			get
			{
				return this.channelIndex;
			}
			set
			{
				// Change notification fires only when the value actually differs.
				if ((this.channelIndex == value))
				{
					return;
				}
				this.channelIndex = value;
				this.OnPropertyChanged(() => this.ChannelIndex);
			}
		}
		
		[Cognex.Designer.Sequences.BlockPropertyAttribute(Cognex.Designer.Sequences.ConfigurationOption.Output, Cognex.Designer.Sequences.ConfigurationOption.Output)]
		[Cognex.Designer.Core.CategoryAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
		[Cognex.Designer.Core.SavedAttribute()]
		[Cognex.Designer.Core.DisplayNameAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "UserData")]
		public byte[] UserData
		{
			get
			{
				return this.userData;
			}
			set
			{
				// For arrays, == compares references, so every newly read array raises a change
				// even when its bytes match the old ones.
				if ((this.userData == value))
				{
					return;
				}
				this.userData = value;
				this.OnPropertyChanged(() => this.UserData);
			}
		}
		
		[Cognex.Designer.Sequences.BlockPropertyAttribute(Cognex.Designer.Sequences.ConfigurationOption.None, Cognex.Designer.Sequences.ConfigurationOption.None)]
		[Cognex.Designer.Core.CategoryAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
		[Cognex.Designer.Core.DisplayNameAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "VisiblePins")]
		public PinCollectionVisibility PinCollectionVisibility
		{
			get
			{
				return this.pinCollectionVisibility;
			}
			protected set
			{
				// The handler is moved off the old visibility object and onto the new one, so only
				// the current object drives OnVisiblePinsChanged.
				if ((this.pinCollectionVisibility == value))
				{
					return;
				}
				if ((this.pinCollectionVisibility != null))
				{
					this.pinCollectionVisibility.VisiblePinsChanged -= this.OnVisiblePinsChanged;
				}
				this.pinCollectionVisibility = value;
				if ((this.pinCollectionVisibility != null))
				{
					this.pinCollectionVisibility.VisiblePinsChanged += this.OnVisiblePinsChanged;
				}
				this.OnPropertyChanged(() => this.PinCollectionVisibility);
			}
		}
		
		protected override void ExecuteBlock(IFactoryProtocolDevice device)
		{
			// Reads from offset 0 up to Constants.UserDataMaximumSize bytes. The device must also
			// implement INDMProvider, or the cast throws InvalidCastException.
			this.UserData = ((INDMProvider)device).ReadPlcUserData(0, Constants.UserDataMaximumSize);
		}
		
		protected override void CompleteLoading()
		{
			// If the loaded Pin definition is configured as Input, the pin is marked visible so
			// the visibility list matches what was saved. Single throws unless exactly one
			// definition has that name.
			if ((this.PropertyDefinitions.Single(d => d.Name == Constants.Pin).CurrentConfiguration == ConfigurationOption.Input))
			{
				this.PinCollectionVisibility.VisiblePins = new List<string>() { Constants.Pin };
			}
			base.CompleteLoading();
		}
		
		private void OnVisiblePinsChanged(object sender, System.EventArgs e)
		{
			ConfigurableBlock.BlockPropertyDefinition[] NewDefinitions;
			// A new array is built and assigned, so the PropertyDefinitions setter receives a
			// different array instance than the one it held.
			NewDefinitions = new ConfigurableBlock.BlockPropertyDefinition[this.PropertyDefinitions.Length];
			this.PropertyDefinitions.CopyTo(NewDefinitions, 0);
			// For example, making Pin visible sets its configuration to Input, and hiding it sets
			// it back to Editable.
			NewDefinitions.Single(d => d.Name == Constants.Pin).CurrentConfiguration = (this.PinCollectionVisibility.VisiblePins.Contains(Constants.Pin) ? ConfigurationOption.Input : ConfigurationOption.Editable);
			this.PropertyDefinitions = NewDefinitions;
		}
	}
}
