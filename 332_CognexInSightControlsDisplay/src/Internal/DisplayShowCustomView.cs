using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
    // While this may seem like any other DynamicValue, it is registered in a different
    // way and allowed to take part in a heirarchy that is not under the ancestry
    // of the SolmetorInSightDisplay.  As such, we don't know its parent and can't remove it
    // from the parent's collection of dynamic values.
	//-----------------------------------------------------------------------------
    internal sealed class DisplayShowCustomView : DynamicValueBoolean
    {
		//-------------------------------------------------------------------------
		public	DisplayShowCustomView(SolmetorInSightDisplay display)
		{
			// The display is kept but this value is not tied into the display's own set of dynamic
			// values, so it has to be cleaned up apart from that set.
			this.mDisplay	= display;
		}
		//-------------------------------------------------------------------------
    	private	SolmetorInSightDisplay	mDisplay;
    } // End of class DisplayShowCustomView
} // End of namespace ...Display.Internal
