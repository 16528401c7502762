/*
 * Lets UI containers register for managed adornment. Register asks the single instance supplied by
 * provider type T to build a hooks object through OnRegister, then stores that object on the
 * container in an attached property. Unregister calls OnUnregister, clears that property and
 * disposes the hooks, so a container must be unregistered before it can register again. The hooks
 * capture the container's AdornerLayer and add factory-made adorners to elements. They strip those
 * adorners once the subclass, or disposal, reports that an element is no longer adorned.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;

    public class AdornerManager
    {
        #region Constructors

        public AdornerManager()
        {
        }

        #endregion

        #region Protected Types

        /// <summary>
        /// T is a provider created with new() whose Only property yields the instance behind the
        /// static methods; U is the hooks type that subclasses return from OnRegister.
        /// </summary>
        protected internal abstract class AdornerManagerImpl<T, U>
            where T : class, IOnlyProvider<AdornerManagerImpl<T, U>>, new()
            where U : AdornerManagerImpl<T, U>.AdornerManagerHooks
        {
            #region Abstract Methods

            protected abstract U OnRegister(UIElement parentUIElement);

            protected abstract void OnUnregister(UIElement parentUIElement);

            #endregion

            #region Statics

            /// <summary>
            /// A null value means the container is not registered, which Register and Unregister
            /// both test. As a static of a generic type, it is separate for each T, U pair.
            /// </summary>
            private static readonly DependencyProperty AdornerManagerHooksProperty =
                DependencyProperty.RegisterAttached("AdornerManagerHooks",
                                                    typeof (U),
                                                    typeof (AdornerManagerImpl<T, U>));

            private static U GetAdornerManagerHooks(UIElement obj)
            {
                return (U) obj.GetValue(AdornerManagerHooksProperty);
            }

            private static void SetAdornerManagerHooks(UIElement obj, U hooks)
            {
                obj.SetValue(AdornerManagerHooksProperty, hooks);
            }

            private static T _onlyProvider;

            private static readonly object _onlyProviderLock = new object();

            // Return instance of single, managed instance.
            // Lazy instantiation.
            private static AdornerManagerImpl<T, U> Only
            {
                get
                {
                    // Double-checked locking: the second test inside the lock stops two threads
                    // that both saw null from creating two providers.
                    if (_onlyProvider == null)
                    {
                        lock (_onlyProviderLock)
                        {
                            if (_onlyProvider == null)
                            {
                                _onlyProvider = new T();
                            }
                        }
                    }
                    // The provider is created once, but its Only property is read on every call.
                    return _onlyProvider.Only;
                }
            }

            internal static void Register(UIElement containerUIElement)
            {
                #region Parameter validation

                if (containerUIElement == null)
                {
                    throw new ArgumentNullException("containerUIElement");
                }

                // A second Register would otherwise overwrite the stored hooks without disposing
                // them.
                if (GetAdornerManagerHooks(containerUIElement) != null)
                {
                    throw new Exception("containerUIElement already registered");
                }

                #endregion

                var amHooks = Only.OnRegister(containerUIElement);

                // A null result counts as failure and leaves the container unregistered.
                if (amHooks == null)
                {
                    throw new Exception("containerUIElement failed to register");
                }

                SetAdornerManagerHooks(containerUIElement, amHooks);
            }

            internal static void Unregister(UIElement containerUIElement)
            {
                #region Parameter validation

                if (containerUIElement == null)
                {
                    throw new ArgumentNullException("containerUIElement");
                }

                AdornerManagerHooks amHooks = GetAdornerManagerHooks(containerUIElement);

                if (amHooks == null)
                {
                    throw new Exception("containerUIElement not currently registered");
                }

                #endregion

                // The subclass is told while the hooks are still attached. The property is then
                // cleared so the container can register again, and the hooks are disposed last.
                Only.OnUnregister(containerUIElement);

                SetAdornerManagerHooks(containerUIElement, default(U));
                amHooks.Dispose();
            }

            #endregion

            /// <summary>
            /// Per-container state captured once at construction, plus a disposing flag that makes
            /// every later adornment check report false.
            /// </summary>
            public abstract class AdornerManagerHooks : IDisposable
            {
                #region Fields

                private readonly UIElement _container;

                private readonly AdornerLayer _adornerLayer;

                private bool _disposing;

                #endregion

                #region Constructors

                protected AdornerManagerHooks(UIElement container)
                {
                    #region Parameter validation

                    if (container == null)
                    {
                        throw new ArgumentNullException();
                    }

                    #endregion

                    _container = container;

                    // The container must already have an adorner layer above it; GetAdornerLayer
                    // returns null otherwise, and the layer is not looked up again.
                    _adornerLayer = AdornerLayer.GetAdornerLayer(container);
                }

                #endregion

                #region Abstract Methods

                protected abstract void OnDisposing();

                protected abstract bool OnQueryStillAdorned(UIElement adornedElement);

                #endregion

                #region Protected Methods

                protected void AddAdornerFor(UIElement uiElement)
                {
                    // Adds at most one factory-made adorner per element; the predicate handed to
                    // the factory routes back to IsStillAdorned.
                    if (!HasAdornerFor(uiElement))
                    {
                        _adornerLayer.Add(AdornerFactory.Create(uiElement,
                                                                adornedElement => IsStillAdorned(adornedElement)));
                    }

                    // I think this is correct. Update cascades to adorned object's children, but not to the adorned object...?
                    _adornerLayer.Update(uiElement);
                }

                /// <summary>
                /// Only schedules a layer update; the adorner is removed when IsStillAdorned next
                /// runs and OnQueryStillAdorned reports false for the element.
                /// </summary>
                protected void RemoveAdornerFor(UIElement uiElement)
                {
                    _adornerLayer.Update(uiElement);
                }

                protected bool HasAdornerFor(UIElement uiElement)
                {
                    var adorners = _adornerLayer.GetAdorners(uiElement);

                    // GetAdorners returns null when the element has none, and adorners the factory
                    // did not make are ignored.
                    return adorners != null &&
                           adorners.Any(adorner => AdornerFactory.FactoryCreated(adorner));
                }

                protected void RefreshAdornerFor(UIElement uiElement)
                {
                    _adornerLayer.Update(uiElement);
                }

                protected void RefreshAdornerLayer()
                {
                    _adornerLayer.Update();
                }

                protected abstract IManagedAdornerFactory AdornerFactory { get; }

                #endregion

                #region IDisposable

                public void Dispose()
                {
                    // Set before OnDisposing and the update, so any IsStillAdorned call from here
                    // on returns false.
                    _disposing = true;

                    OnDisposing();

                    // Do this to trigger removal of all pending adorners these will be processed in
                    // the AdornerLayer element's Render method (which, if this is not the root window of 
                    // the ESC, won't be processed until the window is actived/focused). At that point
                    // _disposing will be true, so all pending adorners will be removed.
                    _adornerLayer.Update();
                }

                #endregion

                #region Private Methods

                private bool IsStillAdorned(UIElement adornedElement)
                {
                    // Example: the subclass answers true but Dispose has run, so the result is
                    // false and the element's factory-made adorners are removed.
                    var stillAdorned = OnQueryStillAdorned(adornedElement) && !_disposing;

                    if (!stillAdorned)
                    {
                        // Remove any adorners from the adornedElement that the AdornerFactory created.
                        _adornerLayer.GetAdorners(adornedElement)?
                            .ToList()
                            .Where(adorner => AdornerFactory.FactoryCreated(adorner))
                            .ToList()
                            .ForEach(adorner => _adornerLayer.Remove(adorner));

                        // Finally, update the adorner so any items added or removed will be ready for the next render cycle.
                        _adornerLayer.Update();
                    }

                    return stillAdorned;
                }

                #endregion

                #region Internal PropertiesAndFields

                internal UIElement ContainerUIElement
                {
                    get { return _container; }
                }

                #endregion
            }
        }

        #endregion
    }
}
