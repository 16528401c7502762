/*
 * Describes one serial protocol choice to the EasyBuilder setup. It reports browse, display and
 * instruction strings, and decides from the sensor's serial support, series, firmware and family
 * whether the choice is offered. It picks a .cxd template path from the connected device's maker
 * and creates a SerialMelvirixRobot for a given cell range and GUID. No state is kept here beyond
 * what the base class supplies through EZSystem.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Protocols {
  /// <summary>
  /// Manager for the Melvirix robot serial option; it creates SerialMelvirixRobot instances and
  /// picks the template per device maker.
  /// </summary>
  public class SerialMelvirixRobotMgr : EasyBuilderProtocolMgr {
    public SerialMelvirixRobotMgr() {
    }

    public override string BrowseName {
      get {
        return "Serial Native String";
      }
    }

    public override string DisplayName {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNativeString;
      }
    }

    public override string Instructions {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialMelvirixRobotInstructions;
      }
    }

    public override bool IsSupported {
      get {
        EasyBuilderFamily easyBuilderFamily = this.EZSystem.Family;

        // Because && binds tighter than ||, this reads: serial port supported and (not a
        // 2000-series sensor, or firmware at least 5.3.0 and not in the 2000-100 family). A
        // non-2000 sensor passes at any firmware, while a 2000-series sensor at 5.3.0 that is in
        // the 2000-100 family fails.
        return
          IsSerialPortSupported(this.EZSystem.InSight) &&
          (!this.EZSystem.InSight.Sensor.Is2000Series ||
          this.FirmwareCheck(5, 3, 0, EasyBuilderSnippetMgr.AboveOrEqual) &&
          !easyBuilderFamily.IsIs2000_100Series());
      }
    }

    protected override IEnumerable<Guid> Guids {
      get {
        yield return new Guid("69D58F51-830D-47ee-B157-D500F33E0586");
        yield return new Guid("1BFB5730-2238-441d-AD2D-F73EE64D2EB0");
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get {
        return EasyBuilderSnippetMgrIndex.SerialMelvirixRobotMgr;
      }
    }

    /// <summary>
    /// A null device or any maker other than "Melvirix" gets the default template; the comparison
    /// is exact and case-sensitive.
    /// </summary>
    public override string GetSnippet(EasyBuilderDevice device) {
      string path = "EasyBuilder\\ProtocolSerialMelvirix3.cxd";
      if (device != null) {
        string mfgBrowseName = device.ManufacturerBrowseName;
        if (mfgBrowseName == "Melvirix") {
          path = "EasyBuilder\\ProtocolSerialMelvirix3with0.cxd";
        }
      }
      return path;
    }

    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid) {
      return new SerialMelvirixRobot(this.EZSystem, cellRange, guid);
    }
  }

}
