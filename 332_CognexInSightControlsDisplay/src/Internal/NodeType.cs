/*
 * Gives the three node kinds explicit values starting at one.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	internal enum NodeType { Setup = 1, Pose = 2, Results = 3 }
}
