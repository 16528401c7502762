/*
 * Offers the Serial Motoman protocol only when the sensor supports a serial port and is not a
 * 2000-series model, with no firmware exception, and creates SerialMotoman objects for a cell
 * range and GUID. Its snippet request switches the sensor's serial mode to Normal, the mode that
 * SerialMotoman.GetEditControls later verifies.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols {
  public class SerialMotomanMgr : EasyBuilderProtocolMgr {
    public SerialMotomanMgr() {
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

    public override string Instructions {
      get {
        return Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialMotomanInstructions;
      }
    }

    public override bool IsSupported {
      get {
        return IsSerialPortSupported(this.EZSystem.InSight) && !this.EZSystem.InSight.Sensor.Is2000Series;
      }
    }

    protected override IEnumerable<Guid> Guids {
      get {
        yield return new Guid("BF83C2C2-4637-40eb-8FC9-CA13E1A0F8CD");
      }
    }

    protected override EasyBuilderSnippetMgrIndex Index {
      get {
        return EasyBuilderSnippetMgrIndex.SerialMotomanMgr;
      }
    }

    public override string GetSnippet(EasyBuilderDevice device) {
      string path = "EasyBuilder\\ProtocolSerialMotoman.cxd";
      // The mode is set on every call as a side effect. The device argument is ignored, so a null
      // device still returns the same template path.
      SetSerialMode(SolmetorMode.Normal);
      return path;
    }

    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid) {
      return new SerialMotoman(this.EZSystem, cellRange, guid);
    }
  }

}
