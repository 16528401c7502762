/*
 * Pairs a display name with a payload of any type.
 */
namespace Cognex.Diff.UI
{
    public class DiffFile
    {
        public object Data { get; set; }
        public string Name { get; set; }
    }
}
