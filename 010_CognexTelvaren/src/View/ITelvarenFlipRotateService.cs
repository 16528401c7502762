/*
 * Holds flip and rotation flags, both plain booleans, with an event for changes to them.
 */
using System;

namespace Cognex.Telvaren.View {
  public interface ITelvarenFlipRotateService {
    bool Flip { get; set; }
    bool Rotation { get; set; }
    event EventHandler FlipRotateChanged;
  }
}
