/*
 * Keeps one control property in step with one property of a source object, in one direction only.
 * The constructor holds the control weakly and the source strongly, subscribes to the source's
 * PropertyChanged when it implements INotifyPropertyChanged, and pushes the current value once.
 * Each later notification naming the source property pushes again. Once the control has been
 * collected, the binding detaches itself through Remove.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Common;
using JetBrains.Annotations;

namespace Cognex.Controls.DataBinding
{
    internal class OneWayBinding<TControl>
        where TControl : Control
    {
        [NotNull]
        [ItemNotNull]
        private readonly WeakReference<TControl> mTarget;

        [NotNull]
        private readonly object mSource;

        [NotNull]
        private readonly PropertyInfo mSourceProperty;

        [NotNull]
        private readonly PropertyInfo mTargetProperty;

        public OneWayBinding(TControl target, [NotNull] PropertyInfo targetProperty, [NotNull] object source, [NotNull] PropertyInfo sourceProperty)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (targetProperty == null)
            {
                throw new ArgumentNullException("targetProperty");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (sourceProperty == null)
            {
                throw new ArgumentNullException("sourceProperty");
            }

            // The weak reference lets the control be collected even while the source's event still
            // holds this binding.
            this.mTarget = new WeakReference<TControl>(target);
            this.mTargetProperty = targetProperty;
            this.mSource = source;
            this.mSourceProperty = sourceProperty;
            var pci = source as INotifyPropertyChanged;
            if (pci != null)
            {
                pci.PropertyChanged += this.source_PropertyChanged;
            }

            this.PushToTarget();
        }

        public void Remove()
        {
            var property = this.mSource as INotifyPropertyChanged;
            if (property != null)
            {
                property.PropertyChanged -= this.source_PropertyChanged;
            }

            this.mTarget.SetTarget(default(TControl));
        }

        private void PushToTarget()
        {
            TControl target;
            if (this.mTarget.TryGetTarget(out target))
            {
                try
                {
                    var value = this.mSourceProperty.GetValue(this.mSource);
                    // Convert.ChangeType adapts the value, e.g. int 5 becomes 5m for a decimal
                    // target; a null value for a value-type target, or a value that cannot
                    // convert, throws and is logged instead of reaching the caller.
                    value = Convert.ChangeType(value, this.mTargetProperty.PropertyType);
                    this.mTargetProperty.SetValue(target, value);
                }
                catch (Exception ex)
                {
                    ex.LogAndDebug();
                }
            }
            else
            {
                this.Remove();
            }
        }

        private void source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A notification with a null or empty PropertyName does not equal the property's name,
            // so it causes no push.
            if (string.Equals(e?.PropertyName, this.mSourceProperty?.Name))
            {
                this.PushToTarget();
            }
        }
    }
}
