/*
 * Exposes one tag group subscription as a remote resource named after the group's ID. Commands
 * posted to it act on the group or on the subscription service, and each tag in the group can be
 * reached as a child TagResource. The group's Changed events are forwarded to remote listeners as
 * notifications, but only between a Listen and an Unlisten of "changed".
 */
using Cognex.Designer.WebServices;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    class TagGroupSubscriptionResource : Cognex.Remoting.BaseResource
    {
        #region Private Fields

        readonly ITagSubscriptionService tagSubscriptionService;
        readonly ITagGroupSubscription tagGroup;
        /// <summary>
        /// Gate for forwarding Changed events; it starts false, so events raised before a client
        /// listens are dropped rather than queued.
        /// </summary>
        bool listenChanged;

        #endregion

        #region Constructor

        public TagGroupSubscriptionResource(ITagSubscriptionService service, ITagGroupSubscription tagGroup, IRemoteResource parent)
        {
            this.tagGroup = tagGroup;
            // The handler reads FullPath only when an event fires, so the notification path
            // reflects the Name and Parent set below, for example ".../changed" under this group's
            // path.
            this.tagGroup.Changed += (s, d) =>
            {
                if (!listenChanged) return;

                var token = RemoteSerializer.CreateJToken(d);
                var e = new NotifyEventArgs(FullPath + "/changed", token, false);

                SendNotifyEvent(e);
            };

            Name = tagGroup.ID.ToString();
            this.tagSubscriptionService = service;
            Parent = parent;
        }

        #endregion

        #region IRemoteResource Implementation

        public override object Get(string path)
        {
            throw new NotSupportedException();
        }

        public override IRemoteResource GetChild(string path, out string newPath)
        {
            // Empty entries are removed, so "/Exposure/value" and "Exposure/value/" both give two
            // parts.
            var parts = path.Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries);

            // Only a two-segment path resolves: the first segment is the tag name and the second
            // is passed back as newPath for the child. For example, "Exposure/value" gives a
            // TagResource for "Exposure" with newPath "value". Any other segment count returns
            // null and leaves the path unchanged.
            if(parts.Length == 2)
            {
                var name = parts[0];
                newPath = parts[1];

                // A tag name that is not in the group throws here instead of returning null, so a
                // bad tag name is reported differently from a bad path shape.
                if(!tagGroup.TagNames.Contains(name))
                {
                    throw new Exception("Invalid path to get subscription child resource containing a tag.");
                }

                // A new TagResource is built on each lookup; it holds only the name and the group,
                // so no per-tag state is kept here.
                return new TagResource(this, name, tagGroup);
            }

            newPath = path;

            return null;
        }

        public override void Listen(string path)
        {
            if (path.Equals("changed", StringComparison.OrdinalIgnoreCase))
            {
                listenChanged = true;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Command names are matched case-insensitively. Unknown commands throw, and supported ones
        /// return null.
        /// </summary>
        public override object Post(string path, object[] args)
        {
            if (path.Equals("ready", StringComparison.OrdinalIgnoreCase))
            {
                tagGroup.Ready();
            }
            else if (path.Equals("force-changed", StringComparison.OrdinalIgnoreCase))
            {
                tagGroup.ForceChanged();
            }
            else if (path.Equals("keep-alive", StringComparison.OrdinalIgnoreCase))
            {
                // Keep-alive and delete go through the subscription service by group ID rather
                // than through the group object itself.
                tagSubscriptionService.KeepAlive(tagGroup.ID);
            }
            else if (path.Equals("delete", StringComparison.OrdinalIgnoreCase))
            {
                tagSubscriptionService.Delete(tagGroup.ID);
            }
            else if (path.Equals("add-tags", StringComparison.OrdinalIgnoreCase))
            {
                // Each argument is turned into a tag name with ToString before being added;
                // remove-tags below does the same.
                tagGroup.Add(args.Select(t => t.ToString()).ToArray());
            }
            else if (path.Equals("remove-tags", StringComparison.OrdinalIgnoreCase))
            {
                tagGroup.Remove(args.Select(t => t.ToString()).ToArray());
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
            if (path.Equals("changed", StringComparison.OrdinalIgnoreCase))
            {
                listenChanged = false;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
