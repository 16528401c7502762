/*
 * User grid opacity, starting at 0.75; the setter clamps any value into 0.0–1.0 before storing it,
 * so 1.5 is kept as 1.0 and −0.2 as 0.0.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	//-----------------------------------------------------------------------------
	internal sealed class DisplayGridOpacity : DynamicValueDouble
	{
		//---------------------------------------------------------------------------
		public DisplayGridOpacity()
			: base(0.75)
		{
		}

		//---------------------------------------------------------------------------
		public override double Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				if (value < 0.0)
				{
					value = 0.0;
				}
				else if (value > 1.0)
				{
					value = 1.0;
				}
				base.Value = value;
			}
		}
	}
}
