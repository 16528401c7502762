/*
 * Pairs an integer id with detected points in readonly fields; the list is stored as passed.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
	public class FrustumDetectionResult
	{
		public readonly List<Point3D> Points;
		public readonly int Id;

		public FrustumDetectionResult(int id, List<Point3D> points)
		{
			Points = points;
			Id = id;
		}
	}
}
