using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel {
  /// <summary>
  /// The base of the segment editor's view models (its tabs, the drawing control and the train data items they
  /// list): a view model over the segment tool being edited. No part held it: written from its callers, with only
  /// what the built ones use.
  /// </summary>
  public class SegmentViewModel : EditBaseViewModel<SegmentTool> {
  }
}
