namespace Cognex.InSight.EZBuilderView.Protocols {
  using System;
  using System.Collections.Generic;
  using InSight;
  using InSight.Controls.Display.EZBuilder;
  using InSight.Sensor;

  /// <summary>
  /// Provides options for configuring the serial text communications protocol.
  /// </summary>
  public class SerialTextMgr : EasyBuilderProtocolMgr
  {
    public SerialTextMgr()
    {
    }

    /// <summary>
    /// Internal name of the protocol.
    /// </summary>
    public override string BrowseName
    {
      get { return "Serial Text"; }
    }

    /// <summary>
    /// Protocol name that appears in the UI.
    /// </summary>
    public override string DisplayName
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialText; }
    }

    /// <summary>
    /// Protocol description.
    /// </summary>
    public override string Instructions
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialTextInstructions; }
    }

    /// <summary>
    /// True when this protocol is supported on this sensor.
    /// </summary>
    public override bool IsSupported
    {
      get { return EasyBuilderProtocolMgr.IsSerialPortSupported(EZSystem.InSight); }
    }

    protected override IEnumerable<Guid> Guids
    {      
      get { yield return new Guid("97FCD5E1-3DCE-4493-8720-E08DF033C074"); }
    }

    protected override EasyBuilderSnippetMgrIndex Index
    {
      get { return EasyBuilderSnippetMgrIndex.SerialTextMgr; }
    }

    /// <summary>
    /// Calling this also puts the serial port into data entry mode, as a side effect.
    /// </summary>
    public override string GetSnippet(EasyBuilderDevice device)
    {
      base.SetSerialMode(SolmetorMode.DataEntry);
      return @"EasyBuilder\ProtocolSerialText.cxd";
    }

    /// <summary>
    /// Creates the protocol for the given cell range.
    /// </summary>
    public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
    {
      var protocol = new SerialText(EZSystem, cellRange, guid);
      return protocol;

    }
  }
}
