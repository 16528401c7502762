/*
 * Exposes a TCP/IP snippet's connection settings and FormatString cell to the EasyBuilder UI. Host
 * name, port, packet type and timeout are read from tagged cells into fields when the object is
 * built. They are edited in those fields through the ITcpUdpProtocol members and written back to
 * the cells only by Commit. Save and Restore carry those fields, and the FormatString expression
 * with its cell references turned into tags, through a property table, and Restore ends with
 * Commit. Before a snippet or tool property is deleted, the FormatString expression is rebuilt
 * without the arguments tied to deleted cells.
 */
namespace Cognex.InSight.EZBuilderView.Protocols {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;
  using System.Windows.Forms;
  using Cognex.InSight.Cell;
  using Cognex.InSight.Controls.Display.EZBuilder;
  using Cognex.InSight.EZBuilderView.ContextPane;
  using Cognex.InSight.Explorer;
  using Cognex.InSight.Internal;
  using Cognex.InSight.Sensor;

  /// <summary>
  /// Provides import and export functions for ezBuilder TCPIP.
  /// </summary>
  public class TcpIp : EasyBuilderProtocol, IFormatOutputStringProtocol, ITcpUdpProtocol
  {
    /// <summary>
    /// Cached copies of the cell settings. UpdateProtocol fills them and Commit writes them back,
    /// so the interface setters alone do not change any cell.
    /// </summary>
    private string mHostName;
    private int mPortNumber;
    private int mTimeout;
    private EasyBuilderTcpPacketType mPacketType;

    /// <summary>
    /// Locations of the snippet's tagged cells, found by tag in the constructor.
    /// </summary>
    private SolmetorCellLocation mTcpDeviceErrorCodeLocation = SolmetorCellLocation.Invalid;
    private readonly SolmetorCellLocation mPortNumberLocation = SolmetorCellLocation.Invalid;
    private readonly SolmetorCellLocation mPacketTypeLocation = SolmetorCellLocation.Invalid;
    private readonly SolmetorCellLocation mHostNameLocation = SolmetorCellLocation.Invalid;
    private SolmetorCellLocation mTimeoutLocation = SolmetorCellLocation.Invalid;
    private SolmetorCellLocation mFormatStringLocation = SolmetorCellLocation.Invalid;

