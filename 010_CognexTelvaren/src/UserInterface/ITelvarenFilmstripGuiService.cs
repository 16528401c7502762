/*
 * Controls a filmstrip of results: display flags, a status-level style, the visibility and enabled
 * state of image saving, and actions that select a result by index, step backward or forward,
 * toggle freezing, clear the strip or save.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenFilmstripGuiService {
    /// <summary>
    /// Has no setter, so through this interface the frozen state changes only by calling
    /// DoToggleFreezeAction.
    /// </summary>
    bool IsFrozen { get; }
    bool HideButtons { get; set; }
    bool ShowEmptyFilmstrip { get; set; }
    bool ShowThumbnailImages { get; set; }
    TelvarenStatusLevelStyle StatusLevelStyle { get; set; }
    bool SaveImagesVisible { get; set; }
    bool SaveImagesEnabled { get; set; }
    void DoShowSelectedResultsAction (int resultsIndex);
    void DoShowPreviousResultsAction ();
    void DoShowNextResultsAction ();
    void DoToggleFreezeAction ();
    void DoClearFilmstripAction ();
    void DoSaveAction ();
  }
}
