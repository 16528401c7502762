using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  /// <summary>
  /// Implementation of <see cref="IUndoAction"/> used to record the insertion of a new <see cref="EasyBuilderTool"/>
  /// into the <see cref="EasyBuilderSystem"/>.
  /// </summary>
  /// <remarks>
  /// The requirements for an action within the Undo Queue are to implement the <see cref="IUndoAction"/>
  /// interface.  Implementation of this interface defines the three behaviors each action must exhibit.
  /// These three behaviors are defined in the Do, Redo, and Undo methods.  See each method's remarks
  /// for the specifics related to this action.
  /// </remarks>
  public class UndoToolAdd : IUndoAction
  {
    #region Properties

    /// <summary>
    /// Gets the <see cref="EasyBuilderSystem">system</see> in which this tool operates.
    /// </summary>
    public EasyBuilderSystem EasyBuilderSystem { get; private set; }

    /// <summary>
    /// The file name of the snippet to be added.
    /// </summary>
    public string SnippetFileName { get; private set; }

    /// <summary>
    /// The base name of the tool to be added.
    /// </summary>
    public string BaseName { get; private set; }

    /// <summary>
    /// The cell location of the image source for the new tool.  If this is valid and not the origin cell,
    /// the new tool's image source is set to this location.
    /// </summary>
    public SolmetorCellLocation SourceImageCellLocation { get; set; }

    /// <summary>
    /// Gets or sets the array of <see cref="SolmetorGraphic"/>s that are to be used within the new snippet.  Values
    /// are supported up to
    /// the maximum number of operands for the new snippet.  Any additional values are ignored.
    /// </summary>
    public SolmetorGraphic[] Graphics { get; set; }

    /// <summary>
    /// Gets or sets the array of <see cref="SolmetorCellRange"/>s that are to be used within the new
    /// snippet.  Values are supported up to the maximum number of operands for the new snippet. Any
    /// additional values are ignored.
    /// </summary>
    public SolmetorCellRange[] InputRanges { get; set; }

    /// <summary>
    /// The name of the newly inserted tool, valid post <see cref="Do"/> and <see cref="Redo"/>.
    /// </summary>
    public string ToolName { get; private set; }

    /// <summary>
    /// The cell location of the newly inserted tool, valid post <see cref="Do"/> and <see cref="Redo"/>.
    /// </summary>
    public SolmetorCellLocation ToolLocation { get; private set; }

    /// <summary>
    /// Indicates if the range limits are to be applied to the newly added snippet.
    /// </summary>
    /// <remarks>Default = true</remarks>
    public bool SetRangeLimits { get; set; }

    /// <summary>
    /// Resource manager for handling snippet resource replacement for words and phrases that need
    /// to be localized.
    /// </summary>
    public ResourceManager ResourceManager { get; set; }

    /// <summary>
    /// Interface implementation with methods called before and after inserting a snippet.
    /// </summary>
    public IEasyBuilderAddToolActions AddToolActions { get; set; }
    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="UndoToolAdd"/> class.
    /// </summary>
    /// <param name="system">The <see cref="EasyBuilderSystem"/> to which the tool will be added.</param>
    /// <param name="snippetFileName">The name of the snippet to be inserted into the system.</param>
    /// <param name="baseName">The base name to use for the snippet tool.</param>
    public UndoToolAdd(EasyBuilderSystem system, string snippetFileName, string baseName)
    {
      EasyBuilderSystem = system;
      SnippetFileName = snippetFileName;
      BaseName = baseName;

      // set defaults
      SourceImageCellLocation = SolmetorCellLocation.Invalid;
      ToolLocation = SolmetorCellLocation.Invalid;
      SetRangeLimits = true;
    }

    #region IUndoAction Members
    /// <summary>
    /// Gets the cost this action within the Undo Queue.
    /// </summary>
    public int Cost
    {
      get
      {
        const int cost = 200;
        return cost;
      }
    }

    /// <summary>
    /// Gets text describing the action.
    /// </summary>
    public string Text
    {
      get { return (string.Format(InSightDisplay.UndoAddToolText, ToolName)); }
    }

    /// <summary>
    /// Saves the current state of the action, but it is ignored.
    /// </summary>
    public void SaveState()
    {
      // no saved state needed for tool add
    }

    /// <summary>
    /// Executes the action.
    /// </summary>
    /// <remarks>
    /// This method inserts a new snippet into the <see cref="EasyBuilderSystem"/> (as a
    /// <see cref="EasyBuilderTool"/>).
    /// </remarks>
    public void Do()
    {
      // This is the same action as Redo()
      Redo();
    }

    /// <summary>
    /// Re-executes the action, if an <see cref="Undo"/> has been performed.
    /// </summary>
    /// <remarks>
    /// This method inserts a new snippet from the recorded snippet file into the <see cref="EasyBuilderSystem"/>
    /// and records the name and location of the inserted tool.
    /// </remarks>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
      Justification = "Suppressed for legacy code.")]
    public void Redo()
    {
      using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("UndoToolAdd.Redo"))
      {
        if (AddToolActions != null)
          AddToolActions.BeforeInsertSnippet(EasyBuilderSystem);

        // add the tool according to the parameters recorded in the constructor
        bool isSnippetFile = true;

        EasyBuilderTool tool = null;
        // Read before InsertTool, which may change the system's default fixture range to the new
        // tool's own; the fixture is restored from this saved value.
        SolmetorCellRange originalFixtureRange = EasyBuilderSystem.DefaultFixtureCellRange;
        if (isSnippetFile)
        {
          string fullSnippetFileName = Path.Combine(EasyBuilderSystem.Display.SnippetPath, SnippetFileName);
          SnippetTool snippetTool = new SnippetTool(fullSnippetFileName, ResourceManager);
          if (snippetTool.ContainsLicensing && !EasyBuilderSystem.InSight.Sensor.LicensingSupported)
          {
            SolmetorMessageBox.Show(InSightDisplay.TheSensorDoesNotSupportLicensing,
                InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            throw new SolmetorLicensingNotSupportedException();
          }
          // Adding the tool must keep the job within the sensor's cell limit; when it would
          // overflow, the user may enlarge the job instead of the add failing.
          if (EasyBuilderSystem.InSight.Results.Cells.Count + snippetTool.CellCount > EasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxSpreadsheetCells)
          {
            var solmetorInSight = EasyBuilderSystem.InSight;
            var hasExtraMemory = solmetorInSight != null && solmetorInSight.Sensor.SpreadsheetSupported == false;
            var job32kSupported = solmetorInSight != null && (solmetorInSight.Sensor.Version.CompareTo(4, 4, 1) >= 0);
            var expand64KJob32K = solmetorInSight != null
                                  && solmetorInSight.Sensor.Version.CompareTo(4, 2, 0, 1, 0) >= 0
                                  && ((job32kSupported && hasExtraMemory) || hasExtraMemory == false);
            if(!expand64KJob32K)
            {
              SolmetorMessageBox.Show(InSightDisplay.ThereIsNotEnoughRoomInTheJobForTheTool,
                  InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
              throw new SolmetorNotEnoughCellsException();
            }
            // Any choice other than OK aborts the add by throwing, so nothing is inserted; the
            // dialog then leaves the queue's Do/Redo without a tool.
            DialogResult result = EasyBuilderJobSizePrompt.Show(EasyBuilderSystem);
            if (result == DialogResult.OK)
            {
              try
              {
                // A failed restart is reported and rethrown, so nothing is inserted into a job
                // without room.
                EasyBuilderSystem.Display.Edit.PromptForInSightRestart();
              }
              catch (SolmetorException exception)
              {
                SolmetorMessageBox.Show(exception.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK,
                             SolmetorMessageBoxIcons.Error);
                throw;
              }
            }
            else
            {
              throw new SolmetorNotEnoughCellsException();
            }
          }


          tool = EasyBuilderSystem.InsertTool(snippetTool, BaseName, ResourceManager);
        }
        else
        {
          tool = EasyBuilderSystem.InsertTool(SnippetFileName, BaseName, ResourceManager);
        }

        if (tool != null)
        {
          using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("UndoToolAdd.Redo.Initialize"))
          {
            // Save the tool name and location
            ToolName = tool.Name;
            ToolLocation = tool.CellRange.Location;

            // Set the input to the target image source
            if (SourceImageCellLocation.IsValid)
            {
              // The origin cell counts as "no explicit source", so the tool keeps the image source
              // the snippet gave it.
              if (!SourceImageCellLocation.Equals(new SolmetorCellLocation(0, 0)))
                tool.ImageSourceLocation = SourceImageCellLocation;
            }

            // Update the image or graphic source as necessary: we want the original fixture cell range not of
            // the new cell range
            if (!IsNewToolGraphicMaximized())
              tool.FixtureSourceCellRange = originalFixtureRange;


            // Attach ranges to the tool operands
            if (InputRanges != null)
              tool.AssignInputs(InputRanges);

            // Attach graphics to the tool operands
            if (Graphics != null)
            {
              // One graphic per operand index, in array order; index 0 goes to the first operand.
              for (int index = 0; index < Graphics.Length; ++index)
                tool.SetEditGraphic(Graphics[index], index);
            }

            // Enable the model region
            if (tool.ModelRegionEnabled != true) // avoid parsing when we don't have to
              tool.ModelRegionEnabled = true;

            // Train the tool
            using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("UndoToolAdd.Redo.Initialize.Train"))
            {
              // Training and the results update come before AfterInsertSnippet so the callback
              // sees trained results, and results are updated again so its edits show.
              tool.Train();
              EasyBuilderSystem.UpdateResults();
            }
            if (AddToolActions != null)
            {
              using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("UndoToolAdd.Redo.Initialize.AfterInsertSnippet"))
              {
                AddToolActions.AfterInsertSnippet(EasyBuilderSystem, tool);

                EasyBuilderSystem.UpdateResults();
              }
            }

            // Set the range limits of the tool operand spreadsheet controls
            if (SetRangeLimits)
            {
              using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("UndoToolAdd.Redo.Initialize.SetRangeLimits"))
              {
                // Range limits are applied last, after training and the callback have set the
                // operand values they bound.
                tool.SetRangeLimits();
              }
            }
            // Fired for every successful add, even when no inputs or graphics were attached, so
            // dependents refresh.
            EasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.DependenciesChanged);
          }
        }
      }
    }

    /// <summary>
    /// Reverses the effect of an action.
    /// </summary>
    /// <remarks>
    /// This method deletes the newly added snippet from the system, provided this action has been executed
    /// or redone and the recorded tool location is valid.
    /// </remarks>
    public void Undo()
    {
      // ToolLocation stays Invalid until a Redo inserts a tool, so undoing an action that threw or
      // inserted nothing does nothing.
      if (ToolLocation.IsValid)
      {
        EasyBuilderTool tool = EasyBuilderSystem.FindTool(ToolLocation);
        EasyBuilderSystem.RemoveTool(tool);
      }
    }
    #endregion IUndoAction Members

    /// <summary>
    /// Prefers the image drawn at SourceImageCellLocation; falls back to the result set's main
    /// image when the location is invalid or holds no image graphic. Null when there are no
    /// results.
    /// </summary>
    private SolmetorImage SourceImage
    {
      get
      {
        SolmetorImage sourceImage = null;
        SolmetorResultSet results = EasyBuilderSystem?.InSight?.Results;
          if (SourceImageCellLocation.IsValid)
          {
            sourceImage = results?.Graphics.Where(g => g.CellLocation == SourceImageCellLocation)
                                              .OfType<SolmetorGraphicImage>().Select(g => g.Image).FirstOrDefault();
          }
        return sourceImage ?? results?.Image;
      }
    }

    /// <summary>
    /// True when any graphic, or the single subregion of a one-part composite, is an unrotated,
    /// uncurved region whose origin, width and height match the source image's clipping region or, lacking
    /// one, its acquired area.
    /// </summary>
    private bool IsNewToolGraphicMaximized()
    {
      bool resultIsFullGraphic = false;
      foreach (SolmetorGraphic graphic in Graphics ?? Arrays<SolmetorGraphic>.Empty)
      {
        SolmetorGraphicRegion region = graphic as SolmetorGraphicRegion;
        if (region == null)
        {
          SolmetorGraphicComposite basePolyGraphic = graphic as SolmetorGraphicComposite;
          if (basePolyGraphic != null)
          {
            if (basePolyGraphic.Subregions?.Length == 1)
            {
              SolmetorCompositeSubregion subregion = basePolyGraphic.Subregions[0];
              region = subregion?.InSightGraphic as SolmetorGraphicRegion;
            }
          }
        }
        SolmetorImage resultImage = SourceImage;
        if (region != null && resultImage != null)
        {
          SolmetorGraphicRegion resultRegion = SourceImage.ClippingRegion;
          // A missing or 0 by 0 clipping region means the whole acquired image is in use.
          if (resultRegion == null || (resultRegion.Height == 0 && resultRegion.Width == 0))
          {
            resultRegion = new SolmetorGraphicRegion
              { Location = new SolmetorImageLocation(resultImage.StartRow, resultImage.StartColumn), Width = resultImage.AcquiredWidth, Height = resultImage.AcquiredHeight };
          }
          resultIsFullGraphic = region.Location.Row == resultRegion.Location.Row && region.Location.Column == resultRegion.Location.Column &&
                          region.Width == resultRegion.Width &&
                          region.Height == resultRegion.Height && region.Curve == 0 && region.Angle == 0;
        }
        if (resultIsFullGraphic)
        {
          break;
        }
      }
      return resultIsFullGraphic;
    }

  }

  /// <summary>
  /// Implementation of <see cref="IUndoAction"/> used to record the removal of an existing
  /// <see cref="EasyBuilderTool"/> from the <see cref="EasyBuilderSystem"/>.
  /// </summary>
  /// <remarks>
  /// The requirements for an action within the Undo Queue are to implement the <see cref="IUndoAction"/>
  /// interface.  Implementation of this interface defines the three behaviors each action must exhibit.
  /// These three behaviors are defined in the Do, Redo, and Undo methods.  See each method's remarks
  /// for the specifics related to this action.
  /// </remarks>
  public class UndoToolDelete : IUndoAction
  {
    private readonly EasyBuilderSystem mEasyBuilderSystem;
    private readonly SolmetorCellLocation mToolLocation = SolmetorCellLocation.Invalid;
    private readonly string mToolName;
    private readonly SolmetorCellRange mSheet;

    private byte[] mBackupSheet;

    /// <summary>
    /// Initializes a new instance of the <see cref="UndoToolDelete"/> class.
    /// </summary>
    /// <param name="system">The <see cref="EasyBuilderSystem"/> in which a <see cref="EasyBuilderTool"/> is
    /// to be removed.</param>
    /// <param name="tool">The <see cref="EasyBuilderTool"/> to be removed.</param>
    public UndoToolDelete(EasyBuilderSystem system, EasyBuilderTool tool)
    {
      mEasyBuilderSystem = system;
      mToolName = tool.Name;
      mToolLocation = tool.CellRange.Location;
      // The backup spans every row and column of the sheet, so Undo restores the whole
      // spreadsheet, not just the tool's cells.
      mSheet = new SolmetorCellRange(0, 0, mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.SpreadsheetTotalRows, mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.SpreadsheetColumns);
    }

    #region IUndoAction Members
    /// <summary>
    /// Gets the cost this action within the Undo Queue.
    /// </summary>
    public int Cost
    {
      get
      {
        const int cost = 200;
        return cost;
      }
    }

    /// <summary>
    /// Gets text describing the action.
    /// </summary>
    /// <remarks>
    /// For this action, the text includes the name of the tool being removed.
    /// </remarks>
    public string Text
    {
      get { return (string.Format(InSightDisplay.UndoDeleteToolText, mToolName)); }
    }

    /// <summary>
    /// Stores the current state of the job's spreadsheet.
    /// </summary>
    /// <remarks>
    /// For this action, the current spreadsheet's contents are saved via the <see cref="SolmetorInSight"/> object's
    /// shared <see cref="Cognex.InSight.Internal.Isp">ISP object interface</see>.
    /// </remarks>
    public void SaveState()
    {
      // Must run before Do, since Undo restores from this copy; Undo before SaveState would paste
      // a null buffer.
      mBackupSheet = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);
    }

    /// <summary>
    /// Executes the action.
    /// </summary>
    /// <remarks>
    /// This method removes the stored tool (as a <see cref="EasyBuilderTool"/>) from the
    /// <see cref="EasyBuilderSystem"/>.  The tool is found by its cell location.
    /// </remarks>
    public void Do()
    {
      // This is the same action as Redo()
      Redo();
    }

    /// <summary>
    /// Re-executes the action, if an <see cref="Undo"/> has been performed.
    /// </summary>
    public void Redo()
    {
      // Called before any removal or restore so the system is ready for the spreadsheet to change
      // under it.
      mEasyBuilderSystem.PrepareForSpreadsheetChanges();

      // find the tool by location
      EasyBuilderTool tool = mEasyBuilderSystem.FindTool(mToolLocation);

      // remove the tool from the system
      mEasyBuilderSystem.RemoveTool(tool);
    }

    /// <summary>
    /// Reverses the effect of an action.
    /// </summary>
    /// <remarks>
    /// This method restores the saved spreadsheet contents and reparses the
    /// <see cref="EasyBuilderSystem"/>, which re-creates the removed <see cref="EasyBuilderTool"/>.
    /// </remarks>
    public void Undo()
    {
      mEasyBuilderSystem.PrepareForSpreadsheetChanges();

      // restore the spreadsheet to its previous form
      mEasyBuilderSystem.InSight.GetInternalIsp().SendRestorePaste(
        mSheet, mBackupSheet);

      // reparse:this will re-create the tool we are removing
      mEasyBuilderSystem.Parse(false);

      EasyBuilderTool tool = mEasyBuilderSystem.FindTool(mToolLocation);
      if (tool != null)
      {
        // By default, we don't want a tool to get focus after an undo.
        tool.Focus =  false;
        tool.OnlineFocus =  false;
      }
    }
    #endregion
  }
}
