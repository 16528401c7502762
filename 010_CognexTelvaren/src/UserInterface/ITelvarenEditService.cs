/*
 * Lets callers check whether an item is editable, open an editor for it with a chosen button set
 * and title, and cancel that edit with a result.
 */
namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenEditService {
    bool CanEdit (object item);
    void BeginEdit (object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed);
    void CancelEdit (object item, TelvarenDialogResult result);
  }
}
