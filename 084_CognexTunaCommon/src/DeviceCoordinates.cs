/*
 * Holds the four Point3D corners of a working section, taken by position from a list and exposed
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;
using Cognex.Tuna.Common.Properties;

namespace Cognex.Tuna.Common
{
	public class DeviceCoordinates
	{
		private readonly Point3D _ul;

		private readonly Point3D _ur;

		private readonly Point3D _dl;

		private readonly Point3D _dr;

		public Point3D ul => _ul;

		public Point3D ur => _ur;

		public Point3D dl => _dl;

		public Point3D dr => _dr;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DeviceCoordinates(List<Point3D> workingSection)
		{
			// Any count other than four, such as three or five points, throws with the resource
			// message before any field is set.
			if (workingSection.Count != 4)
			{
				throw new Exception(Resources.InvalidDeviceCoordinatesDefinition);
			}
			// Order matters: index 0 becomes ul, 1 becomes ur, 2 becomes dl and 3 becomes dr.
			_ul = workingSection[0];
			_ur = workingSection[1];
			_dl = workingSection[2];
			_dr = workingSection[3];
		}
	}
}
