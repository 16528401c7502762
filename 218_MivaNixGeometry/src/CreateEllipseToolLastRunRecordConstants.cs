/*
 * Flag enum holding only None, with no bits, and All, with every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateEllipseLastRunRecordConstants : uint
	{
		None     = 0,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateEllipseToolLastRunRecordConstants
}
