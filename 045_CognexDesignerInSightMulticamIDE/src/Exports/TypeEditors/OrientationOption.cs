/*
 * Pairs a shown label with the integer value the orientation list selects by.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    internal class OrientationOption
    {
        public string Text { get; set; }

        public int Value { get; set; }
    }
}
