using System;
using System.Collections.Generic;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources;
    /// <summary>
    /// Provides a fifo queue to use with the History component.
    /// </summary>
    [ParameterAttribute(typeof(Resources), 1f, "DataType", "DataType", typeof(Type), "String", 
                        "Type", new object[] { })]
    [ParameterAttribute(typeof(Resources), 1.1f, "BufferSize", "BufferSize", typeof(int), 5, 
                        "int", new object[] { 0, 50 })]
    [CategoryAttribute(typeof(Resources), "Utilities")]
    [DisplayNameAttribute(typeof(Resources), "ShiftRegister")]
    [DescriptionAttribute(typeof(Resources), "ShiftRegister")]
    [TypeName("ShiftRegisterComponent")]
    public class ShiftRegister : UserComponentBase
    {
        /// <summary>
        /// The storage.
        /// </summary>
        private readonly List<object> m_storage = new List<object>();

        /// <summary>
        /// The size of the storage, The number of rows in the history. The default value is 5.
        /// </summary>
        private int m_bufferSize;

        /// <summary>
        /// Whether the component has been registered or not.
        /// </summary>
        private bool m_isRegistered;

        /// <summary>
        /// Buffer data type, Type of the data stored in the history. The default value is System.String.
        /// </summary>
        private Type m_dataType = typeof(string);

        /// <summary>
        /// Backing store for the Buffer tag.
        /// </summary>
        private TagArray m_tagArray;

        /// <summary>
        /// Gets or sets the size of the storage, The number of rows in the history. The default value is 5.
        /// </summary>
        [SavedAttribute]
        public int BufferSize
        {
            get
            {
                return m_bufferSize;
            }
            set
            {
                if (m_bufferSize == value)
                {
                    return;
                }

                m_bufferSize = value;

                RecreateTagArray();
            }
        }

        /// <summary>
        /// Gets or sets the buffer data type, Type of the data stored in the history. The default value is System.String.
        /// </summary>
        [SavedAttribute]
        public Type DataType
        {
            get
            {
                return m_dataType;
            }
            set
            {
                if (Equals(m_dataType, value))
                {
                    return;
                }

                m_dataType = value;

                RecreateTagArray();
            }
        }

        /// <summary>
        /// Adds an item to the stored array.
        /// </summary>
        /// <param name="item">The item to add.</param>
        [PublishedAttribute]
        public void Add(object item)
        {
            // Each item is converted to the configured DataType before storing, so the buffer
            // holds one type.
            var convertedItem = ConvertEx.ChangeType(item, m_dataType, null);

            // Either branch puts the item at index 0, so the newest value is always first.
            if (m_storage.Count == 0)
            {
                m_storage.Add(convertedItem);
            }
            else
            {
                m_storage.Insert(0, convertedItem);
            }

            // Entries past BufferSize are removed, so Count stays at BufferSize or below.
            // With BufferSize 5, the sixth Add drops the oldest entry at
            // index 5.
            while (m_storage.Count > BufferSize)
            {
                // If BufferSize shrinks, the storage can still be larger than the new size, and
                // the loop trims it down to that size.
                m_storage.RemoveAt(BufferSize);
            }

            // Tag rows past Count keep their old values. Only the filled rows are rewritten.
            for (int i = 0; i < m_storage.Count; i++)
            {
                m_tagArray[i] = m_storage[i];
            }
        }

        /// <summary>
        /// Clears the stored array.
        /// </summary>
        [PublishedAttribute]
        public void Clear()
        {
            m_storage.Clear();

            // The loop runs to BufferSize rather than Count, so every tag row is nulled, including
            // rows that were never filled.
            for (int i = 0; i < BufferSize; i++)
            {
                m_tagArray[i] = null;
            }
        }

        /// <summary>
        /// Included for Cognex.Designer.Components.UserComponentBase. 
        /// </summary>
        /// <returns>An empty array of Scriptable points.</returns>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new ScriptablePoint[0];
        }

        /// <summary> 
        /// Overrides the default behavior of the method when the ApplicationComponent.RegisterComplete event is 
        /// handled. This method creates the Buffer tag array with one empty row for each buffer entry.
        /// </summary> 
        protected override void OnRegisterComplete()
        {
            // The tag array starts with BufferSize null rows, so indexing by position in Add stays
            // within range.
            m_tagArray = new TagArray(this, "Buffer", true, m_dataType);
            object[] defaultValues = new object[BufferSize];
            m_tagArray.AddRange(defaultValues);
            // Size or type changes made before this point only update the fields. They are applied
            // here once registration is complete.
            m_isRegistered = true;
        }

        private void RecreateTagArray()
        {
            // Before registration there is no tag array to rebuild. OnRegisterComplete builds it
            // from the current settings.
            if (!m_isRegistered) return;

            // The old tag is removed from the registry first, so the new "Buffer" tag does not
            // clash with it.
            m_tagArray?.RemoveFromRegistry();
            // The storage list is not cleared, so the new rows stay null until the next Add writes
            // them again.
            m_tagArray = new TagArray(this, "Buffer", true, m_dataType);
            object[] defaultValues = new object[BufferSize];
            m_tagArray.AddRange(defaultValues);
        }
    }
}
