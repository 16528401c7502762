/*
 * Exposes flip and rotation settings through explicit interface members that all read and write
 * one TelvarenOrthogonalOperation. IsSideways is read-only and comes from that same operation.
 * Changing a value raises nothing; ApplyFlipRotateSettings fires only when
 * RaiseApplyFlipRotateSettings is called.
 */
using System;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Holds the flip and rotate settings applied to displayed images.
	/// </summary>
	public class TelvarenFlipRotateSettingsService : ITelvarenFlipRotateSettingsService
	{
		private readonly TelvarenOrthogonalOperation _flipRotate = new TelvarenOrthogonalOperation();

		bool ITelvarenFlipRotateSettingsService.Flip
		{
			get { return _flipRotate.Flip; }
			set { _flipRotate.Flip = value; }
		}

		int ITelvarenFlipRotateSettingsService.RotateAngle
		{
			get { return _flipRotate.RotationAngle; }
			set { _flipRotate.RotationAngle = value; }
		}

		bool ITelvarenFlipRotateSettingsService.IsSideways
		{
			get { return _flipRotate.IsSideways; }
		}

		/// <summary>
		/// Flip is set before Rotates.
		/// </summary>
		void ITelvarenFlipRotateSettingsService.SetFlipAndRotate(bool flip, int rotates)
		{
			_flipRotate.Flip = flip;
			_flipRotate.Rotates = rotates;
		}

		/// <summary>
		/// Backing delegate for the explicit interface event, which has to declare its own add and
		/// remove accessors.
		/// </summary>
		event EventHandler _applyFlipRotateSettings;
		
		event EventHandler ITelvarenFlipRotateSettingsService.ApplyFlipRotateSettings
		{
			add { _applyFlipRotateSettings += value; }
			remove { _applyFlipRotateSettings -= value; }
		}

		/// <summary>
		/// Does nothing when there are no subscribers; it is protected so that subclasses can also
		/// raise the event.
		/// </summary>
		protected void OnApplyFlipRotateSettings ()
		{
			if (_applyFlipRotateSettings != null)
			{
				_applyFlipRotateSettings ( this, EventArgs.Empty );
			}
		}
		void ITelvarenFlipRotateSettingsService.RaiseApplyFlipRotateSettings ()
		{
			OnApplyFlipRotateSettings ();
		}
	}
}
