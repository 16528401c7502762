/*
 * Lets an object register NotifyProperty values and switch all of them between local and design
 * mode together. Each registration creates a NotifyProperty and appends it to one list, and that
 * list is what EnterDesignMode, ExitDesignMode and Reset walk. Reads and writes go through the
 * property itself, so the value seen depends on that property's current mode.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core.ObjectModel
{
    public class NotificationObject : NotifyObject, INotifyObject
    {
        /// <summary>
        /// Holds every property registered through either RegisterNotificationProperty overload; it
        /// only grows, and duplicate names are kept as separate entries.
        /// </summary>
        private readonly List<NotifyProperty> ComponentProperties;

        public NotificationObject()
        {
            ComponentProperties = new List<NotifyProperty>();
        }

        /// <summary>
        /// A property registered after this call starts in local mode and stays there until design
        /// mode is entered again.
        /// </summary>
        public void EnterDesignMode()
        {
            foreach (var notifyProperty in ComponentProperties)
            {
                notifyProperty.SetToDesign();
            }
        }

        public void ExitDesignMode()
        {
            foreach (var notifyProperty in ComponentProperties)
            {
                notifyProperty.SetToLocal();
            }
        }
        
        /// <summary>
        /// Value is mode-dependent: in design mode it is the design value, or the default if that
        /// is null; otherwise it is the local value, or the default if that is null.
        /// </summary>
        public object GetValue(NotifyProperty prop)
        {
            return prop.Value;
        }

        /// <summary>
        /// This ignores the mode, so it returns the local value, or the default when no local value
        /// is set.
        /// </summary>
        public object GetValueLocal(NotifyProperty prop)
        {
            return prop.LocalValue ?? prop.DefaultValue;
        }

        public void ResetValue(NotifyProperty prop)
        {
            prop.SetLocal(prop.DefaultValue);
        }

        /// <summary>
        /// In design mode the value is stored without validation and without the change-applied
        /// callback.
        /// </summary>
        public void SetValue(NotifyProperty prop, object value)
        {
            prop.SetLocal(value);
        }
		
        public NotifyProperty RegisterNotificationProperty(string name, Type dataType, object defaultValue, object designValue)
        {
            NotifyProperty c = new NotifyProperty(name, dataType, defaultValue, designValue);
            ComponentProperties.Add(c);
            return c;
        }

        /// <summary>
        /// If the validation delegate returns false in local mode, the old local value is kept; the
        /// change-applied delegate runs after each accepted local set and on every mode switch.
        /// </summary>
        public NotifyProperty RegisterNotificationProperty(string name, Type dataType, object defaultValue, object designValue, ValidateChange validationDelegate, ChangeApplied changeAppliedDelegate)
        {
            NotifyProperty c = new NotifyProperty(name, dataType, defaultValue, designValue, validationDelegate, changeAppliedDelegate);
            ComponentProperties.Add(c);
            return c;
        }

        public void Reset()
        {
            foreach (var notifyProperty in ComponentProperties)
            {
                notifyProperty.SetLocal(notifyProperty.DefaultValue);
            }
        }
		
        [Obsolete]
        public virtual void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
		
        public delegate void ChangeApplied();
        public delegate bool ValidateChange(object value);
    }
}
