/*
 * Base for adorners that check on every render whether their element should still be adorned.
 * While the predicate says yes, they render normally; the first time it says no, they run
 * OnDispose once. Each closed type also owns one lazily created factory instance of T.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public abstract class ManagedAdorner<T> : Adorner
        where T : IManagedAdornerFactory, new()
    {
        #region Fields

        /// <summary>
        /// Static in a generic type, so each closed ManagedAdorner&lt;T&gt; type has its own
        /// factory and lock.
        /// </summary>
        private static IManagedAdornerFactory _factory = null;

        private static object _factoryLock = new object();

        private readonly Func<UIElement, bool> _isStillAdorned;

        #endregion

        #region Constructors

        protected ManagedAdorner(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned)
            : base(adornedUIElement)
        {
            #region Parameter validation

            if (isStillAdorned == null)
            {
                throw new ArgumentNullException();
            }

            #endregion

            _isStillAdorned = isStillAdorned;
        }

        #endregion

        #region Props

        public static IManagedAdornerFactory Factory
        {
            get
            {
                if (_factory == null)
                {
                    lock (_factoryLock)
                    {
                        if (_factory == null)
                        {
                            _factory = new T();
                        }
                    }
                }

                return _factory;
            }
        }

        /// <summary>
        /// Evaluates the predicate on every read. A predicate may have side effects: the one
        /// AdornerManagerHooks passes to its factory removes adorners when it returns false.
        /// </summary>
        protected bool IsAdorning
        {
            get { return _isStillAdorned(AdornedElement); }
        }

        #endregion

        #region Protected Overrides

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_isStillAdorned(AdornedElement))
            {
                base.OnRender(drawingContext);
            }
            else
            {
                if (!_disposed)
                {
                    OnDispose();
                    // The flag keeps OnDispose from running again on later renders.
                    _disposed = true;
                }
            }
        }

        private bool _disposed;

        protected virtual void OnDispose()
        {
        }

        #endregion
    }
}
