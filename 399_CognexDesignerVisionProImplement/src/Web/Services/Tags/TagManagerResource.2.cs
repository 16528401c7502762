/*
 * Exports the root remote resource for tags and lists or resolves tags held by the tag manager.
 * Get on an empty path returns descriptors for each tag that has a handle accessible in the
 * helper's zone, that the helper can describe, and whose name does not start with
 * "NamedByDefault". CreateChildResource maps "/subscription" to the subscription service resource
 * and maps any other path to a TagDescriptorResource for the first matching tag, or to null. Every
 * other operation throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    [Export(typeof(IRemoteResource))]
    internal class TagManagerResource : BaseResourceTree
    {
        private readonly ITagManager mTagManager;
        private readonly TagSubscriptionServiceResource mSubscriptionService;
        private readonly ITagToWebHelper mTagWebHelper;

        public override object Get(string path)
        {
            // Only the exact empty string lists tags; null, "/" or any other path throws
            // NotSupportedException.
            if (("").Equals(path))
            {
                List<TagDescriptor> tags = new List<TagDescriptor>();

                // Loop through all compatible tags:
                foreach (ITag tag in mTagManager.Tags)
                {
                    Handle accessiblePart = tag.Handle;
                    // If the tag is accessible in the zone
                    if (accessiblePart != null && accessiblePart.IsAccessible(mTagWebHelper.Zone))
                    {
                        if (mTagWebHelper.CanCreateTagDescriptor(tag))
                        {
                            // Tags named by default are skipped.
                            if (!tag.Handle.Name.StartsWith("NamedByDefault"))
                            {
                                TagDescriptor tagDesc = mTagWebHelper.CreateTagDescriptor(tag);
                                tags.Add(tagDesc);
                            }
                        }
                    }
                }

                // A new array is built on each call, in the order of mTagManager.Tags, and it is
                // empty when no tag qualifies.
                return tags.ToArray();
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new NotSupportedException();
        }

        public override void Put(string path, object value)
        {
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new NotSupportedException();
        }

        protected override IRemoteResource CreateChildResource(string path)
        {

            // This check is ordinal and case-sensitive, unlike the command paths in the
            // subscription resource.
            if ("/subscription".Equals(path))
            {
                return this.mSubscriptionService;
            }
            else
            {
                // The lookup by name does not check the "NamedByDefault" prefix, so it
                // can return tags that the listing hides.
                ITag tag = this.mTagManager.Tags.Where(t =>
                {
                    // Tags with a null handle are skipped as in the listing.
                    if (t.Handle != null && ((string)t.Handle.Name).Equals(path) && t.Handle.IsAccessible(this.mTagWebHelper.Zone))
                    {
                        return this.mTagWebHelper.CanCreateTagDescriptor(t);
                    }
                    else
                    {
                        return false;
                    }
                }).FirstOrDefault();

                if (tag != null)
                {
                    // We found a matching tag on the server.
                    TagDescriptor desc = this.mTagWebHelper.CreateTagDescriptor(tag);
                    return new TagDescriptorResource(desc, tag, this.mTagWebHelper, this);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
