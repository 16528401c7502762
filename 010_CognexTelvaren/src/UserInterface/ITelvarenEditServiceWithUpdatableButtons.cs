/*
 * Extends the edit service so the buttons of an item's editor can be changed after editing has
 * begun.
 */
namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenEditServiceWithUpdatableButtons : ITelvarenEditService {
    void SetEditorButtons (object item, TelvarenDialogResult buttons);
  }
}
