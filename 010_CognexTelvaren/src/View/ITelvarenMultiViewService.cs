/*
 * Extends the view service so that a single view can be built from a dictionary of browse names.
 */
using Cognex.Telvaren.View;
using System.Collections.Generic;

namespace Cognex.Telvaren.View {
  public interface ITelvarenMultiViewService : ITelvarenViewService {
    ITelvarenView CreateMultiView (Dictionary<string, string> browseNames);
  }
}
