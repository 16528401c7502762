/*
 * Drives a view of twelve discrete input lines: it loads each line's name, type, signal and force
 * into the view, writes user edits straight back to the I/O settings, and keeps the type choices
 * on all lines consistent with one another. Static tables translate between the view's input types
 * and the settings' input types; ResetCounters has no settings type of its own, so it is stored as
 * EventTrigger and marked by ResetCountersIndex, which exists only for EasyBuilder jobs.
 * InitializeControlGui fills every line and then replays one type change with ignoreCheckAtInit
 * set, which revalidates every line. OnLineInputTypeChanged updates the reset-counters index
 * first, then writes the model, reconciles encoder and serial pairings, and rebuilds the type
 * lists of the other lines through ValidateInputType and ValidEasyBuilderInputType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;

#pragma warning disable 1591

namespace Cognex.InSight.Controls.Display.Internal
{
  public class DiscreteInputController : BaseDiscreteIOController
  {
    #region Public Data

    /// <summary>
    /// Master list of type choices; CreateTypeItems filters it with Where, which keeps this order,
    /// so the order here is the order shown in every type combo box.
    /// </summary>
    private static readonly List<DiscreteInputTypeDisplayItem> sInputTypes;
    /// <summary>
    /// Master list of edge choices; CreateSignalItems drops BothEdges unless the line's settings
    /// type is EventTrigger.
    /// </summary>
    private static readonly List<SolmetorInputSignalDisplayItem> sInputSignals;
    private static readonly Dictionary<DiscreteInputType, SolmetorInputType> sDiscreteInputTypeTable;
    private static readonly Dictionary<SolmetorInputType, DiscreteInputType> sSolmetorInputTypeTable;

    #endregion Public Data


    #region Private Data

    /// <summary>
    /// Every visible change goes through this view interface; the controller holds no widget state
    /// of its own.
    /// </summary>
    private readonly IDiscreteInputView         mView;
    /// <summary>
    /// Source and sink of force values; while it is null, force values are neither read at
    /// initialization nor stored by OnForceInputChanged.
    /// </summary>
    private DiscreteInputsSnippet         mDiscreteInputsSnippet;
    /// <summary>
    /// When true, ResetCounters is never offered and never recovered from ResetCountersIndex, so
    /// every EventTrigger line shows as EventTrigger.
    /// </summary>
    private readonly bool mIsSpreadsheet;

    #endregion Private Data

    #region Public Methods

    static DiscreteInputController()
    {
      sInputTypes = new List<DiscreteInputTypeDisplayItem>();
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.UserData, Text = Resource.InputTypeStringsUserData });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.ResetCounters, Text = Resource.InputTypeStringsResetCounters });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.EventTrigger, Text = Resource.InputTypeStringsEventTrigger });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.JobIdNumber, Text = Resource.InputTypeStringsJobIDNumber });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.OnlineOffline, Text = Resource.InputTypeStringsOnlineOffline });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.AcquisitionTrigger, Text = Resource.InputTypeStringsAcquisitionTrigger });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.JobLoadSwitch, Text = Resource.InputTypeStringsJobLoadSwitch });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.TrackingPulse, Text = Resource.InputTypeStringsTrackingPulse });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.Encoder, Text = Resource.Encoder });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem{ Type = DiscreteInputType.SerialRX, Text = Resource.SerialReceive });
      sInputTypes.Add(new DiscreteInputTypeDisplayItem { Type = DiscreteInputType.PulseCountBasedJobChange, Text = Resource.PulseCountBasedJobChange });

      sInputSignals = new List<SolmetorInputSignalDisplayItem>();
      sInputSignals.Add(new SolmetorInputSignalDisplayItem{ Type = SolmetorInputSignal.RisingEdge, Text = Resource.InputSignalStringsRisingEdge });
      sInputSignals.Add(new SolmetorInputSignalDisplayItem{ Type = SolmetorInputSignal.FallingEdge, Text = Resource.InputSignalStringsFallingEdge });
      sInputSignals.Add(new SolmetorInputSignalDisplayItem{ Type = SolmetorInputSignal.BothEdges, Text = Resource.InputSignalStringsBothEdges });

      // This table and the one below are not inverses. EventTrigger and ResetCounters both map to
      // ImageTrigger, and the reverse table maps ImageTrigger back only to EventTrigger.
      // ResetCounters is recovered from ResetCountersIndex instead, in GetInputType(int,
      // SolmetorInputType).
      sDiscreteInputTypeTable = new Dictionary<DiscreteInputType, SolmetorInputType>
      {
          { DiscreteInputType.UserData, SolmetorInputType.UserData },
          { DiscreteInputType.EventTrigger, SolmetorInputType.EventTrigger },
          { DiscreteInputType.ResetCounters, SolmetorInputType.EventTrigger },
          { DiscreteInputType.JobIdNumber, SolmetorInputType.JobIdNumber },
          { DiscreteInputType.OnlineOffline, SolmetorInputType.OnlineOffline },
          { DiscreteInputType.AcquisitionTrigger, SolmetorInputType.AcquisitionTrigger },
          { DiscreteInputType.JobLoadSwitch, SolmetorInputType.JobLoadSwitch },
          { DiscreteInputType.TrackingPulse, SolmetorInputType.TrackingPulse },
          { DiscreteInputType.Encoder, SolmetorInputType.Encoder },
          { DiscreteInputType.SerialRX, SolmetorInputType.SerialRX },
          { DiscreteInputType.PulseCountBasedJobChange, SolmetorInputType.PulseCountBasedJobChange },
      };

      sSolmetorInputTypeTable = new Dictionary<SolmetorInputType, DiscreteInputType>
      {
          { SolmetorInputType.UserData, DiscreteInputType.UserData },
          { SolmetorInputType.EventTrigger, DiscreteInputType.EventTrigger },
          { SolmetorInputType.JobIdNumber, DiscreteInputType.JobIdNumber },
          { SolmetorInputType.OnlineOffline, DiscreteInputType.OnlineOffline },
          { SolmetorInputType.AcquisitionTrigger, DiscreteInputType.AcquisitionTrigger },
          { SolmetorInputType.JobLoadSwitch, DiscreteInputType.JobLoadSwitch },
          { SolmetorInputType.TrackingPulse, DiscreteInputType.TrackingPulse },
          { SolmetorInputType.Encoder, DiscreteInputType.Encoder },
          { SolmetorInputType.SerialRX, DiscreteInputType.SerialRX },
          { SolmetorInputType.PulseCountBasedJobChange, DiscreteInputType.PulseCountBasedJobChange },
      };
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="iControl">The interface of the view.</param>
    /// <param name="isSpreadsheet"></param>
    public DiscreteInputController(IDiscreteInputView iControl, bool isSpreadsheet = true)
    {
      // The view is stored but not filled here; InitializeControlGui loads the lines.
      mView = iControl;
      mIsSpreadsheet = isSpreadsheet;
    }
    public DiscreteInputsSnippet DiscreteInputs
    {
      get { return mDiscreteInputsSnippet; }
      set { mDiscreteInputsSnippet = value; }
    }

    /// <summary>
    /// Starts true so lines are editable until InitializeControlGui reads the sensor's SoftOnline
    /// state. It gates the name, type, line-number and signal controls only; the force combo box
    /// depends on the line type alone.
    /// </summary>
    private bool mIsOffline = true;

    #endregion Public Methods


    #region Private Methods

    /// <summary>
    /// Compares in settings terms, so ResetCounters and EventTrigger both equal a line whose
    /// settings type is EventTrigger.
    /// </summary>
    private bool InputTypeEquals(SolmetorInputType type1, DiscreteInputType type2)
    {
      return type1 == GetInputType(type2);
    }

    private SolmetorInputType GetInputType(DiscreteInputType type)
    {
      SolmetorInputType inputType;
      // Any view type missing from the table is stored as UserData.
      if (!sDiscreteInputTypeTable.TryGetValue(type, out inputType))
      {
        inputType = SolmetorInputType.UserData; // Default
      }
      return inputType;
    }

    private DiscreteInputType GetInputType(int index, SolmetorInputType type)
    {
      DiscreteInputType inputType;
      // A settings type missing from the reverse table is shown as UserData.
      if (!sSolmetorInputTypeTable.TryGetValue(type, out inputType))
      {
        inputType = DiscreteInputType.UserData; // Default
      }
      if(!mIsSpreadsheet && index == ResetCountersIndex)
      {
        inputType = DiscreteInputType.ResetCounters;
      }

      return inputType;
    }

    private IEnumerable<DiscreteInputTypeDisplayItem> CreateTypeItems(int index, bool withValidation)
    {
      // Without validation every type is offered; initialization uses this before
      // OnLineInputTypeChanged rebuilds the lists with validation.
      Func<DiscreteInputTypeDisplayItem, bool> validationFunc = _ => true;
      if (withValidation)
      {
        // Both checks must pass: hardware and uniqueness rules first, then the EasyBuilder
        // reset-counters rule.
        validationFunc = i => ValidateInputType(index, i.Type) && ValidEasyBuilderInputType(index, i.Type);
      }

      return sInputTypes.Where(validationFunc);
    }

    private IEnumerable<SolmetorInputSignalDisplayItem> CreateSignalItems(int index, SolmetorInputType type)
    {
      // Example: an AcquisitionTrigger line gets Rising and Falling edge only; an EventTrigger
      // line also gets BothEdges.
      Func<SolmetorInputSignal, bool> isSignalIncluded = signal => signal != SolmetorInputSignal.BothEdges || type == SolmetorInputType.EventTrigger;

      return sInputSignals.Where(i => isSignalIncluded(i.Type));
    }

    private void InitializeIndividualGuiLine(int lineIndex, ISolmetorDiscreteInputLine inputLine)
    {
      // Name
      mView.SetInputLineName(lineIndex, inputLine.Name);
      // Name, type and line number are editable only while the sensor is offline.
      mView.SetNameTextboxEnable(lineIndex, mIsOffline);
      // Input Type
      mView.SetTypeComboBoxEnable(lineIndex, mIsOffline);
      // Line Number
      mView.SetLineNumberLabelEnable(lineIndex, mIsOffline);

      // set valid input type items
      mView.SetValidInputTypeItems(lineIndex, CreateTypeItems(lineIndex, false));

      // Converted with the line index so a reset-counters line is shown as ResetCounters rather
      // than EventTrigger.
      DiscreteInputType dit = GetInputType(lineIndex, inputLine.Type);
      //set input type selection
      mView.SetInputLineType(lineIndex, dit, true);

      // set valid input signal items
      bool signalComboBoxEnable = DetermineSignalComboBoxEnable(lineIndex, inputLine.Type);
      // The signal list is filled whenever the type supports a signal, even when the combo box
      // stays disabled because the sensor is online.
      if(signalComboBoxEnable)
      {
        mView.SetValidInputSignalItems(lineIndex, CreateSignalItems(lineIndex, inputLine.Type));
        mView.SetInputSignalType(lineIndex, inputLine.Signal);
      }
      else
      {
        mView.ClearComboBoxSignalTypeLists(lineIndex);
      }

      // Force items are loaded on every line, then DetermineForcedComboBoxEnable enables them only
      // for UserData lines and resets others to None.
      mView.SetValidForceItems(lineIndex, sForceItems);
      DetermineForcedComboBoxEnable(lineIndex, inputLine.Type);
      // Runs after the type-based enable, so a force value of NA disables the combo box even on a
      // UserData line and shows None; any other value is shown as is.
      if (mDiscreteInputsSnippet != null)
      {
          DiscreteIOForce dif = mDiscreteInputsSnippet.GetForce(lineIndex);
          if (dif != DiscreteIOForce.NA)
          {
              mView.SetInputLineForceValue(lineIndex, dif);
          }
          else
          {
              mView.SetForcedComboBoxEnable(lineIndex, false);
              mView.SetInputLineForceValue(lineIndex, DiscreteIOForce.None);
          }
      }

      // Passing false writes the shown type back to the model and runs the encoder checks and
      // validated list rebuild for every other line, so the lists set above for earlier lines get
      // replaced.
      OnLineInputTypeChanged(lineIndex, dit, false);
    }

    private void ClearIndividualGuiLine(int lineIndex)
    {
      // Used for lines whose settings are null: every control is emptied and disabled, regardless
      // of the online state.
      mView.SetNameTextboxEnable(lineIndex, false);
      mView.SetLineNumberLabelEnable(lineIndex, false);
      mView.ClearInputLineName(lineIndex);
      mView.ClearComboBoxInputTypeLists(lineIndex);
      mView.ClearComboBoxSignalTypeLists(lineIndex);
      mView.ClearForcedComboBoxLists(lineIndex);
      mView.SetTypeComboBoxEnable(lineIndex, false);
      mView.SetSignalComboBoxEnable(lineIndex, false);
      mView.SetForcedComboBoxEnable(lineIndex, false);
    }

    protected override void InitializeControlGui()
    {
      if (EZSystem != null && EZSystem.InSight != null)
      {
        // Without an EZSystem or sensor, the previous offline flag is kept, which starts as true.
        mIsOffline = !EZSystem.InSight.SoftOnline;
      }
      // Ends as the highest index whose settings are not null, or -1 when no line has settings.
      int selectedLineIndex = -1;
      var       inputCol = IOSettings.Inputs;

      // Set up each line.
      for (int loop = 0; loop < 12; loop++)
      {
        // Lines with no settings are cleared; the rest are filled, each fill also running
        // OnLineInputTypeChanged for that line.
        ISolmetorDiscreteInputLine line = inputCol.GetSettings(loop);
        if (line == null)
        {
          ClearIndividualGuiLine(loop);
        }
        else
        {
          InitializeIndividualGuiLine(loop, line);
          selectedLineIndex = loop;
        }
      }

      // A final pass with ignoreCheckAtInit true skips the encoder reassignment and rebuilds every
      // line's combo box, including the chosen line, so all lists end validated against the
      // finished model.
      if (selectedLineIndex != -1)
      {
        var firstInputLine = inputCol.GetSettings(selectedLineIndex);
        OnLineInputTypeChanged(selectedLineIndex, GetInputType(selectedLineIndex, firstInputLine.Type), true);
      }
    }

    private bool DetermineSignalComboBoxEnable(int lineIndex, SolmetorInputType inputType)
    {
      bool signalSettingsSupported = false;
      if (SolmetorDiscreteInputLineHelper.SupportsSignalSetting(inputType))
      {
        signalSettingsSupported = true;
      }

      // Enabled only when the type supports a signal and the sensor is offline; the return value
      // reports support alone so callers still fill the list.
      mView.SetSignalComboBoxEnable(lineIndex, signalSettingsSupported && mIsOffline);
      return signalSettingsSupported;
    }

    private void DetermineForcedComboBoxEnable(int lineIndex, SolmetorInputType inputType)
    {
      // Only UserData lines can be forced; any other type is reset to no force.
      bool forceSettingsSupported = inputType == SolmetorInputType.UserData;
      mView.SetForcedComboBoxEnable(lineIndex, forceSettingsSupported);
      if (!forceSettingsSupported)
      {
        // Any exception from the view while resetting the force value is ignored, leaving the
        // enable state already set.
        try
        {
          mView.SetInputLineForceValue(lineIndex, DiscreteIOForce.None);
        }
        catch (System.Exception)
        {
          // sometimes getting back an exception must be system related
        }
      }
    }

    private bool IsEasyBuilderJob()
    {
      if (EZSystem == null)
      {
        return false;
      }

      return EZSystem.IsEasyBuilderJob;
    }
    private int GetResetCountersIndex()
    {
      if (!IsEasyBuilderJob())
      {
        // -1 means no reset-counters line; GetInputType(int, SolmetorInputType) and
        // ValidEasyBuilderInputType treat it as no match.
        return -1;
      }

      return EZSystem.DiscreteInputs.ResetCountersIndex;
    }
    private void SetResetCountersIndex(int index)
    {
      // On other jobs the index is not stored, so a ResetCounters choice is kept only as
      // EventTrigger in the model.
      if (IsEasyBuilderJob())
      {
        EZSystem.DiscreteInputs.ResetCountersIndex = index;
      }
    }
    internal int ResetCountersIndex
    {
      get { return GetResetCountersIndex(); }
      set { SetResetCountersIndex(value); }
    }

    private bool ValidEasyBuilderInputType(int lineIndex, DiscreteInputType type)
    {
      if (mIsSpreadsheet)
      {
        // In spreadsheet mode every type but ResetCounters passes this check.
        return type != DiscreteInputType.ResetCounters; // Not available as an Input in Spreadsheet mode
      }

      const bool valid = true;
      var resetCountersIndex = ResetCountersIndex;
      // Once a reset-counters line exists, ResetCounters is offered on a line only if that line is
      // the reset-counters line or no line is stored as EventTrigger; since the reset-counters
      // line is itself stored as EventTrigger, other lines normally lose the choice. With index -1
      // ResetCounters passes.
      if (type == DiscreteInputType.ResetCounters && resetCountersIndex >= 0)
      {
        var inputCol = IOSettings.Inputs;
        for (int loop = 0; valid && loop < inputCol.Count; loop++)
        {
          ISolmetorDiscreteInputLine line = inputCol.GetSettings(loop);
          if (line != null && line.Type == SolmetorInputType.EventTrigger && lineIndex != resetCountersIndex)
          {
            return false;
          }
        }
      }

      return valid;
    }

    /// <summary>
    /// Based off Settings, model number, and what IO module is being used
    /// Check and verify the combo box is valid and show correct input type.
    /// </summary>
    private bool ValidateInputType(int lineIndex, DiscreteInputType candidateType)
    {   
      // Weak or Snappy_Puck_25 Module in use when Weak or Snappy_Puck_25 IO specified
      bool isWeakOrSpSpecified = false;   
      // Scan bound for the uniqueness checks below, matching the twelve lines the controller
      // shows.
      int MAX_IO_LINES = 12;

      if (!isWeakOrSpSpecified && candidateType == DiscreteInputType.TrackingPulse)
      {
        return false;
      }      

      // With the Edge module, AcquisitionTrigger is rejected on every line.
      if (Settings.ActiveIOModule == SolmetorIOModule.Edge && candidateType == DiscreteInputType.AcquisitionTrigger)
      { // Only 1000 and 5000 series explicity support external acquisition trigger input, specifying it for EDGE only contradicts that definition.
        return false;
      }

      if (candidateType == DiscreteInputType.SerialRX)
      {
        // Line index 9 never gets SerialRX; other lines need serial support from the helper for
        // this module.
        if (lineIndex != 9 && SolmetorDiscreteInputLineHelper.SupportsSerial(Settings, Settings.ActiveIOModule, lineIndex))
        {
          return true;
        }
        return false;
      }


      // Encoder, SerialRX and PulseCountBasedJobChange are decided entirely by these hardware
      // checks and skip the uniqueness scan below.
      if (candidateType == DiscreteInputType.Encoder)
      {
        if (SolmetorDiscreteInputLineHelper.SupportsEncoder(Settings, Settings.ActiveIOModule, lineIndex))
        {
          return true;
        }
        return false;
      }

      if (candidateType == DiscreteInputType.PulseCountBasedJobChange)
      {
        // Allowed only on 2000 series models whose active module is not Edge.
        return SolmetorSettings.Is2000Series(Settings.ModelNumber) && Settings.ActiveIOModule != SolmetorIOModule.Edge;

      }

      // Check for verification cases where Candidate is not valid.
      if (SolmetorSettings.Is2000Series(Settings.ModelNumber) &&
                  Settings.ActiveIOModule == SolmetorIOModule.Weak) // 2 pin
      {
        switch (candidateType)
        {
          case DiscreteInputType.JobIdNumber:
          case DiscreteInputType.AcquisitionTrigger:
          case DiscreteInputType.JobLoadSwitch:
            return false;
        }
      }

      // Check if the current lineIndex is matches the Candidate Type
      SolmetorInputType lineType;
      SolmetorInputCollection inCol = IOSettings.Inputs;
      ISolmetorDiscreteInputLine line = inCol.GetSettings(lineIndex);
      // A line always keeps its own current type, and UserData, EventTrigger, ResetCounters and
      // JobIdNumber may be shared by any number of lines.
      if (line != null)
      {
        lineType = line.Type;
        if (line != null &&                                                                 // Because sometimes the line is null on EZ BUILDER.
            (InputTypeEquals(lineType, candidateType) ||
             candidateType.Equals(DiscreteInputType.UserData) ||
             candidateType.Equals(DiscreteInputType.EventTrigger) ||
             candidateType.Equals(DiscreteInputType.ResetCounters) ||
             candidateType.Equals(DiscreteInputType.JobIdNumber)))
        {
          return true;
        }
      }

      // Look at line's to see if the line is set presets.
      for (int loop = 0; loop < MAX_IO_LINES; loop++)
      {
        line = inCol.GetSettings(loop);
        if (line == null)
        {
          continue;
        }

        lineType = line.Type;
        switch (lineType)
        {
          case SolmetorInputType.OnlineOffline:
            // Check if Candidate is already mapped
            if (InputTypeEquals(lineType, candidateType))
            { 
              return false;
            }
            break;
          case SolmetorInputType.AcquisitionTrigger:
            // Check if Candidate is already mapped
            if (InputTypeEquals(lineType, candidateType))
            { 
              return false;
            }
            break;
          case SolmetorInputType.JobLoadSwitch:
            // Check if Candidate is already mapped
            if (InputTypeEquals(lineType, candidateType))
            { 
              return false;
            }
            break;
          case SolmetorInputType.TrackingPulse:
            // Check if Candidate is already mapped
            if (InputTypeEquals(lineType, candidateType))
            {
              return false;
            }
            break;
        }
      }

      // Types not held by any line, or not in the exclusive set, are allowed.
      return true;
    }


    private void UpdateResetCountersIndex(int lineIndex, DiscreteInputType discreteInputType)
    {
      var resetCountersIndex = ResetCountersIndex;
      var oldResetCountersIndex = resetCountersIndex;

      // check for a removal
      if (lineIndex == resetCountersIndex)
      {
        resetCountersIndex = -1;
      }

      // check for an addition
      if (discreteInputType == DiscreteInputType.ResetCounters)
      {
        resetCountersIndex = lineIndex;
      }

      // See if anything changed
      if (resetCountersIndex != oldResetCountersIndex)
      {
        ResetCountersIndex = resetCountersIndex;
      }
    }
    #endregion Private Methods


    #region Public Methods

    /// <summary>
    /// This method is called when window is closing.
    /// </summary>
    public override void OnOK()
    {
    }

    /// <summary>
    /// Event handler.
    /// </summary>
    /// <param name="lineIndex">the line index</param>
    /// <param name="lineName">the new line name</param>
    public void OnLineNameTextChanged(int lineIndex, string lineName)
    {      
      // The name is written to the model at once; the line's settings are expected to exist for an
      // editable line.
      var inputCol = IOSettings.Inputs;

      try
      {
        inputCol.GetSettings(lineIndex).Name = lineName;
      }
      catch (ArgumentException argExcept)
      {
        // An ArgumentException from the name setter is shown to the user and the view is restored
        // to the name the model still holds; other exceptions pass through.
        SolmetorMessageBox.Show(argExcept.Message, Resources.InSightDisplay.FormatOutputBufferTooManyItemsCaption,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
        //return to previous name.
        mView.SetInputLineName(lineIndex, inputCol.GetSettings(lineIndex).Name);
      }
    }

    /// <summary>
    /// Event handler.
    /// </summary>
    /// <param name="lineIndex">the line index</param>
    /// <param name="discreteInputType">the new type</param>
    /// <param name="ignoreCheckAtInit"></param>
    public void OnLineInputTypeChanged(int lineIndex, DiscreteInputType discreteInputType, bool ignoreCheckAtInit = false)
    {
      // This must run before the model write and the combo rebuild. GetInputType(int,
      // SolmetorInputType) and ValidEasyBuilderInputType both read ResetCountersIndex.
      UpdateResetCountersIndex(lineIndex, discreteInputType);

      //Write to model
      SolmetorInputType solmetorInputType = GetInputType(discreteInputType);
      var inputCol = IOSettings.Inputs;
      // ResetCounters reaches the model as EventTrigger, distinguished only by the index updated
      // above.
      IOSettings.SetInputType(lineIndex, solmetorInputType);
      var inputLine = inputCol.GetSettings(lineIndex);

      if (!ignoreCheckAtInit) // This check is to ensure the uniqueness of encoder
      {
        // check and deal any special cases, encoder
        if (Settings.EncoderOutputSupport)
        {
          // Encoder lines come in pairs: choosing Encoder here asks the view to show Encoder on
          // the first other line that can carry an encoder, unless it already is one.
          if (solmetorInputType == SolmetorInputType.Encoder)
          {
            var otherInLine = Array.Find(inputCol.Items, o => o.Line != lineIndex && SolmetorDiscreteInputLineHelper.SupportsEncoder(Settings, Settings.ActiveIOModule, o.Line));
            if (otherInLine != null && otherInLine.Type != SolmetorInputType.Encoder)
            {
              mView.SetInputLineType(otherInLine.Line, DiscreteInputType.Encoder, ignoreCheckAtInit);
            }
          }
          else
          {
            if (SolmetorDiscreteOutputLineHelper.SupportsEncoder(Settings, Settings.ActiveIOModule, lineIndex))
            {
              // Changing away from Encoder asks the view to return the first Encoder line found to
              // UserData.
              var oip = Array.Find(inputCol.Items, o => o.Type == SolmetorInputType.Encoder);
              if (oip != null)
              {
                mView.SetInputLineType(oip.Line, DiscreteInputType.UserData, ignoreCheckAtInit);
              }
            }
          }
        }
      }

      // Now check Serial Ports
      if (Settings.SerialSupportOnIO)
      {
        // SerialRX on an input forces the first output line that supports serial to
        // SerialTransmit.
        if (solmetorInputType == SolmetorInputType.SerialRX)
        {
          // Only valid selection is SerialTx
          var oip = Array.Find(IOSettings.Outputs.Items, (i => SolmetorDiscreteOutputLineHelper.SupportsSerial(Settings, Settings.ActiveIOModule, i.Line)));
          if (oip != null && oip.Type != SolmetorOutputType.SerialTransmit)
          {
            oip.Type = SolmetorOutputType.SerialTransmit;
          }
        }
        else
        {
          // Leaving SerialRX on a serial-capable line returns the first SerialTransmit output to
          // Programmed, so transmit and receive are set or cleared together.
          if (SolmetorDiscreteOutputLineHelper.SupportsSerial(Settings, Settings.ActiveIOModule, lineIndex))
          {
            var oip = Array.Find(IOSettings.Outputs.Items, (i => i.Type == SolmetorOutputType.SerialTransmit));
            if (oip != null)
            {
              oip.Type = SolmetorOutputType.Programmed;
            }
          }
        }
      }


      // check the combo boxes
      for (int loop = 0; loop < 12; loop++)
      {
        // The changed line is skipped during normal edits so its own combo box is not rebuilt
        // while in use; during the initial pass every line is rebuilt.
        if((loop != lineIndex) || ignoreCheckAtInit)
        {
          ISolmetorDiscreteInputLine line = inputCol.GetSettings(lineIndex);
          if (line != null)
          {
            ISolmetorDiscreteInputLine tmpIP = inputCol.GetSettings(loop);
            if (tmpIP != null)
            {
              // Lists are rebuilt from the model as updated above, so exclusive types just taken
              // by the changed line disappear from the other lines.
              mView.SetValidInputTypeItems(loop, CreateTypeItems(loop, true));
              mView.SetInputLineType(loop, GetInputType(loop, tmpIP.Type), true);
            }
            else
            {
              ClearIndividualGuiLine(loop);
            }
          }
        }
      }
      // The changed line's force and signal controls are set last, from the new settings type.
      DetermineForcedComboBoxEnable(lineIndex, solmetorInputType);
      bool signalComboBoxEnable = DetermineSignalComboBoxEnable(lineIndex, solmetorInputType);
      if(signalComboBoxEnable)
      {
        mView.SetValidInputSignalItems(lineIndex, CreateSignalItems(lineIndex, solmetorInputType));
        // The stored signal is re-selected in the new list; it is not changed when it is missing
        // from that list.
        mView.SetInputSignalType(lineIndex, inputLine.Signal);
      }
      else
      {
        mView.ClearComboBoxSignalTypeLists(lineIndex);
      }
    }

    /// <summary>
    /// Event handler.
    /// </summary>
    /// <param name="lineIndex">the line index</param>
    /// <param name="force">the new force value</param>
    public void OnForceInputChanged(int lineIndex, DiscreteIOForce force)
    {
      // Forces go only to the snippet, not to the I/O settings; without a snippet the choice is
      // dropped.
      if (mDiscreteInputsSnippet != null)
      {
          mDiscreteInputsSnippet.SetForce(lineIndex, force);        
      }
    }

    /// <summary>
    /// Event handler.
    /// </summary>
    /// <param name="lineIndex">the line index</param>
    /// <param name="signalType">the new signal type</param>
    public void OnLineSignalTypeChanged(int lineIndex, SolmetorInputSignal signalType)
    {
      var inputCol = IOSettings.Inputs;

      // Stored in the model at once, like name and type, which is why OnOK has nothing left to
      // commit.
      inputCol.GetSettings(lineIndex).Signal = signalType;
    }

    #endregion Public Methods
  }
}
