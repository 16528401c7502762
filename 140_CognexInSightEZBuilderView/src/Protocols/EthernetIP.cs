/*
 * Sets up the EtherNet/IP EZ-Builder protocol with one input and one output buffer, created in the
 * constructor and kept for the object's life. Initialize runs the base setup and then applies
 * byte-swap settings to both buffers. Save and GetInputs first call the base and then let the
 * input buffer restore or add its inputs. The edit page has only input- and output-format
 * controls, with no serial settings. Each buffer takes its size from the sensor, and it names
 * GetEIPData only when the sensor's function table has that function.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Class for the Ethernet IP EZ-Builder protocol.
	/// </summary>
	public class EthernetIP : EasyBuilderProtocol
	{
		#region Constructors

		public EthernetIP( EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid ) :
			base( easyBuilderSystem, cellRange, guid )
		{
			mInputBuffer = new EthernetIPIOBuffer( this );
			mOutputBuffer = new EthernetIPIOBuffer( this );
		}

		#endregion

		public override void Initialize()
		{
			base.Initialize();
			// Byte-swap setup comes after base initialization and covers both buffers in one call.
			InitializeByteSwap( mInputBuffer, mOutputBuffer );
		}

		public override void Save( System.Collections.Hashtable props )
		{
			base.Save( props );
			// Inputs are restored only after base.Save has written its properties into props.
			InputBuffer.RestoreAllInputs();
		}

		public override void GetInputs( System.Collections.Hashtable table )
		{
			base.GetInputs( table );
			// The base entries go into the table first, then the input buffer adds its own to the
			// same table.
			InputBuffer.GetInputs( table );
		}

		#region Properties

		public override string BrowseName
		{
			get
			{
				return "EtherNet/IP";
			}
		}

		public override string DisplayName
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetIp;
			}
		}

		#endregion

		#region IEasyBuilderProtocol Interface

		public override List<System.Windows.Forms.Control> GetEditControls()
		{
			List<System.Windows.Forms.Control> controlList = new List<System.Windows.Forms.Control>();

			FormatInputBufferControl formatInputBufferControl =
				new FormatInputBufferControl();
			formatInputBufferControl.EZSystem = mEasyBuilderSystem;
			formatInputBufferControl.FormatInputBuffer = mInputBuffer;
			// The data types offered follow the input buffer's byte-swapping support.
			formatInputBufferControl.SupportedDataTypes = 
				EasyBuilderProtocol.GetDefaultInputTypes(mInputBuffer.SupportsByteSwapping);
			formatInputBufferControl.Text = EZBuilderView.Resources.EZBuilderView.FormatInputData;
			controlList.Add( formatInputBufferControl );

			FormatOutputBufferControl formatOutputBufferControl =
				new FormatOutputBufferControl();
			// The output control keeps its default bit data type setting; only the data types
			// follow the buffer's byte-swapping support.
			formatOutputBufferControl.EZSystem = mEasyBuilderSystem;
			formatOutputBufferControl.FormatOutputBuffer = mOutputBuffer;
			formatOutputBufferControl.SupportedDataTypes =
				EasyBuilderProtocol.GetDefaultOutputTypes( mOutputBuffer.SupportsByteSwapping );
			formatOutputBufferControl.Text = EZBuilderView.Resources.EZBuilderView.FormatOutputData;
			controlList.Add( formatOutputBufferControl );

			// The list holds two controls, input format first and then output format.
			return controlList;
		}

		#region Input/Output Buffer Interface
		public IFormatIOBuffer InputBuffer
		{
			get
			{
				return mInputBuffer;
			}
		}

		public IFormatIOBuffer OutputBuffer
		{
			get
			{
				return mOutputBuffer;
			}
		}

		#endregion

		#endregion

		#region Data

		private readonly EthernetIPIOBuffer mInputBuffer;
		private readonly EthernetIPIOBuffer mOutputBuffer;

		#endregion
	}

	internal class EthernetIPIOBuffer : FormatIOBuffer
	{
		public EthernetIPIOBuffer( EasyBuilderProtocol protocol )
			: base( protocol )
		{
			// The byte limit comes from the connected sensor's buffer size. Construction needs
			// Manager, EZSystem, InSight and Sensor to be non-null, or it throws.
			mMaxBytes = protocol.Manager.EZSystem.InSight.Sensor.BufferSize;
		}

		public override string GetDataFunction
		{
			get
			{
				string getFunction = base.GetDataFunction;
				// A name from the base is returned unchecked. Only a null base value leads to the
				// default name and the function-table lookup.
				if ( getFunction == null )
				{
					getFunction = "GetEIPData";
					// check to make sure the function exists.
					if ( mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction( getFunction ) == null )
					{
						// If the sensor's function table has no GetEIPData, the property returns
						// null, the same as when no function is named.
						getFunction = null;
					}
				}
				return getFunction;
			}
		}
	}
}
