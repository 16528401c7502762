/*
 * Exposes one tag of a subscribed group as a reflection-based remote resource. Its Value reads and
 * writes through the group, using the resource name.
 */
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    class TagResource : ReflectionResource
    {
        #region Private Fields

        readonly ITagGroupSubscription tagGroup;

        #endregion

        #region Constructor

        public TagResource(IRemoteResource parent, string tagName, ITagGroupSubscription tagGroup) : base(parent, tagName)
        {
            this.tagGroup = tagGroup;
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Stores no value of its own; each get and set calls the tag group with Name, which comes
        /// from the base constructor.
        /// </summary>
        public object Value
        {
            get
            {
                return this.tagGroup.GetTagValue(this.Name);
            }

            set
            {
                this.tagGroup.SetTagValue(this.Name, value);
            }
        }
        #endregion
    }
}
