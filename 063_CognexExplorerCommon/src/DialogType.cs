/*
 * Enum that chooses between a plain dialog and a modal dialog.
 */
namespace Cognex.Explorer.Common
{
    public enum DialogType
    {
        Dialog,
        ModalDialog
    }
}
