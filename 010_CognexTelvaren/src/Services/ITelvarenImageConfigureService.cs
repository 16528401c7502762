/*
 * Holds the settable image configuration, a read-only native configuration with a change event,
 * and a switch for sending images.
 */
using System;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenImageConfigureService
	{
		TelvarenImageConfiguration ImageConfiguration
		{
			get;
			set;
		}

		TelvarenImageConfiguration NativeImageConfiguration
		{
			get;
		}
		event EventHandler NativeImageConfigurationChanged;

		bool SendImagesEnabled
		{
			get;
			set;
		}
	}
}
