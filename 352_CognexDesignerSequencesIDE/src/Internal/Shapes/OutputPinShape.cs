using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Shapes
{
    /// <summary>The shape of an output pin: links start at its tip, the middle of its right edge.</summary>
    public class OutputPinShape : PinShapeBase
    {
        public override Point HotPoint
        {
            get { return new Point(this.ActualWidth, this.ActualHeight / 2); }
        }
    }
}
