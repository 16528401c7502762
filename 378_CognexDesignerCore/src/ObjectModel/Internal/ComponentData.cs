/*
 * Holds a component's name, category, sort order and description, all fixed at construction, plus
 * a Tag that callers may read and replace at any time.
 */
namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public class ComponentData
    {
        private readonly CategoryInfo mCategoryInfo;
        private readonly string mDescription;
        private readonly string mName;
        private readonly int mOrder;
        /// <summary>
        /// Tag is the only mutable member and is never set by this class, so it stays null until a
        /// caller assigns it.
        /// </summary>
        private object mTag;

        /// <summary>
        /// The arguments are stored exactly as given, with no null checks; note that order comes
        /// before description here, not in field order.
        /// </summary>
        public ComponentData(string name, CategoryInfo categoryInfo, int order, string description)
        {
            mName = name;
            mOrder = order;
            mDescription = description;
            mCategoryInfo = categoryInfo;
        }

        public CategoryInfo CategoryInfo
        {
            get { return mCategoryInfo; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public string Name
        {
            get { return mName; }
        }

        public int Order
        {
            get { return mOrder; }
        }
        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
    }
}
