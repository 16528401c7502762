/*
 * Manages adorners per container element through a manager instance that is obtained lazily from a
 * provider T. When a container registers, the manager builds a hooks object U, which is stored on
 * the container as an attached property. Unregister works only after Register for the same
 * container: it notifies the manager, clears the stored hooks and disposes them. The hooks own the
 * container's adorner layer and add factory-made adorners to its children. Those adorners are
 * removed when a render-time IsStillAdorned check returns false.
 */
using System.Windows.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class AdornerManager
    {
        public AdornerManager()
        { }

        protected internal abstract class AdornerManagerImpl<T,U> where T:class,ICogOnlyProvider<AdornerManagerImpl<T, U>>,new()
            where U:AdornerManagerImpl<T,U>.AdornerManagerHooks
        {
            #region AdornerManagerHooksProperty
            /// <summary>
            /// An attached property that holds the hooks of a registered container; a null value
            /// means the container is not registered, and both Register and Unregister depend on
            /// that.
            /// </summary>
            static readonly DependencyProperty AdornerManagerHooksProperty =
                DependencyProperty.RegisterAttached(
                    "AdornerManagerHooks", typeof(U), typeof(AdornerManagerImpl<T, U>));

            static U GetAdornerManagerHooks(UIElement obj)
            { return (U)obj.GetValue(AdornerManagerHooksProperty); }
            static void SetAdornerManagerHooks(UIElement obj, U hooks)
            { obj.SetValue(AdornerManagerHooksProperty, hooks); }
            #endregion

            #region OnlyProvider
            private static T _onlyProvider = null;
            private static Object _onlyProviderLock = new Object();
            /// <summary>
            /// Creates a single provider T on first use with double-checked locking, then returns
            /// the manager that the provider exposes; the manager is read from the provider on
            /// every access.
            /// </summary>
            private static AdornerManagerImpl<T, U> Only
            {
                get
                {
                    if (_onlyProvider == null)
                    {
                        lock (_onlyProviderLock)
                        {
                            if (_onlyProvider == null)
                            { _onlyProvider = new T(); }
                        }
                    }
                    return _onlyProvider.Only;
                }
            }
            #endregion

            internal static void Register(UIElement containerUIElement)
            {
                if (containerUIElement == null)
                    throw new ArgumentNullException("containerUIElement");
                // Registering the same container twice throws, so each container has at most one
                // hooks object.
                if (GetAdornerManagerHooks(containerUIElement) != null)
                    throw new Exception("containerUIElement already registered");
                U hooks = Only.OnRegister(containerUIElement);
                if (hooks == null)
                    throw new Exception("containerUIElement failed to register");
                SetAdornerManagerHooks(containerUIElement, hooks);
            }
            internal static void Unregister(UIElement containerUIElement)
            {
                if (containerUIElement == null)
                    throw new ArgumentNullException("containerUIElement");
                U hooks = GetAdornerManagerHooks(containerUIElement);
                if (hooks == null)
                    throw new Exception("containerUIElement not currently registered");
                // The manager is notified first and the stored hooks are cleared next. Dispose
                // then marks the hooks as disposing and refreshes the whole layer, so each
                // factory-made adorner that renders afterwards gets false from IsStillAdorned and
                // is removed.
                Only.OnUnregister(containerUIElement);
                SetAdornerManagerHooks(containerUIElement, null);
                hooks.Dispose();
            }


            protected abstract U OnRegister(UIElement parentUIElement);
            protected abstract void OnUnregister(UIElement parentUIElement);

            public abstract class AdornerManagerHooks : IDisposable
            {
                internal UIElement ContainerUIElement
                { get { return _container; } }
                private readonly UIElement _container;

                protected AdornerManagerHooks(UIElement container)
                {
                    if (container == null)
                        throw new ArgumentNullException();
                    _container = container;
                    // The container must already have an adorner layer above it at this point,
                    // because the layer is looked up only here and every later add, update and
                    // removal uses it.
                    _adornerLayer = AdornerLayer.GetAdornerLayer(container);
                }
                private readonly AdornerLayer _adornerLayer;
                private bool _disposing = false;


                #region IDisposable Members
                public void Dispose()
                {
                    _disposing = true;
                    OnDisposing();
                    _adornerLayer.Update();
                }
                protected abstract void OnDisposing();
                #endregion
                protected abstract ICogManagedAdornerFactory AdornerFactory
                { get; }

                protected void AddAdornerFor(UIElement uiElement)
                {
                    // At most one factory-made adorner is added per element; the update that
                    // follows re-renders that element's adorners in either case.
                    if (!HasAdornerFor(uiElement))
                        _adornerLayer.Add(AdornerFactory.Create(uiElement, IsStillAdorned));
                    _adornerLayer.Update(uiElement);
                }
                protected void RemoveAdornerFor(UIElement uiElement)
                {
                    // Nothing is removed directly here. The update re-renders the element's
                    // adorners, and a managed adorner that then gets false from IsStillAdorned is
                    // removed through that callback.
                    _adornerLayer.Update(uiElement);
                }

                protected bool HasAdornerFor(UIElement uiElement)
                {
                    Adorner[] adorners = _adornerLayer.GetAdorners(uiElement);
                    return adorners==null?false:adorners.Any(adorner=>AdornerFactory.FactoryCreated(adorner));
                }
                protected void RefreshAdornerFor(UIElement uiElement)
                { _adornerLayer.Update(uiElement); }
                protected void RefreshAdornerLayer()
                { _adornerLayer.Update(); }

                private bool IsStillAdorned(UIElement adornedElement)
                {
                    // An adorner stays only while the derived hooks still want it and Dispose has
                    // not started.
                    bool stillAdorned = OnQueryStillAdorned(adornedElement) && !_disposing;
                    if (!stillAdorned)
                    {
                        
                        // GetAdorners gives null for an element that has no adorners, so an empty
                        // array is used instead; only adorners that this factory made are removed,
                        // and then the whole layer is updated.
                        var vals = _adornerLayer.GetAdorners(adornedElement) ?? new Adorner[0];
                        vals
                            .ToList().Where(adorner => AdornerFactory.FactoryCreated(adorner))
                            .ToList().ForEach(adorner => _adornerLayer.Remove(adorner));
                        _adornerLayer.Update();
                    }
                    return stillAdorned;
                }
                protected abstract bool OnQueryStillAdorned(UIElement adornedElement);
            }

        }
    }
}
