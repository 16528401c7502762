/*
 * Declares the handler signature for the 1394DCAM BusConfigurationChanged event: an object sender
 * plus a Cog1394DCAMBusConfigurationChangedEventArgs, with no return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// The CogDocSummary and CogDocParam attributes carry the documentation text for the delegate
	/// and for each of its two parameters; a method must match both parameter types and return void
	/// to be attached.
	/// </summary>
	[
	CogDocSummary("Represents the method that will handle the BusConfigurationChanged event of a 1394DCAM frame grabber. The method must have the same parameters as this delegate.")
	]
	[CogDocParam("sender","The source of the event.")]
	[CogDocParam("e","An instance of Cog1394DCAMBusConfigurationChangedEventArgs containing the data for this event.")]
	public delegate void Cog1394DCAMBusConfigurationChangedEventHandler(System.Object sender, global::Cognex.VisionPro.Cog1394DCAMBusConfigurationChangedEventArgs e);
}
