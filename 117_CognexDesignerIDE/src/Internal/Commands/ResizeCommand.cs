/*
 * Resizes and rotates a set of rectangles. The PositioningCommand base calls SetPosition for each
 * element, which subtracts a Bounds offset from position and size and adds its rotation.
 */
using Cognex.Designer.Core;


namespace Cognex.Designer.IDE.Internal.Commands
{
    public class ResizeCommand : PositioningCommand<Bounds>
    {
        /// <summary>
        /// SetPosition reads this field rather than its args parameter, so a new value assigned
        /// through Offset changes later resizes.
        /// </summary>
        private Bounds offset;

        public ResizeCommand(IRectangle[] elements, Bounds offset)
            : base(elements, offset)
        {
            this.offset = offset;
        }

        public Bounds Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }
        
        protected override void SetPosition(IRectangle element, Bounds args)
        {
            element.X -= offset.Left;
            element.Y -= offset.Top;
            // Size only shrinks while the result stays positive: width 10 with offset width 4
            // becomes 6, but an offset width of 10 or 12 leaves it at 10.
            double privateWidth = element.Width - offset.Width;
            if (privateWidth > 0)
            {
                element.Width = privateWidth;
            }
            double heigth = element.Height - offset.Height;
            if (heigth > 0)
            {
                element.Height = heigth;
            }

            // rotation is set last because for AngularPositions it has impact on previous properties.
            element.Rotation += offset.Rotation;                    
        }
        protected override string GetCommandType()
        {
            return "Measure.ResizeCommand";
        }
    }
}
