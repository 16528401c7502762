/*
 * Keeps large values inline: each value is converted to bytes inside a LargeObjectValue that goes
 * back to the caller. The table holds no state beyond its converter.
 */
using System;

using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Project.Internal
{
    public class LargeObjectValueTable : ILargeObjectTable
    {
        private readonly ILargeObjectConverter converter;

        public LargeObjectValueTable(ILargeObjectConverter converter)
        {
            this.converter = converter;
        }

        /// <summary>
        /// Converts a value to its inline form, the one GetValue reads back; the path is not kept.
        /// </summary>
        public object StoreObject(string path, object value)
        {
            // Records the value's runtime type, whereas GetStoreObject records the type it is
            // given; a null value throws NullReferenceException.
            return new LargeObjectValue { DataType = value.GetType(), Data = converter.ToByteArray(value) };
        }

        #region ILargeObjectTable Members

        public object GetStoreObject(IProjectComponent component, string propertyName, Type type)
        {
            var value = ObjectExplorer.GetPropertyValue(component, propertyName);

            if (value == null)
            {
                return null;
            }
            
            var largeObject = new LargeObjectValue();

            largeObject.DataType = type;
            largeObject.Data = converter.ToByteArray(value);

            return largeObject;
        }
        
        public bool ContainsPath(string path)
        {
            // Nothing is kept by path, so no path is ever found.
            return false;
        }

        public bool SupportsType(Type dataType)
        {
            return converter.CanConvert(dataType);
        }

        public object GetValue(LargeObject largeObject)
        {
            // Any LargeObject other than a LargeObjectValue, such as a LargeObjectReference,
            // throws InvalidCastException here.
            var valueTypeVector = ((LargeObjectValue)largeObject);

            return converter.ToObject(valueTypeVector.DataType, (byte[])valueTypeVector.Data);
        }

        #endregion
    }
}
