using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	//-----------------------------------------------------------------------------
    internal sealed class DisplayShowGrid : DynamicValueBoolean
    {
		//-------------------------------------------------------------------------
		public DisplayShowGrid()
		{
		}
    } // End of class DisplayShowGrid
} // End of Namespace ...Display.Internal
