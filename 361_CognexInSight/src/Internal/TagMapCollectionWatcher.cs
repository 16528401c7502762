using System;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Utility class to track changes in the TagMapCollection of an
  /// InSight sensor and maintain its own immutable copy (safer for
  /// multithreading).
  /// </summary>
  internal class TagMapCollectionWatcher
  {
    private SolmetorInSight _inSight;
    private SolmetorSymbolicTagCollection _tagMaps;
    private SolmetorSymbolicTagCollection _internalTagMaps;

    public TagMapCollectionWatcher(SolmetorInSight inSight)
    {
      _inSight = inSight;
      _internalTagMaps = inSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
      // A separate copy is held so readers on other threads never see the live collection being
      // changed.
      _tagMaps = new SolmetorSymbolicTagCollection(_internalTagMaps);
      _inSight.ResultsChanged += new EventHandler(_inSight_ResultsChanged);
    }

    public SolmetorSymbolicTagCollection TagMapCollection
    {
      get { return _tagMaps; }
    }

    public void Dispose()
    {
      if (_inSight != null)
      {
        // Removing a new delegate for the same method and target unsubscribes the one added in the
        // constructor.
        _inSight.ResultsChanged -= new EventHandler(_inSight_ResultsChanged);
        _inSight = null;
        _tagMaps = null;
        _internalTagMaps = null;
      }
    }

    void _inSight_ResultsChanged(object sender, EventArgs e)
    {
      // minimal compare, but not necessarily equal if size identical.
      bool needsUpdate = false;
      // Any exception while comparing (for example the live collection changing mid-loop) leaves
      // needsUpdate as found so far and the copy may stay stale until the next event.
      try
      {
        if (_internalTagMaps.Count != _tagMaps.Count)
        {
          needsUpdate = true;
        }
        else
        {
          for (int i = 0; (!needsUpdate && (i < _tagMaps.Count)); i++)
          {
            needsUpdate = !_internalTagMaps[i].Equals(_tagMaps[i]);
          }
        }
      }
      catch
      { }
      if (needsUpdate)
      {
        // The old copy is replaced, never modified, so a reference already handed out stays
        // consistent.
        _tagMaps = new SolmetorSymbolicTagCollection(_internalTagMaps);
      }
    }
  }
}
