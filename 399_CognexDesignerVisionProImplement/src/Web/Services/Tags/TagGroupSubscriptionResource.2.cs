/*
 * Exposes one tag-group subscription as a remote resource named after the group's ID and routes
 * client requests either to the group or to the subscription service. GetChild turns a two-segment
 * path into a TagResource for a tag that is already in the group and hands back the rest of the
 * path. Listen and Unlisten on "/values" set a flag that the group's Changed handler checks before
 * it pushes a "values_changed" notification holding the serialized changes. Post dispatches named
 * commands, while Get and Put are not supported.
 */
using Cognex.Designer.WebServices;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal class TagGroupSubscriptionResource : BaseResource
    {
        public TagGroupSubscriptionResource(ITagSubscriptionService service, ITagGroupSubscription tagGroup, IRemoteResource parent)
        {
            this.Name = tagGroup.ID.ToString();
            this.Parent = parent;
            this.mService = service;
            // The handler reads only mNotifyEnabled and members of the base class, so attaching it
            // before mTagGroup is assigned does no harm.
            tagGroup.Changed += TagGroup_Changed;
            this.mTagGroup = tagGroup;
        }

        private readonly ITagSubscriptionService mService;
        private readonly ITagGroupSubscription mTagGroup;

        public override object Get(string path)
        {
            throw new NotSupportedException();
        }

        public override IRemoteResource GetChild(string path, out string newPath)
        {
            // Only paths with exactly two non-empty segments resolve: "/Speed/Value" gives tagName
            // "Speed" and newPath "Value", while "/Speed" or "/a/b/c" return null and leave
            // newPath unchanged.
            string[] parts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                newPath = path;
                return null;
            }

            newPath = parts[1];
            string tagName = parts[0];

            // A tag name that is not in the group throws instead of returning null, so the caller
            // gets an error rather than a missing child.
            if (this.mTagGroup.TagNames.Contains(tagName))
            {
                return new TagResource(this, tagName, this.mTagGroup);
            }
            else
            {
                throw new Exception("Tag not hooked by service.");
            }
        }

        /// <summary>
        /// Starts false, so no change notifications are sent until a client listens on "/values".
        /// </summary>
        private bool mNotifyEnabled;

        public override void Listen(string path)
        {
            if (path.Equals("/values", StringComparison.OrdinalIgnoreCase))
            {
                this.mNotifyEnabled = true;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public override object Post(string path, object[] args)
        {
            // Command paths match without regard to case and every branch returns null; add_tags
            // and remove_tags call ToString on each argument, so a null argument throws.
            if (path.Equals("/ready", StringComparison.OrdinalIgnoreCase))
            {
                this.mTagGroup.Ready();
            }
            else if (path.Equals("/destroy", StringComparison.OrdinalIgnoreCase))
            {
                // Delete and keep-alive go through the service by group ID rather than through the
                // group object.
                this.mService.Delete(this.mTagGroup.ID);
            }
            else if (path.Equals("/keep_alive", StringComparison.OrdinalIgnoreCase))
            {
                this.mService.KeepAlive(this.mTagGroup.ID);
            }
            else if (path.Equals("/force_changed", StringComparison.OrdinalIgnoreCase))
            {
                this.mTagGroup.ForceChanged();
            }
            else if (path.Equals("/add_tags", StringComparison.OrdinalIgnoreCase))
            {
                this.mTagGroup.Add(args.Select(a => a.ToString()).ToArray());
            }
            else if (path.Equals("/remove_tags", StringComparison.OrdinalIgnoreCase))
            {
                this.mTagGroup.Remove(args.Select(a => a.ToString()).ToArray());
            }
            else
            {
                throw new NotSupportedException();
            }

            return null;
        }

        public override void Put(string path, object value)
        {
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            if (path.Equals("/values", StringComparison.OrdinalIgnoreCase))
            {
                this.mNotifyEnabled = false;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private void TagGroup_Changed(object sender, Dictionary<string, object> e)
        {
            // While notifications are off, a change is dropped, not queued.
            if (this.mNotifyEnabled)
            {
                var json = RemoteSerializer.CreateJToken(e);
                var eventArgs = new NotifyEventArgs(this.FullPath + "/values_changed", json, false);
                SendNotifyEvent(eventArgs);
            }
        }
    }
}
