using Cognex.InSight.Internal;
using System;

namespace Cognex.InSight.Controls.Display {
  /// <summary>
  /// Every property reads and writes the wrapped SolmetorResultsQueueSettings. After the parameterless
  /// constructor that object is null, so any property access throws until InternalSettings is
  /// assigned.
  /// </summary>
  public class SolmetorFilmstripResultsQueueSettings {
    private SolmetorResultsQueueSettings mSettings;

    /// <summary>
    /// Provides a set of modifiable settings for the filmstrip queue. 
    /// These settings govern the queue size, its operating mode and its type. 
    /// When used with a SolmetorFilmstripResultsQueue, accessible from a SolmetorFilmstripDisplay via the QueueSettings property, 
    /// values of the queue settings will be synchronized with a sensor. 
    /// </summary>
    public SolmetorFilmstripResultsQueueSettings() {
      mSettings = null;
    }

    #region Internal methods
    internal SolmetorFilmstripResultsQueueSettings(SolmetorResultsQueueSettings settings) {
      mSettings = settings;
    }

    /// <summary>
    /// Replacing the wrapped settings raises no Changed, even if every value differs.
    /// </summary>
    internal SolmetorResultsQueueSettings InternalSettings {
      get { return mSettings; }
      set { mSettings = value; }
    }
    #endregion

    #region Modifiable properties

    public SolmetorFilmstripResultsQueueMode Mode {     
      get {
        return mSettings.Mode;
      }
      set {
        if (mSettings.Mode != value) {
          mSettings.Mode = value;
          FireChanged();
        }
      }
    }

    public int QueueSize {
      get {
        return mSettings.QueueSize;
      }
      set {
        // There is no range check here; any size is passed straight to the wrapped settings.
        if (mSettings.QueueSize != value) {
          mSettings.QueueSize = value;
          FireChanged();
        }
      }
    }

    public SolmetorFilmstripResultsQueueType Type {
      get {
        return mSettings.Type;
      }
      set {
        if (mSettings.Type != value) {
          mSettings.Type = value;
          FireChanged();
        }
      }
    }

    public bool ClearOnline {
      get { return mSettings.ClearOnline; }
      set { 
        if(mSettings.ClearOnline != value) {
          mSettings.ClearOnline = value;
          FireChanged();
        }
      }
    }

    #endregion

    #region Events

    //When a modifiable property is changed, this event is fired. 
    public event System.EventHandler Changed;  
    private void FireChanged() {
      // Unlike the options class, this raises with EventArgs.Empty.
      if (Changed != null) Changed(this, EventArgs.Empty);
    }
    #endregion 

  }
}
