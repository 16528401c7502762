using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Record values for inheriting types
    /// </summary>
    public abstract class BasePropertyBag : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Values are keyed by property name and boxed as object. A name never set reads as
        /// default(T).
        /// </summary>
        readonly Dictionary<string, object> mFields = new Dictionary<string, object>();

        /// <summary>
        /// Enumerate all the fields used within the property bag
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<object> GetFields()
        {
            return mFields.Values;
        }

        /// <summary>
        /// Fetch the value of a previously set field
        /// </summary>
        /// <typeparam name="T">Value type</typeparam>
        /// <param name="name">Name of the field</param>
        /// <param name="addNew">If true, a new object place holder will be created</param>
        /// <returns>Value of the field</returns>
        protected T GetField<T>([CallerMemberName] string name = "", bool addNew = true)
        {
            object obj;
            if (!mFields.TryGetValue(name, out obj))
            {
                // With addNew, the default is stored too, so the name then appears in GetFields.
                obj = default(T);
                if (addNew)
                    mFields[name] = obj;
            }

            // A value stored under this name with a type other than T makes this cast throw.
            return (T)obj;
        }

        /// <summary>
        /// Check a field's value and see if it has changed or not
        /// </summary>
        /// <typeparam name="T">Field value type</typeparam>
        /// <param name="name">Field name</param>
        /// <param name="value">New value</param>
        /// <returns>True if the field has changed, false otherwise</returns>
        protected virtual bool ValueChanged<T>(string name, T value)
        {
            // Reading through GetField stores a default for a name not yet seen.
            return !EqualityComparer<T>.Default.Equals(GetField<T>(name), value);
        }

        /// <summary>
        /// Assign a new value to a field
        /// </summary>
        /// <typeparam name="T">Value type</typeparam>
        /// <param name="value">Field value</param>
        /// <param name="force">If true, <paramref name="value"/> will be set without being compared to the current value</param>
        /// <param name="name">Name of the field</param>
        /// <returns>True if the new field value has changed, false otherwise</returns>
        protected bool SetField<T>(T value, bool force = true, [CallerMemberName] string name = "")
        {
            var changed = false;
            // force defaults to true, so a plain SetField(value) always stores and notifies, even
            // for an equal value. For example, SetField(5, false) with 5 already stored returns
            // false and raises no event.
            if (force || ValueChanged(name, value))
            {
                // The value is stored before the event so handlers read the new value.
                mFields[name] = value;
                FirePropertyChanged(name);

                changed = true;
            }

            return changed;
        }
    }
}
