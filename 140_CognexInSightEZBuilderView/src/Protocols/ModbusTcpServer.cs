/*
 * Defines a Modbus TCP server protocol for EasyBuilder that replaces the default input and output
 * buffers with Modbus-specific buffers limited to the sensor's buffer size. Initialization runs
 * the base setup and then configures byte swapping on both buffers. Gathering inputs adds the
 * input buffer's entries to the base ones. The edit UI offers one input and one output formatting
 * control, and their starting register numbers depend on whether the system reports 4.x firmware.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.EZBuilderView.Resources;

    #region Modbus

    public class ModbusTcpServer : EasyBuilderProtocol
    {
        public ModbusTcpServer(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) : base(easyBuilderSystem, cellRange, guid)
        {
            // This is needed because we have overriden the default buffers with non-default classes
            mInputBuffer = new ModbusTcpIOBuffer(this);
            mOutputBuffer = new ModbusTcpIOBuffer(this);
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize so that byte swapping is configured on the Modbus buffers
            // assigned in the constructor.
            base.InitializeByteSwap(mInputBuffer, mOutputBuffer);
        }

        public override void Save(Hashtable props)
        {
            base.Save(props);

            // We need to save the hidden input buffer variables
            InputBuffer.RestoreAllInputs();
        }

        public override void GetInputs(Hashtable table)
        {
            base.GetInputs(table);

            // The base inputs go into the table first, and the input buffer then adds its own
            // entries to the same table.
            InputBuffer.GetInputs(table);
        }

        public override string BrowseName
        {
            get { return "Modbus TCP Server"; }
        }

        public override string DisplayName
        {
            get
            {
                return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_ModbusTcp;
            }
        }

        public override List<Control> GetEditControls()
        {
            // With 4.x firmware the controls number registers from 50000 for input and 30010 for
            // output; otherwise they start at 1 and 5.
            bool consecutiveLocations = mEasyBuilderSystem.Is4xFirmware;

            List<Control> result = new List<Control>();

            // UI for the input buffer
            FormatInputBufferControl formatInputControl = new FormatInputBufferControl();
            formatInputControl.ShowAddresses = true;
            formatInputControl.EZSystem = mEasyBuilderSystem;
            formatInputControl.FormatInputBuffer = mInputBuffer;
            // Which data types are offered depends on whether the buffer supports byte swapping.
            formatInputControl.SupportedDataTypes = GetDefaultInputTypes(mInputBuffer.SupportsByteSwapping);
            if (consecutiveLocations)
                formatInputControl.FirstInputRegister = 50000;
            else
                formatInputControl.FirstInputRegister = 1;
            formatInputControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.FormatInputData;
            result.Add(formatInputControl);

            // UI for the output buffer
            FormatOutputBufferControl formatOutputControl = new FormatOutputBufferControl();
            formatOutputControl.ShowAddresses = true;
            formatOutputControl.EZSystem = mEasyBuilderSystem;
            formatOutputControl.FormatOutputBuffer = mOutputBuffer;
            formatOutputControl.SupportedDataTypes = GetDefaultOutputTypes(mOutputBuffer.SupportsByteSwapping);
            if (consecutiveLocations)
                formatOutputControl.FirstOutputRegister = 30010;
            else
                formatOutputControl.FirstOutputRegister = 5;
            formatOutputControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.FormatOutputData;
            result.Add(formatOutputControl);

            return result;
        }

        /// <summary>
        /// Both properties expose the Modbus buffers only through the IFormatIOBuffer interface.
        /// </summary>
        public IFormatIOBuffer InputBuffer { get { return mInputBuffer; } }
        public IFormatIOBuffer OutputBuffer { get { return mOutputBuffer; } }

        private readonly ModbusTcpIOBuffer mInputBuffer = null;
        private readonly ModbusTcpIOBuffer mOutputBuffer = null;
    }

    class ModbusTcpIOBuffer : FormatIOBuffer
    {
        public ModbusTcpIOBuffer(EasyBuilderProtocol protocol)
            : base(protocol)
        {
            // The byte limit comes from the sensor. The cast throws InvalidCastException if the
            // protocol's manager is not an EasyBuilderSnippetMgr.
            int sensorSize = ((EasyBuilderSnippetMgr)protocol.Manager).EZSystem.InSight.Sensor.BufferSize;
            mMaxBytes = sensorSize;

            mDataFormat = ProtocolDataFormat.ModbusTcp;
        }
    }

    #endregion
}
