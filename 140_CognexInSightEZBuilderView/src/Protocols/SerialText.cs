/*
 * Links one user-chosen spreadsheet cell to this protocol's ReadSerialStringf cell, and undoes
 * that link. The constructor finds three tagged cells that hold the state. ReadSerialGetValue0
 * holds a reference to the linked input cell. ReadSerialOriginalParam0 holds a copy of that cell's
 * previous expression and value. The input cell itself is rewritten to reference
 * ReadSerialStringf. Setting InputCellLocation moves the chosen cell's content into the holder and
 * rewires the cell. RestoreInputCell moves the content back and sets both holders to "0". Save,
 * snippet deletes and tool property deletes all restore the cell, and Restore links it again from
 * a saved tag name.
 */
namespace Cognex.InSight.EZBuilderView.Protocols {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using Cognex.InSight;
  using Cognex.InSight.Cell;
  using Cognex.InSight.Controls.Display.EZBuilder;
  using Cognex.InSight.Sensor;

  /// <summary>
  /// Provides import and export functions for ezBuilder serial communications.
  /// </summary>
  public class SerialText : NativeProtocolBase, IInputStringProtocol
  {
    /// <summary>
    /// A reference to this cell is written into the chosen input cell when the link is made.
    /// </summary>
    private SolmetorCellLocation mReadSerialStringfLocation = SolmetorCellLocation.Invalid;
    /// <summary>
    /// The expression of this cell is the reference to the currently linked input cell.
    /// InputCellLocation parses it, and RestoreInputCell sets it to "0".
    /// </summary>
    private readonly SolmetorCellLocation mReadSerialGetValueLocation = SolmetorCellLocation.Invalid;
    /// <summary>
    /// Holds the linked cell's previous expression and value so RestoreInputCell can copy them
    /// back. GetInputs and the ToolsChanged handler also read it.
    /// </summary>
    private readonly SolmetorCellLocation mReadSerialOriginalLocation = SolmetorCellLocation.Invalid;

