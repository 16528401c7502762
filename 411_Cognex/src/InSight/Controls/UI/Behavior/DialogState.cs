using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Represents a property bag for storing dialog state, such as size and location.
    /// </summary>
    public class DialogState
    {
        /// <summary>
        /// Created lazily by Properties. Every value is held as a string produced by a
        /// TypeConverter.
        /// </summary>
        private Dictionary<string, string> mProperties;

        /// <summary>
        /// Which accounts for future state resets with changes in state interpretation.
        /// </summary>
        public int Version
        {
            // Reads as 0 when no version has been stored.
            get { return ReadProperty("State.Version", 0); }
            set { WriteProperty("State.Version", value); }
        }

        /// <summary>
        /// <see cref="Dialog.Size"/> property. 
        /// It is applicable only if <see cref="Dialog.StateBehavior"/> 
        /// is <see cref="DialogStateBehavior.Size"/> or <see cref="DialogStateBehavior.SizeAndLocation"/>.
        /// </summary>
        public Size? Size
        {
            get { return ReadProperty<Size?>("Dialog.Size", null); }
            set
            {
                // Null removes the key, so a later read returns null instead of converting a
                // stored string.
                if (value == null)
                {
                    RemoveProperty("Dialog.Size");
                }
                else
                {
                    WriteProperty("Dialog.Size", value);
                }
            }
        }

        /// <summary>
        /// <see cref="Dialog.Location"/> property. 
        /// It is applicable only if <see cref="Dialog.StateBehavior"/> 
        /// is <see cref="DialogStateBehavior.Location"/> or <see cref="DialogStateBehavior.SizeAndLocation"/>.
        /// </summary>
        public Point? Location
        {
            get { return ReadProperty<Point?>("Dialog.Location", null); }
            set
            {
                if (value == null)
                {
                    RemoveProperty("Dialog.Location");
                }
                else
                {
                    WriteProperty("Dialog.Location", value);
                }
            }
        }

        /// <summary>
        /// True if state is being read; false if writing
        /// </summary>
        public bool IsReading { get; set; }

        /// <summary>
        /// Check state cache.
        /// </summary>
        public bool IsEmpty
        {
            get { return Properties.Count == 0; }
        }

        /// <summary>
        /// Returns raw dictionary of properties.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get { return mProperties ?? (mProperties = new Dictionary<string, string>()); }
        }

        /// <summary>
        /// Throws away stored state if it is a different version.
        /// </summary>
        /// <param name="version">running version</param>
        public void ExpectVersion(int version)
        {
            // Only acts while reading. A mismatched version clears every stored property and
            // records the running version, so values saved under another interpretation are never
            // used.
            if (IsReading && Version != version)
            {
                Properties.Clear();
                Version = version;
            }
        }

        /// <summary>
        /// Gets custom string property from the dialog state.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="name">Name of the custom property.</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>Value of the custom property or <paramref name="defaultValue"/> if no such property is stored.</returns>
        public T ReadProperty<T>(string name, T defaultValue = default(T))
        {
            T value;
            // The success flag is ignored because value already holds defaultValue on failure.
            TryReadProperty(name, out value, defaultValue);
            return value;
        }

        public bool TryReadProperty<T>(string name, out T value)
        {
            return TryReadProperty(name, out value, default(T));
        }
        /// <summary>
        /// Gets custom string property from the dialog state.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="name">Name of the custom property.</param>
        /// <param name="value">Output value of the custom property or <paramref name="defaultValue"/> if no such property is stored.</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>True if new value was retrieved successfully; false otherwise</returns>
        public bool TryReadProperty<T>(string name, out T value, T defaultValue)
        {
            string v;
            // A missing key yields defaultValue and false.
            if (!Properties.TryGetValue(name, out v))
            {
                value = defaultValue;
                return false;
            }
            try
            {
                // Any conversion exception is swallowed and defaultValue returned.
                // ConvertFromString and ConvertToString both use the current culture, so a string
                // written under another culture may fail to parse and fall back to the default.
                TypeConverter d = TypeDescriptor.GetConverter(typeof(T));
                value = (T)d.ConvertFromString(v);
                return true;
            }
            catch
            {
                value = defaultValue;
                return false;
            }
        }

        /// <summary>
        /// Sets custom string property to the dialog state.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="name">Name of the custom property.</param>
        /// <param name="value">Value of the custom property.</param>
        public void WriteProperty<T>(string name, T value)
        {
            TypeConverter d = TypeDescriptor.GetConverter(typeof(T));
            Properties[name] = d.ConvertToString(value);
        }

        public void Read<T>(string name, Action<T> loadAction)
        {
            T value;
            // loadAction runs only when the key exists and converts.
            if (TryReadProperty(name, out value))
            {
                loadAction(value);
            }
        }

        public void Read<T>(string name, Action<T> loadAction, T defaultValue)
        {
            T value;
            // loadAction always runs, with defaultValue when the key is missing or does not
            // convert.
            if (!TryReadProperty(name, out value))
            {
                value = defaultValue;
            }
            loadAction(value);
        }

        public void Write<T>(string name, T value)
        {
            WriteProperty(name, value);
        }

        /// <summary>
        /// Removes a custom state property.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            Properties.Remove(propertyName);
        }

        public void ReadWrite(IReadWriteState stateMaintainer)
        {
            stateMaintainer.ReadWriteState(this);
        }
    }
}
