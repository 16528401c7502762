#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.VisionPro.Implementation.Internal;

#endregion Using Directives

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public partial class LineNormal : UserControl
    {
        /// <summary>
        /// Angle is the value handed out as drag data; the control does not change it itself during
        /// a drag.
        /// </summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(
            "Angle", typeof (double), typeof (LineNormal));

        /// <summary>
        /// Defaults to identity, so client and image coordinates coincide until a transform is
        /// supplied.
        /// </summary>
        public static readonly DependencyProperty ImageFromClientTransformProperty = DependencyProperty.Register(
            "ImageFromClientTransform", typeof(Transform), typeof(LineNormal), new UIPropertyMetadata(Transform.Identity));

        public LineNormal()
        {
            InitializeComponent();
            _gui.DragDataFactory = pos => Angle;
            // While dragging, reports a provisional angle (finished = false) without setting
            // Angle.
            _gui.ReceiveDragOverCallback = (startPos, currentPos, dragObject) =>
                                               {
                                                   // Measures the pointer from the centre of the dial,
                                                   // so the angle is about that centre, e.g. on a
                                                   // 100x100 dial the point (100,50) becomes (50,0).
                                                   var positionRelativeToCenter = new Point(
                                                       currentPos.X - _gui.ActualWidth/2,
                                                       currentPos.Y - _gui.ActualHeight/2);
                                                   var result = ClientAngleFromRawPoint(positionRelativeToCenter);

                                                   AngleManipulated.Raise(this, new CogAngleManipulatedEventArgs(result, false));
                                               };
            // On drop, reports the final angle with finished = true; the client decides whether to
            // store it in Angle.
            _gui.ReceiveDropCallback = (startPos, currentPos, dragObject) =>
                                           {
                                               var positionRelativeToCenter = new Point(
                                                   currentPos.X - _gui.ActualWidth/2,
                                                   currentPos.Y - _gui.ActualHeight/2);
                                               var result = ClientAngleFromRawPoint(positionRelativeToCenter);

                                               AngleManipulated.Raise(this, new CogAngleManipulatedEventArgs(result, true));
                                           };
        }
        /// <summary>
        /// Maps a centre-relative point through the inverse transform, then takes Atan2, giving
        /// radians in the range -PI to PI. A transform without an inverse would make this fail.
        /// </summary>
        private double ClientAngleFromRawPoint(Point rawPt)
        {
            var clientPt = ImageFromClientTransform.Inverse.Transform(rawPt);
            return Math.Atan2(clientPt.Y, clientPt.X);
        }

        public event EventHandler<CogAngleManipulatedEventArgs> AngleManipulated;

        public double Angle
        {
            get { return (double) GetValue(AngleProperty); }
            set { SetValue(AngleProperty,value); }
        }

        public Transform ImageFromClientTransform
        {
            get { return (Transform)GetValue(ImageFromClientTransformProperty); }
            set { SetValue(ImageFromClientTransformProperty, value); }
        }
    }

    /// <summary>
    /// EventArgs associated with LineNormal.AngleManipulated event.
    /// </summary>
    public class CogAngleManipulatedEventArgs : EventArgs
    {
        /// <summary>
        /// PUBLIC API.
        /// Creates a new CogAngleManipulatedEventArgs.
        /// </summary>
        /// <param name="manipulatedAngle">The angle to which the value of the
        /// LineNormal's GUI has been manipulated.
        /// </param>
        /// <param name="manipulationFinished">Indicates whether the manipulation
        /// finished.  If true, the manipulation is complete, so the client
        /// may consider it to be a "change" to the LineNormal.Angle value.
        /// If false, it isn't advisable to change the LineNormal angle because more
        /// manipulations may follow.
        /// </param>
        public CogAngleManipulatedEventArgs(double manipulatedAngle, bool manipulationFinished)
        {
            _manipulatedAngle = manipulatedAngle;
            _manipulationFinished = manipulationFinished;
        }

        /// <summary>
        /// PUBLIC API.
        /// The angle to which the value of the LineNormal's GUI has been manipulated.
        /// </summary>
        public double ManipulatedAngle
        {
            get { return _manipulatedAngle; }
        }
        private readonly double _manipulatedAngle;

        /// <summary>
        /// PUBLIC API.
        /// Indicates whether the manipulation finished.  If true, the 
        /// manipulation is complete, so the client may consider the 
        /// manipulation to be a "change" to the LineNormal.Angle value.
        /// If false, it isn't advisable to change the LineNormal
        /// angle because more manipulations may follow.
        /// </summary>
        public bool ManipulationFinished
        {
            get { return _manipulationFinished; }
        }
        private readonly bool _manipulationFinished;
    }
}
