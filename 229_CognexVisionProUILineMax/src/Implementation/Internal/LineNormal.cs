/*
 * Turns drags inside _gui into angle events. On each drag-over, and on the final drop, the pointer
 * position is taken relative to the element's centre and mapped back through the inverse of
 * ImageFromClientTransform. AngleManipulated is then raised with the resulting angle, flagged
 * unfinished while dragging and finished on drop. The current Angle value is what a drag carries
 * as its data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    public partial class LineNormal : UserControl
    {
        #region Public Constructors

        /// <summary>
        /// Custom craft Constructor
        /// </summary>
        public LineNormal()
        {
            // Creates _gui, so the callbacks below can only be wired after this call.
            InitializeComponent();

            _gui.DragDataFactory = pos => Angle;
            _gui.ReceiveDragOverCallback = (startPos, currentPos, dragObject) =>
                                              {
                                                  // Shifts the origin to the centre of _gui. Example:
                                                  // in a 100x100 element, a pointer at (100, 50) gives
                                                  // (50, 0), an angle of 0 with the default identity
                                                  // transform. A pointer at (50, 0) gives (0, -50), an
                                                  // angle of -pi/2, since y grows downward.
                                                  var rawPt = new Point(currentPos.X - _gui.ActualWidth / 2, currentPos.Y - _gui.ActualHeight / 2);
                                                  var clientAngle = ClientAngleFromRawPoint(rawPt);
                                                  AngleManipulated?.Invoke(this, new AngleManipulatedEventArgs(clientAngle, false));
                                              };  
            // Same computation as the drag-over callback, with only the finished flag differing,
            // so a change to one should be mirrored in the other.
            _gui.ReceiveDropCallback = (startPos, currentPos, dragObject) =>
                                     {
                                         var rawPt = new Point(currentPos.X - _gui.ActualWidth / 2, currentPos.Y - _gui.ActualHeight / 2);
                                         var clientAngle = ClientAngleFromRawPoint(rawPt);
                                         AngleManipulated?.Invoke(this, new AngleManipulatedEventArgs(clientAngle, true));
                                     };
        }

        #endregion

        #region Public DependancyProperties

        /// <summary>
        /// Gets or sets the Angle property.
        /// </summary>
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        /// <summary>
        /// Identifies the Angle dependency property.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(LineNormal));

        /// <summary>
        /// Gets or sets the ImageFromClientTransform property.
        /// </summary>
        public Transform ImageFromClientTransform
        {
            get { return (Transform)GetValue(ImageFromClientTransformProperty); }
            set { SetValue(ImageFromClientTransformProperty, value); }
        }

        /// <summary>
        /// Identifies the ImageFromClientTransform dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageFromClientTransformProperty =
            DependencyProperty.Register("ImageFromClientTransform",
                                        typeof (Transform),
                                        typeof (LineNormal),
                                        new UIPropertyMetadata(Transform.Identity));

        #endregion
    }
}
