namespace Cognex.Diff.UI
{
    /// <summary>
    /// A record of the diff library's tree of an object's properties (no part holds it): here the type that the diff
    /// tree pairs and the diff actions that the project diff's nodes and their brush converter name. The tree's
    /// construction and comparison are called only by the project diff's builders, which wait for the vision
    /// library's tool block (part 115).
    /// </summary>
    public class ReflectionRecord
    {
        /// <summary>How a property differs between the two records compared.</summary>
        public enum ReflectionRecordDiffAction
        {
            NoChange,
            ValueChanged,
            Equal,
            ClassChanged,
            Unequal,
        }
    }
}
