using System;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Service used to get and set flip and rotate settings.
	/// </summary>
	public interface ITelvarenFlipRotateSettingsService
	{
		/// <summary>
		/// is the image flipped?
		/// </summary>
		bool Flip { get;set;}
		/// <summary>
		/// what angle is the image rotated?
		/// </summary>
		int RotateAngle{get;set;}
		/// <summary>
		/// have the flip and rotate settings been changed?
		/// </summary>
		bool IsSideways{get;}

		/// <summary>
		/// method used to set the flip and rotate settings.
		/// </summary>
		/// <param name="flip">is the image flipped</param>
		/// <param name="rotates">How many time is the image rotated?</param>
		void SetFlipAndRotate(bool flip, int rotates);

		/// <summary>
		/// ApplyFlipRotateSettings event
		/// </summary>
		event EventHandler ApplyFlipRotateSettings;

		/// <summary>
		/// Method to raise the ApplyFlipRotateSettings event.
		/// </summary>
		void RaiseApplyFlipRotateSettings();
	}
}