    public TcpIp(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
      : base(easyBuilderSystem, cellRange, guid)
    {
      // find cells.
      mHostNameLocation = FindTaggedLocation("TcpHostName");
      mPortNumberLocation = FindTaggedLocation("TcpPortNumber");
      mPacketTypeLocation = FindTaggedLocation("TcpDevicePacketType");
      mTimeoutLocation = FindTaggedLocation("TcpTimeout");
      mFormatStringLocation = FindTaggedLocation("FormatString");
      mTcpDeviceErrorCodeLocation = FindTaggedLocation("TcpDeviceErrorCode");

      // bind events.
      mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
      mEasyBuilderSystem.PreToolPropertyDelete += mEasyBuilderSystem_PreToolPropertyDelete;

      // The cached fields are loaded only after the locations are known, because UpdateProtocol
      // reads from those locations.
      UpdateProtocol();
    }

    protected override void DisposeInternal()
    {
      mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;
      mEasyBuilderSystem.PreToolPropertyDelete -= mEasyBuilderSystem_PreToolPropertyDelete;
      base.DisposeInternal();
    }

    private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
    {
      HandleDelete(e);
    }

    private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
    {
      HandleDelete(e);
    }

    private void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
    {
      // Restore the FormatSring the way it was.
      RestoreFormatStringLocation(iDeleteArgs);
    }

    /// <summary>
    /// Rewrites the FormatString expression so that it no longer refers to cells being deleted. The
    /// format text is split on '%', and each segment is kept or dropped together with its argument.
    /// Pairs of arguments starting at even indexes are checked against the deleted cells. The first
    /// argument, and a last argument that is not part of a pair, are always kept.
    /// </summary>
    private void RestoreFormatStringLocation(IEasyBuilderDeleteArgs iDeleteArgs)
    {
      if(mFormatStringLocation.IsValid)
      {
        var cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];
        if(cell != null)
        {
          var expression = cell.Expression;
          // Returns early when FindArg finds no first argument, which leaves the cell's expression
          // untouched.
          var formatText = SolmetorParse.FindArg(expression, 0);
          if(formatText == null)
          {
            return;
          }

          // Collects every argument, with index 0 being the format text. FindArg returning null
          // ends the loop.
          List<string> args = new List<string>();
          int idx = 0;
          string arg;
          string[] formatConversions = new string[0];
          do
          {
            arg = SolmetorParse.FindArg(expression, idx);
            if (arg != null)
            {
              if (idx == 0)
              {
                // The surrounding quotes are stripped before splitting so the fragments hold bare
                // text. The rebuilt format text gets new quotes.
                if (arg.StartsWith("\"") && arg.EndsWith("\""))
                {
                  arg = arg.Substring(1);
                  arg = arg.Substring(0, arg.Length - 1);
                }

                // formatConversions[0] is the text before the first '%', and fragment i is the
                // text after the i-th '%'.
                formatConversions = arg.Split('%');
              }
              args.Add(arg);
              idx++;
            }
          }
          while (arg != null);

          StringBuilder expressionBuilder = new StringBuilder();
          StringBuilder newFormatText = new StringBuilder();
          StringBuilder cellsBuilder = new StringBuilder();
          expressionBuilder.Append(@"FormatString(");
          newFormatText.Append('\"');
          newFormatText.Append(formatConversions[0]);
          idx = 0;
          // For example, take FormatString("a%b%c%d%e",A1,B1,C1,D1) with C1 deleted. Index 1 keeps
          // A1 and %b. Index 2 checks C1 and drops B1, C1, %c and %d. Index 3 is odd and skipped.
          // Index 4 is last and kept. The result is FormatString("a%b%e",A1,D1).
          for(; idx < args.Count; idx++)
          {
            if(0 != idx)
            {
              if (1 == idx)
              {
                cellsBuilder.Append(args[idx]);
                newFormatText.Append("%" + formatConversions[idx]);
              }
              else if (idx == args.Count - 1 && 0 == idx % 2)
              {
                cellsBuilder.Append("," + args[idx]);
                newFormatText.Append("%" + formatConversions[idx]);
              }
              else if(0 == idx % 2)
              {
                var strCell = args[idx];
                // The pair is kept or dropped according to whether the second argument parses as a
                // deleted cell location. An argument that does not parse as a location keeps the
                // pair.
                string cellLocation = args[idx + 1];
                var cellLoc = SolmetorCellLocation.TryParse(cellLocation);
                if(!cellLoc.IsValid || !iDeleteArgs.Contains(cellLoc))
                {
                  cellsBuilder.Append("," + strCell);
                  cellsBuilder.Append("," + args[idx + 1]);
                  newFormatText.Append("%" + formatConversions[idx]);
                  newFormatText.Append("%" + formatConversions[idx + 1]);
                }
              }
            }
          }
          newFormatText.Append('\"');
          expressionBuilder.Append(newFormatText);
          expressionBuilder.Append(",");
          expressionBuilder.Append(cellsBuilder);
          expressionBuilder.Append(")");
          expression = expressionBuilder.ToString();

          mEasyBuilderSystem.SetExpression(mFormatStringLocation, expression, true);
        }
      }
    }

    /// <summary>
    /// Null when the system or its Results is missing, the location is invalid, or the cell is not
    /// an integer edit cell. TimeoutEnabled, MinTimeout and MaxTimeout depend on that null.
    /// </summary>
    private SolmetorCellEditInt TimeoutCell
    {
      get
      {
        if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight.Results == null)
        {
          return null;
        }

        if (!mTimeoutLocation.IsValid)
        {
          return null;
        }

        return mEasyBuilderSystem.InSight.Results.Cells[mTimeoutLocation] as SolmetorCellEditInt;
      }
    }

    public override string BrowseName
    {
      get { return "TCP/IP"; }
    }

