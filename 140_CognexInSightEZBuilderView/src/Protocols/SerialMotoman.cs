/*
 * Serial flavour of the robot string protocol. Its edit controls are the base robot-string
 * controls plus a serial port settings panel, built only after the sensor is checked to be in
 * Normal serial mode. It encodes a spreadsheet cell location as column digits followed by row
 * digits.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols {

  public class SerialMotoman : RobotStringProtocolBase {
    public SerialMotoman(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
      : base(easyBuilderSystem, cellRange, guid) {
    }

    public override string BrowseName {
      get {
        return "Serial Motoman";
      }
    }

    public override string DisplayName {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialMotoman;
      }
    }

    public override List<Control> GetEditControls() {
      EasyBuilderProtocolMgr.VerifySerialMode(this.mEasyBuilderSystem.InSight, SolmetorMode.Normal);
      List<Control> list = base.GetEditControls();
      SerialPortSettingsControl settingsControl = new SerialPortSettingsControl();
      settingsControl.EZSystem = this.mEasyBuilderSystem;
      settingsControl.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SerialPortSettings;
      list.Add(settingsControl);
      return list;
    }

    protected override string GetEncodedLocation(SolmetorCellLocation cellLocation) {
      string convertedLocation = string.Empty;
      if (cellLocation.IsValid) {
        IFormatProvider invariantCulture = CultureInfo.InvariantCulture;
        // Column is made one-based and padded to at least two digits, and row is kept as is and
        // padded to at least three. So Column 0, Row 5 gives "01005", and an invalid location
        // yields the empty string.
        convertedLocation = string.Format(invariantCulture, "{0:d2}", cellLocation.Column + 1) + string.Format(invariantCulture, "{0:d3}", cellLocation.Row);
      }
      return convertedLocation;
    }
  }
}
