/*
 * Offers the Serial Native Robot protocol, returns a maker-specific .cxd template for the
 * connected device, and creates SerialNativeRobot objects for a cell range and GUID. Availability
 * is decided from the EasyBuilder family, serial port support, sensor series and firmware. The
 * snippet request also puts the sensor into ResultString serial mode, which
 * SerialNativeRobot.GetEditControls verifies.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols {
  public class SerialNativeRobotMgr : EasyBuilderProtocolMgr {
    public SerialNativeRobotMgr() {
    }

    public override bool IsSupported {
      get {
        EasyBuilderFamily easyBuilderFamily = this.EZSystem.Family;
        // With && binding tighter than ||, this requires: not the LegacyAlignment family, serial
        // port supported, and either not a 2000-series sensor or firmware at least 5.3.0 outside
        // the 2000-100 family. A LegacyAlignment system is rejected before any sensor check, and a
        // 2000-series sensor at firmware 5.2 fails whatever its family.
        return easyBuilderFamily != EasyBuilderFamily.LegacyAlignment &&
               IsSerialPortSupported(this.EZSystem.InSight) && (!this.EZSystem.InSight.Sensor.Is2000Series ||
               (this.FirmwareCheck(5, 3, 0, EasyBuilderSnippetMgr.AboveOrEqual))
               && !easyBuilderFamily.IsIs2000_100Series());
      }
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

    public override string Instructions {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNativeRobotInstructions;
      }
    }

    protected override IEnumerable<Guid> Guids {
      get {
        yield return new Guid("6F6E5884-FC12-4904-91AE-78BAF643961B");
        yield return new Guid("59538DC8-FF28-4519-98F4-09A17F3550FB");
        yield return new Guid("FFE2697D-A7F2-4aba-90C9-18384BF5B11B");
        yield return new Guid("C39E4B7F-1D70-4cbb-B412-03C168184B48");
        yield return new Guid("9A80C8BD-D7F0-406b-AD9A-76AD21FC7721");
        yield return new Guid("E3793968-6AE6-42c0-82DB-533E83DE76D5");
        yield return new Guid("0DRAVEVIO7851-AC2C-40cc-8CF0-61A7706E174F");
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get {
        return EasyBuilderSnippetMgrIndex.SerialNativeRobotMgr;
      }
    }

    public override string GetSnippet(EasyBuilderDevice device) {
      // The mode is set before the device is examined, so it changes even when device is null and
      // the generic template comes back.
      SetSerialMode(SolmetorMode.ResultString);
      string path = "EasyBuilder\\ProtocolSerialNativeRobot.cxd";
      // The guard is needed because the switch reads device.ManufacturerBrowseName. A device whose
      // ManufacturerBrowseName is null passes it, matches no case without throwing, and keeps the
      // generic path.
      if (device != null) {

      
      // Matching is exact and case-sensitive. A maker not listed here, or a null device, keeps the
      // generic template. Melvirix maps to the "2" template here, while SerialMelvirixRobotMgr
      // uses the "3" templates.
      switch (device.ManufacturerBrowseName) {
          case "DRAVEVIO":
            path = "EasyBuilder\\ProtocolSerialDRAVEVIO.cxd";
            break;
          case "Denso":
            path = "EasyBuilder\\ProtocolSerialDenso.cxd";
            break;
          case "FANUC":
            path = "EasyBuilder\\ProtocolSerialFANUC.cxd";
            break;
          case "Melvirix":
            path = "EasyBuilder\\ProtocolSerialMelvirix2.cxd";
            break;
          case "Staubli":
            path = "EasyBuilder\\ProtocolSerialStaubli.cxd";
            break;
        }
      }
        return path;
    }

    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid) {
      return new SerialNativeRobot(this.EZSystem, cellRange, guid);
    }
  }

}
