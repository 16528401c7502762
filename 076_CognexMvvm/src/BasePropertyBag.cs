/*
 * Stores property values in a dictionary keyed by name, created on the first set, with names
 * supplied by CallerMemberName. When a value is stored, PropertyChanged is raised through the base
 * class.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Cognex.Mvvm
{
    /// <summary>
    /// A base class for types that track fields through a container, rather than through properties directly.
    /// </summary>
    public abstract class BasePropertyBag : BasePropertyChanged
    {
        private Dictionary<string, object> _fieldValues;

        protected T GetBaggedField<T>([CallerMemberName] string name = "")
        {
            if (_fieldValues is null)
            {
                return default(T);
            }

            // A missing name reads as default(T), and that default is recorded for later reads.
            if (!_fieldValues.TryGetValue(name, out object t))
            {
                t = default(T);
                _fieldValues[name] = t;
            }

            return (T)t;
        }

        protected bool SetBaggedField<T>(T value, bool shouldForceChange = true, [CallerMemberName] string name = "")
        {
            if (_fieldValues == null)
                _fieldValues = new Dictionary<string, object>();

            var stateChanged = false;

            // shouldForceChange defaults to true, so by default the value is stored and the event
            // fires even when the value is unchanged; passing false makes it compare with AreEqual
            // first.
            if (shouldForceChange || !AreEqual(GetBaggedField<T>(name), value))
            {
                _fieldValues[name] = value;
                FirePropertyChangedExplicit(name);
                stateChanged = true;
            }

            return stateChanged;
        }
    }
}
