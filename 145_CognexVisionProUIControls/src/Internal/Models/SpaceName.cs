/*
 * Plain holder pairing an Id string with a Title string.
 */
namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public class SpaceName
    {
        public string Id { get; set; }
        public string Title { get; set; }
    }
}