    public override string DisplayName
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_TcpIp; }
    }

    /// <summary>
    /// Builds its own list with two controls: TCP/UDP settings that allow a blank host name, then
    /// the format output string control.
    /// </summary>
    public override List<Control> GetEditControls()
    {
      var controls = new List<Control>();

      var tcpIpControl = new TcpUdpSettingsControl
        {
          AllowBlankHostName = true,
          Protocol = this,
          EasyBuilderSystem = mEasyBuilderSystem,
          Text = EZBuilderView.Resources.EZBuilderView.TcpipSettings
        };
      controls.Add(tcpIpControl);

      var formatOutputStringControl = new FormatOutputStringControl
        {
          Protocol = this,
          EZSystem = mEasyBuilderSystem,
          Text = EZBuilderView.Resources.EZBuilderView.FormatOutputString
        };
      controls.Add(formatOutputStringControl);

      return controls;
    }

    /// <summary>
    /// The format expression is stored with its cell references turned into tags. The four settings
    /// come from the cached fields, so edits not yet committed are saved too.
    /// </summary>
    public override void Save(Hashtable props)
    {
      base.Save(props);
      if(mFormatStringLocation.IsValid)
      {
        var cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];
        if(cell != null)
        {
          string expression = mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression());
          props["FormatStringExpression"] = expression;
        }
      }
      
      props["HostName"] = mHostName;
      props["PacketType"] = mPacketType;
      props["PortNumber"] = mPortNumber;
      props["Timeout"] = mTimeout;
    }

    /// <summary>
    /// Each setting is replaced only when its key holds a value of the expected type, otherwise the
    /// cached field stays. Commit then writes all four settings to their cells.
    /// </summary>
    public override void Restore(Hashtable props)
    {
      base.Restore(props);

      if(mFormatStringLocation.IsValid)
      {
        string expression = props["FormatStringExpression"] as string;
        if (expression != null)
        {
          // Tags written by Save are turned back into cell references before the expression is
          // set.
          expression = mEasyBuilderSystem.ConvertExpressionToCells(expression);
          mEasyBuilderSystem.InSight.SetExpression(mFormatStringLocation, expression, true);
        }
      }

      var hostName = props["HostName"] as string;
      if (hostName != null)
      {
        mHostName = hostName;
      }

      if (props["PacketType"] is EasyBuilderTcpPacketType)
      {
        mPacketType = (EasyBuilderTcpPacketType)props["PacketType"];
      }

      if (props["PortNumber"] is int)
      {
        mPortNumber = (int)props["PortNumber"];
      }

      if (props.ContainsKey("Timeout") && props["Timeout"] is int)
      {
        mTimeout = (int)props["Timeout"];
      }

      Commit();
    }

    /// <summary>
    /// A missing port or timeout reads as 0. The timeout is then clamped, so 0 becomes 100 and
    /// 20000 becomes 15000. The packet type is the list box index cast to the enum.
    /// </summary>
    private void UpdateProtocol()
    {
      if (mEasyBuilderSystem != null)
      {
        mHostName = mEasyBuilderSystem.GetCellEditString(mHostNameLocation);
        mPortNumber = mEasyBuilderSystem.GetCellEditInt(mPortNumberLocation, 0);
        mPacketType = (EasyBuilderTcpPacketType)mEasyBuilderSystem.GetCellListBox(mPacketTypeLocation);
        mTimeout = TcpUdpTimeouts.Clamp(mEasyBuilderSystem.GetCellEditInt(mTimeoutLocation, 0));
      }
    }

    /// <summary>
    /// Writes the cached fields to their cells. Restore calls this, and edits made through
    /// ITcpUdpProtocol reach the cells only when it runs.
    /// </summary>
    public void Commit()
    {
      if (mEasyBuilderSystem != null)
      {
        mEasyBuilderSystem.SetCellEditString(mHostNameLocation, mHostName);
        mEasyBuilderSystem.SetCellEditInt(mPortNumberLocation, mPortNumber, true);
        mEasyBuilderSystem.SetCellListBox(mPacketTypeLocation, (int)mPacketType);
        mEasyBuilderSystem.SetCellEditInt(mTimeoutLocation, mTimeout, true);
      }
    }

    /// <summary>
    /// Gets/sets the TCP/IP host name. 
    /// </summary>
    string ITcpUdpProtocol.HostName
    {
      get
      {
        return mHostName;
      }
      set
      {
        mHostName = value;
      }
    }

    /// <summary>
    /// Gets/sets the TCP/IP packet type.
    /// </summary>
    EasyBuilderTcpPacketType ITcpUdpProtocol.PacketType
    {
      get
      {
        return mPacketType;
      }
      set
      {
        mPacketType = value;
      }
    }

    /// <summary>
    /// Gets/sets the TCP/IP port number.
    /// </summary>
    int ITcpUdpProtocol.PortNumber
    {
      get
      {
        return mPortNumber;
      }
      set
      {
        mPortNumber = value;
      }
    }

    /// <summary>
    /// Always TCP for this protocol.
    /// </summary>
    TcpUdpMode ITcpUdpProtocol.Mode 
    {
      get
      {
        return TcpUdpMode.TCP;
      }
    }

    /// <summary>
    /// Gets/sets the TCP/IP timeout.
    /// </summary>
    int ITcpUdpProtocol.Timeout 
    {
      get
      {
        return mTimeout;
      }
      set
      {
        mTimeout = value;
      }
    }

    /// <summary>
    /// True when timeout is enabled.  This implies the sensor state has the timeout cell defined. Therefore, the cell is not null.
    /// </summary>
    bool ITcpUdpProtocol.TimeoutEnabled
    {
      get
      {
        return (null != TimeoutCell);
      }
    }

    /// <summary>
    /// Gets the minimum timeout.
    /// </summary>
    int ITcpUdpProtocol.MinTimeout
    {
      get
      {
        // With no timeout cell this falls back to the TcpUdpTimeouts constant, otherwise it
        // returns the cell's own limit. MaxTimeout below works the same way.
        var timeout = TimeoutCell;
        if (timeout == null)
        {
          return TcpUdpTimeouts.MinTimeout;
        }
        return timeout.MinValue;
      }
    }

    /// <summary>
    /// Gets the maximum timeout.
    /// </summary>
    int ITcpUdpProtocol.MaxTimeout
    {
      get
      {
        var timeout = TimeoutCell;
        if (timeout == null)
        {
          return TcpUdpTimeouts.MaxTimeout;
        }
        return timeout.MaxValue;
      }
    }

    /// <summary>
    /// Gets/sets the UDP server/client mode.
    /// </summary>
    UdpServerClientMode ITcpUdpProtocol.UdpMode 
    {
      // Any get or set throws NotSupportedException, because this protocol reports only TCP mode.
      get
      {
        throw new NotSupportedException();
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    int ITcpUdpProtocol.DeviceErrorCode 
    {
      // Returns 0 unless the error code cell exists as a SolmetorCellString. Its Text goes through
      // Convert.ToInt32, which throws FormatException for text that is not an integer.
      get
      {
        int deviceErrorCode = 0;        
        if (mTcpDeviceErrorCodeLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
        {
          SolmetorCellString errorCodeCell = mEasyBuilderSystem.InSight.Results.Cells[mTcpDeviceErrorCodeLocation] as SolmetorCellString;
          if(errorCodeCell != null)
          {
            deviceErrorCode = Convert.ToInt32(errorCodeCell.Text);
          }
        }

        return deviceErrorCode;
      }
    }

    // IFormatOutputStringProtocol
    public void EditFormatString()
    {
      // Opens the property sheet for the FormatString cell and passes the system and the buffer
      // dialog type in the table. Nothing happens when the location is invalid.
      if(mFormatStringLocation.IsValid)
      {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("EasyBuilderSystem", mEasyBuilderSystem);
        hashtable.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));
        mEasyBuilderSystem.OpenPropertySheet(mFormatStringLocation, hashtable);
      }
    }

    // IFormatOutputStringProtocol
    public string FormattedString
    {
      get
      {
        // Returns "#ERR" when the FormatString cell cannot be found, otherwise the cell's text as
        // displayed.
        string result = "#ERR";
        if (mFormatStringLocation.IsValid)
        {
          var cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];
          if(cell != null)
          {
            result = cell.Text;
          }
        }

        return result;
      }
    }

    /// <summary>
    /// Returned exactly as the constructor found it by tag.
    /// </summary>
    public SolmetorCellLocation FormatStringLocation
    {
      get
      {
        return mFormatStringLocation;
      }
    }
  }
}
