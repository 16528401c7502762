using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Controls.Internal
{
    /// <summary>
    /// Part 241's group element (no part held it; written from its callers, the page editor's grouping
    /// command and edit actions of part 180): an element that holds other elements on its own canvas,
    /// placed relative to the group's origin. The page editor sizes it to the bounds of the grouped
    /// elements and keeps that first size in InitialWidth and InitialHeight.
    /// </summary>
    [TypeName("Group")]
    public class Group : Element, IProjectComponentContainer, INotifyCollectionChanged
    {
        private readonly Canvas canvas = new Canvas();
        private readonly ElementComponentContainer elementContainer;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public Group()
        {
            Content = canvas;
            elementContainer = new ElementComponentContainer(this, AddToCanvas, RemoveFromCanvas, RegisterChild, typeof(IElement));
        }

        /// <summary>The width the group had when its elements were grouped.</summary>
        [Saved]
        public double InitialWidth { get; set; }

        /// <summary>The height the group had when its elements were grouped.</summary>
        [Saved]
        public double InitialHeight { get; set; }

        public IEnumerable<IProjectComponent> ChildComponents => elementContainer.Children;

        public IEnumerable<IElement> ChildElements => ChildComponents.OfType<IElement>();

        public void AddChild(IProjectComponent component)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => AddChild(component));
                return;
            }
            elementContainer.AddChild(component);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new[] { component }));
        }

        /// <summary>Any element may be grouped except a page.</summary>
        public bool CanContain(Type childType, ProjectContent childComponent = null)
        {
            return TypeHelper.IsSubType(childType, typeof(IElement)) && !TypeHelper.IsSubType(childType, typeof(Page));
        }

        public void Clear()
        {
            foreach (var component in ChildComponents.ToArray())
            {
                elementContainer.RemoveChild(component);
            }
        }

        public bool ContainsChild(string name) => elementContainer.ContainsChild(name);

        public T[] GetAll<T>() => ChildComponents.OfType<T>().ToArray();

        public IProjectComponent GetChild(string name) => elementContainer.GetChild(name);

        public void RemoveChild(IProjectComponent component)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => RemoveChild(component));
                return;
            }
            elementContainer.RemoveChild(component);
        }

        public void RemoveChild(string name) => RemoveChild(GetChild(name));

        public override void Registered()
        {
            base.Registered();
            elementContainer.Registered();
        }

        protected override bool GetContainerSupport() => true;

        private void AddToCanvas(IProjectComponent c)
        {
            // WPF keeps a visual in one panel only, so a component still held elsewhere is detached first.
            if (c.Parent != null && !Equals(c.Parent, this))
            {
                c.Parent.RemoveChild(c);
            }
            if (c is IElement element)
            {
                canvas.Children.Add(element.Content);
            }
        }

        private void RegisterChild(IProjectComponent c)
        {
            // An element with a handle is registered already.
            if (c is IElement element && element.Handle == null)
            {
                Locator.Current.GetInstance<IRegister>().RegisterComponent(element, c.Name, this);
                Locator.Current.GetInstance<IPublisher>().PublishAll(element);
                element.Prepare();
            }
        }

        private void RemoveFromCanvas(IProjectComponent c)
        {
            if (c is IElement element)
            {
                if (element.Handle != null)
                {
                    Locator.Current.GetInstance<IComponentFactory>().DeleteComponent(element);
                }
                canvas.Children.Remove(element.Content);
            }
        }
    }
}
