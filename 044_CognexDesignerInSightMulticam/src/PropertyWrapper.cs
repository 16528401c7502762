using System;
using System.Windows;

namespace Cognex.Designer.InSight.Multicam
{
    /// <summary>
    /// Wraps one property for an editor; each callback is optional, and a missing one means the
    /// property counts as available and showing or clicking does nothing.
    /// </summary>
    internal class PropertyWrapper<T> : PropertyWrapperBase.FsmwlBM4RWIpSkREJw<T>, PropertyWrapperCallbacks.Wuw8gXDf3c3YiPPlwN
    {
        private readonly Func<T, bool> isAvailable;
        private readonly Action<T> onShow;
        private readonly Action onClick;

        /// <summary>
        /// Leaves all three callbacks null, so the wrapper is always available and inert.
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

        public bool Lc3MGYiPPl()
        {
            if (this.isAvailable != null)
            {
                // Reads the property's current value on every call and passes it to the predicate.
                return this.isAvailable(this.U5mXpvhb3W());
            }
            return true;
        }

        public void UN1MRgTCkH()
        {
            if (this.onShow != null)
            {
                this.onShow(this.U5mXpvhb3W());
            }
        }

        public void xm5MYXV2WM()
        {
            if (this.onClick != null)
            {
                this.onClick();
            }
        }
    }
}
