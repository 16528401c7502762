/*
 * An attribute for enum members that names which SignalTypeDetails applies and may restrict it to
 * devices with LED configuration support or to one line direction; GetDetails in
 * SignalTypeExtensions checks these restrictions.
 */
using Cognex.Designer.InSight;
using System;

namespace Cognex.Designer.InSight.IO.Enumerations
{
	public class DetailsAttribute : Attribute
	{
		private readonly SignalTypeDetails _type;
		private readonly bool _onlyIfLedConfigurationSupported;
		/// <summary>
		/// Null means any direction is accepted; only the three-argument constructor sets it.
		/// </summary>
		private readonly LineDirection? _direction;

		/// <summary>
		/// Leaves the LED restriction false and the direction null, so the details apply on every
		/// device and direction.
		/// </summary>
		public DetailsAttribute(SignalTypeDetails type)
		{
			_type = type;
		}

		public DetailsAttribute(SignalTypeDetails type, bool onlyIfLedConfigurationSupported)
		{
			_type = type;
			_onlyIfLedConfigurationSupported = onlyIfLedConfigurationSupported;
		}

		public DetailsAttribute(SignalTypeDetails type, bool onlyIfLedConfigurationSupported, LineDirection direction)
		{
			_type = type;
			_onlyIfLedConfigurationSupported = onlyIfLedConfigurationSupported;
			_direction = direction;
		}

		public SignalTypeDetails Type => _type;

		public bool OnlyIfLedConfigurationSupported => _onlyIfLedConfigurationSupported;

		public LineDirection? SupportedDirection => _direction;
	}
}
