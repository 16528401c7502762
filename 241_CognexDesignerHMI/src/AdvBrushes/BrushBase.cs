/*
 * Gives brush wrappers a common base: InternalBrush, Name and Clone forward to abstract methods
 * that each subclass implements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Cognex.Designer.HMI.AdvBrushes
{   
    public abstract class BrushBase : ICloneable
    {   
        public Brush InternalBrush
        {
            get { return GetInternalBrush(); }
        }

        public string Name
        {
            get { return GetName(); }
        }

        public object Clone()
        {
            return CreateClone();
        }

        /// <summary>
        /// Compares with the type's default equality comparer and assigns only when the value
        /// differs, returning true in that case, so subclasses can skip work for unchanged values.
        /// </summary>
        protected bool SetBackingField<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            return true;
        }

        protected abstract BrushBase CreateClone();

        protected abstract Brush GetInternalBrush();

        protected abstract string GetName();
    }
}
