/*
 * Holds the display control that every automation provider of one display shares.
 */
namespace Cognex.InSight.Controls.Display.UIA
{
	internal class SolmetorInSightDisplayContainer
	{
    public SolmetorInSightDisplayContainer(SolmetorInSightDisplay display)
    {
      Display = display;
    }

		public SolmetorInSightDisplay Display { get; }
	}
}
