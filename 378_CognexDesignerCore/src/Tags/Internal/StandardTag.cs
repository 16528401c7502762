/*
 * Exposes one named property of a target object as a tag that can be read, written and watched for
 * changes. Reads and writes either go to a named dispatch thread through ThreadDispatcher with the
 * stored callbacks, or run directly on the caller's thread under a lock on syncRoot using compiled
 * getter and setter delegates. InitializeProperty resolves the property by name through both
 * TypeDescriptor and reflection, builds those delegates, records the data type and subscribes to
 * the descriptor's change notification. When a change is reported, the value is read again and
 * raised first to high-priority and then to low-priority subscribers.
 */
using NLog;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.Tags.Internal
{
    public class StandardTag : Cognex.Designer.Core.ObjectModel.ApplicationComponent, ITag, Cognex.Designer.Core.IApplicationComponent
    {
        /// <summary>
        /// Shape of the parameterless read handed to ThreadDispatcher.Invoke together with an empty
        /// argument array.
        /// </summary>
        private delegate object GetValueCallback();

        /// <summary>
        /// Shape of the one-argument write handed to ThreadDispatcher.Invoke, whose argument array
        /// carries the value.
        /// </summary>
        private delegate void SetValueCallback(object value);

        /// <summary>
        /// When null or empty, reads and writes run on the caller's thread under syncRoot;
        /// otherwise they are sent to the thread with this name.
        /// </summary>
        private readonly string dispatchThreadName;

        private readonly GetValueCallback getValueCallback;

        private readonly bool isConnected;

        /// <summary>
        /// Serialises getter and setter calls on target for callers that reach it on the direct
        /// path.
        /// </summary>
        private readonly object syncRoot;

        private readonly Cognex.Designer.Core.IApplicationComponent owner;

        private readonly string propertyName;

        private readonly SetValueCallback setValueCallback;

        private readonly object target;

        private TagCategory category;

        private PropertyDescriptor propertyDescriptor;

        /// <summary>
        /// Compiled accessor built from the PropertyInfo and called with target as its only
        /// argument.
        /// </summary>
        private Cognex.Designer.Core.Internal.Getter getter;

        private bool isObsolete;

        private string obsoleteInfo;

        /// <summary>
        /// Left null for read-only properties, which makes SetValueInternal reject every write.
        /// </summary>
        private Cognex.Designer.Core.Internal.Setter setter;

        private Type dataType;

        private static readonly Logger Log;

        static StandardTag()
        {
            Log = SystemLog.GetCurrentClassLogger();
        }

        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        public TagCategory Category
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return category;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                category = value;
            }
        }

        public string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return propertyName;
            }
        }

        public bool IsConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isConnected;
            }
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Until InitializeProperty sets the descriptor, the tag reports itself as
                // writable.
                if (propertyDescriptor == null)
                {
                    return false;
                }
                return propertyDescriptor.IsReadOnly;
            }
        }

        public bool IsObsolete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isObsolete;
            }
        }

        public string ObsoleteInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return obsoleteInfo;
            }
        }

        public Cognex.Designer.Core.IApplicationComponent Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return owner;
            }
        }

        public Type DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dataType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITagProxy CreateProxy()
        {
            // The proxy keeps a reference back to this tag as its Source.
            return new TagProxy
            {
                Source = this
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetValue()
        {
            // A named dispatch thread takes precedence, so the lock below is used only on the
            // direct path.
            if (!(string.IsNullOrEmpty(dispatchThreadName)))
            {
                return Cognex.Designer.Core.Internal.Process.ThreadDispatcher.Invoke(dispatchThreadName, getValueCallback, new object[0]);
            }
            // Unlike GetValueInternal, this direct path has no try/catch, so getter exceptions
            // reach the caller.
            lock (syncRoot)
            {
                return getter(target);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(object value)
        {
            // Writes follow the same routing as GetValue; the direct path goes through
            // SetValueInternal, so its failures are logged rather than thrown.
            if (!(string.IsNullOrEmpty(dispatchThreadName)))
            {
                Cognex.Designer.Core.Internal.Process.ThreadDispatcher.Invoke(dispatchThreadName, setValueCallback, new object[]
                {
                    value
                });
            }
            else
            {
                SetValueInternal(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperty()
        {
            // The property is looked up twice by the same name: the descriptor supplies metadata
            // and change notification, while the PropertyInfo feeds the delegate generator.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target.GetType());
            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
            propertyDescriptor = (PropertyDescriptor)properties[propertyName];
            getter = Cognex.Designer.Core.Internal.DynamicMethodGenerator.GetPropertyGetter(propertyInfo);
            // Only writable properties get a setter, so a null setter later signals a read-only
            // tag.
            if (!propertyDescriptor.IsReadOnly)
            {
                setter = Cognex.Designer.Core.Internal.DynamicMethodGenerator.GetPropertySetter(propertyInfo);
            }
            if (propertyDescriptor == null)
            {
                throw new ArgumentException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(31720));
            }
            // dataType is the conversion target that SetValueInternal uses.
            dataType = propertyDescriptor.PropertyType;
            // After this subscription, any change the descriptor reports on target raises this
            // tag's value-changed events.
            propertyDescriptor.AddValueChanged(target, new EventHandler(OnPropertyValueChanged));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DetectObsolete()
        {
            // Stops at the first ObsoleteAttribute; a missing message is stored as an empty
            // string, so obsoleteInfo is non-null whenever true is returned.
            foreach (Attribute attribute in propertyDescriptor.Attributes)
            {
                ObsoleteAttribute obsoleteAttribute;
                if ((obsoleteAttribute = (attribute as ObsoleteAttribute)) != null)
                {
                    string text = obsoleteAttribute.Message;
                    if (text != null)
                    {
                        obsoleteInfo = text;
                    }
                    else
                    {
                        obsoleteInfo = string.Empty;
                    }
                    return true;
                }
            }
            // obsoleteInfo keeps its previous value when no ObsoleteAttribute is present.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetValueInternal()
        {
            try
            {
                lock (syncRoot)
                {
                    return getter(target);
                }
            }
            catch (Exception exception)
            {
                // The exception is logged at trace level with the property name and the read
                // yields null, so a failed read looks the same as a null value.
                Log.TraceException(string.Format(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(31798), propertyName), exception);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetValueInternal(object value)
        {
            try
            {
                // This check comes before the null check, so even a null written to a read-only
                // tag produces a logged error.
                if (setter == null)
                {
                    throw new ArgumentException(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(31884));
                }
                // A null value is returned without calling the setter, so SetValue never assigns
                // null to the property.
                if (value == null)
                {
                    return;
                }
                lock (syncRoot)
                {
                    // IConvertible values are converted to the property type, with Nullable<T>
                    // unwrapped first; for example, the string "42" written to an int? property
                    // gives int as the target type and is stored as 42. Other values are passed
                    // through unchanged.
                    if (value is IConvertible)
                    {
                        setter(target, Convert.ChangeType(value, Nullable.GetUnderlyingType(dataType) ?? dataType, null));
                    }
                    else
                    {
                        setter(target, value);
                    }
                }
            }
            catch (Exception exception)
            {
                // The read-only exception, conversion failures and setter exceptions all end here;
                // each is logged with the property name and none is rethrown.
                Log.TraceException(string.Format(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(31930), new object[]
                {
                    propertyName
                }), exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyValueChanged(object sender, EventArgs args)
        {
            // The value is re-read from target instead of being taken from args, on whichever
            // thread raised the change and without taking syncRoot.
            object value = getter(target);
            ValueChangedEventArgs e = new ValueChangedEventArgs(value);
            // High-priority handlers run before low-priority ones, and both receive the original
            // sender and the same event args instance.
            if (HighPriorityValueChanged != null)
            {
                HighPriorityValueChanged(sender, e);
            }
            if (LowPriorityValueChanged != null)
            {
                LowPriorityValueChanged(sender, e);
            }
        }
    }
}
