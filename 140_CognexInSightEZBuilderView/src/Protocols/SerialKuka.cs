using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    /// Implementation for a serial KUKA protocol.
    /// </summary>
    public class SerialKuka : RobotStringProtocolBase
    {
        /// <summary>
        /// Create the serial KUKA protocol.
        /// </summary>
        /// <param name="easyBuilderSystem">The Easy Builder System that the tools are created in.</param>
        /// <param name="cellRange">the range of the formatter</param>
        /// <param name="guid">unique id</param>
        public SerialKuka(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
        }

        #region Properties
        /// <summary>
        /// Gets the name of the browse.
        /// </summary>
        /// <value>
        /// The name of the browse.
        /// </value>
        public override string BrowseName
        {
            get
            {
                // A fixed, untranslated key, unlike DisplayName. It matches
                // SerialKukaMgr.BrowseName.
                return "Serial Kuka";
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public override string DisplayName
        {
            get
            {
                return EZBuilderView.SetupComm_Protocol_SerialKuka;
            }
        }
        #endregion

        /// <summary>
        /// Gets the edit controls.
        /// </summary>
        /// <returns>The edit controls, including the serial port settings.</returns>
        public override List<Control> GetEditControls()
        {
            // Puts the serial port into MotorolaEncoder mode before the editors are built, the
            // same mode that SerialKukaMgr.GetSnippet sets.
            EasyBuilderProtocolMgr.VerifySerialMode(mEasyBuilderSystem.InSight, SolmetorMode.MotorolaEncoder);

            // The serial port settings editor goes after the format editors from the base.
            var list = base.GetEditControls();
            SerialPortSettingsControl serialPortSettings = new SerialPortSettingsControl();
            serialPortSettings.EZSystem = mEasyBuilderSystem;
            serialPortSettings.Text = EZBuilderView.SerialPortSettings;
            list.Add(serialPortSettings);
            return list;
        }
    }
}
