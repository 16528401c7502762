/*
 * Offers the Serial Native protocol when the sensor supports a serial port and either is not a
 * 2000-series model or runs firmware 5.3.0 or later. Unlike the other 2000-series checks in these
 * managers, no 2000-100 family is excluded. Its snippet request puts the sensor in ResultString
 * serial mode, which SerialNative.GetEditControls verifies.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols {
  
  public class SerialNativeMgr : EasyBuilderProtocolMgr {
    public SerialNativeMgr() {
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

    public override string Instructions {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNativeInstructions;
      }
    }

    public override bool IsSupported {
      get {
        return IsSerialPortSupported(this.EZSystem.InSight) && (!this.EZSystem.InSight.Sensor.Is2000Series ||
               (this.FirmwareCheck(5, 3, 0, EasyBuilderSnippetMgr.AboveOrEqual)));
      }
    }

    protected override IEnumerable<System.Guid> Guids {
      get {
        yield return new Guid("B2B622C3-3827-4e41-9B40-C38963304982");
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get {
        return EasyBuilderSnippetMgrIndex.SerialNativeMgr;
      }
    }

    public override string GetSnippet(EasyBuilderDevice device) {

      // The mode is switched on every call, before the path is chosen. The device is not
      // consulted, so a null device is fine.
      SetSerialMode(SolmetorMode.ResultString);
      string path = "EasyBuilder\\ProtocolSerialNative.cxd";
      return path;
    }

    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid) {
      return new SerialNative(this.EZSystem, cellRange, guid);
    }
  }

}
