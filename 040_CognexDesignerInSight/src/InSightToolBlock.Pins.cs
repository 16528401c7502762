/*
 * Keeps the block's input and output pins in step with the cells of the current In-Sight result
 * set. When results change, UpdateFromInSightResults checks that a save is pending and that the
 * socket's sheet matches SheetName, then calls UpdatePins. UpdatePins adds pins for new input and
 * output cells, replaces input pins whose data type changed, and drops pins whose cells are gone
 * or no longer flagged. Image input pins can have a companion "VP_" view output pin, which is
 * added or removed along with ShowViewPins and with its input. After any change, pins are
 * renumbered in sorted-name order and the collection raises its order-changed notification.
 */
using AssemblyVerification;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.WebHMI;
using Cognex.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting;
using Cognex.Tracing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight
{
  public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, IApplicationComponent, INotifyProjectComponent, IProjectComponent, IProtectable, IEncryptable, ISharedResourceComponent
  {
    public bool CanAddInputs => true;

    public bool CanAddOutputs => true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private NamedBinaryData[] LoadSessionData()
    {
      Dictionary<string, byte[]> dictionary;
      try
      {
        // Valid session data comes from the auto-tune cache of the current socket's sheet, checked
        // against the current results; the same pairs are also stored in autoTuneModelData.
        dictionary = ((OcrMaxAutoTuneModelDataCache) GetAutoTuneModelCache(GetSocketSheet(InSight.CogSocket))).GetAllValidSessionData(InSight.Results);
        autoTuneModelData = dictionary.Select(x => new NamedBinaryData(x.Key, x.Value)).ToArray();
      }
      catch (Exception e)
      {
        InSightLogger.LogDebugException("Getting data from OcrMaxAutoTuneModelDataCache failed with exception.", e);
        // If that lookup throws, every entry in the cache is used instead, with no filtering
        // against the results.
        dictionary = ((OcrMaxAutoTuneModelDataCache) GetAutoTuneModelCache(GetSocketSheet(InSight.CogSocket))).AllData;
      }
      // Each key/value pair becomes one NamedBinaryData, so an empty dictionary gives an empty
      // array.
      return dictionary.Select(x => new NamedBinaryData(x.Key, x.Value)).ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleInSightResultsChanged(object sender, EventArgs e)
    {
      // The trace scope is disposed in finally, so it closes even when the update throws.
      IDisposable scope = TraceFunction(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name);
      try
      {
        UpdateFromInSightResults();
      }
      finally
      {
        if (scope != null)
          scope.Dispose();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateFromInSightResults()
    {
      if (!isSaveRequired)
        return;
      string name = SheetName;
      // If InSight or its socket is null, the current name is null, so the update goes ahead only
      // when SheetName is null too.
      string currentSheetName = InSight != null && InSight.CogSocket != null ? InSight.CogSocket.Sheet.Name : null;
      if (currentSheetName != name)
        return;
      // Pins are rebuilt first, so Initialize runs against the updated pin set.
      UpdatePins();
      Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ISpreadsheetExecutionDevice GetDevice() => deviceReference.Source;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RenamePin(string oldName, string newName)
    {
      using (TraceFunction(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name))
      {
        // Renaming an Image input recurses to rename its view pin, for example "Cam" to "New" also
        // renames "VP_Cam" to "VP_New". That recursive call finds the view pin among the outputs.
        if (Inputs.Keys.Contains<string>(oldName))
        {
          System.Type type = Inputs[oldName].Type;
          Inputs.Rename(oldName, newName);
          if (type == typeof (Image))
            RenamePin(ToPinName(oldName), ToPinName(newName));
          // Indices follow sorted name order, so a rename can move pins and they must be
          // renumbered.
          ReindexPins((PinCollection) Inputs);
          Inputs.NotifyPinOrderChanged();
        }
        if (Outputs.Keys.Contains<string>(oldName))
        {
          Outputs.Rename(oldName, newName);
          ReindexPins((PinCollection) Outputs);
        }
        // The outputs order notification is raised even when no output pin matched oldName.
        Outputs.NotifyPinOrderChanged();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePins()
    {
      using (TraceFunction(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name))
      {
        // The full sync runs only with results present and the device not offline; otherwise it
        // falls through to the view-pin loop below.
        if (InSight != null && InSight.Results != null && InSight.State != SolmetorInSightState.Offline)
        {
          try
          {
            // An empty result set logs an error and leaves every pin untouched, instead of letting
            // the stale-pin passes below remove them all.
            if (IsResultSetEmpty(InSight.Results))
            {
              string message = TraceID("InSight Hardware Connection: Invalid InSight results.");
              TracePlugIn.Error.TraceMessage(message);
              return;
            }
            bool inputsChanged = false;
            bool outputsChanged = false;
            SolmetorCellCollection cells = InSight.Results.Cells;
            // pinList1 collects new input pins and pinList2 new output pins; each list is added to
            // its collection in one batch after the loop.
            List<Pin> pinList1 = new List<Pin>();
            List<Pin> pinList2 = new List<Pin>();
            foreach (SolmetorCell cell in cells)
            {
              if (cell.Name == null)
                continue;
              if (cell.Input)
              {
                if (!Inputs.ContainsKey(cell.Name))
                {
                  AddInputPin(cell, pinList1);
                  inputsChanged = true;
                }
                else if (Inputs[cell.Name].Type != CellExtensions.PinDataType(cell))
                {
                  // A changed data type removes the old pin, and its view pin if it is an Image,
                  // then re-adds the pin with the new type.
                  RefreshPin(cell.Name);
                  AddInputPin(cell, pinList1);
                  inputsChanged = true;
                }
                // With ShowViewPins set, an input cell accepted by GetIsInputImage also gets a
                // view output pin named by ToPinName, unless that pin already exists.
                if (ShowViewPins && IsOutputCell(cell) && !Outputs.ContainsKey(ToPinName(cell.Name)))
                {
                  AddOutputPin(cell, pinList2);
                  outputsChanged = true;
                }
              }
              // A cell flagged as both input and output gets a pin on each side.
              if (cell.Output && !Outputs.ContainsKey(cell.Name))
              {
                AddOutputPin(cell, pinList2);
                outputsChanged = true;
              }
            }
            if (pinList1.Count > 0)
              Inputs.AddRange(pinList1.ToArray());
            if (pinList2.Count > 0)
              Outputs.AddRange(pinList2.ToArray());
            // Removal runs after the additions, and |= keeps a change flag that an addition has
            // already set.
            inputsChanged |= RemoveStaleInputs(cells);
            outputsChanged |= RemoveStaleOutputs(cells);
            if (inputsChanged)
            {
              ReindexPins((PinCollection) Inputs);
              Inputs.NotifyPinOrderChanged();
            }
            if (outputsChanged)
            {
              ReindexPins((PinCollection) Outputs);
              Outputs.NotifyPinOrderChanged();
            }
            return;
          }
          catch (Exception ex)
          {
            // Any failure during the sync is logged at debug level and swallowed, which can leave
            // the pins partly updated.
            InSightLogger.LogDebugException(TraceID("InSight Tool Block Unused Pin Cleanup Error"), ex);
            return;
          }
        }
        // On the fallback path only view pins change: a view pin is created for each Image input
        // when ShowViewPins is on and it is missing, and removed when ShowViewPins is off.
        foreach (Pin pin in Inputs.Values)
        {
          if (pin.Type != typeof (Image))
            continue;
          string viewPinName = ToPinName(pin.Name);
          if (ShowViewPins)
          {
            if (!Outputs.Keys.Contains<string>(viewPinName))
            {
              NamedCell viewCell = new NamedCell();
              SetCellName(viewCell, viewPinName);
              SetCellDataType(viewCell, SecurityHelper.DecryptString(596));
              SetCellIsInput(viewCell, false);
              SetCellIsOutput(viewCell, ShowViewPins);
              SetCellIsEnabled(viewCell, true);
              SetCellIsReadOnly(viewCell, true);
              AddViewPin(viewCell);
            }
          }
          else if (Outputs.Keys.Contains<string>(viewPinName))
          {
            Outputs.Remove(viewPinName);
          }
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReindexPins(PinCollection pinCollection)
    {
      // Pins get indices 0..n-1 in sorted key order, for example keys "Exposure" and "Acquire" get
      // 1 and 0.
      List<string> list = pinCollection.Keys.ToList<string>();
      list.Sort();
      for (int index = 0; index < list.Count; ++index)
        pinCollection[list[index]].Index = index;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool RemoveStaleInputs(SolmetorCellCollection cells)
    {
      using (TraceFunction(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name))
      {
        List<string> stringList = new List<string>();
        foreach (string key in Inputs.Keys)
        {
          // An input pin survives only if a cell of the same name exists and is still flagged as
          // an input.
          SolmetorCell cell = (SolmetorCell) LookupCellByName(cells, key);
          if (cell != null && cell.Input)
            continue;
          stringList.Add(key);
          // Removing an Image input also drops its "VP_" view pin from the outputs.
          if (Inputs[key].Type != typeof (Image))
            continue;
          string viewPinName = ToPinName(key);
          if (Outputs.Keys.Contains<string>(viewPinName))
            Outputs.Remove(viewPinName);
        }
        // Keys are removed in one batch after the loop, so Inputs is not modified while its keys
        // are being enumerated.
        if (stringList.Count > 0)
          Inputs.RemoveRange(stringList.ToArray());
        return stringList.Count > 0;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshPin(string name)
    {
      // name must already be a key in Inputs, because the indexer is used before anything is
      // checked.
      if (Inputs[name].Type == typeof (Image))
      {
        string viewPinName = ToPinName(name);
        if (Outputs.Keys.Contains<string>(viewPinName))
          Outputs.Remove(viewPinName);
      }
      Inputs.Remove(name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsOutputCell(SolmetorCell cell)
    {
      bool result = false;
      // A null cell yields false.
      if (cell != null)
        result = GetIsInputImage(cell);
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ToPinName(string name) => string.Format((IFormatProvider) CultureInfo.InvariantCulture, "VP_{0}", new object[1]
    {
      (object) name
    });

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool RemoveStaleOutputs(SolmetorCellCollection cells)
    {
      using (TraceFunction(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name))
      {
        List<string> stringList = new List<string>();
        foreach (string key in Outputs.Keys)
        {
          // View-typed outputs have no backing cell and are kept only while ShowViewPins is on.
          if (Outputs[key].Type == typeof (Cognex.Designer.WebHMI.View))
          {
            if (!ShowViewPins)
              stringList.Add(key);
            continue;
          }
          SolmetorCell cell = (SolmetorCell) LookupCellByName(cells, key);
          // Every other output needs a cell of the same name that is still flagged as an output.
          if (cell == null || !cell.Output)
            stringList.Add(key);
        }
        if (stringList.Count > 0)
          Outputs.RemoveRange(stringList.ToArray());
        return stringList.Count > 0;
      }
    }
  }
}
