/*
 * Serial flavour of the robot string protocol that works in ResultString serial mode, which
 * SerialNativeRobotMgr.GetSnippet sets and GetEditControls verifies. GetEditControls returns the
 * base robot-string controls with a serial port settings panel appended last. It shares its base
 * with SerialMotoman but expects ResultString rather than Normal mode and keeps the base location
 * encoding.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols {

  public class SerialNativeRobot : RobotStringProtocolBase {
    public SerialNativeRobot(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
      : base(easyBuilderSystem, cellRange, guid) {

    }

    public override string BrowseName {
      get {
        return "Serial Native Robot";
      }
    }

    public override string DisplayName {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNativeRobot;
      }
    }

    public override List<Control> GetEditControls() {
      EasyBuilderProtocolMgr.VerifySerialMode(mEasyBuilderSystem.InSight, SolmetorMode.ResultString);
      List<Control> list = base.GetEditControls();
      SerialPortSettingsControl settingsControl = new SerialPortSettingsControl();
      settingsControl.EZSystem = mEasyBuilderSystem;
      settingsControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SerialPortSettings;
      list.Add(settingsControl);
      return list;
    }
  }
}
