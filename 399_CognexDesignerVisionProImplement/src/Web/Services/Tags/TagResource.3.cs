/*
 * Forwards reads and writes of one tag's value to the parent subscription, using this resource's
 * name as key.
 */
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal class TagResource : ReflectionResource
    {
        public object Value
        {
            // The cast throws InvalidCastException unless Parent implements ITagGroupSubscription.
            get { return ((ITagGroupSubscription)Parent).GetTagValue(Name); }
            set { ((ITagGroupSubscription)Parent).SetTagValue(Name, value); }
        }
    }
}
