using System;
using System.ComponentModel;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Analysis
{
  /// <summary>
  /// The SolmetorJobAnalyzer class defines a job object.
  /// </summary>
  public class SolmetorJobAnalyzer
  {
    /// <summary>
    /// The SolmetorJobAnalyzer constructor.
    /// </summary>
    public SolmetorJobAnalyzer()
    {
      _referenceTable = new SolmetorCellReferenceTable();
    }

    private void OnInvalidated()
    {
      if (Invalidated != null)
        Invalidated.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Accessor for the InSight object.
    /// </summary>
    /// <value>The InSight object.</value>
    public SolmetorInSight InSight
    {
      get { return _inSight; }
      set
      {
        // Switching the InSight object drops the old watcher and handler, resets the name list and
        // marks results as stale.
        if (_inSight != value)
        {
          if (_inSight != null)
          {
            if (_nameListWatcher != null)
            {
              _nameListWatcher.Dispose();
              _nameListWatcher = null;
            }
            _inSight.ResultsChanged -= new EventHandler(_inSight_ResultsChanged);
          }

          _inSight = value;

          _nameList = new SolmetorSymbolicTagCollection();

          _resultsChanged = true;

          if (_inSight != null)
          {
            _nameListWatcher = new TagMapCollectionWatcher(_inSight);
            _inSight.ResultsChanged += new EventHandler(_inSight_ResultsChanged);
          }          
          
          OnInvalidated();
        }
      }
    }

    /// <summary>
    /// Accessor for the Results object.
    /// </summary>
    /// <value>The Results object.</value>
    public SolmetorResultSet Results
    {
      get { return _results; }
    }

    /// <summary>
    /// This method returns the symbolic name (cell name) associated with a cell.
    /// </summary>
    /// <param name="location">The cell location to find the symbolic name for.</param>
    /// <returns>The symbolic name of the cell.</returns>
    public string GetCellName(SolmetorCellLocation location)
    {
      var tag = _nameList[location];
      if (tag != null)
      {
        return tag.Name;
      }
      return null;
    }
    
    /// <summary>
    /// This method returns Cell Reference information for a cell at a given location.
    /// </summary>
    /// <param name="location">The cell location which we want reference information about.</param>
    /// <returns>Cell Reference info about the supplied location.</returns>
    public SolmetorCellReferenceInfo GetCellReferenceInfo(SolmetorCellLocation location)
    {
      return _referenceTable[location];
    }

    /// <summary>
    /// This method checks if a cell is referencing another cell.
    /// </summary>
    /// <param name="destination">The cell being referenced.</param>
    /// <param name="source">The cell doing the reference.</param>
    /// <returns>True if the destination is referencing the source cell.</returns>
    public bool ReferenceConnected(SolmetorCellLocation destination, SolmetorCellLocation source)
    {
        Validate();
        var list = _referenceTable.GetReferencePaths(destination, source);
        // Validate runs first so the paths come from the current results.
        return list.Count > 0;          
    }

    /// <summary>
    /// Accessor for the Namelist.
    /// </summary>
    /// <value>The symbolic tag collection of this analyzer.</value>
    public SolmetorSymbolicTagCollection NameList
    {
      get
      {
        return _nameList;
      }
    }

    /// <summary>
    /// Checks if the results have changed and, if they have, updates the reference table and the name list.
    /// </summary>
    public void Validate()
    {
      // While offline or with nothing changed, the previous reference table and name list stay in
      // use.
      if (_resultsChanged && InSight != null && InSight.State != SolmetorInSightState.Offline)
      {
        _results = InSight.Results;
        _hasChanged = _referenceTable.Update(_results, InSight);
        // The watcher exposes a new collection instance when tags change, so an identity
        // comparison detects the change.
        _hasNameListChanged = !ReferenceEquals(_nameList, _nameListWatcher.TagMapCollection);
        if (_hasNameListChanged)
        {
          _hasChanged = true;
          _nameList = _nameListWatcher.TagMapCollection;
        }
        _resultsChanged = false;
      }
    }

    /// <summary>
    /// Gets a value indicating if the job analyzer has changed since the last Validate (without resolving changes.)
    /// </summary>
    public bool HasChanged
    {
      get
      {
        return _hasChanged;
      }
    }

    /// <summary>
    /// Gets a value indicating if the job analyzer's name list has changed since the last Validate (without resolving changes.)
    /// </summary>
    public bool HasNameListChanged
    {
      get
      {
        return _hasNameListChanged;
      }
    }

    /// <summary>
    /// Work is deferred: only a flag is set here and Validate does the rebuild when next called.
    /// </summary>
    private void _inSight_ResultsChanged(object sender, EventArgs e)
    {
      _resultsChanged = true;
      OnInvalidated();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Reset()
    {
      _resultsChanged = true;
      OnInvalidated();
    }

    public void Dispose()
    {
      // Setting InSight to null unhooks the event and disposes the watcher.
      InSight = null;
    }

    /// <summary>
    /// This event is fired when the job analyzer has been invalidated, either because the
    /// results changed, the InSight object was changed, or the job analyzer was reset.
    /// </summary>
    public event EventHandler Invalidated;

    private SolmetorInSight                      _inSight;
    private SolmetorCellReferenceTable           _referenceTable;
    private TagMapCollectionWatcher         _nameListWatcher;
    private SolmetorSymbolicTagCollection        _nameList = new SolmetorSymbolicTagCollection();

    private SolmetorResultSet                    _results;
    private bool                            _resultsChanged;
    private bool                            _hasChanged;
    private bool                            _hasNameListChanged;
  }
}
