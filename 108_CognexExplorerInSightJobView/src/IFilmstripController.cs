#region Using directives
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.Explorer.Framework;
using Cognex.Explorer;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  #region IFilmstripController interface

  /// <summary>
  /// Interface for the filmstrip control.
  /// </summary>
  public interface IFilmstripController
  {
    /// <summary>
    /// The SolmetorInSightDisplay displaying the live video.
    /// </summary>
    SolmetorInSightDisplay Display { get; set;}

    /// <summary>
    /// The TelvarenResultsQueueService that stores and provides access to
    /// results from the InSight system.
    /// </summary>
    ITelvarenResultsQueueService ResultsQueueService { get; }

    /// <summary>
    /// Property specifying whether an InSight instance is connected / online.
    /// </summary>
    bool Connected { get; set;}

    /// <summary>
    /// Release resources.
    /// </summary>
    void Dispose();

    /// <summary>
    /// Open filmstrip.
    /// </summary>
    void ShowFilmstrip();

    /// <summary>
    /// Save results.
    /// </summary>
    void SaveResults();
    
    /// <summary>
    /// Resume updates after a freeze or pause is enabled.
    /// </summary>
    void ResumeUpdates();

    /// <summary>
    /// Toggle to display the selected value or live.
    /// </summary>
    void ViewQueuedResults();

    /// <summary>
    /// Delete the selected result.
    /// </summary>
    void DeleteResult();

    /// <summary>
    /// Clear out the result queue.
    /// </summary>
    void ClearQueue();

    /// <summary>
    /// Open the settings dialog.
    /// </summary>
    void Settings();

    /// <summary>
    /// Show the first image in the filmstrip.
    /// </summary>
    void LoadFirst();

    /// <summary>
    /// Show the last image in the filmstrip.
    /// </summary>
    void LoadLast();

    /// <summary>
    /// Show the previous image in the filmstrip.
    /// </summary>
    void LoadPrevious();

    /// <summary>
    /// Show the next image in the filmstrip.
    /// </summary>
    void LoadNext();

    /// <summary>
    /// Notify the parent control that the queue size property
    /// has been changed.
    /// </summary>
    void OnQueueSizeChanged();

    /// <summary>
    /// Notify the parent control that the queue options have been
    /// changed.
    /// </summary>
    void OnOptionsChanged();
  }
  #endregion IFilmstripController interface

  #region IFilmstripView interface
  /// <summary>
  /// Interface for the visual representation of the filmstrip control.
  /// </summary>
  public interface IFilmstripView
  {
    /// <summary>
    /// Inform the parent control that the queue size has been changed.
    /// </summary>
    void QueueSizeChanged();
    
    /// <summary>
    /// Inform the parent control that the queue status has been changed.
    /// </summary>
    void QueueStatusChanged();
    
    /// <summary>
    /// Inform the parent control that the filmstrip frozen state is attempting to be
    /// changed.
    /// </summary>
    void FireFrozenChanging();

    /// <summary>
    /// Inform the parent control that the view queued results property has changed.
    /// </summary>
    void ViewQueuedResultsChanged();
    
    /// <summary>
    /// Ask the parent control to update the filmstrip.
    /// </summary>
    void UpdateFilmstrip();

    /// <summary>
    /// Ask the parent control to update the results service from the filmstrip controller.
    /// </summary>
    void UpdateService();

    /// <summary>
    /// Sets the play button active state.
    /// </summary>
    /// <param name="playActive">True turns the play button on.</param>
    void SetPlayButton(bool playActive);

    /* 
     * Getters and setters used to process state changes initiated
     * from the controller.
     */
    #region Getters / Setters

    /// <summary>
    /// Block updates from the parent control at runtime.
    /// </summary>
    bool BlockUpdates { get; set;}

    /// <summary>
    /// The index of the image to highlight.
    /// </summary>
    int HighlightIndex { get; set;}

    /// <summary>
    /// The fieldstrip freeze state.
    /// </summary>
    bool FilmstripFrozen { get; set;}
    
    /// <summary>
    /// The action to take upon event.
    /// </summary>
    SolmetorResultsQueueDisplayAction DisplayAction { get; }
    
    /// <summary>
    /// The size of the queue.
    /// </summary>
    int QueueSize { get; }

    /// <summary>
    /// Settings for the filmstrip control.  See the SolmetorFilmstripResultsQueueOptions class.
    /// </summary>
    global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions Options { get;set;}

    /// <summary>
    /// The First button enabled state.
    /// </summary>
    bool LoadFirstEnabled { set;}

    /// <summary>
    /// The Last button enabled state.
    /// </summary>
    bool LoadLastEnabled { set;}

    /// <summary>
    /// The Next button enabled state.
    /// </summary>
    bool LoadNextEnabled { set;}

    /// <summary>
    /// The Previous button enabled state.
    /// </summary>
    bool LoadPreviousEnabled { set;}

    /// <summary>
    /// The ViewQueuedResults button enabled state.
    /// </summary>
    bool ViewQueuedResultsEnabled { set;}

    /// <summary>
    /// The Delete button enabled state.
    /// </summary>
    bool DeleteResultEnabled { set;}

    /// <summary>
    /// The Clear button enabled state.
    /// </summary>
    bool ClearQueueEnabled { set;}

    /// <summary>
    /// The Save Results button enabled state.
    /// </summary>
    bool SaveResultsEnabled { set;}
    
    /// <summary>
    /// The filmstrip enabled state.
    /// </summary>
    bool FilmstripEnabled { set;}

    /// <summary>
    /// Is the multiple image view visible to the user.
    /// </summary>
    bool ShowResults { get; set;}

    /// <summary>
    /// Is the view visible.
    /// </summary>
    bool Visible { set; get; }

    /// <summary>
    /// Close and dispose all resources.
    /// </summary>
    void Dispose();

    #endregion
  }
  #endregion
}
