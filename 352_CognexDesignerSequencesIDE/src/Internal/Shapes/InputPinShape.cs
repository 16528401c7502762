using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Shapes
{
    /// <summary>The shape of an input pin: links end at the middle of its left edge.</summary>
    public class InputPinShape : PinShapeBase
    {
        public override Point HotPoint
        {
            get { return new Point(0, this.ActualHeight / 2); }
        }
    }
}
