/*
 * Wraps one tag of a subscribed group as a child resource whose Value property reads and writes
 * through that group, using the tag's name as the key.
 */
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal class TagResource : ReflectionResource
    {
        public TagResource(IRemoteResource parent, string tagName, ITagGroupSubscription tagGroup)
            : base(parent, tagName)
        {
            this.m_TagGroup = tagGroup;
        }

        private readonly ITagGroupSubscription m_TagGroup;

        /// <summary>
        /// Nothing is cached here; every get or set goes straight to the group.
        /// </summary>
        public object Value
        {
            get
            {
                return m_TagGroup.GetTagValue(this.Name);
            }
            set
            {
                m_TagGroup.SetTagValue(this.Name, value);
            }
        }
    }
}
