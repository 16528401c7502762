using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  /// <summary>
  /// Colour tool snippet with two library selections, extract and match; each editable cell gets a
  /// signal tag built from the snippet's library name and the cell label.
  /// </summary>
  public class ColorLibrarySnippet : LibrarySnippet
  {
    #region Constructor
    /// <summary>
    /// Constructor for ColorLibrarySnippet
    /// </summary>
    /// <param name="system">InSight EasyBuilder System</param>
    /// <param name="cellRange">cell range vector that defines location and extent</param>
    public ColorLibrarySnippet(EasyBuilderSystem system, SolmetorCellRange cellRange) : base(system, cellRange)
    {
      mExtractColorSelection = new LibrarySelectionCells(system, this, "ExtractColorSelect", "ExtractColorLib", "ExtractColorLibReference");
      mMatchColorSelection = new LibrarySelectionCells( system, this, "MatchColorSelect", "MatchColorLib", "MatchColorLibReference" );

      // Tags are set at construction without forcing, so ranges that already carry them are not
      // rewritten.
      UpdateSymbolicTags(false);
    }

    #endregion

    #region Library User Interface Methods

    /// <summary>
    /// Returns null when no cell tagged LibraryName has a first argument that parses to
    /// libraryLocation, including when libraryLocation is Invalid.
    /// </summary>
    private string GetLibraryName( SolmetorCellLocation libraryLocation )
    {
      // finds all user inputted names that are tagged as library names
      List<SolmetorCellLocation> locLibNames = FindAllTaggedLocations( "LibraryName" );

      foreach ( SolmetorCellLocation loc in locLibNames )
      {
        // location cell expression contains a reference to the library location
        string expr = mEasyBuilderSystem.GetCellExpression( loc );
        if ( !String.IsNullOrEmpty( expr ) )
        {
          string libLocString = SolmetorParse.FindArg( expr, 0 );
          if ( !String.IsNullOrEmpty( libLocString ) )
          {
            try
            {
              // An unparsable argument throws ArgumentException and the search moves on to the
              // next tagged cell.
              SolmetorCellLocation candidate = SolmetorCellLocation.Parse( libLocString );
              if ( candidate == libraryLocation )
              {
                return mEasyBuilderSystem.GetCellString( loc );
              }
            }
            catch ( System.ArgumentException )
            {
            }
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Get the extract color selection list box expression
    /// </summary>
    public string ExtractColorSelectExpression
    {
      get
      {
        return mExtractColorSelection.ListBoxExpression;
      }
    }


    /// <summary>
    /// Get the extract color choose expression
    /// </summary>
    public string ExtractColorExpression
    {
      get
      {
        return mExtractColorSelection.ChooseExpression;
      }
    }


    /// <summary>
    /// Get the current extract color index
    /// </summary>
    /// <returns>when valid, current choice in extract color selection list</returns>
    public int ExtractColorIndex
    {
      get
      {
        return mEasyBuilderSystem.GetCellListBox( mExtractColorSelection.ListBoxLocation );
      }

    }

    /// <summary>
    /// Get the extract color at the specified index
    /// </summary>
    /// <param name="index"></param>
    /// <returns>when valid, location of extract color</returns>
    public SolmetorCellLocation ExtractColorLocation( int index )
    {
      SolmetorCellLocation locColor = SolmetorCellLocation.Invalid;
      try
      {
        // Argument 0 of the choose expression is the selector, so choice index 0 is argument 1;
        // for example index 2 reads argument 3.
        string argRef = SolmetorParse.FindArg( ExtractColorExpression, index + 1 );
        locColor = SolmetorCellLocation.Parse( argRef );
      }
      catch
      {
        // Any parse failure or out-of-range index yields Invalid rather than throwing to the
        // caller.
        locColor = SolmetorCellLocation.Invalid;
      }
      return locColor;
    }

    /// <summary>
    /// Get the extract color library name at the specified index
    /// </summary>
    /// <param name="index"></param>
    /// <returns>when valid, name of extract color library</returns>
    public string ExtractColorLibraryName( int index )
    {
      var locColor = ExtractColorLocation( index );
      return GetLibraryName( locColor );
    }

    /// <summary>
    /// Get the match color at the specified index
    /// </summary>
    /// <param name="index"></param>
    /// <returns>when valid, location of match color</returns>
    public SolmetorCellLocation MatchColorLocation( int index )
    {
      SolmetorCellLocation locColor = SolmetorCellLocation.Invalid;
      try
      {
        // Same offset as the extract case: choice index n reads argument n+1.
        string argRef = SolmetorParse.FindArg( MatchColorExpression, index + 1 );
        locColor = SolmetorCellLocation.Parse( argRef );
      }
      catch
      {
        locColor = SolmetorCellLocation.Invalid;
      }
      return locColor;
    }

    /// <summary>
    /// Get the match color library name at the specified index
    /// </summary>
    /// <param name="index"></param>
    /// <returns>when valid, name of match color library</returns>
    public string MatchColorLibraryName( int index )
    {
      var locColor = MatchColorLocation( index );
      return GetLibraryName( locColor );
    }

    /// <summary>
    /// true when color library supports edit 
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool ExtractColorEditEnabled( int index )
    {
      // Checked before the sensor is reached, so a snippet with no connected system reports the
      // library as not editable.
      if ( mEasyBuilderSystem == null )
        return false;

      if ( mEasyBuilderSystem.InSight == null )
        return false;

      var locColor = ExtractColorLocation( index );
      // Editing needs both a resolvable colour location and a sensor that supports the
      // ColorLibrary tool.
      return locColor.IsValid && mEasyBuilderSystem.InSight.Sensor.SupportsTool( SolmetorSupportedTools.Color );
    }

    /// <summary>
    /// true when color library supports edit 
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool MatchColorEditEnabled( int index )
    {
      if ( mEasyBuilderSystem == null )
        return false;

      if ( mEasyBuilderSystem.InSight == null )
        return false;

      var locColor = MatchColorLocation( index );
      return locColor.IsValid && mEasyBuilderSystem.InSight.Sensor.SupportsTool( SolmetorSupportedTools.Color );
    }

    /// <summary>
    /// Get the match color selection list box expression
    /// </summary>
    public string MatchColorSelectExpression
    {
      get
      {
        return mMatchColorSelection.ListBoxExpression;
      }
    }


    /// <summary>
    /// Get the match color choose expression
    /// </summary>
    public string MatchColorExpression
    {
      get
      {
        return mMatchColorSelection.ChooseExpression;
      }
    }


    /// <summary>
    /// Get the current match color index
    /// </summary>
    /// <returns>when valid, current choice in match color selection list</returns>
    public int MatchColorIndex
    {
      get
      {
        return mEasyBuilderSystem.GetCellListBox( mMatchColorSelection.ListBoxLocation );
      }

    }


    #endregion

    #region Symbolic Tag Support Methods

    /// <summary>
    /// Determines whether a symbolic tag may be required at a particular
    /// location within the library snippet.
    /// </summary>
    /// <param name="loc">the location to test</param>
    /// <returns>true when snippet contains a loc, otherwise false</returns>
    private bool IsSymbolicTagNeededAtLocation( SolmetorCellLocation loc, SolmetorCellCollection cells )
    {
      // The selection list boxes are excluded even though they are list boxes, so they never
      // receive a library signal tag.
      if ( loc.Equals( mExtractColorSelection.ListBoxLocation ) )
        return false;

      if ( loc.Equals( mMatchColorSelection.ListBoxLocation ) )
        return false;

      try
      {
        // A bad location makes the indexer throw, and that counts as no tag needed.
        SolmetorCell cell = cells[loc];
        if ( cell is SolmetorCellEditGraphic )
          return true;
        if ( cell is SolmetorCellButton )
          return true;
        if ( cell is SolmetorCellEditString )
          return true;
        if ( cell is SolmetorCellEditFloat )
          return true;
        if ( cell is SolmetorCellListBox )
          return true;
        if ( cell is SolmetorCellCheckBox )
          return true;
        return false;
      }
      catch ( Exception )
      {
        return false;
      }
    }

    /// <summary>
    /// Find the cells with tag 'LibraryName' and use the name when creating
    /// a symbolic tag for each cell that matters.
    /// 
    /// The 'forceUpdate' flag bypasses a check to determine if the tags are already
    /// assigned to this cell range. This forces response and save of the symtag.
    /// </summary>
    /// <param name="forceUpdate"></param>
    public void UpdateSymbolicTags( bool forceUpdate )
    {
      // Results are refreshed first so the LibraryName cell text read below is current.
      mEasyBuilderSystem.UpdateResults();
      
      SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;

      string libraryName = String.Empty;

      // set the tag map entries with the results symbol table
      for ( var loc = new SolmetorCellLocation( CellRange.Row, CellRange.Column );
                loc.Row <= CellRange.LastRow;
                ++loc.Row )
      {
        for ( loc.Column = CellRange.Column;
                  loc.Column <= CellRange.LastColumn;
                  ++loc.Column )
        {
          // Any failure on one cell is swallowed so the rest of the range is still tagged.
          try
          {
            // only snippet with Subname, or editable cells need symtags
            // match by easy builder tags
            var tags = mEasyBuilderSystem.GetSplitEasyTags( loc );
            // libraryName carries over to later cells in row-major order, so only cells after the
            // LibraryName cell are tagged; earlier cells are skipped while the name is still
            // empty.
            if ( tags.Contains( "LibraryName" ) )
              libraryName = EasyBuilderSystem.ConvertLabelForComm( results.Cells[loc].Text );

            if ( String.IsNullOrEmpty( libraryName ) )
              continue;

            // required to be one of the tool snippet editing cells
            if ( !IsSymbolicTagNeededAtLocation( loc, results.Cells ) )
              continue;

            // get the label with subname extensions
            string cellLabel = mEasyBuilderSystem.GetEditCellLabel( loc, true );
            string signalName = EasyBuilderSystem.GetSignalName( libraryName, cellLabel );
            if ( !String.IsNullOrEmpty( signalName ) )
              mEasyBuilderSystem.SetSymbolicTag( loc, signalName, signalName, forceUpdate );
          }
          catch ( Exception )
          {
          }
        }
      }
    }

    /// <summary>
    /// The rename is handed to the system, which calls back into the single-flag overload.
    /// </summary>
    public void UpdateSymbolicTags( string oldName, string newName )
    {
      mEasyBuilderSystem.ApplyToolNameChange( oldName, newName, UpdateSymbolicTags );
    }
    #endregion

    #region Layout Data

    protected override IEnumerable<LibrarySelectionCells> SelectionCells
    {
      get
      {
        // Extract is yielded before match; the base class sees the selections in this order.
        yield return mExtractColorSelection;
        yield return mMatchColorSelection;
      }
    }

    #endregion
    #region Data

    private readonly LibrarySelectionCells mExtractColorSelection;
    private readonly LibrarySelectionCells mMatchColorSelection;


    #endregion
  }
}
