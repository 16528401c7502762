/*
 * Keeps the most recent BufferSize items, newest first, and mirrors them into a tag array named
 * "Buffer" typed by DataType. The array is first built in OnRegisterComplete. After that, changing
 * BufferSize or DataType swaps in a fresh null-filled array through PerformRegistration. Add
 * converts each item, pushes it to the front, trims the list, and copies it into the array.
 */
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
    [TypeName("ShiftRegisterComponent")]
    [DisplayName(typeof (Resources), "ShiftRegister")]
    [Description(typeof (Resources), "ShiftRegister")]
    [Category(typeof (Resources), "Utilities")]
    [Parameter(typeof(Resources), 1f, "DataType", "DataType", typeof(Type), "String", "Type")]
    [Parameter(typeof(Resources), 1.1f, "BufferSize", "BufferSize", typeof(int), 5, "int", 0, 50)]    
    public class ShiftRegister : UserComponentBase
    {
        private readonly List<object> m_Buffer;
        private int m_BufferSize;
        /// <summary>
        /// Set only in OnRegisterComplete. Before that, the BufferSize and DataType setters just
        /// store the value.
        /// </summary>
        private bool m_Registered;
        private Type m_DataType;
        private TagArray m_Array;

        public ShiftRegister()
        {
            m_Buffer = new List<object>();
            // Matches the "String" default given by the DataType parameter.
            m_DataType = typeof (string);
        }

        [Saved]
        public int BufferSize
        {
            get { return m_BufferSize; }
            set 
            {
                if (m_BufferSize == value)
                    return;

                m_BufferSize = value;
                PerformRegistration();
            }
        }

        [Saved]
        public Type DataType
        {
            get { return m_DataType; }
            set
            {
                if (m_DataType == value)
                    return;

                m_DataType = value;
                PerformRegistration();
            }
        }

        [Published]
        public void Add(object item)
        {
            // Converted to DataType before storing, so every slot holds that type.
            object convertedItem = ConvertEx.ChangeType(item, m_DataType, null, false);

            if (m_Buffer.Count == 0)
                m_Buffer.Add(convertedItem);
            else
                m_Buffer.Insert(0, convertedItem);

            // Drops the oldest items: with BufferSize 3, [c,b,a] plus d becomes [d,c,b,a], then
            // [d,c,b]. With BufferSize 0 the buffer stays empty.
            while (m_Buffer.Count > BufferSize)
                m_Buffer.RemoveAt(BufferSize);

            // Only the first Count slots are written. The remaining slots keep null from creation
            // or Clear.
            for (int i = 0; i < m_Buffer.Count; i++)
            {
                m_Array[i] = m_Buffer[i];
            }
        }

        [Published]
        public void Clear()
        {
            m_Buffer.Clear(); //Clear entire buffer

            // Nulls every slot up to BufferSize, including slots never written.
            for (int i = 0; i < BufferSize; i++) //Clear registry with default values
            {
                m_Array[i] = null;
            }
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            // Exposes no script hooks.
            return new ScriptablePoint[0];
        }

        protected override void OnRegisterComplete()
        {
            m_Array = new TagArray(this, "Buffer", true, m_DataType);
            m_Array.AddRange(new Object[BufferSize]);
            m_Registered = true;
        }

        private void PerformRegistration()
        {
            if (m_Registered)
            {
                if (m_Array != null)
                {
                    // Drops the old array from the registry before a new one of the same name,
                    // current size and current type replaces it. The list in m_Buffer is left as
                    // is and reaches the new array on the next Add.
                    m_Array.RemoveFromRegistry();
                }

                m_Array = new TagArray(this, "Buffer", true, m_DataType);
                m_Array.AddRange(new Object[BufferSize]);
            }
        }
    }
}
