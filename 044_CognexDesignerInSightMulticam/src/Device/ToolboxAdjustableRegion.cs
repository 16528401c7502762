using System;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
	[Serializable]
	public class ToolboxAdjustableRegion: ICloneable
	{
	    public double X { get; set; }
	    public double Y { get; set; }

		public double Width { get; set; }

		public double Height { get; set; }

		// The adjustable values under the names the device's focus region check gives them: the
		// region's x and y, its width in columns and its height in rows.
		public double XRegionAdjustableValue => X;
		public double YRegionAdjustableValue => Y;
		public double RColumnAdjustableValue => Width;
		public double RRowAdjustableValue => Height;

        /// <summary>
        /// Output the values with ToString formatting
        /// </summary>
        public string Coordinates => string.Format("X = {0}, Y = {1}, Width = {2}, Height = {3}", X, Y, Width, Height);


		public ToolboxAdjustableRegion()
		{
			
		}

		public ToolboxAdjustableRegion(double x, double y, double w, double h)
		{
			X = x;
			Y = y;
			Width = w;
			Height = h;
		}

        public ToolboxAdjustableRegion(SolmetorCogRegion region)
		{
			// A null region leaves all four values at zero instead of throwing.
			if (region != null)
			{
				X = region.X;
				Y = region.Y;
				Width = region.Width;
				Height = region.Height;
			}
		}

        public SolmetorCogRegion ToSolmetorCogRegion()
        {
            // Only position and size carry over; angle, curve and the display flags are reset to
            // fixed values on every conversion.
            const double angle = 0.0;
            const double curve = 0.0;
            const bool isPositive = false;
            const bool isVisible = false;
            const bool isSelected = false;
            const bool isPositionDependent = false;
            const int lineColor = -16777077;
            const string tag = "";

            // This version's region carries position, size and rotation only (the curve, flags, colour and tag are the display's).
            return new SolmetorCogRegion { X = this.X, Y = this.Y, Width = this.Width, Height = this.Height, Rotation = angle };
        }

        public object Clone()
        {
            // A shallow copy is enough because every field is a double.
            return MemberwiseClone();
        }

		public override string ToString()
		{
			// The output looks like the type name followed by the coordinates in brackets.
			return string.Format("{0}({1})", base.ToString(), this.Coordinates);
		}
	}
}
