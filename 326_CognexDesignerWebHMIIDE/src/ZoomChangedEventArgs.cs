/*
 * Holds a zoom level and an index, both set once by the constructor and read-only outside it.
 */
using System;

namespace Cognex.Designer.WebHMI.IDE
{
	public class ZoomChangedEventArgs
	{
		public double Level
		{
			get;
			private set;
		}

		public int Index
		{
			get;
			private set;
		}

		public ZoomChangedEventArgs(double level, int index)
		{
			Level = level;
			Index = index;
		}
	}
}
