/*
 * Sets up the DeviceNet EZ-Builder protocol, which owns one input and one output buffer, both
 * created in the constructor. GetEditControls first checks that the sensor's serial mode is
 * DeviceNet, then builds input-format, output-format and serial-port controls. The two format
 * controls are bound to those same buffers and share the EZ-Builder system. Save writes the base
 * properties and then restores every input of the input buffer. Both buffers read data through
 * GetDeviceNetData unless the base buffer already names a function.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Class for the DeviceNet EZ-Builder protocol.
	/// </summary>
	public class DeviceNet : EasyBuilderProtocol
	{
		#region Constructors

		public DeviceNet( EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid ) :
			base( easyBuilderSystem, cellRange, guid )
		{
			// Both buffers take this protocol as owner. Because the fields are readonly, the edit
			// controls and the InputBuffer/OutputBuffer properties always work on these same two
			// instances.
			mDeviceNetInputBuffer = new DeviceNetIOBuffer( this );
			mDeviceNetOutputBuffer = new DeviceNetIOBuffer( this );
		}

		#endregion

		public override void Save( Hashtable props )
		{
			base.Save( props );
			// This runs after base.Save has filled props, so input restoring never comes before
			// the base properties are stored.
			InputBuffer.RestoreAllInputs();
		}

		#region Properties

		public override string BrowseName
		{
			get
			{
				return "DeviceNet";
			}
		}

		public override string DisplayName
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Devicenet;
			}
		}

		#endregion

		#region IEasyBuilderProtocol Interface

		public override List<System.Windows.Forms.Control> GetEditControls()
		{
			// The mode check runs on every call, before any control is created.
			EasyBuilderProtocolMgr.VerifySerialMode( mEasyBuilderSystem.InSight, SolmetorMode.DeviceNet );

			List<System.Windows.Forms.Control> controlList = new List<System.Windows.Forms.Control>();

			FormatInputBufferControl formatInputBufferControl =
				new FormatInputBufferControl();
			formatInputBufferControl.EZSystem = mEasyBuilderSystem;
			formatInputBufferControl.FormatInputBuffer = mDeviceNetInputBuffer;
			// Whether byte-swapped types are offered depends on the input buffer's
			// SupportsByteSwapping.
			formatInputBufferControl.SupportedDataTypes = 
				EasyBuilderProtocol.GetDefaultInputTypes( mDeviceNetInputBuffer.SupportsByteSwapping );
			formatInputBufferControl.Text = EZBuilderView.Resources.EZBuilderView.FormatInputData;
			controlList.Add( formatInputBufferControl );

			FormatOutputBufferControl formatOutputBufferControl =
				new FormatOutputBufferControl();
			// Unlike the input control, the output control is told that the bit data type is not
			// enabled.
			formatOutputBufferControl.BitDataTypeNotEnabled = true;
			formatOutputBufferControl.EZSystem = mEasyBuilderSystem;
			formatOutputBufferControl.FormatOutputBuffer = mDeviceNetOutputBuffer;
			formatOutputBufferControl.SupportedDataTypes =
				EasyBuilderProtocol.GetDefaultOutputTypes( mDeviceNetOutputBuffer.SupportsByteSwapping );
			formatOutputBufferControl.Text = EZBuilderView.Resources.EZBuilderView.FormatOutputData;
			controlList.Add( formatOutputBufferControl );


			// This control gets no buffer; it works only through the EZ-Builder system.
			SerialPortSettingsControl serialPortSettingsControl =
				new SerialPortSettingsControl();
			serialPortSettingsControl.EZSystem = mEasyBuilderSystem;
			serialPortSettingsControl.Text = EZBuilderView.Resources.EZBuilderView.SerialPortSettings;
			controlList.Add( serialPortSettingsControl );

			// The controls come back in a fixed order: input format, output format, serial port
			// settings.
			return controlList;
		}

		#region Input/Output Buffer Interface
		public IFormatIOBuffer InputBuffer
		{
			get
			{
				return mDeviceNetInputBuffer;
			}
		}

		public IFormatIOBuffer OutputBuffer
		{
			get
			{
				return mDeviceNetOutputBuffer;
			}
		}

		#endregion

		#endregion

		#region Data

		private readonly DeviceNetIOBuffer mDeviceNetInputBuffer;
		private readonly DeviceNetIOBuffer mDeviceNetOutputBuffer;

		#endregion
	}

	/// <summary>
	/// This buffer differs from FormatIOBuffer only in its fallback data function name.
	/// </summary>
	internal class DeviceNetIOBuffer : FormatIOBuffer
	{
		public DeviceNetIOBuffer( EasyBuilderProtocol protocal )
			: base( protocal )
		{
		}

		public override string GetDataFunction
		{
			get
			{
				// A non-null base value always wins, including an empty string. Only null falls
				// back to GetDeviceNetData.
				return base.GetDataFunction ?? "GetDeviceNetData";
			}
		}
	}
}
