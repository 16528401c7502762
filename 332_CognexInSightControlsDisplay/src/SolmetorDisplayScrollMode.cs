/*
 * COM-visible scroll target, where None is -1, followed by Image at 0 and Grid at 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
	[ComVisible(true)]
	[Guid("A0240520-3320-49DB-8A79-D40F6CE34092")]
	public enum SolmetorDisplayScrollMode 
	{ 
		None = -1, 
		Image, 
		Grid
	}
}
