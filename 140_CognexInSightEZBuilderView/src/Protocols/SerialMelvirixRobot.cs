/*
 * Defines a robot communication protocol over a serial port, built on MelvirixRobotBase and
 * constructed with the same system, cell range and GUID arguments as the base. It gives a fixed
 * browse name and a localized display name, and extends the base class's edit controls with a
 * serial port settings panel. Before those controls are built, it calls a serial-mode check with
 * PcComm.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class SerialMelvirixRobot : MelvirixRobotBase
    {
        public SerialMelvirixRobot(Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) :
            base(easyBuilderSystem, cellRange, guid)
        {
        }

        public override String BrowseName
        {
            get
            {
                // This literal is not localized, unlike DisplayName, which is read from the
                // resources.
                return "Serial Native String";
            }
        }

        public override String DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNativeString;
            }
        }

        public override List<Control> GetEditControls()
        {
            // The check runs before the base controls are created, so it precedes anything the
            // base class does here.
            EasyBuilderProtocolMgr.VerifySerialMode(mEasyBuilderSystem.InSight, SolmetorMode.PcComm);
            List<Control> baseList = base.GetEditControls();

            SerialPortSettingsControl serialSettingsControl = new SerialPortSettingsControl();
            serialSettingsControl.EZSystem = mEasyBuilderSystem;
            serialSettingsControl.Text = EZBuilderView.Resources.EZBuilderView.SerialPortSettings;
            // The panel is appended after the base controls, so it appears last, and it is bound
            // to the same EasyBuilderSystem as this protocol.
            baseList.Add(serialSettingsControl);

            return baseList;
        }
    }
}
