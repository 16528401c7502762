/*
 * Serves as the exported root resource "tags-v1", which lists the visible tags as descriptors and
 * resolves child paths. A child path resolves either to the shared subscription-service resource
 * or to a descriptor resource for one tag. A tag is visible only if its handle is non-null and
 * accessible in the helper's Zone, the helper can build a descriptor for it, and its name lacks
 * the "__internal_" prefix. Get and child lookup apply the same filter, so a tag that is listed
 * can also be resolved by name. Listen, Post, Put and Unlisten are not supported here.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Utils;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    [Export(typeof(IRemoteResource))]
    class TagManagerResource : BaseResourceTree
    {
        #region Private Fields

        readonly ITagManager tagManager;
        readonly TagSubscriptionServiceResource tagSubscriptionService;
        readonly ITagToWebHelper tagToWebHelper;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public TagManagerResource(ITagManager tagManager, ITagSubscriptionService subscriptionService, ITagToWebHelper tagToWebHelper)
        {
            Name = "tags-v1";

            this.tagManager = tagManager;
            // One subscription resource is created here and returned for every "tag-subscription"
            // lookup, with this resource as its parent.
            this.tagSubscriptionService = new TagSubscriptionServiceResource(subscriptionService, this);
            this.tagToWebHelper = tagToWebHelper;
        }

        #endregion

        #region BaseResourceTree Implementation

        public override object Get(string path)
        {
            // Only the empty path lists tags; any other path, including null, for which Equals is
            // false, throws below.
            if(string.Empty.Equals(path))
            {
                // return all tags
                var descriptors = new List<TagDescriptor>();

                foreach(var tag in this.tagManager.Tags)
                {
                    var h = tag.Handle;

                    // The null check comes before any use of the handle, so the Handle.Name access
                    // further down cannot hit a missing handle.
                    if(h == null || !h.IsAccessible(tagToWebHelper.Zone))
                    {
                        continue;
                    }

                    if(!tagToWebHelper.CanCreateTagDescriptor(tag))
                    {
                        continue;
                    }

                    if(tag.Handle.Name.StartsWith("__internal_")) // not sharable tags
                    {
                        continue;
                    }

                    var d = tagToWebHelper.CreateTagDescriptor(tag);

                    descriptors.Add(d);
                }

                return descriptors.ToArray();
            }

            throw new NotSupportedException();
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            // This is checked before the tag search, so a tag named "tag-subscription" can never
            // be reached as a child.
            if("tag-subscription".Equals(path))
            {
                return tagSubscriptionService;
            }

            // This applies the same filters as Get, with the null handle check first so the later
            // Handle accesses are reached only for non-null handles. The name must match exactly,
            // and if several tags match, the first one wins.
            var tag = this.tagManager.Tags.Where(t => t.Handle != null
                && t.Handle.Name.Equals(path)
                && t.Handle.IsAccessible(tagToWebHelper.Zone)
                && !t.Handle.Name.StartsWith("__internal_") // not sharable tags
                && tagToWebHelper.CanCreateTagDescriptor(t)).FirstOrDefault();

            if(tag != null)
            {
                var descriptor = tagToWebHelper.CreateTagDescriptor(tag);
                // A fresh descriptor is built for each lookup, so it reflects the tag at the time
                // the path is resolved.
                return new TagDescriptorResource(descriptor, tag, tagToWebHelper, this);
            }

            // Null signals that no visible tag has this name.
            return null;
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

        #endregion
    }
}
