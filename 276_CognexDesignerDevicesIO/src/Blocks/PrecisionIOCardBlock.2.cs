/*
 * Base for blocks that work with a configurable precision IO device. It re-declares the inherited
 * selected-device property so it carries its own editor, category and save attributes, and it
 * reports the device as connected from the device's IsConnected flag.
 */
namespace Cognex.Designer.Devices.IO.Blocks
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Devices.IO;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Sequences;
	
	public abstract class PrecisionIOCardBlock : DeviceHandlerBlock<IConfigurablePrecisionIODevice>
	{
		protected PrecisionIOCardBlock(Cognex.Designer.Core.Internal.IRegister register) : 
				base(register)
		{
		}
		
		/// <summary>
		/// The component picker is limited to IConfigurablePrecisionIODevice, and both accessors
		/// pass straight through to the base property.
		/// </summary>
		[Cognex.Designer.Sequences.BlockPropertyAttribute(Cognex.Designer.Sequences.ConfigurationOption.None, Cognex.Designer.Sequences.ConfigurationOption.None)]
		[Cognex.Designer.Core.TypeEditorAttribute("componentpicker", new object[] {
				typeof(IConfigurablePrecisionIODevice)})]
		[Cognex.Designer.Core.CategoryAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "Common")]
		[Cognex.Designer.Core.OrderAttribute(0)]
		[Cognex.Designer.Core.SavedAttribute()]
		[Cognex.Designer.Core.DisplayNameAttribute(typeof(Cognex.Designer.Devices.IO.Properties.Resources), "SelectedDevice")]
		public string SelectedDevice
		{
			get
			{
				return base.SelectedDevice;
			}
			set
			{
				base.SelectedDevice = value;
			}
		}
		
		/// <summary>
		/// The connection check is just the device's IsConnected flag, with no extra probing.
		/// </summary>
		protected override bool IsDeviceConneted(IConfigurablePrecisionIODevice device)
		{
			return device.IsConnected;
		}
	}
}
