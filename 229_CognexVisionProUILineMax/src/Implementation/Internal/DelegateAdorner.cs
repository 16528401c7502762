/*
 * Adorner whose drawing comes from a delegate: each render pass hands the delegate the
 * DrawingContext and the adorned element, so callers can draw without subclassing.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class DelegateAdorner : Adorner
    {
        #region Fields

        private readonly Action<DrawingContext, UIElement> _onRenderAction;

        #endregion

        #region Constructors

        public DelegateAdorner(UIElement adornedElement, Action<DrawingContext, UIElement> onRenderAction)
            : base(adornedElement)
        {
            #region Parameter validation

            // Required, since OnRender calls the delegate unconditionally.
            if (onRenderAction == null)
            {
                throw new ArgumentNullException();
            }

            #endregion

            _onRenderAction = onRenderAction;
        }

        #endregion

        #region Protected Overrides

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Nothing is drawn beyond what the delegate draws.
            _onRenderAction(drawingContext, AdornedElement);
        }

        #endregion
    }
}
