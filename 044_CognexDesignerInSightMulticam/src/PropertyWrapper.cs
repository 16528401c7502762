/*
 * Wraps one property of a target object so that optional caller-supplied callbacks can decide
 * whether it is available, react to it being shown with its current value, and react to clicks.
 * Any callback left null falls back to a default.
 */
using System;
using System.Windows;

namespace Cognex.Designer.InSight.Multicam
{
    internal class PropertyWrapper<T> : PropertyWrapperContracts.PropertyWrapperBase<T>, PropertyWrapperContracts.IPropertyWrapperCallbacks
    {
        private readonly Func<T, bool> isAvailable;
        private readonly Action<T> onShow;
        private readonly Action onClick;

        /// <summary>
        /// Leaves all three callbacks null, so IsAvailable returns true and Show and Click do
        /// nothing.
        /// </summary>
        public PropertyWrapper()
        {
        }

        public PropertyWrapper(object objectToModify, SimplePropertyDescriptor<T> propertyDescriptor, Func<T, bool> isAvailable, Action<T> onShow, Action onClick)
            : base(objectToModify, propertyDescriptor)
        {
            this.isAvailable = isAvailable;
            this.onShow = onShow;
            this.onClick = onClick;
        }

        public bool IsAvailable()
        {
            if (this.isAvailable != null)
            {
                return this.isAvailable(this.CurrentValue());
            }
            // With no predicate, the property counts as available.
            return true;
        }

        public void Show()
        {
            if (this.onShow != null)
            {
                this.onShow(this.CurrentValue());
            }
        }

        public void Click()
        {
            if (this.onClick != null)
            {
                this.onClick();
            }
        }
    }
}
