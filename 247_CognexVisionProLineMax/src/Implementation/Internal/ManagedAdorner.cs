/*
 * Base class for adorners whose lifetime is decided by a callback. On each render, the adorner
 * asks the callback whether its element is still adorned; it draws only if so, and otherwise runs
 * OnDispose once. One factory of type T for each constructed generic type is created on first use
 * with double-checked locking.
 */
using System;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public abstract class ManagedAdorner<T>:Adorner where T:ICogManagedAdornerFactory, new()
    {
        private readonly Func<UIElement, bool> _isStillAdorned;
        private bool _disposed=false;

        protected ManagedAdorner(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned) : base(adornedUIElement)
        {
            if (isStillAdorned == null)
                throw new ArgumentNullException();
            _isStillAdorned = isStillAdorned;
        }

        #region Factory
        private static ICogManagedAdornerFactory _factory = null;
        private static Object _factoryLock = new Object();
        public static ICogManagedAdornerFactory Factory
        {
            get
            {
                if (_factory == null)
                {
                    lock (_factoryLock)
                    {
                        if (_factory == null)
                        { _factory = new T(); }
                    }
                }
                return _factory;
            }
        }
        #endregion

        /// <summary>
        /// Calls the callback again on every read, and that callback may remove this adorner from
        /// its layer.
        /// </summary>
        protected bool IsAdorning
        { get { return _isStillAdorned(AdornedElement); } }
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (_isStillAdorned(AdornedElement))
            {
                base.OnRender(drawingContext);
            }
            else if (!_disposed)
            {
                OnDispose();
                // The flag stops OnDispose from running again on later renders after the callback
                // first returns false.
                _disposed = true;
            }
        }
        protected virtual void OnDispose()
        { }
    }
}
