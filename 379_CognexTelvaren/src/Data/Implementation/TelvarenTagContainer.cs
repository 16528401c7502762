/*
 * Stores arbitrary key/value tags in one flat array of alternating keys and values, searched
 * linearly with the key's Equals. Replacing a tag disposes the old value when it is IDisposable
 * and a different object.
 */
using System;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Data.Implementation
{
    public class TelvarenTagContainer : ITelvarenTagContainer
    {
        /// <summary>
        /// Layout is [key0, value0, key1, value1, ...]; the array is null until the first tag is
        /// set.
        /// </summary>
        private object[] _tags;

        protected object[] Tags {
            get {
                return _tags;
            }
            set {
                _tags = value;
            }
        }

        #region ITelvarenTagContainer Members

        public virtual object GetTag(object key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (_tags != null)
            {
                for (int i = 0; i < _tags.Length; i+=2)
                {
                    if (key.Equals(_tags[i]))
                    {
                        return _tags[i + 1];
                    }
                }
            }
            // A missing key and a key stored with a null value both return null.
            return null;
        }


        public virtual void SetTag(object key, object value)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            int length;
            if (_tags == null)
                length = 0;
            else
            {
                for (int i = 0; i < _tags.Length; i += 2)
                {
                    if (key.Equals(_tags[i]))
                    {
                        // replace old value
                        IDisposable disposable = _tags[i+1]  as IDisposable;
                        // Skips disposal when the same object is assigned again, which would
                        // otherwise leave the stored value disposed.
                        if (disposable!=null && !ReferenceEquals(disposable, value))
                        {
                            disposable.Dispose();
                        }
                        _tags[i + 1] = value;
                        return;
                    }
                }
                length = _tags.Length;
            }
            // New tags go at the front: old pairs shift two slots right, so [a, 1] followed by
            // SetTag(b, 2) becomes [b, 2, a, 1].
            object[] newTags = new object[length+2];
            if (_tags!=null)
                Array.Copy(_tags, 0, newTags, 2, length);
            newTags[0] = key;
            newTags[1] = value;
            _tags = newTags;
        }
        #endregion
    }
}
