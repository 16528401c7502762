/*
 * Hosts the document editor for a spreadsheet block: it binds an InSightToolBlock to a
 * SpreadsheetEditor, forwards IDE mode, save, close and subject changes to it, and keeps cell name
 * entries, pins and context-menu actions in step with the spreadsheet's results. Setting
 * SpreadsheetBlock creates a TagGenerator and a results provider. The TagGenerator setter hooks
 * the block's input and output pins, whose operation changes refresh cell name entries. New
 * results go from the provider's ResultsChanged event through BlockResultProviderOnResultsChanged,
 * which waits on the display and then dispatches DisplayResults and DisplayBlockTimeResults to the
 * UI thread. The selection actions build cell infos, apply them through CreatePinsFromEdits and
 * then ask for a new result, while UpdateActions enables them from the state of the selected
 * cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE.Actions;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Filmstrip;
using Cognex.InSight.Remoting.Serialization;
using Activity = Cognex.Designer.Sequences.Internal.Activity;
using SequenceExtensions = Cognex.Designer.Sequences.Internal.SequenceExtensions;
using Sequence = Cognex.Designer.Sequences.Internal.Sequence;
namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

  /// <summary>
  /// Document editor for a spreadsheet block
  /// </summary>
  public partial class SpreadsheetBlockEditor : DocumentEditor, ISpreadsheetEditorContainer, IDisplayActionTarget, ICellNameEntryCollectionFactory, ITaskFilmstripTarget, IPersistenceCommandHost, IRunModeAllowed
  {
    /// <summary>
    /// Detaches the two handlers from SpreadsheetEditor.InSight and does nothing when it is null.
    /// It must run while the same InSight object that SubscribeInSightEvents attached to is still
    /// set, or the handlers stay on the old object.
    /// </summary>
    private void UnsubscribeInSightEvents()
    {
      if (SpreadsheetEditor.InSight == null)
        return;

      SpreadsheetEditor.InSight.StateChanged -= OnInSightStateChanged;
      SpreadsheetEditor.InSight.ResultsChanged -= OnInSightResultsChanged;
    }

    /// <summary>
    /// After attaching, both handlers are called once with this editor as sender and null
    /// arguments. Cell entries, editability and actions then match the current state at once
    /// instead of waiting for the first event.
    /// </summary>
    private void SubscribeInSightEvents()
    {
      if (SpreadsheetEditor.InSight == null)
        return;

      SpreadsheetEditor.InSight.StateChanged += OnInSightStateChanged;
      SpreadsheetEditor.InSight.ResultsChanged += OnInSightResultsChanged;
      OnInSightStateChanged( this, null );
      OnInSightResultsChanged( this, null );
    }

    /// <summary>
    /// The event arguments are not read, so any state change rebuilds the cell name entries through
    /// UpdatePins.
    /// </summary>
    private void OnInSightStateChanged( object sender, SolmetorStateChangedEventArgs args )
    {
      UpdatePins();
    }

    /// <summary>
    /// The order matters. Entries are refreshed from the new results first, then their editability
    /// is set from the display's run mode, and only then are the actions re-enabled against those
    /// entries.
    /// </summary>
    private void OnInSightResultsChanged( object sender, EventArgs e )
    {
      CellNameEntryCollection.UpdateEntriesFromInSightResults();
      CellNameEntryCollection.UpdateIsEditable( Display.RunMode );
      UpdateActions( SpreadsheetEditor );
    }

    /// <summary>
    /// Gets the <see cref="SpreadsheetEditor"/> provided to this editor.
    /// </summary>
    public SpreadsheetEditor SpreadsheetEditor { get; }
    /// <summary>
    /// Gets or sets the spreadsheet block provided to this editor.
    /// </summary>
    public InSightToolBlock SpreadsheetBlock
    {
      get => _spreadsheetBlock;
      // The old TagGenerator is cleared while _spreadsheetBlock still holds the old block, because
      // clearing it unsubscribes from SpreadsheetBlock's pins. The old results provider is also
      // disposed. Only then is the block swapped, its spreadsheet (or null) handed to
      // SpreadsheetEditor, and a new generator and provider built. Assigning null leaves both
      // cleared.
      set
      {
        if (_spreadsheetBlock != null)
        {
          TagGenerator = null;
          ResultsProvider = null;
        }

        _spreadsheetBlock = value;
        SpreadsheetEditor.Spreadsheet = value != null ? value.Spreadsheet : null;

        if (_spreadsheetBlock != null)
        {
          TagGenerator = new TagGenerator( _spreadsheetBlock );
          ResultsProvider = _resultsProviderFactory.CreateResultsProviderFor( _spreadsheetBlock );
        }
      }
    }

    /// <summary>
    /// Stores the current set of display parameters.
    /// </summary>
    public void Save( Dictionary<string, object> data )
    {
      // The dictionary reference is stored on the block as given. Save and Load both need a block
      // to be set, or dereferencing _spreadsheetBlock throws.
      _spreadsheetBlock.DisplayParametersRaw = data;
    }
    /// <summary>
    /// Retrieves the current set of display parameters.
    /// </summary>
    public Dictionary<string, object> Load()
    {
      return _spreadsheetBlock.DisplayParametersRaw;
    }

    /// <summary>
    /// Gets the <see cref="SolmetorInSightDisplay"/> provided within the editor.
    /// </summary>
    public SolmetorInSightDisplay Display => SpreadsheetEditor.Display;

    /// <summary>
    /// Gets the editor's action visibility.
    /// </summary>
    public ActionVisibility ActionVisibility => SpreadsheetEditor.ActionVisibility;

    /// <summary>
    /// Gets the spreadsheet container.
    /// </summary>
    public ISpreadsheetContainer SpreadsheetContainer => SpreadsheetBlock;

    /// <summary>
    /// Gets the TagGenerator set for the spreadsheet block.
    /// </summary>
    public TagGenerator TagGenerator
    {
      get => _tagGenerator;
      // The unsubscribe and subscribe helpers act on SpreadsheetBlock.Inputs and Outputs, not on
      // the generator. This setter therefore relies on _spreadsheetBlock being the block whose
      // pins are to be tracked at the moment it runs.
      private set
      {
        if (_tagGenerator != null)
        {
          UnsubscribeTagGeneratorEvents();
        }

        _tagGenerator = value;

        if (_tagGenerator != null)
        {
          SubscribeTagGeneratorEvents();
        }
      }
    }

    /// <summary>
    /// Gets the CellNameEntryCollection.
    /// </summary>
    public CellNameEntryCollection CellNameEntryCollection => SpreadsheetEditor.CellNameEntryCollection;

    /// <summary>
    /// Returns the scope object from the info trace channel. Callers wrap a method body in using,
    /// so the scope ends when that method exits, including on an early return.
    /// </summary>
    private IDisposable TraceSpreadsheetBlockEditor( string info )
    {
      return TracePlugIn.Info.TraceFunction( info );
    }

    private void TraceSpreadsheetBlockError( string error )
    {
      // The message is prefixed through the spreadsheet's TraceId when a spreadsheet exists.
      // SpreadsheetBlock itself is read, so a block must be set.
      var traceChannel = TracePlugIn.Error;
      string message = SpreadsheetBlock.Spreadsheet != null ? SpreadsheetBlock.Spreadsheet.TraceId( error ) : error;
      traceChannel.TraceMessage( message );
    }

    /// <inheritdoc />
    protected override void OnDevEnvModeChanged( object sender, DevEnvModeChangedEventArgs args )
    {
      // The spreadsheet editor gets the mode change first, then CanPlayback is recomputed. On
      // every switch to a mode other than Run, a fresh results provider replaces the old one,
      // which the setter disposes. In Run mode the current provider is kept.
      SpreadsheetEditor.OnDevEnvModeChanged( sender, args );
      UpdateCanPlayback();

      if (args.Mode != DevEnvMode.Run)
        ResultsProvider = _spreadsheetBlock != null ? _resultsProviderFactory.CreateResultsProviderFor( _spreadsheetBlock ) : null;
    }

    /// <inheritdoc />
    protected override bool GetIsVisibleInTestMode()
    {
      return true;
    }

    /// <inheritdoc />
    protected override bool GetHasContentChanged()
    {
      // Content counts as changed if the spreadsheet editor reports a change; the base check runs
      // only when it does not.
      if (SpreadsheetEditor.GetHasContentChanged())
        return true;

      return base.GetHasContentChanged();
    }

    /// <inheritdoc />
    protected override bool SaveChanges()
    {
      // The spreadsheet editor saves first. The base result alone decides the return value.
      SpreadsheetEditor.SaveChanges();
      return base.SaveChanges();
    }

    /// <inheritdoc />
    protected override void OnClose()
    {
      // Inside one trace scope, the spreadsheet editor is closed, then the base document, and the
      // display control is closed last.
      using (TraceSpreadsheetBlockEditor( "OnClose" ))
      {
        SpreadsheetEditor.Close();
        base.OnClose();
        SpreadsheetEditor.CloseDisplayControl();
      }
    }

    /// <inheritdoc />
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      // A subject that is not an InSightToolBlock sets the block to null, which clears the tag
      // generator and results provider.
      SpreadsheetBlock = Subject as InSightToolBlock;
    }

    /// <inheritdoc />
    protected override void OnCurrentDocumentChanged( bool isCurrent )
    {
      if (Display == null)
        return;

      // User input to the display is blocked whenever this document is not the current one.
      Display.DisableUserInput = !isCurrent;
    }
    
    /// <summary>
    /// Gets or sets the block results provider.
    /// </summary>
    public IBlockResultsProvider ResultsProvider
    {
      get { return _resultsProvider; }
      set
      {
        // The outgoing provider is unhooked and then disposed through a cast. Any provider
        // assigned here must therefore also implement IDisposable, or replacing it throws
        // InvalidCastException.
        if( _resultsProvider != null )
        {
          _resultsProvider.ResultsChanged -= BlockResultProviderOnResultsChanged;
          ((IDisposable)_resultsProvider).Dispose();
          _resultsProvider = null;
        }
        if( value != null )
          TracePlugIn.Info.TraceMessage( "OnBlockResultsChanged ResultsProvider.ResultsChanged += BlockResultProviderOnResultsChanged;" );
        else
          TracePlugIn.Info.TraceMessage( "ResultsProvider cleared" );

        _resultsProvider = value;
        if( _resultsProvider != null )
          _resultsProvider.ResultsChanged += BlockResultProviderOnResultsChanged;
      }
    }
    private void BlockResultProviderOnResultsChanged( object sender, EventArgs e )
    {
      // Results raised by the provider always use the waiting path.
      BlockResultProviderOnResultsChanged( true );
    }
    private void BlockResultProviderOnResultsChanged( bool wait = true )
    {
      using (TraceSpreadsheetBlockEditor( nameof( BlockResultProviderOnResultsChanged ) ))
      {
        // _onResultsChangedRunning is set only after the null-data and offline checks pass and is
        // cleared in finally. A call that arrives while another is past that point is traced as an
        // error and dropped, not queued.
        if( _onResultsChangedRunning )
        {
          TraceSpreadsheetBlockError( $"{nameof( BlockResultProviderOnResultsChanged )} running!!!" );
          return;
        }
        try
        {
          var results = ResultsProvider.Results;
          var resultsData = results?.Data;
          if( resultsData == null )
            return;

          if( SpreadsheetBlock.InSight == null || SpreadsheetBlock.InSight.State == SolmetorInSightState.Offline )
            return;

          _onResultsChangedRunning = true;

          // The first wait lets a pending image update finish before new results are pushed. Both
          // waits are bounded by Spreadsheet.DisplayResultsTimeout.
          if ( wait )
            Display.WaitForImageUpdateComplete( Spreadsheet.DisplayResultsTimeout );

          // Dispatcher.Invoke blocks this thread until DisplayResults runs on the UI thread.
          // Because DisplayResults is async void, Invoke returns at its first await, for example
          // during a property sheet rerun. ResultsProvider.Results is read again here rather than
          // reusing the local results.
          Dispatcher.Invoke( new Action<BlockStatus, bool>( DisplayResults ), ResultsProvider.Results, wait );

          // This second wait covers the image update triggered by DisplayResults, which resets the
          // completion state after starting it. A timeout is only traced; the time results are
          // still shown.
          if( wait && !Display.WaitForImageUpdateComplete( Spreadsheet.DisplayResultsTimeout ) )
            TraceSpreadsheetBlockError( "Display Result Timed Out!" );

          Dispatcher.Invoke( new Action<BlockStatus>( DisplayBlockTimeResults ), ResultsProvider.Results );
        }
        finally
        {
          _onResultsChangedRunning = false;
        }

      }
    }

    /// <summary>
    /// Two paths exist. If the property sheet has a last cell that is not a set event, a last
    /// result with an expression, and an edit in progress, that expression is rerun and the sheet
    /// result is not updated. Otherwise a Ref stored under "ResultRef" makes the sheet load the
    /// result at its Url. Any exception, including one from the awaited rerun, is traced and not
    /// rethrown.
    /// </summary>
    private async void DisplayResults( BlockStatus blockStatus, bool wait = true )
    {
      using (TraceSpreadsheetBlockEditor( nameof( DisplayResults ) ))
      {
        var resultsData = blockStatus?.Data;
        if (resultsData == null)
        {
          TraceSpreadsheetBlockError( nameof( DisplayResults ) + ": no results data" );
          return;
        }

        if (SpreadsheetBlock.InSight == null || SpreadsheetBlock.InSight.State == SolmetorInSightState.Offline)
          return;

        try
        {
          var propSheet = SpreadsheetBlock.InSight.PropSheet;
          var lastCell = propSheet?.LastPropertySheetCell;
          if (lastCell != null && !lastCell.IsSetEvent && propSheet.LastPropertySheetResult?.Expression != null && propSheet.IsEditInProgress)
          {
            await RerunPropertySheetAsync();
            Display.ResetImageUpdateComplete();
            return;
          }

          // A value of any other type under "ResultRef" gives null through as, and then the sheet
          // is not updated.
          var resultRef = blockStatus.Data["ResultRef"] as Ref;
          if (resultRef != null)
          {
            SpreadsheetBlock.InSight.CogSocket.Sheet.UpdateSheetResult( resultRef.Url );
            Display.ResetImageUpdateComplete();
          }
        }
        catch (Exception e)
        {
          TracePlugIn.Error.TraceException( e );
        }
      }
    }

    private async Task RerunPropertySheetAsync()
    {
      // Reruns the expression of the property sheet's last result and finishes when RunAsync
      // completes.
      await SpreadsheetBlock.InSight.PropSheet.RunAsync( SpreadsheetBlock.InSight.PropSheet.LastPropertySheetResult.Expression );
    }
    private void DisplayBlockTimeResults( BlockStatus blockStatus )
    {
      using (TraceSpreadsheetBlockEditor( nameof( DisplayBlockTimeResults ) ))
      {
        // Shows ProcessingTime followed by " ms", so 42 becomes "42 ms". Nothing changes when the
        // status or its data is null.
        if( blockStatus != null )
        {
          var resultsData = blockStatus.Data;
          if( resultsData != null )
          {
            SpreadsheetEditor.SetTimeTakenContent( string.Format( "{0} ms", blockStatus.ProcessingTime ));
          }
        }
      }
    }
    /// <summary>
    /// Gets the action that turns the selected cells into web page tags.
    /// </summary>
    public SolmetorAction GetEditsFromWebPages => _getEditsFromWebPages;
    private void DoGetEditsFromWebPages()
    {
      using(TraceSpreadsheetBlockEditor( nameof(GetEditsFromWebPages.ExecuteAsync) ))
      {
        // takenNames starts with every stable entry name, so generated names avoid names already
        // in the sheet.
        List<string> takenNames = new List<string>();
        List<SolmetorCellInfo> cellInfos = new List<SolmetorCellInfo>();

        var cells = CellNameEntryCollection.StableEntries;
        foreach (var cell in cells)
        {
          takenNames.Add( cell.Name );
        }

        var range = Display.SelectedRange; // Get the current selected range of cells
        using (var enumerator = range.GetEnumerator()) // get a cell iterator
        {
          while (enumerator.MoveNext()) // Iterate through the selection
          {
            var location = enumerator.Current; // the cell location
            var cell = SpreadsheetEditor.InSight.Results.Cells[location];
            if (Cognex.InSight.Cell.SolmetorCell.IsNullOrEmpty( cell ))
              continue;

            // Only unnamed cells that can be HMI graphics qualify. Each gets a generated tag name
            // and is marked as output, and its current input flag is kept.
            if (string.IsNullOrEmpty( cell.Name ) && cell.CanBeHmiGraphic())
            {
              string newName = cell.Name;
              if (string.IsNullOrEmpty( newName ))
              {
                newName = SpreadsheetBlock.Spreadsheet.GetUniqueTagName( takenNames, cell.GetTagBaseName(SpreadsheetEditor.InSight) );
                // Adding each new name at once keeps later cells in the same selection from
                // getting the same name. With two such cells, the second GetUniqueTagName call
                // already sees the first cell's name.
                takenNames.Add( newName );
              }
              cellInfos.Add(new SolmetorCellInfo(location, newName, cell.Input, true));
            }
          }
        }

        // Cell attributes are applied and awaited before the rerun, so the new result reflects
        // them.
        CreatePinsFromEdits( cellInfos );

        SpreadsheetEditor.InSight.MakeNewResult( true, true ); // rerun the sheet.
      }
    }

    /// <summary>
    /// Gets the action that sets the selected cells as block inputs.
    /// </summary>
    public SolmetorAction GetAsBlockInput => _getAsBlockInput;
    private void DoGetAsBlockInput()
    {
      using (TraceSpreadsheetBlockEditor( nameof( GetAsBlockInput.ExecuteAsync ) ))
      {
        List<SolmetorCellInfo> cellInfos = new List<SolmetorCellInfo>();
        List<string> takenNames = new List<string>();
        // Like the web page action, takenNames starts with the stable entry names and grows as
        // names are generated.
        CellNameEntry[] cells = CellNameEntryCollection.StableEntries;

        for (int i = 0; i < cells.Length; i++)
        {
          takenNames.Add( cells[i].Name );
        }

        var range = Display.SelectedRange; // Get the current selected range of cells

        using (var enumerator = range.GetEnumerator()) // get a cell iterator
        {
          while (enumerator.MoveNext()) // Iterate through the selection
          {
            var location = enumerator.Current; // the cell location
            var cell = SpreadsheetEditor.InSight.Results.Cells[location];
            if (SolmetorCell.IsNullOrEmpty( cell ))
              continue;

            // Any cell that can be an input pin qualifies, named or not. An existing name is kept,
            // and a new one is generated from the input base name only when the cell has none.
            // Input is set to true and the output flag is kept.
            if (cell.CanBeInputPin())
            {
              string newName = cell.Name;
              if (string.IsNullOrEmpty( newName ))
              {
                newName = SpreadsheetBlock.Spreadsheet.GetUniqueTagName( takenNames, cell.GetInputBaseName(SpreadsheetEditor.InSight) );
                takenNames.Add( newName );
              }
              cellInfos.Add(new SolmetorCellInfo(location, newName, true, cell.Output));
            }
          }
        }

        CreatePinsFromEdits( cellInfos );
        SpreadsheetEditor.InSight.MakeNewResult( true, true ); // rerun the sheet.
      }
    }

    /// <summary>
    /// Gets the action that sets the selected cells as block outputs.
    /// </summary>
    public SolmetorAction SetAsBlockOutput => _setAsBlockOutput;
    private void DoSetAsBlockOutput()
    {
      using( TraceSpreadsheetBlockEditor( nameof( SetAsBlockOutput.ExecuteAsync ) ) )
      {
        List<string> takenNames = new List<string>();
        var cellInfos = new List<SolmetorCellInfo>();
        CellNameEntry[] cells = CellNameEntryCollection.StableEntries;

        for (int i = 0; i < cells.Length; i++)
        {
          takenNames.Add( cells[i].Name );
        }

        var range = Display.SelectedRange; // Get the current selected range of cells

        using (var enumerator = range.GetEnumerator()) // get a cell iterator
        {
          while (enumerator.MoveNext()) // Iterate through the selection
          {
            var location = enumerator.Current; // the cell location
            var cell = SpreadsheetEditor.InSight.Results.Cells[location];
            if (SolmetorCell.IsNullOrEmpty( cell ))
              continue;

            // Cells in error are skipped even when they could be output pins. Output is set to
            // true and the input flag is kept.
            if (cell.CanBeOutputPin() && !cell.Error)
            {
              string newName = cell.Name;
              if (string.IsNullOrEmpty( newName ))
              {
                newName = SpreadsheetBlock.Spreadsheet.GetUniqueTagName( takenNames, cell.GetOutputBaseName(SpreadsheetEditor.InSight) );
                takenNames.Add( newName );
              }

              cellInfos.Add( new SolmetorCellInfo( location, newName, cell.Input, true ) );
            }
          }
        }

        CreatePinsFromEdits( cellInfos );
        SpreadsheetEditor.InSight.MakeNewResult( true, true ); // rerun the sheet.
      }
    }

    /// <summary>
    /// Gets the action that publishes the selected cells.
    /// </summary>
    public SolmetorAction Publish => _publish;
    private void DoPublish()
    {
      // the selected cell range is taken as the editor's selected cells.
      using (TraceSpreadsheetBlockEditor( nameof( Publish.ExecuteAsync ) ))
      {
        // The helper receives the spreadsheet and web page tag service and publishes tags for
        // every cell in the current selection.
        new PublishToWebPageHelper( SpreadsheetBlock.Spreadsheet, _webPageTagService ).PublishCellTags( Display.SelectedRange );
      }
    }
    /// <summary>
    /// Gets the action that unpublishes the selected cells.
    /// </summary>
    public SolmetorAction Unpublish => _unpublish;
    private void DoUnpublish()
    {
      // the selected cell range is taken as the editor's selected cells.
      SpreadsheetEditor.InSight.CogSocket.Sheet.ApplyCellAttributes(
        Display.SelectedRange,
        true,
        new DictionaryEntry( SolmetorCogSocketSheet.CellName, string.Empty ),
        new DictionaryEntry( SolmetorCogSocketSheet.CellInput, false ),
        new DictionaryEntry( SolmetorCogSocketSheet.CellOutput, false )
      );
    }

    /// <summary>
    /// Applies the names and pin flags of the given cells to the spreadsheet.
    /// </summary>
    private void CreatePinsFromEdits( List<SolmetorCellInfo> cellInfos )
    {
      // One asynchronous attribute update is started per cell, and then the calling thread blocks
      // until all of them finish. An empty list completes immediately. If any update faults, Wait
      // throws an AggregateException, which is only traced, so callers still go on to rerun the
      // sheet.
      List<Task> tasks = new List<Task>();
      foreach (var cellInfo in cellInfos)
      {
        tasks.Add( SpreadsheetEditor.InSight.CogSocket.Sheet.ApplyCellAttributesAsync( new SolmetorCellRange( cellInfo.Location ),
          new DictionaryEntry( SolmetorCogSocketSheet.CellName, cellInfo.Name ),
          new DictionaryEntry( SolmetorCogSocketSheet.CellInput, cellInfo.Input ),
          new DictionaryEntry( SolmetorCogSocketSheet.CellOutput, cellInfo.Output )
        ));
      }
      Task t = System.Threading.Tasks.Task.WhenAll(tasks);
      try
      {
        t.Wait();
      }
      catch (Exception e)
      {
        TracePlugIn.Error.TraceException( e );
      }
    }

    private void UpdatePins()
    {
      using (TraceSpreadsheetBlockEditor( nameof( UpdatePins ) ))
      {
        if(SpreadsheetEditor.InSight == null)
        {
          return;
        }
        try
        {
          // Entries are rebuilt only while online and with results present. Each cell info whose
          // cell is not null or empty is added, and then the stable entries are recomputed once.
          // Exceptions are traced and swallowed.
          if(SpreadsheetEditor.InSight.State != SolmetorInSightState.Offline && SpreadsheetEditor.InSight.Results != null)
          {
            foreach(SolmetorCellInfo cellInfo in SpreadsheetEditor.InSight.Results.Cells.CreateCellInfoCollection())
            {
              var cell = SpreadsheetEditor.InSight.Results.Cells[cellInfo.Location];
              if(SolmetorCell.IsNullOrEmpty( cell ))
                continue;

              CellNameEntryCollection.AddCellEntryToList( cellInfo, cell );
            }
            CellNameEntryCollection.UpdateStableEntries();
          }
        }
        catch (Exception e)
        {
          TracePlugIn.Error.TraceException( e );
        }
      }
    }

    /// <summary>
    /// Reads SpreadsheetBlock.Inputs and Outputs, so a block must be set when this runs.
    /// </summary>
    private void SubscribeTagGeneratorEvents()
    {
      SubscribePinEvents(SpreadsheetBlock.Inputs);
      SubscribePinEvents(SpreadsheetBlock.Outputs);
    }

    private void UnsubscribeTagGeneratorEvents()
    {
      UnsubscribePinEvents(SpreadsheetBlock.Inputs);
      UnsubscribePinEvents(SpreadsheetBlock.Outputs);
    }

    private void SubscribePinEvents( PinCollection pins )
    {
      if (pins == null)
        return;
      pins.PinsAdded += OnPinsAdded;
      pins.PinsRemoved += OnPinsRemoved;

      // Existing pins are replayed as one added batch, so pins present before subscribing also get
      // their operation handler. UnsubscribePinEvents mirrors this by replaying them as removed. A
      // null collection is skipped.
      OnPinsAdded(null, new PinsChangedEventArgs( pins.Select(x => x.Value).ToArray() ));
    }
    private void UnsubscribePinEvents(PinCollection pins)
    {
      if (pins == null)
        return;

      pins.PinsAdded -= OnPinsAdded;
      pins.PinsRemoved -= OnPinsRemoved;

      OnPinsRemoved(null, new PinsChangedEventArgs( pins.Select(x => x.Value).ToArray() ));
    }
    private void OnPinsAdded( object sender, PinsChangedEventArgs eventArgs )
    {
      eventArgs.Pins.ForEach(OnPinAdded);
    }
    private void OnPinsRemoved( object sender, PinsChangedEventArgs eventArgs )
    {
      eventArgs.Pins.ForEach( OnPinRemoved );
    }

    private void OnPinAdded( Pin pin )
    {
      if (pin == null)
        return;
      // The operation handler is attached, then called once directly with the pin as sender, so
      // the entry tag matches the pin's current operation.
      pin.OperationChanged += OnPinOperationChanged;
      OnPinOperationChanged( pin, null );
    }
    private void OnPinRemoved( Pin pin )
    {
      if (pin == null)
        return;

      // After detaching, the entry for this pin's name is refreshed one last time through the same
      // handler.
      pin.OperationChanged -= OnPinOperationChanged;
      OnPinOperationChanged( pin, null );
    }

    private void OnPinOperationChanged( object sender, EventArgs e )
    {
      // Only Pin senders are handled; the direct calls above pass the pin as sender for this
      // reason.
      if (sender is Pin pin)
        CellNameEntryCollection.UpdateEntryTag( pin.Name );
    }

    /// <summary>
    /// Creates a new cell name entry collection object.
    /// </summary>
    public CellNameEntryCollection CreateCellNameEntryCollection()
    {
      return new CellNameEntryCollection(this);
    }

    /// <summary>
    /// Generate a tag based on the given pin
    /// </summary>
    /// <param name="pin">The pin for which to retrieve a tag name.</param>
    public void GenerateTag(Pin pin)
    {
      // A null pin is ignored. TagGenerator exists only while a block is set, and the tag returned
      // by GetTag is not kept.
      if (pin == null)
        return;

      TagGenerator.GetTag(pin);
    }

    /// <summary>
    /// Disconnect a tag from its linked pin.
    /// </summary>
    /// <param name="pin">The pin to disconnect.</param>
    public void DisconnectTag(Pin pin)
    {
      if (pin == null)
        return;

      // The pin is disconnected by clearing its Operation; a null pin is ignored.
      pin.Operation = null;
    }

    /// <inheritdoc cref="ISpreadsheetEditorContainer.CreateContextMenuItems" />
    public List<ISpreadsheetContextMenuItem> CreateContextMenuItems( SpreadsheetEditor editor )
    {
      // The web page, export and watch items use the spreadsheet editor's own actions, and the
      // rest use this editor's. The block input and block output items are collapsed when the
      // current view does not support their menu keys. Publish and Unpublish are always visible
      // and rely on UpdateActions for their enabled state.
      return new List<ISpreadsheetContextMenuItem>
      {
        new Cognex.InSight.Controls.Display.Separator(),
        new SolmetorActionContextMenuItem
        {
          Header = Resources.CreateAWebPageFromSelectedCells,
          Action = editor.PublishAsHmiControls,
          AutomationId = "CreateAWebPageFromSelectedCells_MenuItem"
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.GetAsBlockInput,
          Action = GetAsBlockInput,
          AutomationId = "GetAsInputPin_MenuItem",
          Visibility = _configurationManager.CurrentView.IsMenuItemSupported("SpreadsheetMenuItems_GetAsInputPin")? Visibility.Visible : Visibility.Collapsed
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.SetAsBlockOutput,
          Action = SetAsBlockOutput,
          AutomationId = "SetAsOutputPin_MenuItem",
          Visibility = _configurationManager.CurrentView.IsMenuItemSupported("SpreadsheetMenuItems_SetAsOutputPin") ? Visibility.Visible : Visibility.Collapsed
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.Publish,
          Action = Publish,
          AutomationId = "Publish_MenuItem"
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.Unpublish,
          Action = Unpublish,
          AutomationId = "Unpublish_MenuItem"
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.ExportCells,
          Action = editor.ExportCells,
          AutomationId = "ExportCells_MenuItem"
        },
        new SolmetorActionContextMenuItem
        {
          Header = Resources.WatchCell_2,
          Action = editor.WatchCell,
          AutomationId = "WatchCell_MenuItem"
        }
      };
    }

    /// <summary>
    /// Updates the enabled state of the spreadsheet context menu actions.
    /// </summary>
    /// <param name="editor">The spreadsheet editor on which to update the context menu.</param>
    public void UpdateActions( SpreadsheetEditor editor )
    {
      var editorInSight = editor.InSight;
      // With no InSight object, or an offline one, all five actions are disabled and the selection
      // is not scanned.
      if (editorInSight == null || editorInSight.State == SolmetorInSightState.Offline)
      {
        SolmetorAction.SetEnabled( GetEditsFromWebPages, false );
        SolmetorAction.SetEnabled( GetAsBlockInput, false );
        SolmetorAction.SetEnabled( SetAsBlockOutput, false );
        SolmetorAction.SetEnabled( Publish, false );
        SolmetorAction.SetEnabled( Unpublish, false );
        return;
      }

      bool anySelectedCellsArePublishable = false;
      bool anySelectedCellsCanBeSetAsGraphic = false;
      bool anySelectedCellsCanBeSetAsInput = false;
      bool anySelectedCellsCanBeSetAtOutput = false;
      bool anySelectedCellsArePublished = false;   // true if any selected cell already has a tag name

      // Every flag below is combined with inRunMode. Outside Run mode all flags stay false, so
      // every action ends up disabled. The same happens when Results is null.
      var devEnvMode = _devEnvModeProvider.Mode;
      bool inRunMode = devEnvMode == DevEnvMode.Run;

      var location = Display.SelectedRange.Location;
      if (editorInSight.Results != null)
      {
        // The selection is scanned as a rectangle with inclusive bounds from Row to LastRow and
        // Column to LastColumn. One location value is reused and its row and column are
        // overwritten each step.
        for (int row = Display.SelectedRange.Row; row <= Display.SelectedRange.LastRow; row++)
        {
          location.Row = row;
          for (int column = Display.SelectedRange.Column; column <= Display.SelectedRange.LastColumn; column++)
          {
            location.Column = column;
            // Results is cast to SolmetorResultSet, which throws if it is another type.
            SolmetorCell cell = ( (SolmetorResultSet) editorInSight.Results ).Cells[location];
            if (Cognex.InSight.Cell.SolmetorCell.IsNullOrEmpty( cell ))
              continue;

            bool hasName = !string.IsNullOrEmpty( cell.Name );
            bool isInput = hasName && cell.Input;
            bool isOutput = hasName && cell.Output;

            anySelectedCellsArePublishable |= cell.IsPublishable() & inRunMode;
            anySelectedCellsCanBeSetAsGraphic |= (cell.CanBeHmiGraphic() && !hasName) & inRunMode;
            anySelectedCellsCanBeSetAsInput |= (cell.CanBeInputPin() && !isInput) & inRunMode;
            anySelectedCellsCanBeSetAtOutput |= (cell.CanBeOutputPin() && !cell.Error && !isOutput) & inRunMode;
            // A cell counts as published whenever it has a name, whatever its pin flags.
            anySelectedCellsArePublished |= hasName & inRunMode;
          }
        }
      }

      SolmetorAction.SetEnabled( GetEditsFromWebPages, anySelectedCellsCanBeSetAsGraphic );
      SolmetorAction.SetEnabled( GetAsBlockInput, anySelectedCellsCanBeSetAsInput && this.SpreadsheetBlock.CanAddInputs );
      SolmetorAction.SetEnabled( SetAsBlockOutput, anySelectedCellsCanBeSetAtOutput && this.SpreadsheetBlock.CanAddOutputs );
      // Publish needs every selected cell to be unnamed, plus at least one cell that is
      // publishable or can become an allowed input or output. For example, in Run mode a selection
      // holding one unnamed publishable cell enables Publish and disables Unpublish. Adding one
      // named cell to it flips both.
      SolmetorAction.SetEnabled( Publish, !anySelectedCellsArePublished && (anySelectedCellsCanBeSetAsInput && this.SpreadsheetBlock.CanAddInputs || anySelectedCellsCanBeSetAtOutput && this.SpreadsheetBlock.CanAddOutputs || anySelectedCellsArePublishable) );
      SolmetorAction.SetEnabled( Unpublish, anySelectedCellsArePublished );
    }

    /// <summary>
    /// Runs the sequence that holds the spreadsheet block.
    /// </summary>
    /// <param name="dirty">True to run the sequence; false to rerun it on the remote runner.</param>
    public void Run(bool dirty)
    {
      // The method returns quietly when the subject is not a block, its parent is not a Sequence,
      // or no runner is created. Each branch disposes the runner exactly once.
      var sheetBlock = Subject as InSightToolBlock;
      if (sheetBlock == null)
        return;

      Sequence sequence = sheetBlock.Parent as Sequence;
      if (sequence == null)
        return;

      var componentRunner = _sequenceRunnerFactory.CreateSequenceRunner( sequence );
      if (componentRunner == null)
        return;

      if (dirty)
      {
        // ContinueWith with default options runs each step even if the previous one faulted. Each
        // step marshals to the UI thread. The current document is activated, and then the runner
        // is disposed before the spreadsheet is updated after deploy.
        componentRunner.Run()
          .ContinueWith( t => Dispatcher.Invoke( new Action( _documentManager.CurrentDocument.Activate ) ) )
          .ContinueWith( t => Dispatcher.Invoke( () =>
          {
            componentRunner.Dispose();
            SpreadsheetEditor.Spreadsheet.UpdateAfterDeploy();
          } ) );
      }
      else if (componentRunner is RemoteSequenceRunner remoteSequenceRunner)
      {
        // A rerun is possible only on a remote runner. Its chain activates the current document,
        // focuses the display, and then disposes the runner, each on the UI thread.
        remoteSequenceRunner.ReRun()
          .ContinueWith( t => Dispatcher.Invoke( new Action( _documentManager.CurrentDocument.Activate ) ) )
          .ContinueWith( t => Dispatcher.Invoke( new Func<bool>( SpreadsheetEditor.Display.Focus ) ) )
          .ContinueWith( t => Dispatcher.Invoke( () => componentRunner.Dispose() ) );
      }
      else
      {
        componentRunner.Dispose();
      }
    }

    private void OnDisplayStateChanged(object sender, SolmetorDisplayStateChangedEventArgs args)
    {
      UpdateCanPlayback();
    }

    private void UpdateCanPlayback()
    {
      var display = Display;
      bool displayOffline = display != null && display.State == SolmetorDisplayState.Offline;
      // Playback is possible only when a display exists, is offline, and the mode is Run or Test.
      // An offline display in Test mode gives true, and any online display gives false.
      CanPlayback = displayOffline && (DevEnvModeProvider.Mode == DevEnvMode.Run
                                       || DevEnvModeProvider.Mode == DevEnvMode.Test);
    }

    /// <summary>
    /// Gets the task that this spreadsheet block belongs to.
    /// </summary>
    public Cognex.Designer.Sequences.Internal.Task Task => (SpreadsheetContainer as IProjectComponent)?.Parent as Cognex.Designer.Sequences.Internal.Task;

    /// <summary>
    /// Gets if the editor supports playback.
    /// </summary>
    public bool CanPlayback
    {
      get => _canPlayback;
      set
      {
        // CanPlaybackChanged is raised only when the value actually changes.
        if (value == _canPlayback)
          return;
        _canPlayback = value;
        CanPlaybackChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <inheritdoc />
    bool ISpreadsheetEditorContainer.IsActive => base.IsActive;

    /// <summary>
    /// Gets whether the spreadsheet editor allows run mode.
    /// </summary>
    public bool IsRunModeAllowed => this.SpreadsheetEditor.IsRunModeAllowed;

    /// <inheritdoc />
    CommandBindingCollection IPersistenceCommandHost.CommandBindings => base.CommandBindings;

    /// <summary>
    /// Occurs when <see cref="CanPlayback"/> changes.
    /// </summary>
    public event EventHandler CanPlaybackChanged;
  }
}
