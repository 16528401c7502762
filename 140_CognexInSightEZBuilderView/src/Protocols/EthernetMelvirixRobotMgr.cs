/*
 * Describes one protocol choice for the EasyBuilder view: its shown names and instructions,
 * whether the attached sensor can use it, the identifiers it answers to, which snippet file a
 * device gets, and how its protocol object is built over a cell range.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public class EthernetMelvirixRobotMgr : EasyBuilderProtocolMgr
  {
    public EthernetMelvirixRobotMgr()
    {
    }

    /// <inheritdoc />
    public override string BrowseName
    {
      get
      {
        return "Ethernet Native String";
      }
    }

    public override string DisplayName
    {
      get
      {
        return Resources.EZBuilderView.SetupComm_Protocol_EthernetNativeString;
      }
    }


    public override string Instructions
    {
      get
      {
        return Resources.EZBuilderView.SetupComm_Protocol_EthernetNativeInstructions;
      }
    }

    public override bool IsSupported
    {
      get
      {
        // Unsupported when no InSight system is attached or the sensor is a 2000 series model.
        return EZSystem.InSight != null && !EZSystem.InSight.Sensor.Is2000Series;
      }
    }

    /// <inheritdoc />
    protected override IEnumerable<Guid> Guids
    {
      get
      {
        yield return new Guid( "8AD38B99-2EF2-4e02-9E2D-C35B4D52968E" );
        yield return new Guid( "B7B12FDA-C75E-41bd-8AE4-2B82E7501063" );
      }
    }
    /// <inheritdoc />
    protected override EasyBuilderSnippetMgrIndex Index
    {
      get
      {
        return EasyBuilderSnippetMgrIndex.EthernetMelvirixRobotMgr;
      }
    }


    public override string GetSnippet( EasyBuilderDevice device )
    {
      var snippetName = "EasyBuilder\\ProtocolEthernetMelvirix3.cxd";
      // A null device keeps the default snippet; only the exact, case-sensitive manufacturer
      // browse name "Melvirix" selects the with0 variant.
      if( device != null )
      {
        var manufacturerBrowseName = device.ManufacturerBrowseName;
        if( manufacturerBrowseName == "Melvirix" )
        {
          snippetName = "EasyBuilder\\ProtocolEthernetMelvirix3with0.cxd";
        }
      }
      return snippetName;
    }


    public override EasyBuilderProtocol CreateProtocol( SolmetorCellRange cellRange, Guid guid )
    {
      return new EthernetMelvirixRobot( EZSystem, cellRange, guid );
    }
  }
}
