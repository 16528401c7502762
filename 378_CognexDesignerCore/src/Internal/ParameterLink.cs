/*
 * Holds a fixed pair of parameter identifiers, one child and one parent. The constructor sets them
 * once and the properties only read them back.
 */
namespace Cognex.Designer.Core.Internal
{
    public class ParameterLink
    {
        private readonly string _childParameter;
        private readonly string _parentParameter;

        public ParameterLink(string childId, string parentId)
        {
            _childParameter = childId;
            _parentParameter = parentId;
        }

        public string ChildParameter
        {
            get { return _childParameter; }
        }

        public string ParentParameter
        {
            get { return _parentParameter; }
        }
    }
}
