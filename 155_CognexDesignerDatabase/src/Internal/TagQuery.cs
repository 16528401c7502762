using System;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Tag query
    /// </summary>
    /// <seealso cref="MemoryQuery" />
    /// <seealso cref="ITag" />
    public class TagQuery : MemoryQuery, ITag, Core.IApplicationComponent
    {
        /// <summary>
        /// Occurs when the tag is disconnected.
        /// </summary>
        [Obsolete]
        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        private readonly Type dataType;
        private readonly bool isObsolete;
        private readonly bool isReadOnly;
        private readonly string obsoleteInfo;
        private readonly Core.IApplicationComponent owner;

        public TagQuery(string queryName, DataColumn[] columns, Core.IApplicationComponent owner) : base(queryName, columns)
        {
            this.isObsolete = false;
            this.obsoleteInfo = null;
            this.Category = TagCategory.Memory;
            // The tag's value is the query object itself, since GetValue returns this, so DataType
            // is IQuery rather than any column type.
            this.dataType = typeof(IQuery);
            this.owner = owner;
            this.isReadOnly = true;
            // Every DataChanged of the underlying query is forwarded as both value-changed events.
            // Without this, listeners would never hear of data changes.
            DataChanged += OnInternalValueChanged;
        }

        /// <summary>
        /// Gets the category of this tag. 
        /// </summary>
        public TagCategory Category { get; set; }

        /// <summary>
        /// Gets the data type of this tag. 
        /// </summary>
        public Type DataType
        {
            get { return dataType; }
        }

        /// <summary>
        /// Gets whether this tag is deprecated. 
        /// </summary>
        public bool IsObsolete
        {
            get { return isObsolete; }
        }

        /// <summary>
        /// Gets whether this tag is read-only. 
        /// </summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        /// <summary>
        /// Gets additional info regarding deprecation.
        /// If <see cref="ITag.IsObsolete"/> is false, this parameter is ignored. 
        /// </summary>
        public string ObsoleteInfo
        {
            get { return obsoleteInfo; }
        }

        /// <summary>
        /// Gets the component containing this tag. 
        /// </summary>
        public Core.IApplicationComponent Owner
        {
            get { return owner; }
        }

        /// <summary>Return proxy of the tag. </summary>
        /// <returns>New instance of tag proxy</returns>
        public Core.Tags.ITagProxy CreateProxy()
        {
            // Each call creates a new proxy whose source is this tag.
            return new Core.Tags.Internal.TagProxy { Source = this };
        }

        /// <summary> Gets the current value of this tag. </summary>
        /// <returns>The value of this tag.</returns>
        public object GetValue()
        {
            return this;
        }

        /// <summary>Sets the current value of this tag. </summary>
        /// <param name="value">The new value of this tag. </param>
        public void SetValue(object value)
        {
            // This always throws, matching IsReadOnly being true.
            throw new NotSupportedException("The value of query tag cannot be changed.");
        }

        protected virtual void OnHighPriorityValueChanged(ValueChangedEventArgs e)
        {
            // Copying the handler to a local means a listener that unsubscribes on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var isFinished = HighPriorityValueChanged;
            if (isFinished == null)
                return;            
            isFinished(this, e);        
        }

        protected virtual void OnLowPriorityValueChanged(ValueChangedEventArgs e)
        {
            var isFinished = LowPriorityValueChanged;
            if (isFinished == null)
                return;
            isFinished(this, e);
        }

        private void OnInternalValueChanged(object sender, EventArgs e)
        {
            // High-priority listeners run first, synchronously, and an exception from one of them
            // stops the low-priority event from being raised. Each event gets its own args object.
            OnHighPriorityValueChanged(new ValueChangedEventArgs(this));
            OnLowPriorityValueChanged(new ValueChangedEventArgs(this));
        }
    }
}
