/*
 * Registers the TCP/IP protocol with EasyBuilder. It supplies its names and instructions, a
 * support check based on the device family, the snippet file path and a fixed GUID. CreateProtocol
 * builds a TcpIp object for the inserted cell range.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public class TcpIpMgr : EasyBuilderProtocolMgr
  {
    public TcpIpMgr()
    {
    }

    /// <summary>
    /// Internal name of the protocol.
    /// </summary>
    public override string BrowseName
    {
      get { return "TCP/IP"; }
    }

    /// <summary>
    /// Protocol name that appears in the UI.
    /// </summary>
    public override string DisplayName
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_TcpIp; }
    }

    /// <summary>
    /// Protocol description.
    /// </summary>
    public override string Instructions
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_TcpIpInstructions; }
    }

    public override bool IsSupported
    {
      get
      {
        // On the low-end 2000-100 series family, support depends on FirmwareCheck(5, 3, 0,
        // AboveOrEqual). Every other family is always supported.
        if (EZSystem.Family.IsIs2000_100SeriesLowEnd())
        {
          return FirmwareCheck(5, 3, 0, EasyBuilderSnippetMgr.AboveOrEqual);
        }
        return true;
      }
    }

    protected override IEnumerable<System.Guid> Guids
    {
      get { yield return new Guid("9D094558-6F31-4371-85A3-1C535D9C7AF9"); }
    }

    protected override EasyBuilderSnippetMgrIndex Index
    {
      get { return EasyBuilderSnippetMgrIndex.TcpIpMgr; }
    }

    /// <summary>
    /// Returns false for any services info, so TCP/IP never counts as exclusive.
    /// </summary>
    public override bool IsExclusiveProtocol(SolmetorProtocolServicesInfo info)
    {
      return false;
    }

    public override string GetSnippet(EasyBuilderDevice device)
    {
      return @"EasyBuilder\ProtocolTCPIP.cxd";
    }

    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
    {
      var protocol = new TcpIp(EZSystem, cellRange, guid);
      return protocol;
    }

  }
}
