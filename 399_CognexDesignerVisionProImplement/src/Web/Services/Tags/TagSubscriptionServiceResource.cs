/*
 * Exposes the subscription service as a remote resource node named "TagSubscription". Posting
 * "Add" creates a subscription, and every other verb on the node is rejected. Numeric child paths
 * resolve to per-subscription resources, which are created once and cached. The cache entry is
 * dropped when the service raises TagGroupRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Tags;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags {
  internal class TagSubscriptionServiceResource : BaseResourceTree {
    private readonly object _sync = new object();

    private readonly Dictionary<int, TagGroupSubscriptionResource> _tagGroupSubscriptionResources;
    private readonly ITagSubscriptionService _tagSubscriptionService;

    public TagSubscriptionServiceResource(ITagSubscriptionService subscriptionService, IRemoteResource parent) {
      this.Name = @"TagSubscription";
      this.Parent = parent;
      this._tagGroupSubscriptionResources = new Dictionary<int, TagGroupSubscriptionResource>();
      this._tagSubscriptionService = subscriptionService;
      // Only removal is subscribed, which keeps the cache in step when the service deletes a
      // group, including after a keep-alive timeout.
      this._tagSubscriptionService.TagGroupRemoved += this.TagGroupSubscriptionService_TagGroupRemoved;
    }
    #region Overrides of BaseResource
    public override object Get(string path) {
      throw new NotSupportedException();
    }

    public override void Listen(string path) {
      throw new NotSupportedException();
    }

    /// <summary>
    /// The path "Add" matches in any case, and non-string arguments are dropped before the tag
    /// names reach Create. The new ID comes back as a string.
    /// </summary>
    public override object Post(string path, object[] args) {
      if (string.Equals(@"Add", path, StringComparison.OrdinalIgnoreCase)) {
        int subscriptionID = this._tagSubscriptionService.Create(args.OfType<string>().ToArray()).ID;
        return subscriptionID.ToString();
      }
      throw new NotSupportedException();
    }

    public override void Put(string path, object value) {
      throw new NotSupportedException();
    }

    public override void Unlisten(string path) {
      throw new NotSupportedException();
    }
    #endregion
    protected override IRemoteResource CreateChildResource(string path) {
      // A non-numeric path makes int.Parse throw FormatException. An unknown ID makes the
      // service's Get throw KeyNotFoundException, and nothing is cached.
      int id = int.Parse(path);
      TagGroupSubscriptionResource tagGroupSubscriptionResource;
      // Lookup and insert happen under one lock, so concurrent requests for the same ID share a
      // single resource object.
      lock (this._sync) {
        if (this._tagGroupSubscriptionResources.ContainsKey(id)) {
          return this._tagGroupSubscriptionResources[id];
        }
        ITagGroupSubscription tagGroupSubscription = this._tagSubscriptionService.Get(id);
        tagGroupSubscriptionResource = new TagGroupSubscriptionResource(this._tagSubscriptionService, tagGroupSubscription, this);
        this._tagGroupSubscriptionResources.Add(id, tagGroupSubscriptionResource);
      }
      return tagGroupSubscriptionResource;
    }

    private void TagGroupSubscriptionService_TagGroupRemoved(object sender, ITagGroupSubscription e) {
      lock (this._sync) {
        if (!this._tagGroupSubscriptionResources.ContainsKey(e.ID)) {
          return;
        }
        // Only the cache entry is removed; the resource object itself is left untouched here.
        this._tagGroupSubscriptionResources.Remove(e.ID);
      }
    }
  }
}
