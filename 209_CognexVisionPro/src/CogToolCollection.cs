using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing.Design;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Collection of <see cref="CogTool" />s. Tools may be used independently, 
	/// as part of a collection of tools to create a <see cref="Cognex.VisionPro.CogToolGroup" /> 
	/// or <see cref="Cognex.VisionPro.ToolBlock.CogToolBlock" />, or singularly 
	/// in a <see cref="Cognex.VisionPro.CogTool" />.
	/// </summary>
	/// <seealso cref="Cognex.VisionPro.CogTool" />
	/// <seealso cref="Cognex.VisionPro.CogToolGroup" />
	/// <seealso cref="Cognex.VisionPro.ToolBlock.CogToolBlock" />
	/// <seealso cref="Cognex.VisionPro.CogRecordSubstituteList" />
	[Serializable]
	public class CogToolCollection : CogSerializableCollectionBase, IDictionary, IDeserializationCallback
	{
		/// <summary>
		/// Initializes a new instance of the CogToolCollection class.
		/// </summary>
		public CogToolCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class with an owner.
		/// </summary>
		/// <param name="parent">Owner (containing) object</param>
		public CogToolCollection(object parent)
		{
			mParent = parent;
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class.
		/// </summary>
		/// <param name="tools">Tools used to initialize collection</param>
		public CogToolCollection(ICogTool[] tools)
			:this(tools, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class.
		/// </summary>
		/// <param name="tools">Tools used to initialize collection</param>
		/// <param name="parent">Owner (containing) object</param>
		public CogToolCollection(ICogTool[] tools, object parent)
		{
			// Each tool goes through Add, so a null entry throws ArgumentNullException and a
			// repeated name throws ArgumentException. A null array throws NullReferenceException
			// from the foreach.
			foreach (ICogTool tool in tools)
			{
				Add(tool);
			}
			// The parent is set on the field rather than through Parent, so no change is raised
			// for it.
			mParent = parent;
			// Clearing HasChanged means a newly built collection reports no pending change from
			// the adds above.
			HasChanged = false;
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class as a deep copy
		/// of the specified collection.
		/// </summary>
		/// <param name="other">Collection used to initialize this collection</param>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>other</i> is null.</exception>
		public CogToolCollection(CogToolCollection other)
			: this(other, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class, with an owner, as a deep copy
		/// of the specified collection.
		/// </summary>
		/// <param name="other">Collection used to initialize this collection</param>
		/// <param name="parent">Owner (containing) object</param>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>other</i> is null.</exception>
		public CogToolCollection(CogToolCollection other, object parent)
			: base(other)
		{
			// The parent is not copied from the other collection; the copy belongs only to the
			// parent passed here.
			mParent = parent;
		}

		/// <summary>
		/// Initializes a new instance of the CogToolCollection class with serialization info.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected CogToolCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Performs a deep copy of this object.
		/// </summary>
		/// <returns>Deep copy</returns>
		protected override object Clone()
		{
			// The clone gets a null parent, because this constructor passes none.
			return new CogToolCollection(this);
		}

		/// <summary>
		/// Parent (containing) object.
		/// </summary>
		[Browsable(false)]
		public object Parent
		{
			get { return mParent; }
			set
			{
				// Parent is compared by reference, so assigning the same object again raises no
				// change.
				if (value != mParent)
				{
					mParent = value;
					OnChanged(sf0);
				}
			}
		}
		/// <summary>
		/// Gets an enumerator of the collection.
		/// </summary>
		/// <returns>Enumerator of the collection</returns>
		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}

		/// <summary>
		/// Removes a tool from the collection using the tool's name.
		/// </summary>
		/// <param name="key">Name of the tool to be removed</param>
		/// <exception cref="System.ArgumentNullException">The <i>key</i> parameter is null.</exception>
		/// <exception cref="System.ArgumentException">The element is not found in the collection.</exception>
		public void Remove(string key)
		{
			((IList)this).RemoveAt(mKeyFromIndexList.IndexOf(key));
		}

		/// <summary>
		/// Determines if the collection contains a tool with the specified name.
		/// </summary>
		/// <param name="key">The name of the tool to locate</param>
		/// <returns>Returns true if the collections contains a tool of the specified name, false otherwise.</returns>
		public bool Contains(string key)
		{
			// StringCollection matches names case-sensitively, so "Blob1" and "blob1" are
			// different keys.
			return mKeyFromIndexList.Contains(key);
		}

		/// <summary>
		/// Appends a tool to the end of the collection.
		/// </summary>
		/// <param name="value">Tool to append</param>
		/// <exception cref="System.ArgumentNullException">If the <i>value</i> parameter is null.</exception>
		/// <exception cref="System.ArgumentException">If the <i>value's</i> Name property already is in the collection.</exception>
		public void Add(ICogTool value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			((IList)this).Add(value);
		}

		/// <summary>
		/// Inserts a tool into the collection at the specified index.
		/// </summary>
		/// <param name="index">Index at which to insert</param>
		/// <param name="value">Tool to insert</param>
		/// <exception cref="System.ArgumentNullException">If the <i>value</i> parameter is null.</exception>
		/// <exception cref="System.ArgumentException">If the <i>value's</i> Name property already is in the collection.</exception>
		public void Insert(int index, ICogTool value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			((IList)this).Insert(index, value);
		}

		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		/// <param name="value">Tool to remove</param>
		/// <exception cref="System.ArgumentNullException">If the <i>value</i> parameter is null.</exception>
		/// <exception cref="System.ArgumentException">If the element isn't already in the collection.</exception>
		public void Remove(ICogTool value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			((IList)this).Remove(value);
		}

		/// <summary>
		/// Gets or sets the tool at the specified index.
		/// </summary>
		/// <value>The tool at the specified index</value>
		[CogAutoExpand(CogPropertyGridAutoExpandConstants.Enabled)]
		public ICogTool this[int index]
		{
			get
			{
				return (ICogTool)((IList)this)[index];
			}
			set
			{
				((IList)this)[index] = value;
			}
		}
		/// <summary>
		/// Gets or sets the tool of the specified name.
		/// </summary>
		/// <value>The tool of the specified name</value>
		[CogAutoExpand(CogPropertyGridAutoExpandConstants.Disabled)]
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public ICogTool this[string key]
		{
			get
			{
				// An unknown name gives index -1, which is passed on to the integer indexer as is.
				return this[mKeyFromIndexList.IndexOf(key)];
			}
			set
			{
				// The replacement keeps its own Name, so after setting by key the tool may be
				// found under a name other than the key used.
				this[mKeyFromIndexList.IndexOf(key)] = value;
			}
		}

		/// <summary>
		/// Determines if the collection contains the specified tool.
		/// </summary>
		/// <param name="value">Tool to locate</param>
		/// <returns>Returns true if the collections contains the specified tool, false otherwise.</returns>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>value</i> is null.</exception>
		public bool Contains(ICogTool value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			return ((IList)this).Contains(value);
		}

		/// <summary>
		/// Determines the index of the tool with the specified name.
		/// </summary>
		/// <param name="key">The name of the tool to locate</param>
		/// <returns>The index of the tool with the specified name if found, -1 otherwise</returns>
		public int IndexOf(string key)
		{
			return mKeyFromIndexList.IndexOf(key);
		}

		/// <summary>
		/// Determines the index of the tool.
		/// </summary>
		/// <param name="value">Tool for which to find the index</param>
		/// <returns>The index of the tool if found, -1 otherwise</returns>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>value</i> is null.</exception>
		public int IndexOf(ICogTool value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			return ((IList)this).IndexOf(value);
		}

		/// <summary>
		/// Instantiates a tool using a ToolboxItem and inserts it at the specified index. If the owning container
		/// (if any) is sited, the tool is added to the owning container's components collection.
		/// </summary>
		/// <param name="index">Index at which to insert the new tool</param>
		/// <param name="toolboxItem"> ToolboxItem used to instantiate a tool</param>
		/// <returns>List of tools instantiated</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArrayList InsertFromToolboxItem(ToolboxItem toolboxItem, int index)
		{
			System.ComponentModel.Design.IDesignerHost designerHost = null;
			IComponent thisAsComponent = Parent as IComponent;
			if (thisAsComponent != null && thisAsComponent.Site != null)
			{
				// The designer host is used only when the parent is a sited component. Otherwise
				// it stays null and CreateComponents gets no host.
				designerHost = (System.ComponentModel.Design.IDesignerHost)thisAsComponent.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			}
			IComponent[] components = toolboxItem.CreateComponents(designerHost);
			ArrayList instantiatedTools = new ArrayList(components.Length); // save list so we can return it
			// Components that are not tools are skipped and left out of the returned list.
			foreach (IComponent component in components)
			{
				ICogTool tool = component as ICogTool;
				if (tool != null)
				{
					// Insert enforces unique names, so a clash throws here and leaves the tools
					// inserted earlier in the loop in place.
					Insert(index, tool);
					// Advancing the index keeps the new tools in the order the toolbox item
					// produced them.
					++index;
					instantiatedTools.Add(tool); // save tool in list to return
				}
			}
			return instantiatedTools;
		}

		// when a tool's name changes, update our key-from-index list
		void tool_Changed(object sender, CogChangedEventArgs e)
		{
			// Only the name-change flag matters here. Any other change a tool reports leaves the
			// name list alone.
			if ((e.StateFlags & sfToolName) == sfToolName)
			{
				ICogTool tool = (ICogTool)sender;
				int index = IndexOf(tool);
				// The tool's index in the inner list is also its index in the name list, so the
				// stored name is overwritten in place.
				mKeyFromIndexList[index] = tool.Name;
			}
		}

		/// <summary>
		/// Retrieves the properties of the object, including indexed properties.
		/// </summary>
		/// <param name="attributes">Attributes</param>
		/// <returns>Collection of properties</returns>
		protected override PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{
			PropertyDescriptorCollection baseProps = base.GetProperties(attributes);

			ArrayList properties = new ArrayList(baseProps);

			// get the indexer property info
			System.Reflection.PropertyInfo indexerPropInfo = null;
			System.Reflection.PropertyInfo[] pis = this.GetType().GetProperties();
			foreach (System.Reflection.PropertyInfo pi in pis)
			{
				// C# names both indexers Item. Only the one taking a single string is wanted,
				// because each tool is exposed by name.
				if (pi.Name == "Item")
				{
					System.Reflection.ParameterInfo[] parms = pi.GetIndexParameters();
					if ((parms.Length == 1) && (parms[0].ParameterType == typeof(string)))
					{
						indexerPropInfo = pi;
						break;
					}
				}
			}

			// add the indexed properties to the list of properties
			foreach (ICogTool tool in this)
			{
				// There is one descriptor per tool, keyed by its current name, so a property grid
				// lists each tool as its own named entry.
				properties.Add(new CogIndexedPropertyDescriptor(indexerPropInfo, typeof(CogToolCollection), new object[] { tool.Name }));
			}

			// return the indexed properties, base properties as a collection
			return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
		}

		/// <summary>
		/// Executes functionality before a new item is inserted into the collection.
		/// </summary>
		/// <param name="index">Index of new item</param>
		/// <param name="value">New item</param>
		/// <exception cref="System.ArgumentException">If the <i>value's</i> Name property already is in the collection.</exception>
		protected override void OnInsertingItem(int index, object value)
		{
			ICogTool tool = (ICogTool)value;
			// The name check runs before the base hook and before anything is recorded, so a
			// duplicate name is rejected with the collection unchanged.
			if (mKeyFromIndexList.Contains(tool.Name))
				throw new ArgumentException("Tool's name must be unique within collection", "value");
			base.OnInsertingItem(index, value);
			// Subscribing here lets tool_Changed keep the name list current when this tool is
			// renamed later.
			tool.Changed += new CogChangedEventHandler(tool_Changed);
			// The name goes in at the same index as the tool, so position i in the name list names
			// the tool at position i.
			mKeyFromIndexList.Insert(index, tool.Name);
		}

		/// <summary>
		/// Executes functionality after an item has been removed from the collection.
		/// </summary>
		/// <param name="index">Index of removed item</param>
		/// <param name="value">Removed item</param>
		/// <exception cref="System.ArgumentException">If the element isn't already in the collection.</exception>
		protected override void OnRemovedItem(int index, object value)
		{
			ICogTool tool = (ICogTool)value;
			if (!mKeyFromIndexList.Contains(tool.Name))
				throw new ArgumentException("Tool not in collection", "value");
			// Names are unique, so removing by name drops the entry at the removed tool's
			// position.
			mKeyFromIndexList.Remove(tool.Name);
			// A new delegate detaches the earlier one, because delegates to the same method on the
			// same target compare equal.
			tool.Changed -= new CogChangedEventHandler(tool_Changed);
			base.OnRemovedItem(index, value);
		}

		/// <summary>
		/// Executes functionality before an item is replaced in the collection.
		/// </summary>
		/// <param name="index">Index of replaced item</param>
		/// <param name="oldValue">Replaced item</param>
		/// <param name="newValue">Replacement item</param>
		/// <exception cref="System.ArgumentException">If the element isn't already in the collection, or if the replacing tool name already is in the collection.</exception>
		protected override void OnReplacingItem(int index, object oldValue, object newValue)
		{
			// The new tool's name is checked against every name except the old tool's, so
			// replacing a tool with another of the same name passes the uniqueness test; for
			// example, swapping one "Blob1" for a different "Blob1" succeeds.
			ICogTool oldTool = (ICogTool)oldValue;
			if (!mKeyFromIndexList.Contains(oldTool.Name))
				throw new ArgumentException("Tool not in collection", "oldValue");
			ICogTool newTool = (ICogTool)newValue;
			if (newTool.Name != oldTool.Name && mKeyFromIndexList.Contains(newTool.Name))
				throw new ArgumentException("Tool's name must be unique within collection", "value");
			base.OnReplacingItem(index, oldValue, newValue);
			mKeyFromIndexList.Remove(oldTool.Name);
			oldTool.Changed -= new CogChangedEventHandler(tool_Changed);
			newTool.Changed += new CogChangedEventHandler(tool_Changed);
			// Inserting at the same index keeps the name list parallel to the inner list, which
			// every name lookup relies on.
			mKeyFromIndexList.Insert(index, newTool.Name);
		}

		/// <summary>
		/// Executes functionality before the collection is cleared. Removes all items from the
		/// collection.
		/// </summary>
		protected override void OnClearing()
		{
			base.OnClearing();
			// The tools are still in the list at this point, so each can be enumerated and have
			// its handler detached.
			foreach (ICogTool tool in this)
			{
				tool.Changed -= new CogChangedEventHandler(tool_Changed);
			}
			mKeyFromIndexList.Clear();
		}

		#region IDictionary #############################################################################
		// Returns whether collection is read-only.
		bool IDictionary.IsReadOnly
		{
			get
			{
				return ((IList)this).IsReadOnly;
			}
		}

		// Retrieves dictionary in enumerator.
		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return new CogDictionaryEnumerator(((IEnumerable)this).GetEnumerator());
		}

		// Internal class used to create an IDictionaryEnumerator implementation for collection classes that
		// support the interface.
		private class CogDictionaryEnumerator : IDictionaryEnumerator
		{
			private IEnumerator _enumerator;

			internal CogDictionaryEnumerator(IEnumerator toolCollectionEnumerator)
			{
				if (toolCollectionEnumerator == null)
					throw new ArgumentNullException("toolCollectionEnumerator");
				_enumerator = toolCollectionEnumerator;
			}

			public object Key
			{
				get
				{
					// The key is read from Name on each access, so it follows renames.
					string key = ((ICogTool)_enumerator.Current).Name;
					return key;
				}
			}

			public object Value
			{
				get
				{
					return _enumerator.Current;
				}
			}

			public DictionaryEntry Entry
			{
				get
				{
					return new DictionaryEntry(this.Key, this.Value);
				}
			}

			public void Reset()
			{
				_enumerator.Reset();
			}

			public object Current
			{
				// Enumerating through IDictionary yields DictionaryEntry values, not tools; Value
				// holds the tool.
				get { return Entry; }
			}

			public bool MoveNext()
			{
				return _enumerator.MoveNext();
			}
		}

		// Executes indexer - ICogTool, keyed by string or int
		object IDictionary.this[object key]
		{
			get
			{
				if (key is string)
				{
					// key actually is string
					return this[(string)key];
				}
				else if (key is int)
				{
					// An int key is taken as a position, not a name.
					return this[(int)key];
				}
				else
				{
					// key is neither string nor int
					throw new ArgumentException("Unsupported indexer argument type");
				}
			}
			set
			{
				if (key is string)
				{
					// key actually is string
					this[(string)key] = (ICogTool)value;
				}
				else if (key is int)
				{
					// A value that is not an ICogTool fails the cast with InvalidCastException.
					this[(int)key] = (ICogTool)value;
				}
				else
				{
					// key is neither string nor int
					throw new ArgumentException("Unsupported indexer argument type");
				}
			}
		}

		// removes the tool keyed by specified name, or the specified tool, from the collection.
		void IDictionary.Remove(object key)
		{
			if (key is string)
			{
				// key actually is string
				Remove((string)key);
			}
			else if (key is ICogTool)
			{
				// A tool object is also accepted as the key and removed as an item.
				Remove((ICogTool)key);
			}
			else
			{
				// key is neither string nor tool
				throw new ArgumentException("Unsupported argument type");
			}
		}

		// returns whether a tool keyed by specified name is contained in collection.
		bool IDictionary.Contains(object key)
		{
			if (key is string)
			{
				// key actually is string
				return Contains((string)key);
			}
			else if (key is ICogTool)
			{
				return Contains((ICogTool)key);
			}
			else
			{
				// key is neither string nor tool
				throw new ArgumentException("Unsupported argument type");
			}
		}

		/// <summary>Copies the tools into the array from the index on (the tool group and block of part 115 take them as an array).</summary>
		public void CopyTo(Array array, int index)
		{
			InnerList.CopyTo(array, index);
		}

		// Returns all tools in collection in ICollection
		ICollection IDictionary.Values
		{
			get
			{
				// return this object, which allows ICollection.CopyTo()
				return this;
			}
		}

		// Adds an object to the underlying list. The list must be modifiable.
		// The exact position the object gets inserted is unspecified.
		void IDictionary.Add(object key, object value)
		{
			if (!(key is string))
			{
				// key isn't string as required
				throw new ArgumentException("Unsupported argument type");
			}
			string toolName = (string)key;
			ICogTool tool = (ICogTool)value;
			if (tool.Name != toolName) // if key isn't name of tool (which we don't allow)
			{
				// The key becomes the tool's name, since names are the keys. The rename happens
				// before Add so that the name list records the key.
				if (mKeyFromIndexList.Contains(toolName))
					throw new ArgumentException("Tool's name must be unique within collection", "key");
				tool.Name = toolName; // set name to key
			}
			Add(tool);
		}

		// Returns all keys in collection in ICollection
		ICollection IDictionary.Keys
		{
			get
			{
				// Keys is a snapshot in index order; later changes to the collection do not show
				// in it.
				StringCollection coll = new StringCollection();
				foreach (ICogTool tool in this)
				{
					coll.Add(tool.Name);
				}
				return coll;
			}
		}

		// Returns whether collection uses a fixed size.
		bool IDictionary.IsFixedSize
		{
			get
			{
				return ((IList)this).IsFixedSize;
			}
		}
		#endregion /////IDictionary

		/// <summary>
		/// Is called when deserialization of the object graph is complete. Rebuilds the
		/// name list and re-attaches the tools' change handlers.
		/// </summary>
		/// <remarks>
		/// In derived classes, a call to this method may be used to clean up internal state
		/// when deserialization occurs. Since the order of events is unknown during the 
		/// deserialization process, this method may be called before or after the entire
		/// toolblock has properly deserialized. So, any operations done here must take that 
		/// in to account. 
		/// </remarks>
		/// <param name="sender">Object that was deserialized</param>
		public void OnDeserialization(object sender)
		{
			// The flag stops a second call from attaching tool_Changed to every tool again, which
			// would handle each rename twice. The flag is not serialized, so it is false in every
			// freshly deserialized instance.
			if (mDeserialized)
			{
				return;
			}
			else
			{
				mDeserialized = true;
			}

			ICogTool currentTool;

			// The name list is not serialized, so it is rebuilt here from the tools in index
			// order, and the change handlers are attached again.
			mKeyFromIndexList.Clear();
			for (int i = 0; i < Count; i++)
			{
				currentTool = this[i];
				mKeyFromIndexList.Add(currentTool.Name);
				currentTool.Changed += new CogChangedEventHandler(tool_Changed);
			}
		}

		/// <summary>
		/// The parent is not serialized, so a deserialized collection has no parent until one is
		/// assigned.
		/// </summary>
		[NonSerialized]
		private object mParent;
		[NonSerialized]
		private bool mDeserialized;

		// State flags
		const long sf0 = 1; // 0x01
		/// <summary>
		/// State flags
		/// </summary>
		public const long SfParent = sf0;
		/// <summary>
		/// State flags
		/// </summary>
		protected const long SfNextSf = 0x02;

		// State flag raised by a tool when its name changes
		private const long sfToolName = 0x08;

		// A list that keeps track of the tool's keys in index order, so we can look tools up by name
		[NonSerialized]
		private StringCollection mKeyFromIndexList = new StringCollection();
	}
}
