using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Holds the visibility state of the chart control
	/// </summary>
	internal sealed class DisplayChartGraphicsVisible : DynamicValueComputed
	{
		private readonly DisplayChartGraphics mChartGraphics;

		private bool mValue;

		/// <summary>
		/// Initializes a new instance of the DisplayChartGraphicsVisible class.
		/// </summary>
		public DisplayChartGraphicsVisible(DisplayChartGraphics chartGraphics)
			: base(chartGraphics)
		{
			mChartGraphics = chartGraphics;
		}

		/// <summary>
		/// If true, the chart control is visible.
		/// </summary>
		public bool Value
		{
			get
			{
				Validate();
				return mValue;
			}
		}

		/// <summary>
		/// Updates the value of this variable.
		/// </summary>
		protected override void Update()
		{
            // The chart is visible exactly when there is at least one chartable graphic.
            bool newValue = mChartGraphics.Value.Length > 0 ;
			if (mValue != newValue)
			{
				mValue = newValue;
				OnChanged();
			}
		}
	}
}
