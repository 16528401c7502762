/*
 * Exposes an in-memory query as a read-only tag whose value is the query object itself. The
 * constructor fixes the tag metadata and subscribes to the inherited DataChanged event, so every
 * data change raises HighPriorityValueChanged and then LowPriorityValueChanged. Writes are
 * rejected, and proxies from CreateProxy have this instance as their Source.
 */
using System;
using System.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Database.Internal;

public class TagQuery : MemoryQuery, ITag, IApplicationComponent
{
	/// <summary>
	/// Category is the only metadata that can change; it starts as Unassigned.
	/// </summary>
	private TagCategory category;

	private readonly Type dataType;

	private readonly bool isObsolete;

	private readonly bool isReadOnly;

	private readonly string obsoleteInfo;

	private readonly IApplicationComponent owner;

	public event EventHandler Disconnected;

	public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

	public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

	public TagCategory Category
	{
		get
		{
			return category;
		}
		set
		{
			category = value;
		}
	}

	public Type DataType => dataType;

	public bool IsObsolete => isObsolete;

	public bool IsReadOnly => isReadOnly;

	public string ObsoleteInfo => obsoleteInfo;

	public IApplicationComponent Owner => owner;

	public TagQuery(string queryName, DataColumn[] columns, IApplicationComponent owner)
		: base(queryName, columns)
	{
		// The tag's data type is IQuery, matching GetValue, which hands out this object.
		this.dataType = typeof(IQuery);
		Category = TagCategory.Unassigned;
		isReadOnly = true;
		isObsolete = false;
		obsoleteInfo = null;
		this.owner = owner;
		// Each event gets its own ValueChangedEventArgs, and high-priority subscribers run before
		// low-priority ones.
		DataChanged += delegate
		{
			this.OnHighPriorityValueChanged(new ValueChangedEventArgs(this));
			this.OnLowPriorityValueChanged(new ValueChangedEventArgs(this));
		};
	}

	public ITagProxy CreateProxy()
	{
		TagProxy tagProxy = new TagProxy();
		tagProxy.Source = this;
		return tagProxy;
	}

	public object GetValue()
	{
		return this;
	}

	/// <summary>
	/// Always throws, in line with isReadOnly being set to true.
	/// </summary>
	public void SetValue(object value)
	{
		throw new NotSupportedException(StringsLibrary.ValueIsReadOnly);
	}

	protected virtual void OnHighPriorityValueChanged(ValueChangedEventArgs e)
	{
		// Reading the delegate into a local first keeps a handler that detaches between the null
		// check and the call from causing a null invocation.
		EventHandler<ValueChangedEventArgs> highPriorityValueChanged = HighPriorityValueChanged;
		if (highPriorityValueChanged != null)
		{
			highPriorityValueChanged(this, e);
		}
	}

	protected virtual void OnLowPriorityValueChanged(ValueChangedEventArgs e)
	{
		EventHandler<ValueChangedEventArgs> lowPriorityValueChanged = LowPriorityValueChanged;
		if (lowPriorityValueChanged != null)
		{
			lowPriorityValueChanged(this, e);
		}
	}
}
