/*
 * Base for image-acquisition track bars that reload from the sensor until the first load succeeds,
 * and after that only while live acquisition is off.
 */
namespace Cognex.InSight.EZBuilderView.Controls
{
	public abstract class SolmetorLiteImageAcquisitionTrackBarControl : SolmetorDelayedEditControlBase
	{

		#region Attributes

		private bool mInitialized;

		#endregion

		#region Protected Member
		protected abstract bool UpdateTrackBarValue();

		protected sealed override void UpdateValue()
		{
			base.UpdateValue();

			if (InSight != null)
			{
				if (!mInitialized || !InSight.LiveAcquisition)
				{
					mInitialized = UpdateTrackBarValue();
				}
			}
		}
		#endregion

	}
}
