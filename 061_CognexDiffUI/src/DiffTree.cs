/*
 * Immutable holder pairing a name with the left and right ReflectionRecord trees being compared;
 * all three values are set once in the constructor.
 */
namespace Cognex.Diff.UI
{
    public class DiffTree
    {
        public DiffTree(string name, ReflectionRecord lhsTreeData, ReflectionRecord rhsTreeData)
        {
            this.LhsTreeData = lhsTreeData;
            this.RhsTreeData = rhsTreeData;
            this.Name = name;
        }
        public ReflectionRecord LhsTreeData { get; }
        public string Name { get; }
        public ReflectionRecord RhsTreeData { get; }
    }
}
