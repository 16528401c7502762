/*
 * Plain holder pairing a Name string with a RelayCommand.
 */
namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public class ToolBarButtonContextMenu
    {
        public string Name { get; set; }
        public RelayCommand Command { get; set; }
    }
}
