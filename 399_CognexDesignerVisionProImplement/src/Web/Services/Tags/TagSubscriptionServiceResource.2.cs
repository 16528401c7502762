/*
 * Exposes the subscription service as a remote resource named "$create". A Post to that path
 * creates a tag group and returns its ID as a string. Each numeric child path maps to a cached
 * resource for that group. The cache entry is removed when the service raises TagGroupRemoved, so
 * a reused handle gets a fresh resource.
 */
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
	internal class TagSubscriptionServiceResource : BaseResourceTree
	{
		public TagSubscriptionServiceResource(ITagSubscriptionService subscriptionService, IRemoteResource parent)
		{
			Name = "$create";
			Parent = parent;

			_subscriptions = new Dictionary<int, TagGroupSubscriptionResource>();
			_subscriptionService = subscriptionService;
			_subscriptionService.TagGroupRemoved += OnTagGroupRemoved;
		}

		public override object Get(string path)
		{
			throw new NotSupportedException();
		}

		public override void Listen(string path)
		{
			throw new NotSupportedException();
		}

		public override object Post(string path, object[] args)
		{
			if (!"$create".Equals(path, StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException();
			// Arguments that are not strings are dropped before they are used as tag names.
			return _subscriptionService.Create(args.OfType<string>().ToArray()).ID.ToString();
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
			// A non-numeric child path makes int.Parse throw FormatException.
			int id = int.Parse(path);
			IRemoteResource result;
			lock (_lock)
				if (_subscriptions.ContainsKey(id))
					result = _subscriptions[id];
				else
				{
					// An id with no live group makes the service's Get throw before anything is
					// cached.
					TagGroupSubscriptionResource resource = new TagGroupSubscriptionResource(_subscriptionService, (ITagGroupSubscription)_subscriptionService.Get(id), this);
					_subscriptions.Add(id, resource);
					result = resource;
				}
			return result;
		}

		private void OnTagGroupRemoved(object sender, ITagGroupSubscription e)
		{
			// The shared lock matters because removal can be raised from the keep-alive thread
			// while requests create child resources.
			lock (_lock)
				if (_subscriptions.ContainsKey(e.ID))
					_subscriptions.Remove(e.ID);
		}

		private readonly object _lock = new object();
		private readonly Dictionary<int, TagGroupSubscriptionResource> _subscriptions;
		private readonly ITagSubscriptionService _subscriptionService;
	}
}
