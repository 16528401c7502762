#region Using directives
using System;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Internal;
#endregion Using directives

namespace Cognex.Explorer.InSight.JobView.Internal
{
  /// <summary>
  /// Interface for the visual representation of the
  /// Cognex.Explorer.InSight.JobView.Internal.ResultsQueueSettingsDialog class.  Allows
  /// the controller class to communicate with the results queue settings view.
  /// </summary>
  public interface IResultsQueueSettingsView
  {
    /// <summary>
    /// Checkbox to indicate whether to empty the results
    /// history when going online.
    /// </summary>
    bool ClearOnline { get; set; }
    
    /// <summary>
    /// Dropdown list setting for the queue mode.
    /// </summary>
    int Mode { get; set; }

    /// <summary>
    /// Items for the dropdown list for queue mode.
    /// </summary>
    string[] QueueModeItems { set; }

    /// <summary>
    /// Field specifying queue size.
    /// </summary>
    int QueueSize { get; set; }

    /// <summary>
    /// Dropdown list to specify the type of object to be saved in the queue.
    /// </summary>
    string[] QueueTypeItems { set; }

    /// <summary>
    /// Dropdown list setting for the queue type.
    /// </summary>
    SolmetorResultsQueueType Type { get; set; }

    /// <summary>
    /// Field to specify the cell to watch.
    /// </summary>
    string WatchCell { get; set; }

    /// <summary>
    /// Set to true if a specific cell watch is enabled.
    /// </summary>
    bool CellConditionEnabled { get; set; }

    /// <summary>
    /// Set to true if clear on online is enabled.
    /// </summary>
    bool ClearOnlineEnabled { get; set; }

    /// <summary>
    /// Set to true if the queue mode is enabled.
    /// </summary>
    bool QueueModeEnabled { get; set; }

    /// <summary>
    /// Set to true if the queue size is enabled.
    /// </summary>
    bool QueueSizeEnabled { get; set; }

    /// <summary>
    /// Set to true if the queue type is enabled.
    /// </summary>
    bool QueueTypeEnabled { get; set; }

    /// <summary>
    /// Set to true if an opearting rule is enabled.
    /// </summary>
    bool ConditionEnabled { get; set; }

    /// <summary>
    /// Checkbox to indicate whether or not
    /// to stop job frame when a "Cell Equals -" 
    /// condition is met.
    /// </summary>
    bool CellEqualsNeg { get; set; }

    /// <summary>
    /// Checkbox to indicate whether or not
    /// to stop job frame when a "Cell Equals Err"
    /// condition is met.
    /// </summary>
    bool CellEqualsErr { get; set; }

    /// <summary>
    /// Checkbox to indicate whether or not
    /// to stop job frame when a "Cell Equals +"
    /// condition is met.
    /// </summary>
    bool CellEqualsPos { get; set; }
    
    /// <summary>
    /// On event action.
    /// </summary>
    SolmetorResultsQueueDisplayAction DisplayAction { get; set; }
    
    /// <summary>
    /// Display action enabled.
    /// </summary>
    bool DisplayActionEnabled { get; set; }
    
    /// <summary>
    /// Display action delay.
    /// </summary>
    int PauseDelay { get; set; }
    
    /// <summary>
    /// Pause delay enabled.
    /// </summary>
    bool PauseDelayEnabled { get; set; }

    /// <summary>
    /// Status LED style dropdown list setting.
    /// </summary>
    TelvarenStatusLevelStyle LedStyle { get; set; }

    /// <summary>
    /// Set to true if the LED style drop down list is enabled.
    /// </summary>
    bool LedStyleEnabled { get; set; }

    /// <summary>
    /// The path for saving results automatically on events.
    /// </summary>
    string SavePath { get; set; }
    
    /// <summary>
    /// Save path edit enabled.
    /// </summary>
    bool SavePathEnabled { get; set; }
    
    /// <summary>
    /// Message for save path validation error.
    /// </summary>
    string SavePathErrorInfo { get; set; }
  }
}
