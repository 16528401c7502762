/*
 * Describes the MC protocol scanner option to the protocol framework: its names and instructions,
 * whether the connected sensor supports it, which snippet file to load and how to build the
 * protocol object. Support is decided by looking up seven functions in the sensor's function
 * table. The snippet path is chosen by firmware level and read by both GetSnippet and
 * CreateBackup, so loading and backup use the same file.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public class MCProtocolScannerMgr : MelvirixRobotProtocolMgrBase, IEasyBuilderProtocolMgrConvert
  {
    #region Constructors
    public MCProtocolScannerMgr()
      : base()
    {
    }
    #endregion

    #region Accessibility
    public override string BrowseName
    {
      get { return "SLMP/MC Protocol Scanner"; }
    }

    public override string DisplayName
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_MCProtocolScanner; }
    }

    public override string Instructions
    {
      get
      {
        return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_MCProtocolScannerInstructions;
      }
    }

    public override bool IsSupported
    {
      get
      {

        // False when no sensor is attached. Otherwise it is true only if all seven functions are
        // found, so a single missing function makes the protocol unsupported.
        bool isSupported = false;
        if (base.EZSystem.InSight != null)
        {
          SolmetorFunctionTable ft = base.EZSystem.InSight.GetInternalIsp().FunctionTable;
          SolmetorFunction ft_rud = ft.FindFunction("ReadUserDataBuffer");
          SolmetorFunction ft_ruld = ft.FindFunction("ReadLatchedUserDataBuffer");
          SolmetorFunction ft_wrb = ft.FindFunction("WriteResultsBuffer");
          SolmetorFunction ft_gcs = ft.FindFunction("GetConnectionStatus");
          SolmetorFunction ft_ss = ft.FindFunction("SetMCProtocolScannerParams");
          SolmetorFunction ft_gs = ft.FindFunction("GetMCProtocolScannerParams");
          SolmetorFunction ft_gv = ft.FindFunction("GetMCDevices");

          isSupported = ((ft_rud != null) &&
                         (ft_ruld != null) &&
                         (ft_wrb != null) &&
                         (ft_gcs != null) &&
                         (ft_ss != null) &&
                         (ft_gs != null) &&
                         (ft_gv != null));
        }
        return isSupported;
      }
    }
    #endregion Accessors

    #region Protected Methods

    protected override IEnumerable<Guid> Guids
    {
      get
      {
        // Yields exactly one constant Guid on every enumeration.
        yield return new Guid("25F446E7-AA76-4354-844B-D02C449EB062");
      }
    }
    protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.MCProtocolScannerMgr; } }

    /// <summary>Determines the .cxd file name based on the firmware version</summary>
    private string SnippetFile
    {
      get
      {
        string name = String.Empty;

        // The checks run from the newest threshold to the oldest, so the first one met wins. For
        // example, firmware 5.5 fails the 5.6.2 check, passes the 5.4.1 check and picks
        // ProtocolMCScanner5_4. Anything below 5.4.1 falls through to ProtocolMCScanner4_5.
        if (base.FirmwareCheck(5, 6, 2, EasyBuilderSnippetMgr.AboveOrEqual))
        {
            name = "ProtocolMCScanner";
        }
        else
          if (base.FirmwareCheck(5, 4, 1, EasyBuilderSnippetMgr.AboveOrEqual))
          {
              name = "ProtocolMCScanner5_4";
          }
          else
          {
              name = "ProtocolMCScanner4_5";
          }
        // The doubled backslash is a C# escape, so the result is a relative path with one
        // separator, e.g. EasyBuilder\ProtocolMCScanner5_4.cxd.
        return String.Format("EasyBuilder\\{0}.cxd", name);
      }
    }
    #endregion Protected Methods
        #region Public Methods
    /// <summary>
    /// Gets the snippet file for this protocol.
    /// </summary>
    /// <param name="device">The device preferences.</param>
    /// <returns>The path of the snippet file.</returns>
    public override string GetSnippet(EasyBuilderDevice device)
    {
      // The device argument does not affect the result, which depends only on the firmware checks
      // in SnippetFile.
      return SnippetFile;
    }
    protected override EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid)
    {
      // Each new protocol gets the shared EZSystem plus the cell range and Guid supplied by the
      // caller.
      return new MCProtocolScanner(this.EZSystem, cellRange, guid);
    }

    public override SolmetorProtocolServices Protocol
    {
      get
      {
        return SolmetorProtocolServices.MCProtocolScanner;
      }
    }
    #endregion
    #region IEasyBuilderProtocolMgrConvert Members

    /// <summary>
    /// Creates a backup of the given protocol.
    /// </summary>
    /// <param name="protocol">The protocol to backup.</param>
    /// <returns>The restore object for the backup protocol.</returns>
    public IEasyBuilderProtocolRestore CreateBackup(EasyBuilderProtocol protocol)
    {
      // Uses the same firmware-chosen snippet path as GetSnippet, so a backup refers to the file
      // that the current firmware would load.
      return new EasyBuilderProtocolBackup(base.EZSystem, protocol, this.SnippetFile);
    }
    #endregion
  }
}
