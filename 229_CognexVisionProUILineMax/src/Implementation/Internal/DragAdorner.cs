using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;


namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>
    /// Adorner that shows a visual copy of its adorned element at the mouse position during the drag-drop operation
    /// </summary>
    class DragAdorner : ManagedAdorner<DragAdorner.DragAdornerFactory>
    {
        internal class DragAdornerFactory : IManagedAdornerFactory
        {
            #region IManagedAdornerFactory Members

            /// <summary>
            /// The factory lets the generic manager build and recognise drag adorners without
            /// knowing their type.
            /// </summary>
            public Adorner Create(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned)
            {
                return new DragAdorner(adornedUIElement, isStillAdorned);
            }

            public bool FactoryCreated(Adorner existing)
            {
                return existing is DragAdorner;
            }

            #endregion
        }

        readonly VisualBrush _brush;


        /// <param name="adornedUIElement">
        /// Element to be renderer
        /// </param>
        /// <param name="isStillAdorned">
        /// function to be used for checking if it is still time to adorn it
        /// </param>
        DragAdorner(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned)
            : base(adornedUIElement, isStillAdorned)
        {
            // A null element would leave the brush without a visual, so construction fails at
            // once.
            if (adornedUIElement == null)
                throw new ArgumentNullException();

            // make sure that the element's visual brush is rendered from element's origin
            _brush = new VisualBrush(adornedUIElement);
            // Without these settings the brush would scale and center the visual inside the
            // rectangle, so the copy would no longer match the element's size and position.
            _brush.Stretch = Stretch.None;
            _brush.AlignmentX = AlignmentX.Left;
            _brush.AlignmentY = AlignmentY.Top;

            // the adorner must not be hit-test visible, otherwise it provide wrong context menus and mouse events
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (IsAdorning)
            {
                UIElement adornedUIElement = AdornedElement;
                Point adornedMousePosition = DragAdornerManager.ManagerImpl.ManagerHooks.GetMousePosition(adornedUIElement);
                // With no recorded offset the copy is drawn with its top-left corner at the
                // pointer.
                Vector dragStartOffset = (Vector)DragDropBehavior.GetDragStartOffset(adornedUIElement).GetValueOrDefault(new Point(0, 0));

                // Keeps the grab point under the pointer. Example: pointer at (120, 80) with the
                // item grabbed at offset (20, 10) draws the copy from (100, 70).
                Point rectOrigin = adornedMousePosition - dragStartOffset;
                // Descendant bounds give the size of everything the element renders, so the
                // rectangle holds the whole copy at its natural size.
                Size rectSize = VisualTreeHelper.GetDescendantBounds(adornedUIElement).Size;
                drawingContext.DrawRectangle(_brush, null, new Rect(rectOrigin, rectSize));
            }
        }

    }
}
