/*
 * Adds a rotation delta to each rectangle's angle and keeps the result between -180 and 180.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{    
    public class RotateCommand : PositioningCommand<double>
    {
        public RotateCommand(IRectangle[] elements, double rotation) : base(elements, rotation)
        {
        }
        
        protected override void SetPosition(IRectangle element, double args)
        {
            double Rotate = element.Rotation + args;
            // Out-of-range results clamp rather than wrap, so 170 plus 30 gives 180, not -160.
            if (Rotate < -180)
            {
                Rotate = -180;
            }
            else if (Rotate > 180)
            {
                Rotate = 180;
            }
            element.Rotation = Rotate;
        }

        protected override string GetCommandType()
        {
            return "Measure.RotateCommand";
        }
    }
}
