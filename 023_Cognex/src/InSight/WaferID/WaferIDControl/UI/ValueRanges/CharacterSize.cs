using System.Drawing;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for CharacterSize.
	/// </summary>
	public sealed class CharacterSize
	{
		private CharacterSize()
		{
		}

        /// <summary>
        /// Character size limits as width by height; smallest is 5 by 6.
        /// </summary>
        public static readonly Size MinSize = new Size(5, 6); // MinX = 5 (for "I")
		public static readonly Size MaxSize = new Size(480,480);
	}
}
