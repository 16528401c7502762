using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    /// <summary>
    /// Wraps a JObject so its properties can be read dynamically; nested objects become wrappers
    /// too, and an object with numeric keys can act as an array.
    /// </summary>
    public class JObjectWrapper : DynamicObject, IEnumerable<int>, IJSWrapper, IEnumerable<string>
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public JObjectWrapper(JObject jObject)
        {
            foreach (var item in jObject.Properties())
            {
                // Values are converted once here; later changes to the source JObject are not
                // reflected.
                _items.Add(item.Name, ConvertToDynamic(item.Value));
            }
            // Must run after _items is filled, since the array test reads the keys.
            CheckIfArray(jObject);
        }
        /// <summary>
        /// Gets the value of a property of the JSON Object.
        /// </summary>
        /// <param name="itemName">The property name.</param>
        /// <returns>The value of the property.</returns>
        public object this[string itemName] => _items[itemName];

        /// <summary>
        /// If this is a json array, then gets a value of the item at the specified index.
        /// </summary>
        /// <param name="index">The index into this object.</param>
        /// <returns>The value of the property.</returns>
        public object this[int index] {
            get {
                if (IsArray)
                {
                    // Array items are stored under their index as a string key, so index 2 looks
                    // up "2".
                    return _items[index.ToString()];
                }
                throw new ApplicationException("Object is not an array");
            }
        }

        /// <summary>
        /// The getter method for the JSONWrapper class. In most situations, it is not necessary to ever use this method.
        /// </summary>
        /// <param name="binder">Information about the name of the property that is requested</param>
        /// <param name="result">The value of the property</param>
        /// <returns>True if the property exists in the JSON object, false otherwise.</returns>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return _items.TryGetValue(binder.Name, out result);
        }

        /// <summary>
        /// Returns all member names of the JSON object.  The list simply contains all the properties in the JSON object.
        /// </summary>
        /// <returns>An ienumerator of the properties in the JSON object.</returns>
        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _items.Keys;
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            if (!IsArray)
            {
                throw new ApplicationException("Object is not an array");
            }
            // Only valid when IsArray; a non-numeric key would make int.Parse throw.
            return _items.Keys.Select(int.Parse).GetEnumerator();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _items.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Scalars become plain .NET values, nested objects become wrappers, and every other token
        /// type (arrays, dates and the like) is returned as the raw JToken.
        /// </summary>
        private dynamic ConvertToDynamic(JToken jToken)
        {
            if (jToken.Type == JTokenType.Boolean)
            {
                return jToken.ToObject<bool>();
            }
            if (jToken.Type == JTokenType.Integer)
            {
                // Integers within the Int32 range become int; larger ones keep their stored type.
                var value = ((JValue)jToken).Value;
                if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                {
                    return (int)(long)value;
                }
                return value;
            }
            if (jToken.Type == JTokenType.Float)
            {
                return jToken.ToObject<double>();
            }
            if (jToken.Type == JTokenType.String)
            {
                return jToken.ToObject<string>();
            }
            if (jToken.Type == JTokenType.Null)
            {
                return null;
            }
            if (jToken.Type == JTokenType.Object)
            {
                return new JObjectWrapper(jToken as JObject);
            }
            return jToken;
        }

        /// <summary>
        /// Gets whether or not this JSON value represents an array.
        /// </summary>
        public bool IsArray { get; private set; }

        /// <summary>
        /// Treats the object as an array when it is empty or has a "0" key, and has no "length"
        /// property.
        /// </summary>
        private void CheckIfArray(dynamic dyn)
        {
            var len = -1;
            try
            {
                // An empty object has no "0" key, so it is tried here as well.
                if (_items.Values.Count == 0 || _items.ContainsKey("0")) //empty arrays need to be checked this way too
                {
                    //If it has a 0 index, it may be an array
                    len = _items.Count;
                }
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                //not an array
            }

            // A real "length" property rules out the array case, so {"0":1,"length":1} is not an
            // array.
            IsArray = !_items.ContainsKey("length") && !(len == -1);
        }
    }
}
