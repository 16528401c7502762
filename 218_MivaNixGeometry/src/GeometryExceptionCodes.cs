/*
 * Plain numeric codes 0, 1 and 2, with 0 standing for NoException.
 */
namespace MivaNix.Geometry
{
	public enum GeometryExceptionCodes
	{
		NoException				      = 0,
		FitInsufficientPointsException   = 1,
		FitAmbiguousDataException		  = 2,
	} // end GeometryExceptionCodes
}
