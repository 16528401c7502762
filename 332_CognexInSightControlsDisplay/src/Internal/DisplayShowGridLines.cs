using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	//-----------------------------------------------------------------------------
    internal sealed class DisplayShowGridLines : DynamicValueBoolean
    {
		//-------------------------------------------------------------------------
		public DisplayShowGridLines()
            : base(true)
		{
		}
    } // End of class DisplayShowGridLines
} // End of Namespace ...Display.Internal
