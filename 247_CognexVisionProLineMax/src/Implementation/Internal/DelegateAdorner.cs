/*
 * An adorner whose drawing comes entirely from a callback, which receives the drawing context and
 * the adorned element on every render; a null callback is rejected at construction.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.VisionPro;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class DelegateAdorner : Adorner
    {
        private readonly Action<DrawingContext,UIElement> _onRenderAction;

        public DelegateAdorner(UIElement adornedElement, Action<System.Windows.Media.DrawingContext, UIElement> onRenderAction) : base(adornedElement)
        {
            if (onRenderAction == null)
                throw new ArgumentNullException();
            _onRenderAction = onRenderAction;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            _onRenderAction(drawingContext, AdornedElement);
        }
    }
}
