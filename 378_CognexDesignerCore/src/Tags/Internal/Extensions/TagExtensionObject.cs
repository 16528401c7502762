/*
 * Keeps a set of tag extension properties and looks them up by name, exposing them as dynamic
 * properties. The constructor builds one name-keyed dictionary that GetProperties,
 * ContainsProperty and GetProperty all read. PropertyListChanged subscribers are held in a single
 * delegate field, which is updated with compare-and-swap. OnPropertyListChanged raises the event
 * from a snapshot of that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.Tags.Internal.Extensions
{
    public class TagExtensionObject : IDynamicPropertyProvider
    {
        private readonly Dictionary<string, TagExtensionProperty> extensions;

        public TagExtensionObject(TagExtensionProperty[] tagExtension)
        {
            // ToDictionary keys on Name with the default case-sensitive string comparer, so "Gain"
            // and "gain" are distinct. Two entries with the same name throw ArgumentException, and
            // a null array throws ArgumentNullException.
            this.extensions = tagExtension.ToDictionary(v => v.Name);
        }

        private EventHandler<EventArgs> _propertyListChangedHandler;
        public event EventHandler<EventArgs> PropertyListChanged
        {
            // The new delegate is built from the value just read and is stored only if the field
            // still holds that value; if another thread changed it meanwhile, the loop retries
            // with the fresher value, so no subscription is lost.
            add
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currHandler = _propertyListChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler<EventArgs> newHandler =
                        (EventHandler<EventArgs>)Delegate.Combine(oldHandler, value);
                    currHandler =
                        System.Threading.Interlocked.CompareExchange(
                            ref _propertyListChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
            remove
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currHandler = _propertyListChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler<EventArgs> newHandler =
                        (EventHandler<EventArgs>)Delegate.Remove(oldHandler, value);
                    currHandler =
                        System.Threading.Interlocked.CompareExchange(
                            ref _propertyListChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        public ICustomProperty[] GetProperties()
        {
            // Each call returns a new array, so callers may change it without affecting the
            // dictionary.
            return extensions.Values.ToArray();
        }

        public bool ContainsProperty(string propertyName)
        {
            return extensions.ContainsKey(propertyName);
        }

        public ICustomProperty GetProperty(string propertyName)
        {
            // Throws KeyNotFoundException for an unknown name, so callers needing a soft check use
            // ContainsProperty first.
            return extensions[propertyName];
        }

        protected virtual void OnPropertyListChanged(EventArgs e)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the field between the
            // null check and the call.
            EventHandler<EventArgs> handler = _propertyListChangedHandler;
            if (handler != null)
                handler(this, e);
        }
    }
}
