/*
 * Reads and writes a tag's value by its resource name through the streaming handle, cast to a tag
 * group subscription.
 */
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    class TagResource : ReflectionResource
    {
        public object Value
        {
            get { return ((ITagGroupSubscription)StreamingHandle).GetTagValue(this.Name); }
            set { ((ITagGroupSubscription)StreamingHandle).SetTagValue(this.Name, value); }
        }
    }
}
