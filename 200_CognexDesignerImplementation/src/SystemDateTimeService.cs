/*
 * Application service named "SystemDateTime" that publishes three settable date/time values (NTP
 * switch, NTP via DHCP switch, time zone) under one category; the properties are plain storage.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;

namespace Cognex.Designer.Implementation
{
	[Layer(ApplicationLayer.Utility)]
	public class SystemDateTimeService : ApplicationService
	{
		[Published("InSightControllerFunctions")]
		[Category("System.DateTime")]
		public bool NtpEnabled { get; set; }

		[Published("InSightControllerFunctions")]
		[Category("System.DateTime")]
		public bool NtpUseDhcp { get; set; }

		[Published("InSightControllerFunctions")]
		[Category("System.DateTime")]
		public string TimeZone { get; set; }

		protected override string GetServiceName() => "SystemDateTime";

		/// <summary>
		/// Starting and stopping do no work, so setting the properties has no side effect.
		/// </summary>
		protected override void OnStart() { }

		protected override void OnStop() { }
	}
}
