/*
 * A mutable 2D point whose X and Y are stored through the NotifyObject base's SetBackingField,
 * including when the constructor sets them.
 */
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public class Point2D : NotifyObject
    {
        private double _x;
        private double _y;
    
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }
      
        public double X
        {
            get => _x;
            set => SetBackingField(ref _x, value);
        }
        
        public double Y
        {
            get => _y;
            set => SetBackingField(ref _y, value);
        }
        /// <summary>
        /// Averages each coordinate into a new point, for example (0,0) and (4,2) give (2,1). A
        /// null argument throws on the property read.
        /// </summary>
        public static Point2D GetMidPoint(Point2D firstPoint, Point2D secondPoint)
        {
            var firstPointX = firstPoint.X;
            var secondPointX = secondPoint.X;
            var firstPointY = firstPoint.Y;
            var secondPointY = secondPoint.Y;

            var midPointX = (firstPointX + secondPointX) / 2;
            var midPointY = (firstPointY + secondPointY) / 2;

            return new Point2D(midPointX, midPointY);
        }
    }
}
