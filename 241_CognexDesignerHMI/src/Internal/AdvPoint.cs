using System.Runtime.Serialization;
using System.Windows;

namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// A point of a gradient brush (start, end, centre, origin) as the project file keeps it: X and Y,
    /// the shape the project converter's data contract of the same name reads.
    /// </summary>
    [DataContract(Name = "AdvPoint")]
    public struct AdvPoint
    {
        public AdvPoint(Point point)
        {
            X = point.X;
            Y = point.Y;
        }

        [DataMember(Order = 1)]
        public double X { get; set; }

        [DataMember(Order = 2)]
        public double Y { get; set; }

        public Point ToPoint()
        {
            return new Point(X, Y);
        }
    }
}
