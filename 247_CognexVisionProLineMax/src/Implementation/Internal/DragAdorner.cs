/*
 * Draws a copy of an element at the mouse position through a VisualBrush, so the copy follows the
 * element's current appearance. The image is drawn only while the adorner is still in use. The
 * nested factory creates these adorners for the adorner manager and recognizes them by type, so
 * the manager finds and removes only drag adorners.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.VisionProUI.LineMax.Implementation.Internal;


namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    internal class DragAdorner : ManagedAdorner<DragAdorner.DragAdornerFactory>
    {
        private readonly VisualBrush _brush;
        private DragAdorner(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned)
            : base(adornedUIElement, isStillAdorned)
        {
            if (adornedUIElement == null)
                throw new ArgumentNullException();
            _brush = new VisualBrush(adornedUIElement);
            _brush.Stretch = Stretch.None;
            _brush.AlignmentX = AlignmentX.Left;
            _brush.AlignmentY = AlignmentY.Top;
            // Hit testing is off, so the image under the cursor takes no mouse input.
            IsHitTestVisible = false;
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (!IsAdorning)
                return;
            UIElement assocUIElement = AdornedElement;
            Point mousePos = DragAdornerManager.ManagerImpl.ManagerHooks.GetMousePosition(assocUIElement);
            // The offset is the grab point within the element, or 0,0 when none is stored.
            // Subtracting it keeps that point under the cursor: with the mouse at 100,80 and an
            // offset of 10,5, the image is drawn from 90,75.
            Vector dragOffset =(Vector)(DragDropBehavior.GetDragStartOffset(assocUIElement)??new Point(0,0));
            Point topLeft = mousePos - dragOffset;
            Size size = VisualTreeHelper.GetDescendantBounds(assocUIElement).Size;
           
            drawingContext.DrawRectangle(_brush, null, new Rect(topLeft, size));
        }


        internal class DragAdornerFactory : ICogManagedAdornerFactory
        {


            #region ICogManagedAdornerFactory Members

            public Adorner Create(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned)
            {return new DragAdorner(adornedUIElement,isStillAdorned);}

            #endregion

            #region ICogManagedAdornerFactory Members
            public bool FactoryCreated(Adorner existing)
            {
                return existing is DragAdorner;
            }
            #endregion
        }



    }
}
