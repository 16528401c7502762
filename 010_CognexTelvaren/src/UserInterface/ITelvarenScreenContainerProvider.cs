/*
 * Exposes a settable screen container, shared by the screen services that extend it.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenScreenContainerProvider {
    ITelvarenScreenContainer ScreenContainer { get; set; }
  }
}
