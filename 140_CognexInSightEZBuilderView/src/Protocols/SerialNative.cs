/*
 * Native protocol sent over the serial port. Before building its edit controls it verifies that
 * the sensor is in ResultString serial mode, which SerialNativeMgr.GetSnippet sets.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols {
  
  public class SerialNative : NativeProtocolBase {
    public SerialNative(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
      : base(easyBuilderSystem, cellRange, guid) {
    }

    public override string BrowseName {
      get {
        return "Serial Native";
      }
    }

    public override string DisplayName {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNative;
      }
    }

    public override List<Control> GetEditControls() {
      EasyBuilderProtocolMgr.VerifySerialMode(this.mEasyBuilderSystem.InSight, SolmetorMode.ResultString);
      // A fresh list is built instead of taking base.GetEditControls, so the page holds exactly
      // two controls: the output string formatter, bound to this protocol instance, followed by
      // the serial port settings panel.
      List<Control> list = new List<Control>();
      FormatOutputStringControl formatStringControl = new FormatOutputStringControl();
      formatStringControl.EZSystem = this.mEasyBuilderSystem;
      formatStringControl.Protocol = this;
      formatStringControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.FormatOutputStringControlText;
      list.Add(formatStringControl);
      SerialPortSettingsControl settingsControl = new SerialPortSettingsControl();
      settingsControl.EZSystem = this.mEasyBuilderSystem;
      settingsControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SerialPortSettings;
      list.Add(settingsControl);
      return list;
    }
  }
}
