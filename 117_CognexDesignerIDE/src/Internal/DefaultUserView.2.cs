/*
 * Provides the default user view with a fixed layout identifier through LayoutID.
 */
namespace Cognex.Designer.IDE.Internal
{
    public sealed class DefaultUserView : DefaultUserViewBase
    {
        public override string LayoutID
        {
            get
            {
                return "{d55c18b2-b7fb-4b5b-97b9-8db91fa62c39}";
            }
        }
    }
}