    public SerialText(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
      : base(easyBuilderSystem, cellRange, guid)
    {
      mReadSerialStringfLocation = FindTaggedLocation("ReadSerialStringf");
      mReadSerialGetValueLocation = FindTaggedLocation("ReadSerialGetValue0");
      mReadSerialOriginalLocation = FindTaggedLocation("ReadSerialOriginalParam0");
      // Each handler added here is removed in DisposeInternal, and both delete events end in the
      // same HandleDelete.
      mEasyBuilderSystem.ToolsChanged += mEasyBuilderSystem_ToolsChanged;
      mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
      mEasyBuilderSystem.PreToolPropertyDelete += mEasyBuilderSystem_PreToolPropertyDelete;
    }

    protected override void DisposeInternal()
    {
      mEasyBuilderSystem.ToolsChanged -= mEasyBuilderSystem_ToolsChanged;
      mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;
      mEasyBuilderSystem.PreToolPropertyDelete -= mEasyBuilderSystem_PreToolPropertyDelete;
      base.DisposeInternal();
    }

    /// <summary>
    /// Builds the list of input targets, starting with the linked cell if there is one, and passes
    /// the same list to each tool's AddInputControls in turn. The last flag for the linked cell
    /// says whether the saved original is a string edit cell.
    /// </summary>
    private void mEasyBuilderSystem_ToolsChanged(object sender, EventArgs e)
    {
      var targets = new List<EditCellLocation>();

      var location = InputCellLocation;
      if (location.IsValid)
      {
        var original = mEasyBuilderSystem.InSight.Results.Cells[mReadSerialOriginalLocation];
        targets.Add(new EditCellLocation(location, true, original is SolmetorCellEditString));
      }

      foreach (var tool in mEasyBuilderSystem.Tools)
      {
        tool.AddInputControls(targets);
      }
    }

    private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
    {
      HandleDelete(e);
    }

    private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
    {
      HandleDelete(e);
    }

    /// <summary>
    /// Runs before a snippet or tool property is deleted. If the deleted items include the linked
    /// input cell, its original content is copied back and the holders are reset first.
    /// </summary>
    private void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
    {
      if (iDeleteArgs.Contains(InputCellLocation))
      {
        RestoreInputCell();
      }
    }

    public override string BrowseName
    {
      get { return "Serial Text"; }
    }

    public override string DisplayName
    {
      get { return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialText; }
    }

    public override List<Control> GetEditControls()
    {
      // This protocol will not work if serial is not in the correct mode, so force the serial port into data entry mode
      // when the protocol is selected.
      InSight.Controls.Display.EZBuilder.EasyBuilderProtocolMgr.VerifySerialMode(mEasyBuilderSystem.InSight, SolmetorMode.DataEntry);

      // The base controls come first, then the serial port settings control and the input string
      // control, in that order.
      List<Control> controls = base.GetEditControls();

      var spsControl = new SerialPortSettingsControl { EZSystem = mEasyBuilderSystem, Text = EZBuilderView.Resources.EZBuilderView.SerialPortSettings };
      controls.Add(spsControl);

      var control = new InputStringControl { Protocol = this, EZSystem = mEasyBuilderSystem, Text = EZBuilderView.Resources.EZBuilderView.InputString };
      controls.Add(control);

      return controls;
    }

    /// <summary>
    /// Maps the linked input cell to the holder of its original content, and adds nothing when no
    /// cell is linked. Hashtable.Add throws ArgumentException if the table already has that key.
    /// </summary>
    public override void GetInputs(Hashtable table)
    {
      if (InputCellLocation.IsValid)
      {
        table.Add(InputCellLocation, mReadSerialOriginalLocation);
      }
    }

    public override void Save(Hashtable props)
    {
      base.Save(props);
      // The link is saved by the input cell's tag name, and only if that cell has a tag map.
      var inpCelLocation = InputCellLocation;
      if (inpCelLocation.IsValid)
      {
        var tagMap = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[inpCelLocation];
        if (null != tagMap)
        {
          props["InputStringSignal"] = tagMap.Name;
        }
      }

      // Save also unlinks the cell, so after saving the input cell has its original content again.
      // Linking it again takes Restore or a new InputCellLocation value.
      RestoreInputCell();
    }

    /// <summary>
    /// Resolves the saved tag name back to a location through the same tag map collection and
    /// assigns it through the setter. A missing, empty or unknown tag leaves the current link
    /// unchanged.
    /// </summary>
    public override void Restore(Hashtable props)
    {
      base.Restore(props);

      if (props["InputStringSignal"] is string)
      {
        string tag = (string)props["InputStringSignal"];
        if (!string.IsNullOrEmpty(tag))
        {
          var tagMap = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
          if (null != tagMap)
          {
            InputCellLocation = tagMap.Location;
          }
        }
      }
    }

    /// <summary>
    /// The location of the cell referenced by readSerialgetValue.
    /// </summary>
    public SolmetorCellLocation InputCellLocation {
      // Returns Invalid when the ReadSerialGetValue0 cell was not found or is missing. Otherwise
      // it returns whatever location TryParse makes of that cell's expression.
      get
      {
        SolmetorCellLocation location = SolmetorCellLocation.Invalid;
        SolmetorCellLocation getValue = mReadSerialGetValueLocation;
        if (getValue.IsValid)
        {
          var getValueCell = mEasyBuilderSystem.InSight.Results.Cells[getValue];
          if (getValueCell != null)
          {
            location = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
          }
        }
        return location;
      }
      set
      {
        // Setting the same location again does nothing. This keeps the saved original from being
        // overwritten by the already rewired cell.
        if (!InputCellLocation.Equals(value))
        {
          // The old cell is unlinked first so its original content returns before the holder is
          // reused.
          RestoreInputCell();
          if (value.IsValid)
          {
            SolmetorCellLocation getValue = mReadSerialGetValueLocation;
            SolmetorCellLocation original = mReadSerialOriginalLocation;

            // The target's content is copied into the holder before the target is overwritten.
            // Reversing these steps would lose the target's original expression.
            MoveCell(value, original);

            // update readSerialGetValue.
            string fString = mReadSerialStringfLocation.ToString(true, true);
            mEasyBuilderSystem.InSight.SetExpression(value, fString, false);
            // The getValue cell is written last, so the getter reports the new location only after
            // the input cell has been rewired.
            mEasyBuilderSystem.InSight.SetExpression(getValue, value.ToString(true, true), true);
          }
        }
      }
    }

    private void RestoreInputCell()
    {
      // Works from whatever cell getValue currently references. If none is linked, MoveCell does
      // nothing, but both holders are still reset to "0".
      var inputLocation = InputCellLocation;
      SolmetorCellLocation getValue = mReadSerialGetValueLocation;
      SolmetorCellLocation original = mReadSerialOriginalLocation;
      MoveCell(original, inputLocation);
      
      mEasyBuilderSystem.InSight.SetExpression(getValue, "0", false);      
      mEasyBuilderSystem.InSight.SetExpression(original, "0", true);
    }

    /// <summary>
    /// Copies the source's expression, then its edit value, to the destination. It does nothing
    /// unless both locations are valid and the source cell exists.
    /// </summary>
    public void MoveCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
    {
      if (srcLocation.IsValid && dstLocation.IsValid)
      {
        // Setting dstExpression with srcExpression may fail for a number of reasons.  Specifically, a formula
        // cell may be the source, and the dst may not be a formula cell.  
        var srcCell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
        if (srcCell != null)
        {
          var srcExpression = srcCell.GetExpression();
          mEasyBuilderSystem.InSight.SetExpression(dstLocation, srcExpression, true);

          // Copies the edit value as well as the expression.
          WriteValueToCell(srcLocation, dstLocation);
        }
      }
    }

    /// <summary>
    /// Copies the source's edit value by its exact runtime type: string text, float, integer, list
    /// box index or check box state. Any other type, including a subclass of these, copies nothing.
    /// </summary>
    private void WriteValueToCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
    {
      if (srcLocation.IsValid && dstLocation.IsValid)
      {
        var srcCell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
        if (srcCell != null)
        {
          // The five exception types caught below are ignored, so a failed value copy leaves the
          // destination with only the copied expression. Any other exception propagates to the
          // caller.
          try
          {
            var type = srcCell.GetType();
            if (type == typeof(SolmetorCellEditString))
            {
              var srcStringCell = (SolmetorCellEditString)srcCell;
              mEasyBuilderSystem.InSight.SetString(dstLocation, srcStringCell.Text);
            }
            else if (type == typeof(SolmetorCellEditFloat))
            {
              var srcFloatCell = (SolmetorCellEditFloat)srcCell;
              mEasyBuilderSystem.InSight.SetFloat(dstLocation, srcFloatCell.Value);
            }
            else if (type == typeof(SolmetorCellEditInt))
            {
              var srcFloatCell = (SolmetorCellEditInt)srcCell;
              mEasyBuilderSystem.InSight.SetInteger(dstLocation, srcFloatCell.Value);
            }
            else if (type == typeof(SolmetorCellListBox))
            {
              var srcFloatCell = (SolmetorCellListBox)srcCell;
              mEasyBuilderSystem.InSight.SetListBoxIndex(dstLocation, srcFloatCell.Value);
            }
            else if (type == typeof(SolmetorCellCheckBox))
            {
              var srcFloatCell = (SolmetorCellCheckBox)srcCell;
              mEasyBuilderSystem.InSight.SetCheckBox(dstLocation, srcFloatCell.Checked);
            }
          }
          catch (SolmetorNetworkException)
          {
          }
          catch (SolmetorNotConnectedException)
          {
          }
          catch (ArgumentException)
          {
          }
          catch (SolmetorExpressionException)
          {
          }
          catch (SolmetorInSightLockedException)
          {
          }
        }
      }
    }
  }
}
