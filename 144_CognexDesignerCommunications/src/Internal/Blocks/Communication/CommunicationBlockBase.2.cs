/*
 * Provides a base for configurable blocks tied to a communication device. It keeps a saved device
 * address and message type as block properties. When either value actually changes, it calls the
 * matching abstract hook for subclasses and then raises property-changed notification. It also
 * reports the device address as its only reference.
 */
using System.Collections.Generic;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Communications.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Communications.Internal.Blocks.Communication
{
    using Resources = Cognex.Designer.Communications.Properties.Resources;
	public abstract class CommunicationBlockBase : ConfigurableBlock, IReferencingComponent
	{
		private readonly Reference<ICommunicationDevice> deviceReference;
		private MessageType dataType;
		protected abstract void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue);

		protected abstract void OnDataTypeChanged();

		/// <summary>
		/// The data type starts as String, and the device is looked up from the address through the
		/// register passed in.
		/// </summary>
		protected CommunicationBlockBase(IRegister register)
		{
			dataType = MessageType.String;
			deviceReference = new Reference<ICommunicationDevice>(register);
		}

		[TypeEditor("componentpicker", new object[] { typeof(ICommunicationDevice) })]
		[Category(typeof(Resources), "Common")]
		[Order(1)]
		[Saved]
		[DisplayName(typeof(Resources), "SelectedDevice")]
		[BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
		public string SelectedDevice
		{
			get
			{
				return deviceReference.Address;
			}
			set
			{
				if (value != deviceReference.Address)
				{
					// The old source is read before the address is replaced, so the hook gets both
					// the old and new devices.
					ICommunicationDevice sender = deviceReference?.Source;
					deviceReference.Address = value;
					OnSelectedDeviceChanged(sender, deviceReference?.Source);
					OnPropertyChanged(() => SelectedDevice);
				}
			}
		}

		[Order(2)]
		[Category(typeof(Resources), "Common")]
		[DisplayName(typeof(Resources), "DataType")]
		[Saved]
		[BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
		public MessageType DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				if (dataType != value)
				{
					dataType = value;
					// The subclass hook runs before listeners are notified.
					OnDataTypeChanged();
					OnPropertyChanged(() => DataType);
				}
			}
		}

		public IEnumerable<ReferencedComponent> References
		{
			get
			{
				// This always returns exactly one entry, whether or not an address has been set.
				return new ReferencedComponent[1]
				{
					new ReferencedComponent(deviceReference.Address, typeof(ICommunicationDevice))
				};
			}
		}

		protected ICommunicationDevice Device
		{
			get
			{
				return deviceReference.Source;
			}
		}
	}
}
