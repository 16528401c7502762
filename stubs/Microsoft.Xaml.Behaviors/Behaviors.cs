// Stands in for Behavior, Behavior<T>, BehaviorCollection and Interaction of the Microsoft.Xaml.Behaviors library:
// a behavior is attached to one element (its AssociatedObject) through the element's behavior collection
// (Interaction.GetBehaviors), and is told when it is attached and detached.
using System;
using System.Collections.ObjectModel;
using System.Windows;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _associatedType;

        protected Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        public DependencyObject AssociatedObject { get; private set; }

        protected Type AssociatedType => _associatedType;

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The behavior is attached to another object already");
            }
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException("The behavior can't be attached to a " + dependencyObject.GetType().Name);
            }
            AssociatedObject = dependencyObject;
            OnAssociatedObjectChanged();
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
            OnAssociatedObjectChanged();
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        internal virtual void OnAssociatedObjectChanged()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior()
            : base(typeof(T))
        {
        }

        public new T AssociatedObject => (T)base.AssociatedObject;
    }

    public sealed class BehaviorCollection : ObservableCollection<Behavior>
    {
        internal BehaviorCollection(DependencyObject owner)
        {
            Owner = owner;
        }

        public DependencyObject Owner { get; }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(Owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(Owner);
        }

        protected override void ClearItems()
        {
            foreach (var b in this)
            {
                b.Detach();
            }
            base.ClearItems();
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
