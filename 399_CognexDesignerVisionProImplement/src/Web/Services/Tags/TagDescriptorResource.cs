/*
 * Exposes one tag as a remote resource named after its descriptor, whose only supported member is
 * "Value": Get reads it and Put writes it, both through the helper.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Remoting;
namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags;
internal class TagDescriptorResource : BaseResource
{
	private readonly ITag tag;

	private readonly ITagToWebHelper tagToWebHelper;

	public TagDescriptorResource(TagDescriptor descriptor, ITag tag, ITagToWebHelper tagToWebHelper, IRemoteResource parent)
	{
		base.Name = descriptor.Name;
		base.Parent = parent;
		this.tag = tag;
		this.tagToWebHelper = tagToWebHelper;
	}

	public object Value
	{
		get
		{
			return tagToWebHelper.GetWebValue(tag, false);
		}
		set
		{
			tagToWebHelper.SetTagValue(tag, value);
		}
	}

	public override object Get(string path)
	{
		// Any other path, including null, throws NotSupportedException; the interpolation yields
		// the plain string "Value".
		if (path == $"{"Value"}")
		{
			return Value;
		}
		throw new NotSupportedException();
	}

	/// <summary>
	/// The resource offers no change subscriptions or posted calls; Listen, Unlisten and Post
	/// always throw.
	/// </summary>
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
		if (path == $"{"Value"}")
		{
			Value = value;
			return;
		}
		throw new NotSupportedException();
	}

	public override void Unlisten(string path)
	{
		throw new NotSupportedException();
	}
}
