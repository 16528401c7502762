/*
 * Computes the grid opacity actually in effect. It is 1.0 while reference ranges are being edited
 * or when neither the image nor the graphics is shown, and the user's DisplayGridOpacity setting
 * otherwise. Value calls Validate and then returns the cached result, which only Update writes.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	// Whether opacity is in effect right now depends on more than DisplayGridOpacity.
	//-----------------------------------------------------------------------------
	internal sealed class DisplayGridOpacityNow : DynamicValueComputed
	{
		//---------------------------------------------------------------------------
		public DisplayGridOpacityNow(
			DisplayGridOpacity gridOpacity,
			DisplayStateStack stateStack,
			DisplayShowImageNow showImageNow,
			DisplayShowGraphicsNow showGraphicsNow)
			: base(new DynamicValue[]
				{
					gridOpacity,
					stateStack,
					showImageNow,
					showGraphicsNow,
				})
		{
			mGridOpacity = gridOpacity;
			mStateStack = stateStack;
			mShowImageNow = showImageNow;
			mShowGraphicsNow = showGraphicsNow;
		}

		//---------------------------------------------------------------------------
		public double Value
		{
			get
			{
				Validate();
				return mValue;
			}
		}

		//---------------------------------------------------------------------------
		protected override void Update()
		{
			double newValue;
			if (mStateStack.State == SolmetorDisplayState.EditingReferenceRanges ||
				mShowImageNow.Value == false && mShowGraphicsNow.Value == false)
			{
				newValue = 1.0;
			}
			else
			{
				newValue = mGridOpacity.Value;
			}

			// OnChanged fires only when the effective opacity really changes; for example, turning
			// the image off while graphics are already hidden moves it from 0.75 to 1.0.
			if (mValue != newValue)
			{
				mValue = newValue;
				OnChanged();
			}
		}

		//---------------------------------------------------------------------------
		private readonly DisplayGridOpacity mGridOpacity;
		private readonly DisplayStateStack mStateStack;
		private readonly DisplayShowImageNow mShowImageNow;
		private readonly DisplayShowGraphicsNow mShowGraphicsNow;
		private double mValue;
	}
}
