/*
 * Stores large property values out of line. Each value is converted to bytes and kept in an
 * in-memory dictionary, and the project receives only a LargeObjectReference naming the key.
 * GetValue follows that key back to the bytes and converts them to an object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Project.Internal
{
    public class LargeObjectReferenceTable : ILargeObjectTable
    {
        private readonly ILargeObjectConverter converter;

        private Dictionary<string, LargeObjectValue> references = new Dictionary<string, LargeObjectValue>();


        public LargeObjectReferenceTable(ILargeObjectConverter converter)
        {
            this.converter = converter;
        }

        /// <summary>
        /// ToArray returns a snapshot, so later stores do not change an enumeration that was
        /// already handed out.
        /// </summary>
        public IEnumerable<KeyValuePair<string, LargeObjectValue>> Values => references.ToArray();

        #region ILargeObjectTable Members

        public object GetStoreObject(IProjectComponent component, string propertyName, Type type)
        {
            var value =  ObjectExplorer.GetPropertyValue(component, propertyName);

            if (value == null)
            {
                return null;
            }

            var largeObject = new LargeObjectReference();

            // For example, a component whose full path is P with a property named Image gives the
            // key P_Image.
            var path = ProjectContentUtilities.FullPath(component) + "_" + propertyName;

            largeObject.DataType = type;
            largeObject.Path = path;

            // Dictionary.Add throws if the key already exists, so storing the same property of the
            // same component twice in one table fails.
            references.Add(path,
                new LargeObjectValue
                {
                    DataType = type,
                    Data = converter.ToByteArray(value)
                });

            return largeObject;
        }

        public bool ContainsPath(string path)
        {
            return references.ContainsKey(path);
        }

        public bool SupportsType(Type dataType)
        {
            return converter.CanConvert(dataType);
        }

        public object GetValue(LargeObject largeObject)
        {
            if (largeObject == null)
            {
                throw new ArgumentNullException("largeObject");
            }

            var reference = (LargeObjectReference)largeObject;

            // A path that is absent from the table throws KeyNotFoundException, and a LargeObject
            // that is not a LargeObjectReference fails the cast above.
            var value = references[reference.Path];

            return converter.ToObject(value.DataType, (byte[])value.Data);
        }

        #endregion
    }
}
