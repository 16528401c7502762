/*
 * Wraps one tag and merges its high- and low-priority value notifications into one ValueChanged
 * event carrying the tag's name, subscribed in the constructor until Dispose.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags;
internal class TagData : IDisposable
{
	internal class TagValueChangedEventArgs : EventArgs
	{
		public string TagName { get; set; }
	}

	private readonly ITag tag;

	/// <summary>
	/// Null when the tag is not an application component or lacks a handle.
	/// </summary>
	public string Name => (Tag as IApplicationComponent)?.Handle?.Name;

	public ITag Tag => tag;

	public event EventHandler<TagValueChangedEventArgs> ValueChanged;

	public TagData(ITag tag)
	{
		this.tag = tag;
		Tag.HighPriorityValueChanged += TagOnValueChanged;
		Tag.LowPriorityValueChanged += TagOnValueChanged;
	}

	public void Dispose()
	{
		Tag.HighPriorityValueChanged -= TagOnValueChanged;
		Tag.LowPriorityValueChanged -= TagOnValueChanged;
	}

	protected virtual void OnValueChanged()
	{
		// Copying the delegate keeps a concurrent unsubscribe from causing a null call.
		EventHandler<TagValueChangedEventArgs> handler = ValueChanged;
		if (handler == null)
		{
			return;
		}
		TagData sender = this;
		TagValueChangedEventArgs e = new TagValueChangedEventArgs
		{
			TagName = Name
		};
		handler(sender, e);
	}

	private void TagOnValueChanged(object sender, ValueChangedEventArgs e)
	{
		OnValueChanged();
	}
}
