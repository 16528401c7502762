/*
 * Holds small and large device bitmaps, plain and connected; each property stays null until set.
 */
using System.Drawing;


namespace Cognex.Explorer.ServiceModel
{
	public class InSightImages
	{
		public Bitmap SmallImage { get; set; }
		public Bitmap LargeImage { get; set; }
		public Bitmap SmallConnectedImage { get; set; }
		public Bitmap LargeConnectedImage { get; set; }
	}
}
