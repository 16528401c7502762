using System.Threading;
using System.Windows;
using System.Windows.Media;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel {
  /// <summary>
  /// The base of the segment editor's view models (its tabs, the drawing control and the train data items they
  /// list): a view model over the segment tool being edited, with the editor's view model that owns it (its long
  /// operations, window and visual). No part held it: written from its callers, with only what the built ones use.
  /// </summary>
  public class SegmentViewModel : EditBaseViewModel<SegmentTool> {
    /// <summary>The editor's view model that holds this one (set by the editor's view model).</summary>
    public ToolEditBaseViewModel<SegmentTool> Parent { get; set; }

    /// <summary>The editor's window, the owner of the dialogs that this view model opens.</summary>
    public Window Window => Parent?.Window;

    /// <summary>The editor's visual, for dialogs opened without a window.</summary>
    public Visual Visual => Parent?.Visual;

    /// <summary>Held by work on the subject that must not see the subject change part way (one holder at a time).</summary>
    public SemaphoreSlim SubjectChangingSemaphore { get; } = new SemaphoreSlim(1, 1);
  }
}
